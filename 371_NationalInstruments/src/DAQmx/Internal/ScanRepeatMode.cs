namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies whether a scan list runs once or continuously.
    /// </summary>
    internal enum ScanRepeatMode
    {
        /// <summary>
        /// Both are driver codes, and neither is zero.
        /// </summary>
        Finite = 10172,
        Continuous = 10117
    }
}
