namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies a calibration information string.
    /// </summary>
    internal enum WStrCalInfo
    {
        /// <summary>
        /// The codes are consecutive, and neither password member is zero.
        /// </summary>
        UserInfo = 14690,
        NIPassword = 14691,
        UserPassword = 14692
    }
}
