namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the type of sensor power.
    /// </summary>
    internal enum SensorPowerType
    {
        /// <summary>
        /// AC is below DC in code value despite being listed second. BipolarDC belongs to a
        /// separate, later range.
        /// </summary>
        DC = 10050,
        AC = 10045,
        BipolarDC = 16147
    }
}
