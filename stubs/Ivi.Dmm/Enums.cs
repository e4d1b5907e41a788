// Stand-in for the IVI Foundation's IVI.NET digital-multimeter class (Ivi.Dmm): its enums, with the values the
// SelbeDor driver converts to and from.
namespace Ivi.Dmm
{
    /// <summary>How the multimeter takes a setting it can choose by itself (range, auto-zero).</summary>
    public enum Auto
    {
        Off,
        On,
        Once,
    }

    /// <summary>The quantity the multimeter measures.</summary>
    public enum MeasurementFunction
    {
        DCVolts,
        ACVolts,
        DCCurrent,
        ACCurrent,
        TwoWireResistance,
        FourWireResistance,
        Frequency,
        Period,
    }

    /// <summary>The edge of the trigger signal the multimeter reacts to.</summary>
    public enum Slope
    {
        Positive,
        Negative,
    }

    /// <summary>The units of the aperture time.</summary>
    public enum ApertureTimeUnits
    {
        Seconds,
        PowerLineCycles,
    }

    /// <summary>The kind of thermocouple a temperature measurement uses.</summary>
    public enum ThermocoupleType
    {
        B,
        E,
        J,
        K,
        N,
        R,
        S,
        T,
    }

    /// <summary>How the thermocouple's reference junction temperature is known.</summary>
    public enum ReferenceJunctionType
    {
        Fixed,
    }

    /// <summary>The device a temperature measurement uses.</summary>
    public enum TransducerType
    {
        Thermocouple,
        Thermistor,
        TwoWireRtd,
        FourWireRtd,
    }
}
