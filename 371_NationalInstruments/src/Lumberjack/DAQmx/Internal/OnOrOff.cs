/*
 * On and Off are 10233 and 10231, so neither is zero or one.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum OnOrOff
    {
        On = 10233,
        Off = 10231,
    }
}
