/*
 * Start edges 0 and 1. default(T) is StartOnRising.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum TioEdgeType
    {
        StartOnRising = 0,
        StartOnFalling = 1,
    }
}
