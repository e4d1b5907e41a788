using NationalInstruments;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model
{
    /// <summary>
    /// None is 0 and the values run from 0 to 14 without gaps, so a fresh value of this type means
    /// no sensor.
    /// </summary>
    public enum SensorClass
    {
        None = 0,
        Voltage = 1,
        Current = 2,
        CurrentShunt = 3,
        Bridge = 4,
        IEPE = 5,
        Thermocouple = 6,
        Encoder = 7,
        Rtd = 8,
        FrequencyCounter = 9,
        EdgeCounter = 10,
        DigitalLine = 11,
        Lvdt = 12,
        Rvdt = 13,
        Resistance = 14,
        // Named by the batch rules (a channel not yet chosen; a choice the channel does not offer); saved by name.
        NotSet,
        NotApplicable,
    }
}
