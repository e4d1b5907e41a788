namespace NationalInstruments.LabVIEW.Editor.Interfaces
{
    /// <summary>
    /// Export and implement this interface to specify show/hide information for a particular type. 
    /// This information can also be specified in a style file and will be displayed in the ribbon
    /// if one is not provided by an implementation or style file for the particular element  being
    /// edited. If one does exist in a style file for an element type, it will be used instead of
    /// an implementation
    /// </summary>
    public interface IProvideShowHideRibbonContent
    {
        /// <summary>
        /// Gets the show/hide info that will be displayed in the ribbon
        /// </summary>
        ShowHideInfo ShowHideInfo { get; }
    }
}
