namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the behavior when an underflow occurs.
    /// </summary>
    internal enum UnderflowBehavior
    {
        /// <summary>
        /// These codes are consecutive, and neither is zero.
        /// </summary>
        HaltOutputAndError = 14615,
        UnderflowBehavioPauseUntilDataAvailable = 14616
    }
}
