namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the units of the LVDT sensitivity.
    /// </summary>
    internal enum LVDTSensitivityUnits
    {
        /// <summary>
        /// Millivolts of output voltage per volt of excitation per millimeter of displacement.
        /// </summary>
        mVoltsPerVoltPerMillimeter = 12506,

        /// <summary>
        /// Millivolts of output voltage per volt of excitation per milli-inch of displacement.
        /// </summary>
        mVoltsPerVoltPerMilliInch = 12505
    }
}
