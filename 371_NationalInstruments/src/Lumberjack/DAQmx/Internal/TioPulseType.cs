/*
 * Pulse types 0 and 1. default(T) is MeasureHighPulses.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum TioPulseType
    {
        MeasureHighPulses = 0,
        MeasureLowPulses = 1,
    }
}
