namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    /// <summary>
    /// Specifies the units of the angle.
    /// </summary>
    internal enum AngleUnits3
    {
        /// <summary>
        /// Degrees
        /// </summary>
        Degrees = 10146,

        /// <summary>
        /// Specifies that the device uses a custom scale. 
        /// </summary>
        FromCustomScale = 10065
    }
}
