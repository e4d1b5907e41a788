namespace NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal
{
    // WARNING: Make sure this enum stays in sync with the same enum in the NI Capabilities Provider.
    internal enum SessionPriority
    {
        /// <summary>
        /// Undefined is -1 so that the two real priorities keep the values 0 and 1 that the
        /// provider expects.
        /// </summary>
        Undefined = -1,
        HighPriority = 0,
        LowPriority = 1,
    }
}
