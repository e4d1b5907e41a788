/*
 * Gives time units integer codes. FemtoSeconds to MilliSeconds run from 10391 to 10395.
 */
namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the units of time.
    /// </summary>
    internal enum TimeUnits
    {
        FemtoSeconds = 10391,
        PicoSeconds = 10392,
        NanoSeconds = 10393,
        MicroSeconds = 10394,
        MilliSeconds = 10395,
        /// <summary>
        /// Seconds, 10364, matches MeasurementTimeUnits.Seconds and UnitsPreScaled.Seconds.
        /// </summary>
        Seconds = 10364,
        Ticks = 10304,
        FromCustomScale = 10065
    }
}
