/*
 * Two sample clock selections, DivideDown and HighResolution. Neither is zero.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum SampleClockSelect
    {
        DivideDown = 10156,
        HighResolution = 10195,
    }
}
