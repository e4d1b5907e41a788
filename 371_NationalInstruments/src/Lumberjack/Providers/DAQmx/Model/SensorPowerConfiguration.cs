/*
 * NoChange is 0, Enabled is 1 and Disabled is 2. default(T) is NoChange.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model
{
    public enum SensorPowerConfiguration
    {
        NoChange = 0,
        Enabled = 1,
        Disabled = 2,
    }
}
