namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    /// <summary>
    /// Specifies the technique you use to calculate the RMS.
    /// </summary>
    internal enum ACRMSMode
    {
        /// <summary>
        /// Uses alternating current (AC) calculations.
        /// </summary>
        ACRms = 10046,

        /// <summary>
        /// Calculates both the alternating current (AC) and direct current (DC)
        /// components of the waveform.
        /// </summary>
        DCPlusACRms = 10051
    }
}
