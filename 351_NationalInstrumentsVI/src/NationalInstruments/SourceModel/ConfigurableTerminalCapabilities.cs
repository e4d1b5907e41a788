using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;

namespace NationalInstruments.SourceModel
{
    /// <summary>Decides whether a configurable terminal takes a data type.</summary>
    /// <param name="type">The data type.</param>
    /// <returns>True when the terminal takes it.</returns>
    public delegate bool ConfigurableTerminalTypeVerifier(ValriTor type);

    // Written new: what a configurable terminal's owner lets it configure (read by float-to-fixed conversion, the
    // type adorners and the configurable nodes): the type override kinds it takes, whether it may be inverted, and the
    // formulas of its full-range, full-precision output type. The nodes' capabilities below take 357's formula of
    // their operation. An operation whose full-range type follows from its inputs' types also takes Convert:
    // float-to-fixed conversion works out the full-range type from the formula alone (no inputs) only for a terminal
    // without Convert, which the fixed-range functions (sine, scaled sine, angle) are.
    public sealed class ConfigurableTerminalCapabilities
    {
        /// <summary>A terminal that configures nothing.</summary>
        public static readonly ConfigurableTerminalCapabilities None = new ConfigurableTerminalCapabilities(null, Enumerable.Empty<TypeOverrideKind>(), false);

        /// <summary>A terminal that may only be inverted (e.g. an input of a growable Add).</summary>
        public static readonly ConfigurableTerminalCapabilities Invertible = new ConfigurableTerminalCapabilities(null, Enumerable.Empty<TypeOverrideKind>(), true);

        /// <summary>The output of a subtraction.</summary>
        public static readonly ConfigurableTerminalCapabilities Subtract = CreateExactOperatorCapabilities(ConfigurableTerminalOperatorClass.Add, FixedPointOutputFormula.SubtractFormula, true, true);

        /// <summary>The output of a negation (and of a complex conjugate).</summary>
        public static readonly ConfigurableTerminalCapabilities Negate = CreateExactOperatorCapabilities(ConfigurableTerminalOperatorClass.Add, FixedPointOutputFormula.NegateFormula, true, true);

        /// <summary>The output of an increment.</summary>
        public static readonly ConfigurableTerminalCapabilities Increment = CreateExactOperatorCapabilities(ConfigurableTerminalOperatorClass.Add, FixedPointOutputFormula.IncrementFormula, true, true);

        /// <summary>The output of a decrement.</summary>
        public static readonly ConfigurableTerminalCapabilities Decrement = CreateExactOperatorCapabilities(ConfigurableTerminalOperatorClass.Add, FixedPointOutputFormula.DecrementFormula, true, true);

        /// <summary>The output of a square.</summary>
        public static readonly ConfigurableTerminalCapabilities Square = CreateExactOperatorCapabilities(ConfigurableTerminalOperatorClass.Multiply,
            FixedPointOutputFormula.RealSquareFormula, FixedPointOutputFormula.ComplexSquareFormula, true, true, false);

        /// <summary>The output of a sum of array elements: the type of one sum step, widened further by the terminal's
        /// guard bits.</summary>
        public static readonly ConfigurableTerminalCapabilities Accumulate = CreateExactOperatorCapabilities(ConfigurableTerminalOperatorClass.Accumulate, FixedPointOutputFormula.AddFormula, true, true);

        /// <summary>The output of a multiply-accumulate: the product's type, widened further by the terminal's guard bits.</summary>
        public static readonly ConfigurableTerminalCapabilities MultiplyAccumulate = CreateExactOperatorCapabilities(ConfigurableTerminalOperatorClass.MultiplyAccumulate,
            FixedPointOutputFormula.RealMultiplyFormula, FixedPointOutputFormula.ComplexMultiplyFormula, true, true, false);

        /// <summary>The output of a division.</summary>
        public static readonly ConfigurableTerminalCapabilities Divide = CreateExactOperatorCapabilities(ConfigurableTerminalOperatorClass.Divide, FixedPointOutputFormula.DivideFormula, true, true);

        /// <summary>The output of a reciprocal.</summary>
        public static readonly ConfigurableTerminalCapabilities Reciprocal = CreateExactOperatorCapabilities(ConfigurableTerminalOperatorClass.Divide, FixedPointOutputFormula.ReciprocalFormula, true, true);

        /// <summary>The output of a square root.</summary>
        public static readonly ConfigurableTerminalCapabilities SquareRoot = CreateExactOperatorCapabilities(ConfigurableTerminalOperatorClass.OtherMathFunction, FixedPointOutputFormula.SquareRootFormula, true, true);

