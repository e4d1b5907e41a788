/*
 * Why a native timed loop woke up, stored as an unsigned value; zero means Normal.
 */
namespace NationalInstruments.Dfir
{
    public enum NativeTimedLoopWakeupReason : uint
    {
        Normal = 0,
        Aborted = 1,
        AsynchronousWakeup = 2,
        TimingSourceError = 3,
        TimedLoopError = 4,
        Timeout = 5,
    }
}
