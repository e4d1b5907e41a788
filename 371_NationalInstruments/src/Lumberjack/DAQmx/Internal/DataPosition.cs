/*
 * Four consecutive codes, 12472 to 12475, for data on, or delayed from, either sample clock edge.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum DataPosition
    {
        SampleClockRisingEdge = 12472,
        SampleClockFallingEdge = 12473,
        DelayFromSampleClockRisingEdge = 12474,
        DelayFromSampleClockFallingEdge = 12475,
    }
}
