/*
 * Two edge counting codes, rising and falling. Neither is zero.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum Edge3
    {
        CountRisingEdges = 10127,
        CountFallingEdges = 10126,
    }
}
