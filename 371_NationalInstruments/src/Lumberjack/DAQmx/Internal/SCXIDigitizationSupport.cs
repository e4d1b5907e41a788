/*
 * Digitization support levels 0 to 2. default(T) is NotSupported.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum SCXIDigitizationSupport
    {
        NotSupported = 0,
        MultiplexedOrParallel = 1,
        ParallelOnly = 2,
    }
}
