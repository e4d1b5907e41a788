/*
 * Two first-sample timing codes, Clock and Immediate. Neither is zero.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum FirstSampleTimingTypes
    {
        Clock = 10114,
        Immediate = 10198,
    }
}
