/*
 * Two consecutive data rate codes, SDR and DDR. A zero value names nothing.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum DeviceDataRate
    {
        SDR = 12559,
        DDR = 12560,
    }
}
