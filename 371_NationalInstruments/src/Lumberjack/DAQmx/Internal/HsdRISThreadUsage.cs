/*
 * Three consecutive RIS thread usage codes, 10466 to 10468. A zero value names nothing.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum HsdRISThreadUsage
    {
        NoThreads = 10466,
        OneThread = 10467,
        MultipleThreads = 10468,
    }
}