        /// <summary>The magnitude output of a rectangular-to-polar conversion.</summary>
        public static readonly ConfigurableTerminalCapabilities Magnitude = CreateExactOperatorCapabilities(ConfigurableTerminalOperatorClass.OtherMathFunction, FixedPointOutputFormula.HypotenuseFormula, true, true);

        /// <summary>The output of a sine or cosine, in [-1, 1].</summary>
        public static readonly ConfigurableTerminalCapabilities Sine = CreateFixedRangeCapabilities(FixedPointOutputFormula.SineCosineFormula);

        /// <summary>The outputs of a polar-to-rectangular conversion, a sine or cosine scaled by the conversion's gain.</summary>
        public static readonly ConfigurableTerminalCapabilities ScaledSine = CreateFixedRangeCapabilities(FixedPointOutputFormula.ScaledSineCosineFormula);

        /// <summary>The output of a polar-to-complex conversion, as <see cref="ScaledSine"/> for a complex output.</summary>
        public static readonly ConfigurableTerminalCapabilities PolarToComplex = CreateFixedRangeCapabilities(FixedPointOutputFormula.ScaledSineCosineFormula);

        /// <summary>The angle output of an inverse tangent of two coordinates, in [-pi, pi].</summary>
        public static readonly ConfigurableTerminalCapabilities InverseTangentXY = CreateFixedRangeCapabilities(FixedPointOutputFormula.Arctangent2Formula);

        /// <summary>The output of a conversion to fixed-point: converted to the desired type, the input's range at full
        /// precision.</summary>
        public static readonly ConfigurableTerminalCapabilities ToFixedPoint = new ConfigurableTerminalCapabilities(null,
            new[] { TypeOverrideKind.Convert, TypeOverrideKind.LimitConvert }, false);

        /// <summary>The output of a Boolean array to number conversion: the number the bits make, in the desired type.</summary>
        public static readonly ConfigurableTerminalCapabilities BooleanArrayToNumber = new ConfigurableTerminalCapabilities(null,
            new[] { TypeOverrideKind.Convert }, false);

        /// <summary>Takes the real floating-point, integer and real fixed-point types.</summary>
        public static readonly ConfigurableTerminalTypeVerifier FloatingPointIntegerAndFixedPointDataTypes =
            type => type.IsRealFloatingPoint() || type.IsInteger() || type.IsAnyRealFixedPoint();

        /// <summary>Takes the fixed-point and floating-point types, real or complex (named by 263's linear-algebra nodes).</summary>
        public static readonly ConfigurableTerminalTypeVerifier FixedPointAndFloatingPointDataTypes =
            type => type.IsAnyFixedPoint() || type.IsFloatingPoint();

        // The other generation's form, as the multirate diagram's IP nodes (238) give their outputs' capabilities: the
        // kinds of override, the formulas, the limits and the modes the output starts from and supports. The limits
        // strategy and modes are the IP core's own (its generator takes them); what this generation reads of them is
        // kept: the override kinds, the type verifier, the formula and the word-length bounds.

        /// <summary>The output may be overridden: kept at full precision, or converted to a desired type.</summary>
        public static readonly IEnumerable<TypeOverrideKind> SupportsOverride = new[] { TypeOverrideKind.Total, TypeOverrideKind.Convert, TypeOverrideKind.LimitConvert };

        /// <summary>The output takes its natural (full-precision) result only.</summary>
        public static readonly IEnumerable<TypeOverrideKind> SupportsNaturalResult = new[] { TypeOverrideKind.Total };

        /// <summary>No limits strategies to choose from.</summary>
        public static readonly IEnumerable<FixedPointOutputLimitsStrategy> NoStrategiesData = Enumerable.Empty<FixedPointOutputLimitsStrategy>();

        /// <summary>The limits strategies of an operation whose result isn't exact.</summary>
        public static readonly IEnumerable<FixedPointOutputLimitsStrategy> FixedPointOutputLimitsStrategiesForInexactOperators = new[] { FixedPointOutputLimitsStrategy.FullPrecision, FixedPointOutputLimitsStrategy.RequestedOutputLimits };

        /// <summary>No word-length limits to choose from.</summary>
        public static readonly IEnumerable<FixedPointWordLengthLimit> NoLimitsData = Enumerable.Empty<FixedPointWordLengthLimit>();

        /// <summary>The overflow modes an output supports by default.</summary>
        public static readonly IEnumerable<OverflowMode> DefaultSupportedOverflowModes = new[] { OverflowMode.Wrap, OverflowMode.Saturate };

