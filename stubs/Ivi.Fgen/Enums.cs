// Stand-in for the IVI Foundation's IVI.NET function-generator class (Ivi.Fgen): its enums, with the members the
// DrateMex driver converts to and from.
namespace Ivi.Fgen
{
    public enum StandardWaveform
    {
        Sine,
        Square,
        Triangle,
        RampUp,
        RampDown,
        DC,
    }

    public enum TerminalConfiguration
    {
        SingleEnded,
        Differential,
    }

    public enum OperationMode
    {
        Continuous,
    }

    /// <summary>The three modes every function generator has; the DrateMex driver gives them the same numbers.</summary>
    public enum OutputMode
    {
        Function = 0,
        Arbitrary = 1,
        Sequence = 2,
    }

    public enum TriggerSlope
    {
    }

    public enum BinaryAlignment
    {
    }

    public enum SampleClockSource
    {
    }
}
