namespace NationalInstruments.LabVIEW.VI.Design
{
    /// <summary>
    /// Pinned state of a SubPanel
    /// </summary>
    public enum PinnedState
    {
        /// <summary>
        /// Close the panel.
        /// </summary>
        Collapsed,

        /// <summary>
        /// Open the panel but allow it to be collapsed.
        /// This is good for use as a flyout on mouseover like visual element.
        /// </summary>
        Expanded,

        /// <summary>
        /// Pin the panel open.
        /// </summary>
        Pinned
    }
}
