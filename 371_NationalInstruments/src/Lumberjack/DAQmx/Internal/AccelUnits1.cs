namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    /// <summary>
    /// Specifies the units of acceleration.
    /// </summary>
    internal enum AccelUnits1
    {
        /// <summary>
        /// Specifies that acceleration is expressed in units of the gravitational constant.
        /// </summary>
        GravitationalConstant = 10186,

        /// <summary>
        /// Specifies that acceleration is expressed in meters per second squared.
        /// </summary>
        MetersPerSecondSquared = 12470,

        /// <summary>
        /// Specifies that acceleration is expressed in inches per second squared.
        /// </summary>
        InchesPerSecondSquared = 12471,

        /// <summary>
        /// Specifies that the device uses a custom scale.
        /// </summary>
        FromCustomScale = 10065
    }
}
