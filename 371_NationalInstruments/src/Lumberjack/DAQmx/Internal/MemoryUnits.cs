/*
 * Two memory unit codes, Bytes and Samples. A zero value names nothing.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum MemoryUnits
    {
        Bytes = 10112,
        Samples = 10287,
    }
}
