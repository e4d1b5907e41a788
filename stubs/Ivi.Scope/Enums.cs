// Stand-in for the IVI Foundation's IVI.NET oscilloscope class (Ivi.Scope): its enums, with the members the TelveRex
// driver converts to and from.
namespace Ivi.Scope
{
    public enum AcquisitionStatus
    {
        Complete,
        InProgress,
        Unknown,
    }

    public enum AcquisitionType
    {
        Normal,
    }

    public enum SampleMode
    {
        RealTime,
        EquivalentTime,
    }

    public enum Interpolation
    {
    }

    public enum TriggerCoupling
    {
        AC,
        DC,
        HighFrequencyReject,
        LowFrequencyReject,
    }

    public enum TriggerModifier
    {
        None,
        Auto,
    }

    public enum TriggerType
    {
        Edge,
        Glitch,
        Immediate,
        Runt,
        TV,
        Width,
    }

    public enum VerticalCoupling
    {
        AC,
        DC,
        Ground,
    }

    public enum Slope
    {
        Positive,
        Negative,
    }

    public enum Polarity
    {
        Positive,
        Negative,
        Either,
    }

    public enum GlitchCondition
    {
        GreaterThan,
        LessThan,
    }

    public enum WidthCondition
    {
        Within,
        Outside,
    }

    public enum TVSignalFormat
    {
        Ntsc,
        Pal,
        Secam,
    }

    public enum TVTriggerEvent
    {
        Field1,
        Field2,
        AnyField,
        AnyLine,
        LineNumber,
    }

    public enum TVTriggerPolarity
    {
        Positive,
        Negative,
    }

    /// <summary>A voltage measurement of a waveform; the driver passes its number to the instrument.</summary>
    public enum MeasurementFunction
    {
    }

    /// <summary>A time measurement of a waveform; the driver passes its number to the instrument.</summary>
    public enum TimeMeasurementFunction
    {
    }
}
