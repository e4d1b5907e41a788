/*
 * Sources 2 to 5, with no 0 or 1. Here CounterSource is 3.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum TioSources2
    {
        OtherCounterOutput = 2,
        CounterSource = 3,
        OtherCounterSource = 4,
        Low = 5,
    }
}
