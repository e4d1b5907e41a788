/*
 * Power types numbered 0 to 2. default(T) is DC.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model
{
    public enum SensorPowerType
    {
        DC = 0,
        AC = 1,
        BipolarDC = 2,
    }
}
