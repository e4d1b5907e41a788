namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the technique you use to calculate the root mean square.
    /// </summary>
    internal enum RMSMode
    {
        /// <summary>
        /// Uses alternating current (AC) calculations.
        /// </summary>
        ACRMS = 10046,

        /// <summary>
        /// Calculates both the alternating current (AC) and direct current (DC)
        /// components of the waveform.
        /// </summary>
        DCACRMS = 10051
    }
}
