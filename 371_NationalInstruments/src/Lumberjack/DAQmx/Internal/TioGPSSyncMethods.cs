/*
 * GPS sync codes. None's value, 10230, matches None in the TriggerType enums.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum TioGPSSyncMethods
    {
        IrigB = 10070,
        Pps = 10080,
        None = 10230,
    }
}
