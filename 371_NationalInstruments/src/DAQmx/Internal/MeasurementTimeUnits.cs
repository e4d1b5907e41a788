namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Determines the units to use to specify how long to make each measurement.
    /// </summary>
    internal enum MeasurementTimeUnits
    {
        /// <summary>
        /// Use seconds to specify how long to make each measurement.
        /// </summary>
        Seconds = 10364,

        /// <summary>
        /// Use power line cycles to specify how long to make each measurement,
        /// and define the cycles in Cycles Per Power Line property.
        /// </summary>
        PowerlineCycles = 10263
    }
}
