namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the units of the sensitivity of an IEPE velocity sensor.
    /// </summary>
    internal enum VelocityIEPESensorSensitivityUnits
    {
        /// <summary>
        /// The codes are consecutive. The sensitivity is in millivolts per unit of velocity.
        /// </summary>
        mVoltsPerMillimeterPerSecond = 15963,
        mVoltsPerInchPerSecond = 15964
    }
}
