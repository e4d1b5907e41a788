/*
 * DigitalLevel and None codes. None is 10230, not zero.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum TriggerType3
    {
        DigitalLevel = 10152,
        None = 10230,
    }
}
