/*
 * Two pulse polarity codes, HighPulse and LowPulse. Neither is zero.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum Polarity3
    {
        HighPulse = 10194,
        LowPulse = 10218,
    }
}
