namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies where to write basic TEDS data.
    /// </summary>
    internal enum WriteBasicTEDSOptions
    {
        /// <summary>
        /// The codes are consecutive, and DoNotWrite is the last one.
        /// </summary>
        WriteToEEPROM = 12538,
        WriteToPROM = 12539,
        DoNotWrite = 12540
    }
}
