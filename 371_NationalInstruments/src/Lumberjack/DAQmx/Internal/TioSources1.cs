/*
 * Sources 0 to 5. Here CounterSource is 4 and OtherCounterSource is 3, the reverse of TioSources2.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum TioSources1
    {
        Pfi = 0,
        Rtsi = 1,
        OtherCounterOutput = 2,
        OtherCounterSource = 3,
        CounterSource = 4,
        Low = 5,
    }
}
