/*
 * Two measurement time unit codes, Seconds and PowerLineCycles. Neither is zero.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum MeasurementTimeUnits1
    {
        Seconds = 10364,
        PowerLineCycles = 10263,
    }
}
