namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the digitization modes an SCXI module supports.
    /// </summary>
    internal enum SCXIDigitizationSupport
    {
        /// <summary>
        /// Zero means digitization is unsupported, so a default-initialized field reads as not
        /// supported. Any other value is one of the two supported modes.
        /// </summary>
        SCXIDigitizationNotSupported = 0,
        SCXIDigitizationMultiplexedOrParallel = 1,
        SCXIDigitizationParallelOnly = 2
    }
}
