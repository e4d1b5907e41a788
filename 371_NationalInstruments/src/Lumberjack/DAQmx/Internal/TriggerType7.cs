/*
 * Four trigger codes. DigitalEdge, DigitalLevel and None match TriggerType1 and TriggerType3.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum TriggerType7
    {
        DigitalEdge = 10150,
        DigitalLevel = 10152,
        Software = 10292,
        None = 10230,
    }
}
