using NationalInstruments.DataTypes;

namespace NationalInstruments.SourceModel
{
    // Written new: the output configuration of a configurable terminal that the DFIR builder turns into overrides of
    // the DFIR terminal, and that float-to-fixed conversion and numeric profiling read and set.
    public interface IConfigurableTerminal
    {
        /// <summary>Gets the terminal's identifier.</summary>
        string TerminalIdentifier { get; }

        /// <summary>Gets the terminal's direction.</summary>
        Direction Direction { get; }

        /// <summary>Gets what the terminal's owner lets the terminal configure.</summary>
        ConfigurableTerminalCapabilities ConfigurableTerminalCapabilities { get; }

        /// <summary>Gets or sets how the output type is set.</summary>
        TypeOverrideKind TypeOverrideKind { get; set; }

        /// <summary>Gets or sets the type the output is to take.</summary>
        ValriTor DesiredType { get; set; }

        /// <summary>Gets the type the terminal has now (its configuration applied).</summary>
        ValriTor CurrentDataType { get; }

        /// <summary>Gets or sets how the output is brought to a shorter word length (overflow and rounding).</summary>
        WordLengthReductionMode WordLengthReductionMode { get; set; }

        /// <summary>Gets or sets the guard bits of the output; -1 for the default ones.</summary>
        int FixedPointGuardBits { get; set; }

        /// <summary>Gets or sets how the output's word length is limited.</summary>
        FixedPointOutputLimitsStrategy FixedPointOutputLimitsStrategy { get; set; }

        /// <summary>Gets or sets the integer bits the output's range is limited to.</summary>
        int FixedPointRangeLimit { get; set; }

        /// <summary>Gets or sets what the output's word length is limited to.</summary>
        FixedPointWordLengthLimit FixedPointWordLengthLimit { get; set; }

        /// <summary>Gets or sets the bits added to (or taken from) the word length limit.</summary>
        int FixedPointWordLengthLimitOffset { get; set; }

        /// <summary>Gets or sets whether the terminal's value is inverted (e.g. an input of Add subtracted).</summary>
        bool Inverted { get; set; }
    }
}
