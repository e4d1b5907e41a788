/*
 * Task states numbered 0 to 4 in declaration order. default(T) is NotVerified.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum InternalTaskState
    {
        NotVerified = 0,
        Verified = 1,
        Reserved = 2,
        Committed = 3,
        Running = 4,
    }
}
