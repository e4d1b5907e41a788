using NationalInstruments;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model
{
    /// <summary>
    /// None is 0 and the values run from 0 to 19 without gaps, so a fresh value of this type means
    /// no measurement; new members need the next number.
    /// </summary>
    public enum PhysicalMeasurement
    {
        None = 0,
        Voltage = 1,
        Current = 2,
        Resistance = 3,
        Temperature = 4,
        Pressure = 5,
        Force = 6,
        Torque = 7,
        Strain = 8,
        Acceleration = 9,
        SoundPressure = 10,
        LinearPosition = 11,
        LinearVelocity = 12,
        AngularPosition = 13,
        AngularVelocity = 14,
        Frequency = 15,
        PulseWidth = 16,
        Digital = 17,
        Custom = 18,
        Pulse = 19,
        // Named by the batch rules (a channel not yet chosen; a choice the channel does not offer); saved by name.
        NotSet,
        NotApplicable,
    }
}
