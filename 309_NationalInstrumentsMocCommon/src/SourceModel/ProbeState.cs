namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Available probe states.
    /// </summary>
    public enum ProbeState
    {
        /// <summary>
        /// Probe is in a collapsed state.
        /// </summary>
        Collapsed,
        /// <summary>
        /// Probe is in an expanded state.
        /// </summary>
        Expanded,
        /// <summary>
        /// Probe is in an pinned state.
        /// </summary>
        Pinned,
    }
}