        /// <summary>No overflow modes to choose from.</summary>
        public static readonly IEnumerable<OverflowMode> NoOverflowModesData = Enumerable.Empty<OverflowMode>();

        /// <summary>The quantization modes an output supports by default.</summary>
        public static readonly IEnumerable<QuantizationMode> DefaultSupportedQuantizationModes = new[] { QuantizationMode.Truncate, QuantizationMode.RoundToPlusInfinity, QuantizationMode.RoundHalfEven };

        /// <summary>No quantization modes to choose from.</summary>
        public static readonly IEnumerable<QuantizationMode> NoQuantizationModesData = Enumerable.Empty<QuantizationMode>();

        /// <summary>Initializes the capabilities of an IP core's output (the other generation's form).</summary>
        public ConfigurableTerminalCapabilities(ConfigurableTerminalOperatorClass operatorClass, ConfigurableTerminalTypeVerifier verifier, IEnumerable<TypeOverrideKind> defaultCapabilities,
            FixedPointOutputFormula maxIntegerStrategy, FixedPointOutputFormula fixedPointStrategy, FixedPointOutputLimitsStrategy wordLengthLimitStrategy,
            IEnumerable<FixedPointOutputLimitsStrategy> wordLengthLimitStrategyParametersData, FixedPointWordLengthLimit wordLengthLimitType, IEnumerable<FixedPointWordLengthLimit> hardLimitsData,
            int maximumMaxInteger, int targetMaximumWordLength, OverflowMode activeOverflowMode, IEnumerable<OverflowMode> supportedOverflowModes,
            QuantizationMode activeQuantizationMode, IEnumerable<QuantizationMode> supportedQuantizationModes, bool usesChosenTargetMaximumWordLength, bool outputIsAlwaysSigned,
            bool supportsBothModes)
            : this(operatorClass, defaultCapabilities, false, fixedPointStrategy, fixedPointStrategy)
        {
            TypeVerifier = verifier;
            MaximumWordLength = targetMaximumWordLength;
        }

        /// <summary>Initializes the capabilities of an IP core's output whose word length lies in a range (the other
        /// generation's form).</summary>
        public ConfigurableTerminalCapabilities(ConfigurableTerminalOperatorClass operatorClass, ConfigurableTerminalTypeVerifier verifier, IEnumerable<TypeOverrideKind> defaultCapabilities,
            FixedPointOutputFormula realFormula, FixedPointOutputFormula complexFormula, FixedPointOutputLimitsStrategy limitsStrategy,
            IEnumerable<FixedPointOutputLimitsStrategy> supportedLimitsStrategies, FixedPointWordLengthLimit wordLengthLimit, IEnumerable<FixedPointWordLengthLimit> supportedWordLengthLimits,
            int minimumWordLength, int maximumWordLength, OverflowMode overflowMode, IEnumerable<OverflowMode> supportedOverflowModes,
            QuantizationMode quantizationMode, IEnumerable<QuantizationMode> supportedQuantizationModes, bool supportsExplicitInputCasts, bool supportsReinterpretInputCasts,
            bool supportsExplicitOutputCasts, bool supportsReinterpretOutputCasts)
            : this(operatorClass, defaultCapabilities, false, realFormula, complexFormula)
        {
            TypeVerifier = verifier;
            MinimumWordLength = minimumWordLength;
            MaximumWordLength = maximumWordLength;
        }

        private ConfigurableTerminalCapabilities(ConfigurableTerminalOperatorClass? operatorClass, IEnumerable<TypeOverrideKind> supportedTypeOverrideKinds, bool canInvert,
            FixedPointOutputFormula realFormula = null, FixedPointOutputFormula complexFormula = null)
        {
            OperatorClass = operatorClass;
            SupportedTypeOverrideKinds = supportedTypeOverrideKinds.ToList();
            CanInvert = canInvert;
            RealFullRangeAndPrecisionFormula = realFormula ?? FixedPointOutputFormula.IdentityFormula;
            ComplexFullRangeAndPrecisionFormula = complexFormula ?? FixedPointOutputFormula.IdentityFormula;
        }

        /// <summary>Gets the smallest word length the terminal's type may be set to (0: no limit).</summary>
        public int MinimumWordLength { get; private set; }

        /// <summary>Gets the largest word length the terminal's type may be set to (0: no limit).</summary>
        public int MaximumWordLength { get; private set; }

        /// <summary>Gets what decides the data types the terminal takes, or null when the kinds above decide alone.</summary>
        public ConfigurableTerminalTypeVerifier TypeVerifier { get; private set; }

