namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the input terminal configuration.
    /// </summary>
    internal enum TerminalConfiguration
    {
        /// <summary>
        /// Default is -1 so it stays distinct from every driver code. An uninitialized field is 0,
        /// which is neither Default nor any configuration.
        /// </summary>
        Default = -1,
        RSE = 10083,
        NRSE = 10078,
        UnbalDIFF = 10314,
        BalDIFF = 10106,
        Pseudodifferential = 12529
    }
}
