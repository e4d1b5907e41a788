/*
 * Four event type codes, two of them every-N-samples buffer events. None is zero.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum EventType
    {
        EveryNSamplesAcqIntoBuffer = 12580,
        EveryNSamplesTransferredFromBuffer = 12581,
        Signal = 12575,
        DoneStatus = 12576,
    }
}