        /// <summary>Gets the class of the operation whose output the terminal is, or null for a conversion.</summary>
        public ConfigurableTerminalOperatorClass? OperatorClass { get; }

        /// <summary>Gets the ways the terminal's output type may be set, the preferred first.</summary>
        public IEnumerable<TypeOverrideKind> SupportedTypeOverrideKinds { get; }

        /// <summary>Gets whether the terminal's value may be inverted.</summary>
        public bool CanInvert { get; }

        /// <summary>Gets the formula of a real fixed-point output that keeps the full range and precision of its
        /// inputs.</summary>
        public FixedPointOutputFormula RealFullRangeAndPrecisionFormula { get; }

        /// <summary>Gets the formula of a complex fixed-point output that keeps the full range and precision of its
        /// inputs.</summary>
        public FixedPointOutputFormula ComplexFullRangeAndPrecisionFormula { get; }

        /// <summary>Creates the capabilities of the output of an operation whose full-precision result type follows from
        /// its inputs' types by one formula for real and complex values.</summary>
        /// <param name="operatorClass">The class of the operation.</param>
        /// <param name="formula">The formula of the full-precision result.</param>
        /// <param name="supportsConvert">Whether the output may be converted to a desired type.</param>
        /// <param name="supportsLimitConvert">Whether the output may be converted within a limited range and word length.</param>
        /// <returns>The capabilities.</returns>
        public static ConfigurableTerminalCapabilities CreateExactOperatorCapabilities(ConfigurableTerminalOperatorClass operatorClass, FixedPointOutputFormula formula,
            bool supportsConvert, bool supportsLimitConvert)
        {
            return CreateExactOperatorCapabilities(operatorClass, formula, formula, supportsConvert, supportsLimitConvert, false);
        }

        /// <summary>Creates the capabilities of the output of an operation whose full-precision result type follows from
        /// its inputs' types.</summary>
        /// <param name="operatorClass">The class of the operation.</param>
        /// <param name="realFormula">The formula of a real full-precision result.</param>
        /// <param name="complexFormula">The formula of a complex full-precision result.</param>
        /// <param name="supportsConvert">Whether the output may be converted to a desired type.</param>
        /// <param name="supportsLimitConvert">Whether the output may be converted within a limited range and word length.</param>
        /// <param name="canInvert">Whether the terminal's value may be inverted.</param>
        /// <returns>The capabilities.</returns>
        public static ConfigurableTerminalCapabilities CreateExactOperatorCapabilities(ConfigurableTerminalOperatorClass operatorClass, FixedPointOutputFormula realFormula,
            FixedPointOutputFormula complexFormula, bool supportsConvert, bool supportsLimitConvert, bool canInvert)
        {
            // The full-precision result is the preferred kind; the conversions follow.
            var kinds = new List<TypeOverrideKind> { TypeOverrideKind.Total };
            if (supportsConvert)
            {
                kinds.Add(TypeOverrideKind.Convert);
            }
            if (supportsLimitConvert)
            {
                kinds.Add(TypeOverrideKind.LimitConvert);
            }
            return new ConfigurableTerminalCapabilities(operatorClass, kinds, canInvert, realFormula, complexFormula);
        }

        /// <summary>Creates the capabilities of the output of a reinterpretation of a number's bits: the output takes the
        /// desired type, one that <paramref name="typeVerifier"/> takes, of a word length in the given range.</summary>
        /// <param name="minimumWordLength">The smallest word length.</param>
        /// <param name="maximumWordLength">The largest word length.</param>
        /// <param name="typeVerifier">Decides the data types the output takes.</param>
        /// <returns>The capabilities.</returns>
        public static ConfigurableTerminalCapabilities CreateReinterpretNumberCapabilities(int minimumWordLength, int maximumWordLength, ConfigurableTerminalTypeVerifier typeVerifier)
        {
            return new ConfigurableTerminalCapabilities(null, new[] { TypeOverrideKind.ExplicitDataType }, false)
            {
                MinimumWordLength = minimumWordLength,
                MaximumWordLength = maximumWordLength,
                TypeVerifier = typeVerifier,
            };
        }

        private static ConfigurableTerminalCapabilities CreateFixedRangeCapabilities(FixedPointOutputFormula formula)
        {
            return new ConfigurableTerminalCapabilities(ConfigurableTerminalOperatorClass.OtherMathFunction,
                new[] { TypeOverrideKind.Total, TypeOverrideKind.LimitConvert }, false, formula, formula);
        }
    }
}
