/*
 * Task state codes 0 to 6. Reserve is declared before Commit but is 4, while Commit is 3.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum TaskState
    {
        Start = 0,
        Stop = 1,
        Verify = 2,
        Reserve = 4,
        Commit = 3,
        Unreserve = 5,
        Abort = 6,
    }
}
