/*
 * Trigger codes for analog edge, digital edge and analog window. None is 10230, not zero.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum TriggerType1
    {
        AnalogEdge = 10099,
        DigitalEdge = 10150,
        AnalogWindow = 10103,
        None = 10230,
    }
}
