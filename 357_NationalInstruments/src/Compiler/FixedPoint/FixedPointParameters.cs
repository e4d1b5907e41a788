namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// The fixed-point settings a graph (or a node, or a terminal) compiles with: the word lengths the target allows,
    /// and the output limits, overflow and quantization modes each kind of operation starts from.
    /// </summary>
    public interface IFixedPointParameters
    {
        /// <summary>Gets the longest word the target computes with.</summary>
        int TargetMaximumWordLength { get; }

        /// <summary>Gets the most integer bits a fixed-point type may have.</summary>
        int MaximumLeftBits { get; }

        /// <summary>Gets the most fractional bits a fixed-point type may have.</summary>
        int MaximumRightBits { get; }

        /// <summary>Gets the integer bits accumulations add to their element type when their limits don't say.</summary>
        int DefaultGuardBits { get; }

        /// <summary>Gets the output limits of additions and subtractions (and of the operations not listed).</summary>
        FixedPointOutputLimits DefaultOutputLimitsForAdd { get; }

        /// <summary>Gets the output limits of multiplications.</summary>
        FixedPointOutputLimits DefaultOutputLimitsForMultiply { get; }

        /// <summary>Gets the output limits of divisions.</summary>
        FixedPointOutputLimits DefaultOutputLimitsForDivide { get; }

        /// <summary>Gets the output limits of multiply-accumulates.</summary>
        FixedPointOutputLimits DefaultOutputLimitsForMultiplyAccumulate { get; }

        /// <summary>Gets the output limits of accumulations.</summary>
        FixedPointOutputLimits DefaultOutputLimitsForAccumulators { get; }

        /// <summary>Gets the output limits of inexact operations (whose exact result has unbounded fractional bits).</summary>
        FixedPointOutputLimits DefaultOutputLimitsForInexactOperators { get; }

        /// <summary>Gets the overflow mode of the operations not listed.</summary>
        OverflowMode DefaultOverflowMode { get; }

        /// <summary>Gets the overflow mode of additions.</summary>
        OverflowMode DefaultOverflowModeForAdd { get; }

        /// <summary>Gets the overflow mode of multiplications.</summary>
        OverflowMode DefaultOverflowModeForMultiply { get; }

        /// <summary>Gets the overflow mode of divisions.</summary>
        OverflowMode DefaultOverflowModeForDivide { get; }

        /// <summary>Gets the overflow mode of multiply-accumulates.</summary>
        OverflowMode DefaultOverflowModeForMultiplyAccumulate { get; }

        /// <summary>Gets the quantization mode of the operations not listed.</summary>
        QuantizationMode DefaultQuantizationMode { get; }

        /// <summary>Gets the quantization mode of additions.</summary>
        QuantizationMode DefaultQuantizationModeForAdd { get; }

        /// <summary>Gets the quantization mode of multiplications.</summary>
        QuantizationMode DefaultQuantizationModeForMultiply { get; }

        /// <summary>Gets the quantization mode of divisions.</summary>
        QuantizationMode DefaultQuantizationModeForDivide { get; }

        /// <summary>Gets the quantization mode of multiply-accumulates.</summary>
        QuantizationMode DefaultQuantizationModeForMultiplyAccumulate { get; }
    }

    /// <summary>
    /// Fixed-point settings a graph, node or terminal carries; <see cref="Defaults"/> are the settings of a graph that
    /// sets none: 64-bit words, outputs as wide as the target allows, saturation and rounding to the nearest, halves to
    /// even.
    /// </summary>
    public sealed class FixedPointParameters : IFixedPointParameters
    {
        /// <summary>The settings of a graph that sets none.</summary>
        public static readonly IFixedPointParameters Defaults = new FixedPointParameters();

        /// <summary>Initializes the default settings.</summary>
        public FixedPointParameters()
        {
            TargetMaximumWordLength = 64;
            MaximumLeftBits = 1024;
            MaximumRightBits = 1024;
            DefaultGuardBits = 0;
            DefaultOutputLimitsForAdd = FixedPointOutputLimits.MaximumWordLength;
            DefaultOutputLimitsForMultiply = FixedPointOutputLimits.MaximumWordLength;
            DefaultOutputLimitsForDivide = FixedPointOutputLimits.MaximumWordLength;
            DefaultOutputLimitsForMultiplyAccumulate = FixedPointOutputLimits.MaximumWordLength;
            DefaultOutputLimitsForAccumulators = FixedPointOutputLimits.MaximumWordLength;
            DefaultOutputLimitsForInexactOperators = FixedPointOutputLimits.WidestInputWordLength;
            DefaultOverflowMode = DefaultOverflowModeForAdd = DefaultOverflowModeForMultiply = DefaultOverflowModeForDivide = DefaultOverflowModeForMultiplyAccumulate = OverflowMode.Saturate;
            DefaultQuantizationMode = DefaultQuantizationModeForAdd = DefaultQuantizationModeForMultiply = DefaultQuantizationModeForDivide = DefaultQuantizationModeForMultiplyAccumulate = QuantizationMode.RoundHalfEven;
        }

        /// <summary>Initializes a copy of <paramref name="other"/>.</summary>
        /// <param name="other">The settings copied.</param>
        public FixedPointParameters(IFixedPointParameters other)
        {
            TargetMaximumWordLength = other.TargetMaximumWordLength;
            MaximumLeftBits = other.MaximumLeftBits;
            MaximumRightBits = other.MaximumRightBits;
            DefaultGuardBits = other.DefaultGuardBits;
            DefaultOutputLimitsForAdd = other.DefaultOutputLimitsForAdd;
            DefaultOutputLimitsForMultiply = other.DefaultOutputLimitsForMultiply;
            DefaultOutputLimitsForDivide = other.DefaultOutputLimitsForDivide;
            DefaultOutputLimitsForMultiplyAccumulate = other.DefaultOutputLimitsForMultiplyAccumulate;
            DefaultOutputLimitsForAccumulators = other.DefaultOutputLimitsForAccumulators;
            DefaultOutputLimitsForInexactOperators = other.DefaultOutputLimitsForInexactOperators;
            DefaultOverflowMode = other.DefaultOverflowMode;
            DefaultOverflowModeForAdd = other.DefaultOverflowModeForAdd;
            DefaultOverflowModeForMultiply = other.DefaultOverflowModeForMultiply;
            DefaultOverflowModeForDivide = other.DefaultOverflowModeForDivide;
            DefaultOverflowModeForMultiplyAccumulate = other.DefaultOverflowModeForMultiplyAccumulate;
            DefaultQuantizationMode = other.DefaultQuantizationMode;
            DefaultQuantizationModeForAdd = other.DefaultQuantizationModeForAdd;
            DefaultQuantizationModeForMultiply = other.DefaultQuantizationModeForMultiply;
            DefaultQuantizationModeForDivide = other.DefaultQuantizationModeForDivide;
            DefaultQuantizationModeForMultiplyAccumulate = other.DefaultQuantizationModeForMultiplyAccumulate;
        }

        /// <inheritdoc />
        public int TargetMaximumWordLength { get; set; }

        /// <inheritdoc />
        public int MaximumLeftBits { get; set; }

        /// <inheritdoc />
        public int MaximumRightBits { get; set; }

        /// <inheritdoc />
        public int DefaultGuardBits { get; set; }

        /// <inheritdoc />
        public FixedPointOutputLimits DefaultOutputLimitsForAdd { get; set; }

        /// <inheritdoc />
        public FixedPointOutputLimits DefaultOutputLimitsForMultiply { get; set; }

        /// <inheritdoc />
        public FixedPointOutputLimits DefaultOutputLimitsForDivide { get; set; }

        /// <inheritdoc />
        public FixedPointOutputLimits DefaultOutputLimitsForMultiplyAccumulate { get; set; }

        /// <inheritdoc />
        public FixedPointOutputLimits DefaultOutputLimitsForAccumulators { get; set; }

        /// <inheritdoc />
        public FixedPointOutputLimits DefaultOutputLimitsForInexactOperators { get; set; }

        /// <inheritdoc />
        public OverflowMode DefaultOverflowMode { get; set; }

        /// <inheritdoc />
        public OverflowMode DefaultOverflowModeForAdd { get; set; }

        /// <inheritdoc />
        public OverflowMode DefaultOverflowModeForMultiply { get; set; }

        /// <inheritdoc />
        public OverflowMode DefaultOverflowModeForDivide { get; set; }

        /// <inheritdoc />
        public OverflowMode DefaultOverflowModeForMultiplyAccumulate { get; set; }

        /// <inheritdoc />
        public QuantizationMode DefaultQuantizationMode { get; set; }

        /// <inheritdoc />
        public QuantizationMode DefaultQuantizationModeForAdd { get; set; }

        /// <inheritdoc />
        public QuantizationMode DefaultQuantizationModeForMultiply { get; set; }

        /// <inheritdoc />
        public QuantizationMode DefaultQuantizationModeForDivide { get; set; }

        /// <inheritdoc />
        public QuantizationMode DefaultQuantizationModeForMultiplyAccumulate { get; set; }
    }
}
