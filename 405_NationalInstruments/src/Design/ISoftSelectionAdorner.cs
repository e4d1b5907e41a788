namespace NationalInstruments.Design
{
    /// <summary>
    /// An adorner that shows items as softly selected (interacted with, not yet selected) until they are selected for
    /// real.
    /// </summary>
    public interface ISoftSelectionAdorner
    {
        /// <summary>Shows the softly selected items as selected.</summary>
        void UpdateToHardSelection();
    }
}
