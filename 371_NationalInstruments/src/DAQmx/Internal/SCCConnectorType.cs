namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the SCC connector type.
    /// </summary>
    internal enum SCCConnectorType
    {
        /// <summary>
        /// The values are single bits, and FeedThrough is 15, which equals AI | AO | DIO | GPCTR
        /// (1+2+4+8) and excludes POWER (16). A test for a single type on FeedThrough therefore
        /// succeeds for those four bits.
        /// </summary>
        AI = 1,
        AO = 2,
        DIO = 4,
        GPCTR = 8,
        POWER = 16,
        FeedThrough = 15
    }
}
