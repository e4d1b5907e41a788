/*
 * Stop edges 0 and 1. default(T) is StopOnRising.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum TioEndEvent
    {
        StopOnRising = 0,
        StopOnFalling = 1,
    }
}
