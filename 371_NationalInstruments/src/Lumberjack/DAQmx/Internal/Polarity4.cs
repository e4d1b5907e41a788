/*
 * Positive and Negative codes, equal to the same-named members of HSDCalSignalWaveform.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum Polarity4
    {
        Positive = 10262,
        Negative = 10226,
    }
}
