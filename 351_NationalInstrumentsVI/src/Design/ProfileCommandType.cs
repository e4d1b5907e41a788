namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Profile command type.
    /// </summary>
    public enum ProfileCommandType
    {
        /// <summary>
        /// Enable profiling on the VI.
        /// </summary>
        VIProfileOn,
        /// <summary>
        /// Disable profiling on the VI.
        /// </summary>
        VIProfileOff,
        /// <summary>
        /// Enable profiling on all items in the selection.
        /// </summary>
        SelectionProfileOn,
        /// <summary>
        /// Disable profiling on all items in the selection.
        /// </summary>
        SelectionProfileOff,
        /// <summary>
        /// Disables profiling on this VI because the target doesn't support profiling yet.
        /// </summary>
        UnsupportedTargetProfileOff,
    }
}
