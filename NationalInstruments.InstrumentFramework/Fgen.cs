// Written for the tree: the function-generator instrument class ("Fgen") that the function-generator capability
// plug-in (377) implements and the host drives: the standard functions, terminal and load-impedance settings, a
// channel's parameters and the value constraints a source reports, with the members the plug-in uses.
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.Fgen
{
    /// <summary>
    /// The standard functions a channel generates. The capabilities the driver reports name some of them otherwise
    /// (sine, square, triangle, sawtooth, inverted sawtooth, user-defined): those names are the same functions.
    /// </summary>
    public enum Function
    {
        SineWave,
        SquareWave,
        TriangleWave,
        RampUp,
        RampDown,
        DCVoltage,
        Noise,
        UserDefinedWaveform,
        Sine = SineWave,
        Square = SquareWave,
        Triangle = TriangleWave,
        Sawtooth = RampUp,
        InvertedSawtooth = RampDown,
        UserDefined = UserDefinedWaveform,
    }

    public enum TerminalConfiguration
    {
        SingleEnded,
        Differential,
    }

    /// <summary>The load a channel drives: matched to its output impedance, open, or a value the user gives.</summary>
    public enum LoadImpedanceMode
    {
        SameAsOutput,
        Open,
        Custom,
    }

    /// <summary>The values a setting may take: a range, or a list of discrete values.</summary>
    public interface IAttributeValueConstraints
    {
        IRange Range { get; }

        IEnumerable<double> DiscreteValues { get; }
    }

    /// <summary>Which of a channel's settings its source supports; the host fills it from the capabilities.</summary>
    public sealed class ParameterCapabilities
    {
        public bool SupportsOffset { get; set; }

        public bool SupportsLoadImpedance { get; set; }

        public bool SupportsTerminalConfiguration { get; set; }

        public bool SupportsAnalogFilter { get; set; }

        public bool SupportsDigitalFilter { get; set; }

        public bool SupportsVariableLengthUserDefinedWaveform { get; set; }
    }

    /// <summary>A channel's settings, as the panel sets them and as they are read back from the driver.</summary>
    public sealed class Parameters
    {
        public string Source { get; set; }

        public Function Function { get; set; }

        public bool Enabled { get; set; }

        public double Frequency { get; set; }

        public double Amplitude { get; set; }

        public double Offset { get; set; }

        public double Phase { get; set; }

        public double OutputImpedance { get; set; }

        public double LoadImpedance { get; set; }

        public TerminalConfiguration TerminalConfiguration { get; set; }

        public double DutyCycle { get; set; }

        public bool AnalogFilterEnabled { get; set; }

        public bool DigitalFilterEnabled { get; set; }

        public int OutputBufferSize { get; set; }

        /// <summary>The samples of a user-defined waveform, read from the file the user picked.</summary>
        public double[] SamplesFromFile { get; set; }

        public ParameterCapabilities ParameterCapabilities { get; set; }
    }

    /// <summary>A function generator's device capabilities.</summary>
    public interface IDeviceCapabilities : InstrumentFramework.IDeviceCapabilities
    {
        IEnumerable<string> Sources { get; }

        /// <summary>True when the driver opens one session per channel, false when one session serves the device.</summary>
        bool SupportsChannelBasedSessions(SourceIdentificationInformation sourceIdentificationInformation);
    }
}
