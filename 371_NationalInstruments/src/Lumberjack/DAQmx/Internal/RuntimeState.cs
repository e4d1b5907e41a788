/*
 * Runtime states numbered 0 to 3. default(T) is NotReserved.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum RuntimeState
    {
        NotReserved = 0,
        Reserved = 1,
        Committed = 2,
        Running = 3,
    }
}
