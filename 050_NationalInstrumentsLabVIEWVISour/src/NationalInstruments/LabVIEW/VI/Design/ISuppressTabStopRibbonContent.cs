namespace NationalInstruments.LabVIEW.VI.Design
{
    /// <summary>
    /// Interface of methods to suppress the TabStop ribbon content.
    /// </summary>
    public interface ISuppressTabStopRibbonContent
    {

        /// <summary>
        /// Get whether the tab stop is hidden
        /// </summary>
        bool HideTabStop { get; }

    }
}
