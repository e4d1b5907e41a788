/*
 * Two timing method codes, ClockEdge and PhaseShifting. Neither is zero.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum TimingMethod
    {
        ClockEdge = 10115,
        PhaseShifting = 10259,
    }
}
