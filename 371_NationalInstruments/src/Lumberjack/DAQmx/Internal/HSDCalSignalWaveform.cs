/*
 * Eight calibration signal waveform codes. DC and Ground reuse the codes 10050 and 10473, which
 * Coupling3 and CalibrationADCInput also use.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum HSDCalSignalWaveform
    {
        None = 10230,
        Positive = 10262,
        Negative = 10226,
        DC = 10050,
        NormalTestTone = 10472,
        Ground = 10473,
        PxiClock = 10474,
        SmallTestTone = 10475,
    }
}
