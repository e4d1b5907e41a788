/*
 * Gate modes 0 and 1. default(T) is CountWhileHigh.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum TioCountGateMode
    {
        CountWhileHigh = 0,
        CountWhileLow = 1,
    }
}
