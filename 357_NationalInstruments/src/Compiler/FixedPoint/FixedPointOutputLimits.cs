using System;
using NationalInstruments.SourceModel;

namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// How output limits choose the range (integer bits) of a fixed-point result.
    /// </summary>
    public enum FixedPointOutputLimitsStrategy
    {
        /// <summary>The result keeps the range its formula gives (no limits).</summary>
        FullPrecision,

        /// <summary>The result takes the range the limits request.</summary>
        RequestedOutputLimits,

        /// <summary>The result keeps its formula's range, with at least the integer bits the limits request.</summary>
        AtLeastRequestedIntegerWordLength,
        // Named by 238's multirate diagram (next free value, number not in the tree)
        Exact = 3,
        /// <summary>The default strategy (another name of <see cref="FullPrecision"/>).</summary>
        Default = FullPrecision,
        // Named by 238's IP nodes (next free values, numbers not in the tree): the limits follow the node's own formula;
        // the node supplies the maximum word length.
        GeneralFormula = 4,
        Maximum = 5,
        // Named by 263's linear-algebra nodes (next free value, number not in the tree): the limits follow the inputs.
        PropagateInputs = 6,
    }

    /// <summary>
    /// A limit of a fixed-point result: which word length caps it (the target's maximum, the widest input's, the one
    /// of the whole-number type its inputs convert to, a custom one), or which range it takes (its formula's, or a
    /// given number of integer bits).
    /// </summary>
    public sealed class FixedPointWordLengthLimit : IEquatable<FixedPointWordLengthLimit>
    {
        private enum LimitKind
        {
            FixedPointRange,
            MaximumWordLength,
            WidestInputWordLength,
            WholeNumberType,
            Custom,
            TargetLimit,
            HardwareTypes,
        }

        /// <summary>The range the formula gives.</summary>
        public static readonly FixedPointWordLengthLimit FixedPointRange = new FixedPointWordLengthLimit(LimitKind.FixedPointRange, 0);

        /// <summary>The target's maximum word length.</summary>
        public static readonly FixedPointWordLengthLimit MaximumWordLength = new FixedPointWordLengthLimit(LimitKind.MaximumWordLength, 0);

        /// <summary>The word length of the widest input.</summary>
        public static readonly FixedPointWordLengthLimit WidestInputWordLength = new FixedPointWordLengthLimit(LimitKind.WidestInputWordLength, 0);

        /// <summary>The word length of the whole-number (integer) type of the inputs.</summary>
        public static readonly FixedPointWordLengthLimit WholeNumberType = new FixedPointWordLengthLimit(LimitKind.WholeNumberType, 0);

        /// <summary>A custom length (given with the limits).</summary>
        public static readonly FixedPointWordLengthLimit Custom = new FixedPointWordLengthLimit(LimitKind.Custom, 0);

        /// <summary>The target's maximum word length plus the offset given with the limits.</summary>
        public static readonly FixedPointWordLengthLimit TargetLimit = new FixedPointWordLengthLimit(LimitKind.TargetLimit, 0);

        /// <summary>The word length of the target hardware's types (the float-to-fixed tool's choice); the formula's range here.</summary>
        public static readonly FixedPointWordLengthLimit HardwareTypes = new FixedPointWordLengthLimit(LimitKind.HardwareTypes, 0);

        // Other names of the limits above, as the multirate diagram's IP nodes (238) name them.

        /// <summary>The default limit: the formula's range (another name of <see cref="FixedPointRange"/>).</summary>
        public static readonly FixedPointWordLengthLimit Default = FixedPointRange;

        /// <summary>No limit beyond the formula's range (named by 263's linear-algebra nodes).</summary>
        public static readonly FixedPointWordLengthLimit None = FixedPointRange;

        /// <summary>Only a custom word length (another name of <see cref="Custom"/>).</summary>
        public static readonly FixedPointWordLengthLimit SupportsCustomOnly = Custom;

        /// <summary>Only the maximum word length (another name of <see cref="MaximumWordLength"/>).</summary>
        public static readonly FixedPointWordLengthLimit MaximumOnly = MaximumWordLength;

        /// <summary>The maximum word length the node's strategy supplies (another name of <see cref="MaximumWordLength"/>).</summary>
        public static readonly FixedPointWordLengthLimit StrategySuppliesMaximum = MaximumWordLength;

        private readonly LimitKind _kind;

        private FixedPointWordLengthLimit(LimitKind kind, int length)
        {
            _kind = kind;
            Length = length;
        }

        /// <summary>Gets the number of bits of a custom limit (0 for the others).</summary>
        public int Length { get; }

        /// <summary>Creates the custom limit of <paramref name="length"/> bits.</summary>
        /// <param name="length">The number of bits.</param>
        /// <returns>The limit.</returns>
        public static FixedPointWordLengthLimit Create(int length) => new FixedPointWordLengthLimit(LimitKind.Custom, length);

        /// <summary>Gets the word length this limit gives for <paramref name="x"/> and <paramref name="y"/>.</summary>
        /// <param name="x">One input.</param>
        /// <param name="y">The other input.</param>
        /// <param name="parameters">The settings.</param>
        /// <param name="customLength">The length of a custom limit given with the limits.</param>
        /// <returns>The word length; 0 for the formula's range.</returns>
        internal int GetWordLength(ValriTor x, ValriTor y, IFixedPointParameters parameters, int customLength)
        {
            switch (_kind)
            {
                case LimitKind.MaximumWordLength:
                    return parameters.TargetMaximumWordLength;
                case LimitKind.WidestInputWordLength:
                case LimitKind.WholeNumberType:
                    return Math.Max(WordLength(x), WordLength(y));
                case LimitKind.Custom:
                    return Length != 0 ? Length : customLength;
                case LimitKind.TargetLimit:
                    return parameters.TargetMaximumWordLength + customLength;
                default:
                    return 0;
            }
        }

        private static int WordLength(ValriTor type) => type.IsUnset() || !(type.IsAnyFixedPoint() || type.IsInteger()) ? 0 : type.GetSizeOfTypeInBits();

        /// <inheritdoc />
        public bool Equals(FixedPointWordLengthLimit other) => other != null && other._kind == _kind && (_kind != LimitKind.Custom || Length == 0 || other.Length == 0 || other.Length == Length);

        /// <inheritdoc />
        public override bool Equals(object obj) => Equals(obj as FixedPointWordLengthLimit);

        /// <inheritdoc />
        public override int GetHashCode() => (int)_kind;

        /// <summary>Gets whether two limits are the same.</summary>
        public static bool operator ==(FixedPointWordLengthLimit left, FixedPointWordLengthLimit right) => ReferenceEquals(left, right) || (!ReferenceEquals(left, null) && left.Equals(right));

        /// <summary>Gets whether two limits differ.</summary>
        public static bool operator !=(FixedPointWordLengthLimit left, FixedPointWordLengthLimit right) => !(left == right);

        /// <inheritdoc />
        public override string ToString() => _kind == LimitKind.Custom ? "Custom " + Length : _kind.ToString();

        /// <summary>Reads back a limit written with <see cref="ToString"/> (a limit's name, or "Custom" and its length).</summary>
        /// <param name="text">The written limit.</param>
        /// <returns>The limit.</returns>
        public static FixedPointWordLengthLimit Parse(string text)
        {
            string[] parts = text.Trim().Split(' ');
            var kind = (LimitKind)Enum.Parse(typeof(LimitKind), parts[0]);
            switch (kind)
            {
                case LimitKind.FixedPointRange:
                    return FixedPointRange;
                case LimitKind.MaximumWordLength:
                    return MaximumWordLength;
                case LimitKind.WidestInputWordLength:
                    return WidestInputWordLength;
                case LimitKind.WholeNumberType:
                    return WholeNumberType;
                case LimitKind.TargetLimit:
                    return TargetLimit;
                case LimitKind.HardwareTypes:
                    return HardwareTypes;
                default:
                    int length = parts.Length > 1 ? int.Parse(parts[parts.Length - 1], System.Globalization.CultureInfo.InvariantCulture) : 0;
                    return length != 0 ? Create(length) : Custom;
            }
        }

        internal bool IsFixedPointRange => _kind == LimitKind.FixedPointRange;

        internal bool DependsOnInputs => _kind == LimitKind.WidestInputWordLength || _kind == LimitKind.WholeNumberType;
    }

    /// <summary>
    /// The limits of a fixed-point result: the range its integer bits cover (<see cref="RangeLimit"/> by
    /// <see cref="Strategy"/>) and the word length that caps it (<see cref="WordLengthLimitReference"/>); a result wider
    /// than the cap loses fractional bits. <see cref="None"/> leaves the formula's result as it is.
    /// </summary>
    public sealed class FixedPointOutputLimits
    {
        /// <summary>No limits.</summary>
        public static readonly FixedPointOutputLimits None = new FixedPointOutputLimits(FixedPointOutputLimitsStrategy.FullPrecision, FixedPointWordLengthLimit.FixedPointRange, FixedPointWordLengthLimit.FixedPointRange, 0);

        /// <summary>The formula's range, capped at the target's maximum word length.</summary>
        public static readonly FixedPointOutputLimits MaximumWordLength = new FixedPointOutputLimits(FixedPointOutputLimitsStrategy.RequestedOutputLimits, FixedPointWordLengthLimit.FixedPointRange, FixedPointWordLengthLimit.MaximumWordLength, 0);

        /// <summary>The formula's range, capped at the widest input's word length.</summary>
        public static readonly FixedPointOutputLimits WidestInputWordLength = new FixedPointOutputLimits(FixedPointOutputLimitsStrategy.RequestedOutputLimits, FixedPointWordLengthLimit.FixedPointRange, FixedPointWordLengthLimit.WidestInputWordLength, 0);

        private FixedPointOutputLimits(FixedPointOutputLimitsStrategy strategy, FixedPointWordLengthLimit rangeLimit, FixedPointWordLengthLimit wordLengthLimitReference, int customWordLength, int guardBits = -1, TypeOverrideKind typeOverrideKind = TypeOverrideKind.None)
        {
            TypeOverrideKind = typeOverrideKind;
            Strategy = strategy;
            RangeLimit = rangeLimit;
            WordLengthLimitReference = wordLengthLimitReference;
            CustomWordLength = customWordLength;
            GuardBits = guardBits;
        }

        /// <summary>
        /// Gets the integer bits an accumulation adds to its element type so its sum doesn't overflow; -1 when the
        /// limits don't say (the settings' <see cref="IFixedPointParameters.DefaultGuardBits"/> apply).
        /// </summary>
        public int GuardBits { get; }

        /// <summary>Gets how the range is chosen.</summary>
        public FixedPointOutputLimitsStrategy Strategy { get; }

        /// <summary>Gets the range limit.</summary>
        public FixedPointWordLengthLimit RangeLimit { get; }

        /// <summary>Gets what caps the word length.</summary>
        public FixedPointWordLengthLimit WordLengthLimitReference { get; }

        /// <summary>Gets the word length of a custom cap.</summary>
        public int CustomWordLength { get; }

        /// <summary>
        /// Gets the number given with the word-length cap: the offset from the target's maximum word length of a
        /// <see cref="FixedPointWordLengthLimit.TargetLimit"/> cap, the length of a custom one.
        /// </summary>
        public int WordLengthLimitOffset => CustomWordLength;

        /// <summary>Gets how the terminal these limits were made for overrides its type.</summary>
        public TypeOverrideKind TypeOverrideKind { get; }

        /// <summary>Gets whether the limits depend on the inputs' types (else they follow from the settings alone).</summary>
        public bool DependsOnInputs => WordLengthLimitReference.DependsOnInputs || RangeLimit.DependsOnInputs;

        /// <summary>Creates limits of a range and the target's maximum word length.</summary>
        /// <param name="strategy">How the range is chosen.</param>
        /// <param name="rangeLimit">The range limit.</param>
        /// <returns>The limits.</returns>
        public static FixedPointOutputLimits Create(FixedPointOutputLimitsStrategy strategy, FixedPointWordLengthLimit rangeLimit)
        {
            return new FixedPointOutputLimits(strategy, rangeLimit, FixedPointWordLengthLimit.MaximumWordLength, 0);
        }

        /// <summary>Creates limits of a range and a word-length cap.</summary>
        /// <param name="strategy">How the range is chosen.</param>
        /// <param name="rangeLimit">The range limit.</param>
        /// <param name="wordLengthLimitReference">What caps the word length.</param>
        /// <param name="customWordLength">The word length of a custom cap.</param>
        /// <returns>The limits.</returns>
        public static FixedPointOutputLimits Create(FixedPointOutputLimitsStrategy strategy, FixedPointWordLengthLimit rangeLimit, FixedPointWordLengthLimit wordLengthLimitReference, int customWordLength)
        {
            return new FixedPointOutputLimits(strategy, rangeLimit, wordLengthLimitReference, customWordLength);
        }

        /// <summary>Creates limits of a range, a word-length cap and the guard bits of an accumulation.</summary>
        /// <param name="strategy">How the range is chosen.</param>
        /// <param name="rangeLimit">The range limit.</param>
        /// <param name="wordLengthLimitReference">What caps the word length.</param>
        /// <param name="customWordLength">The word length of a custom cap.</param>
        /// <param name="guardBits">The guard bits (-1 for the settings' default).</param>
        /// <returns>The limits.</returns>
        public static FixedPointOutputLimits Create(FixedPointOutputLimitsStrategy strategy, FixedPointWordLengthLimit rangeLimit, FixedPointWordLengthLimit wordLengthLimitReference, int customWordLength, int guardBits)
        {
            return new FixedPointOutputLimits(strategy, rangeLimit, wordLengthLimitReference, customWordLength, guardBits);
        }

        /// <summary>Creates limits of a terminal's type override: the formula's range and a word-length cap.</summary>
        /// <param name="typeOverrideKind">How the terminal overrides its type.</param>
        /// <param name="strategy">How the range is chosen.</param>
        /// <param name="wordLengthLimitReference">What caps the word length.</param>
        /// <returns>The limits.</returns>
        public static FixedPointOutputLimits Create(TypeOverrideKind typeOverrideKind, FixedPointOutputLimitsStrategy strategy, FixedPointWordLengthLimit wordLengthLimitReference)
        {
            return new FixedPointOutputLimits(strategy, FixedPointWordLengthLimit.FixedPointRange, wordLengthLimitReference, 0, -1, typeOverrideKind);
        }

        /// <summary>
        /// Creates the limits a configurable terminal sets (the VI model's DFIR builder): a requested number of integer bits
        /// (none: the formula's range), a word-length cap with the number that goes with it, and the guard bits.
        /// </summary>
        /// <param name="typeOverrideKind">How the terminal overrides its type.</param>
        /// <param name="strategy">How the range is chosen.</param>
        /// <param name="rangeLimit">The integer bits requested; 0 or less for the formula's range.</param>
        /// <param name="wordLengthLimitReference">What caps the word length.</param>
        /// <param name="wordLengthLimitOffset">The number given with the cap (see <see cref="WordLengthLimitOffset"/>).</param>
        /// <param name="guardBits">The guard bits (-1 for the settings' default).</param>
        /// <returns>The limits.</returns>
        public static FixedPointOutputLimits Create(TypeOverrideKind typeOverrideKind, FixedPointOutputLimitsStrategy strategy, int rangeLimit, FixedPointWordLengthLimit wordLengthLimitReference, int wordLengthLimitOffset, int guardBits)
        {
            var range = rangeLimit > 0 ? FixedPointWordLengthLimit.Create(rangeLimit) : FixedPointWordLengthLimit.FixedPointRange;
            return new FixedPointOutputLimits(strategy, range, wordLengthLimitReference, wordLengthLimitOffset, guardBits, typeOverrideKind);
        }

        /// <summary>
        /// Applies the limits as <see cref="Apply(ValriTor, ValriTor, ValriTor, IFixedPointParameters)"/> does and tells
        /// whether the limited result fits the settings: a word of at least one and at most the target's maximum word
        /// length, and no more integer or fractional bits than the settings allow.
        /// </summary>
        /// <param name="outputType">The formula's result.</param>
        /// <param name="x">One input.</param>
        /// <param name="y">The other input (the same for a unary operation).</param>
        /// <param name="parameters">The settings.</param>
        /// <param name="limitedType">The limited result.</param>
        /// <returns>False when the limited result doesn't fit the settings.</returns>
        public bool TryApply(ValriTor outputType, ValriTor x, ValriTor y, IFixedPointParameters parameters, out ValriTor limitedType)
        {
            limitedType = Apply(outputType, x, y, parameters);
            if (limitedType.IsUnset() || !limitedType.IsAnyFixedPoint())
            {
                return true;
            }
            int left = limitedType.GetLeft();
            int right = limitedType.GetRight();
            int wordLength = left + right;
            return wordLength >= 1
                && wordLength <= parameters.TargetMaximumWordLength
                && left <= parameters.MaximumLeftBits
                && right <= parameters.MaximumRightBits;
        }

        /// <summary>Applies the limits to <paramref name="outputType"/>, which depends on no input.</summary>
        /// <param name="outputType">The formula's result.</param>
        /// <param name="parameters">The settings.</param>
        /// <returns>The limited result.</returns>
        public ValriTor Apply(ValriTor outputType, IFixedPointParameters parameters)
        {
            return Apply(outputType, outputType, outputType, parameters);
        }

        /// <summary>
        /// Applies the limits to <paramref name="outputType"/>, the formula's result of <paramref name="x"/> and
        /// <paramref name="y"/>: a fixed-point result takes the requested range, then drops the fractional bits past the
        /// word-length cap (a result that is no fixed point is left as it is).
        /// </summary>
        /// <param name="outputType">The formula's result.</param>
        /// <param name="x">One input.</param>
        /// <param name="y">The other input (the same for a unary operation).</param>
        /// <param name="parameters">The settings.</param>
        /// <returns>The limited result.</returns>
        public ValriTor Apply(ValriTor outputType, ValriTor x, ValriTor y, IFixedPointParameters parameters)
        {
            if (Strategy == FixedPointOutputLimitsStrategy.FullPrecision || outputType.IsUnset() || !outputType.IsAnyFixedPoint())
            {
                return outputType;
            }
            int left = outputType.GetLeft();
            int right = outputType.GetRight();
            if (!RangeLimit.IsFixedPointRange)
            {
                int requested = RangeLimit.GetWordLength(x, y, parameters, CustomWordLength);
                left = Strategy == FixedPointOutputLimitsStrategy.AtLeastRequestedIntegerWordLength ? Math.Max(left, requested) : requested;
            }
            int cap = WordLengthLimitReference.GetWordLength(x, y, parameters, CustomWordLength);
            if (cap > 0 && left + right > cap)
            {
                right = cap - left;
            }
            return FixedPointOutputFormula.MakeFixedPoint(outputType.IsAnyComplexFixedPoint(), outputType.IsSigned(), left, right);
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            var other = obj as FixedPointOutputLimits;
            return other != null
                && Strategy == other.Strategy
                && RangeLimit == other.RangeLimit
                && WordLengthLimitReference == other.WordLengthLimitReference
                && CustomWordLength == other.CustomWordLength
                && GuardBits == other.GuardBits
                && TypeOverrideKind == other.TypeOverrideKind;
        }

        /// <inheritdoc />
        public override int GetHashCode() => ((int)Strategy * 397) ^ WordLengthLimitReference.GetHashCode() ^ CustomWordLength;

        /// <inheritdoc />
        public override string ToString() => Strategy + " " + RangeLimit + " " + WordLengthLimitReference;
    }
}
