namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the sensor power configuration.
    /// </summary>
    internal enum SensorPowerCfg
    {
        /// <summary>
        /// NoChange shares its code with Level.NoChange, so it leaves the current state as it is
        /// instead of enabling or disabling power.
        /// </summary>
        NoChange = 10160,
        Enabled = 16145,
        Disabled = 16146
    }
}
