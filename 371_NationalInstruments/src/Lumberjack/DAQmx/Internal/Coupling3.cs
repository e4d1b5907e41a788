/*
 * Five coupling codes. The DC value, 10050, also appears in HSDCalSignalWaveform.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum Coupling3
    {
        AC = 10045,
        DC = 10050,
        HFReject = 10067,
        LFReject = 10075,
        NoiseReject = 10229,
    }
}
