namespace NationalInstruments.X3.Base
{
    /// <summary>
    /// Interface for showing and hiding sheet of glass.
    /// </summary>
    public interface IShowHideSheetOfGlass
    {
        /// <summary>
        /// Shows the pop up sheet of glass.
        /// </summary>
        void ShowPopUpSheetOfGlass();

        /// <summary>
        /// Hides the pop up sheet of glass.
        /// </summary>
        void HidePopUpSheetOfGlass();
    }
}
