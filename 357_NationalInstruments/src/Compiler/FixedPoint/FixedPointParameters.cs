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

        /// <summary>Gets the widest word an accumulation (a multiply-accumulate's sum) may grow to.</summary>
        int MaximumAccumulatorSize { get; }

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
            MaximumTrigFunctionWordLength = 32;
            MaximumAccumulatorSize = 64;
            ExampleTarget = ExampleTargetHardware.None;
            DefaultWordLength = 32;
            MaximumWordLength = 64;
            StrategyModel = StrategyType.BestSignalToNoiseRatio;
            StrategySNRValue = 50;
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
            MaximumAccumulatorSize = other.MaximumAccumulatorSize;
            var settings = other as FixedPointParameters ?? new FixedPointParameters();
            IsUserSet = settings.IsUserSet;
            MaximumTrigFunctionWordLength = settings.MaximumTrigFunctionWordLength;
            ExampleTarget = settings.ExampleTarget;
            DefaultWordLength = settings.DefaultWordLength;
            MaximumWordLength = settings.MaximumWordLength;
            StrategyModel = settings.StrategyModel;
            StrategySNRValue = settings.StrategySNRValue;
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
        public int MaximumAccumulatorSize { get; set; }

        /// <summary>Gets or sets whether the user set these settings (only such settings are saved with the function).</summary>
        public bool IsUserSet { get; set; }

        /// <summary>Gets or sets the longest word the trigonometric functions compute with (32 unless set).</summary>
        public int MaximumTrigFunctionWordLength { get; set; }

        /// <summary>Gets or sets the example hardware whose word lengths the settings follow.</summary>
        public ExampleTargetHardware ExampleTarget { get; set; }

        /// <summary>Gets or sets the word length the float-to-fixed conversion gives a type under <see cref="StrategyType.DefaultWordLength"/>.</summary>
        public int DefaultWordLength { get; set; }

        /// <summary>Gets or sets the longest word the float-to-fixed conversion suggests.</summary>
        public int MaximumWordLength { get; set; }

        /// <summary>Gets or sets how the float-to-fixed conversion chooses the word length of a type.</summary>
        public StrategyType StrategyModel { get; set; }

        /// <summary>Gets or sets the signal-to-quantization-noise ratio (dB) <see cref="StrategyType.BestSignalToNoiseRatio"/> aims for.</summary>
        public uint StrategySNRValue { get; set; }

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

        /// <summary>Gets whether <paramref name="obj"/> holds the same settings (the property serializer compares settings so).</summary>
        /// <param name="obj">The other settings.</param>
        /// <returns>True when every setting is the same.</returns>
        public override bool Equals(object obj)
        {
            var other = obj as FixedPointParameters;
            return other != null
                && TargetMaximumWordLength == other.TargetMaximumWordLength
                && MaximumLeftBits == other.MaximumLeftBits
                && MaximumRightBits == other.MaximumRightBits
                && DefaultGuardBits == other.DefaultGuardBits
                && MaximumAccumulatorSize == other.MaximumAccumulatorSize
                && IsUserSet == other.IsUserSet
                && MaximumTrigFunctionWordLength == other.MaximumTrigFunctionWordLength
                && ExampleTarget == other.ExampleTarget
                && DefaultWordLength == other.DefaultWordLength
                && MaximumWordLength == other.MaximumWordLength
                && StrategyModel == other.StrategyModel
                && StrategySNRValue == other.StrategySNRValue
                && Equals(DefaultOutputLimitsForAdd, other.DefaultOutputLimitsForAdd)
                && Equals(DefaultOutputLimitsForMultiply, other.DefaultOutputLimitsForMultiply)
                && Equals(DefaultOutputLimitsForDivide, other.DefaultOutputLimitsForDivide)
                && Equals(DefaultOutputLimitsForMultiplyAccumulate, other.DefaultOutputLimitsForMultiplyAccumulate)
                && Equals(DefaultOutputLimitsForAccumulators, other.DefaultOutputLimitsForAccumulators)
                && Equals(DefaultOutputLimitsForInexactOperators, other.DefaultOutputLimitsForInexactOperators)
                && DefaultOverflowMode == other.DefaultOverflowMode
                && DefaultOverflowModeForAdd == other.DefaultOverflowModeForAdd
                && DefaultOverflowModeForMultiply == other.DefaultOverflowModeForMultiply
                && DefaultOverflowModeForDivide == other.DefaultOverflowModeForDivide
                && DefaultOverflowModeForMultiplyAccumulate == other.DefaultOverflowModeForMultiplyAccumulate
                && DefaultQuantizationMode == other.DefaultQuantizationMode
                && DefaultQuantizationModeForAdd == other.DefaultQuantizationModeForAdd
                && DefaultQuantizationModeForMultiply == other.DefaultQuantizationModeForMultiply
                && DefaultQuantizationModeForDivide == other.DefaultQuantizationModeForDivide
                && DefaultQuantizationModeForMultiplyAccumulate == other.DefaultQuantizationModeForMultiplyAccumulate;
        }

        /// <inheritdoc />
        public override int GetHashCode() => TargetMaximumWordLength ^ (DefaultWordLength << 8) ^ ((int)StrategyModel << 16);
    }

    /// <summary>
    /// The example hardware whose word lengths fixed-point settings follow.
    /// </summary>
    public enum ExampleTargetHardware
    {
        /// <summary>No example hardware: the word lengths are the ones set.</summary>
        None,
    }

    /// <summary>
    /// How the float-to-fixed conversion chooses the word length of a type it suggests.
    /// </summary>
    public enum StrategyType
    {
        /// <summary>The shortest word (at most the settings' maximum word length) that reaches the settings' signal-to-noise ratio.</summary>
        BestSignalToNoiseRatio,

        /// <summary>Another name of <see cref="BestSignalToNoiseRatio"/>.</summary>
        MaxSQNR = BestSignalToNoiseRatio,

        /// <summary>The settings' default word length, with the bits placed where the values need them.</summary>
        DefaultWordLength,

        /// <summary>Another name of <see cref="DefaultWordLength"/>.</summary>
        FixedBitWidth = DefaultWordLength,
    }
}
