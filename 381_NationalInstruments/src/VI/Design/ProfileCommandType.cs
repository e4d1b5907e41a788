namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Specifies the kind of profile command.
    /// </summary>
    public enum ProfileCommandType
    {
        /// <summary>
        /// Turns profiling of the VI on.
        /// </summary>
        VIProfileOn,

        /// <summary>
        /// Turns profiling of the VI off.
        /// </summary>
        VIProfileOff,

        /// <summary>
        /// Turns profiling of the selection on.
        /// </summary>
        SelectionProfileOn,

        /// <summary>
        /// Turns profiling of the selection off.
        /// </summary>
        SelectionProfileOff,

        /// <summary>
        /// Turns profiling off because the target is not supported.
        /// </summary>
        UnsupportedTargetProfileOff
    }
}
