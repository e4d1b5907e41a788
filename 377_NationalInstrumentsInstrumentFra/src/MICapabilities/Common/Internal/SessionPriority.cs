namespace NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal
{
    /// <summary>
    /// Defines the runtime session priority
    /// </summary>
    internal enum SessionPriority
    {
        /// <summary>
        /// Undefined is -1 so it lies outside the real priorities, which start at zero.
        /// </summary>
        Undefined = -1,
        HighPriority = 0,
        LowPriority = 1
    }
}
