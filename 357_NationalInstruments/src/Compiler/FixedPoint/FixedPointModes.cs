using System;

namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// What a fixed-point result does with a value outside its range. The files of the compiler name the same modes
    /// more than one way; each name stands for the mode it is set equal to.
    /// </summary>
    public enum OverflowMode
    {
        /// <summary>No mode given: the default of the operation applies.</summary>
        Unset = 0,

        /// <summary>No mode given (another name of <see cref="Unset"/>).</summary>
        NotSet = Unset,

        /// <summary>The value wraps around (two's complement): its high bits are dropped.</summary>
        Wrap,

        /// <summary>The value wraps around (another name of <see cref="Wrap"/>).</summary>
        WrapTwosComplement = Wrap,

        /// <summary>The value is limited to the range's nearest end.</summary>
        Saturate,

        /// <summary>The value is limited to the range's nearest end (another name of <see cref="Saturate"/>).</summary>
        Saturation = Saturate,

        /// <summary>The value is limited to the range's nearest end (another name of <see cref="Saturate"/>).</summary>
        SaturateOnOverflow = Saturate,

        /// <summary>The value is clipped to the range's nearest end (another name of <see cref="Saturate"/>).</summary>
        Clip = Saturate,

        /// <summary>The value is limited to the range's maximum or minimum (another name of <see cref="Saturate"/>).</summary>
        SaturateToMaximumOrMinimum = Saturate,

        /// <summary>The default of the operation applies (another name of <see cref="Unset"/>).</summary>
        Default = Unset,

        // Named by the native target's serializer: the mode is inherited.
        Inherit,
        // named by 133's converters; numbers not in the tree
        Overflow,
        ModulusAfterTruncation,
    }

    /// <summary>
    /// How a fixed-point result drops fractional bits it can't keep. The files of the compiler name the same modes more
    /// than one way; each name stands for the mode it is set equal to.
    /// </summary>
    public enum QuantizationMode
    {
        /// <summary>No mode given: the default of the operation applies.</summary>
        Unset = 0,

        /// <summary>No mode given (another name of <see cref="Unset"/>).</summary>
        NotSet = Unset,

        /// <summary>The default of the operation applies (another name of <see cref="Unset"/>).</summary>
        Default = Unset,

        /// <summary>Any rounding will do (the bits dropped are known to be zero).</summary>
        DontCare,

        /// <summary>The dropped bits are cut off: the value rounds toward negative infinity.</summary>
        Truncate,

        /// <summary>Rounds toward negative infinity (another name of <see cref="Truncate"/>).</summary>
        RoundTowardNegativeInfinity = Truncate,

        /// <summary>Rounds to the nearest value, halves toward positive infinity.</summary>
        RoundToPlusInfinity,

        /// <summary>Rounds to the nearest value, halves to the even one.</summary>
        RoundHalfEven,

        /// <summary>Rounds to the nearest value, halves to the even one (another name of <see cref="RoundHalfEven"/>).</summary>
        RoundToNearestTiesToEven = RoundHalfEven,

        /// <summary>Rounds to the nearest value (another name of <see cref="RoundHalfEven"/>).</summary>
        RoundToNearest = RoundHalfEven,

        // Named by the native target's serializer: the mode is inherited.
        Inherit,

        // Named by the native divide decomposition beside the two's complement floor (the next free value, number not
        // in the tree): the toward-zero rounding the divide supports translates to it.
        Floor,

        // Named by the native divide decomposition beside convergent rounding (the next free value, number not in the
        // tree): rounds to the nearest value, halves to the odd one.
        OddInf,
        // named by 133's converters; numbers not in the tree
        Round,
        RoundingTowardsNearestWithTiesFromPositiveInfinity,
        // Named by 263's matrix transpose (next free value, number not in the tree): the dropped bits are removed.
        RemoveBits,
    }

    /// <summary>
    /// How a fixed-point result is reduced to a narrower type: its overflow and its quantization.
    /// </summary>
    public struct WordLengthReductionMode : IEquatable<WordLengthReductionMode>
    {
        /// <summary>Initializes the mode.</summary>
        /// <param name="overflowMode">The overflow mode.</param>
        /// <param name="quantizationMode">The quantization mode.</param>
        public WordLengthReductionMode(OverflowMode overflowMode, QuantizationMode quantizationMode)
        {
            OverflowMode = overflowMode;
            QuantizationMode = quantizationMode;
        }

        /// <summary>Gets or sets the overflow mode.</summary>
        public OverflowMode OverflowMode { get; set; }

        /// <summary>Gets or sets the quantization mode.</summary>
        public QuantizationMode QuantizationMode { get; set; }

        /// <inheritdoc />
        public bool Equals(WordLengthReductionMode other) => OverflowMode == other.OverflowMode && QuantizationMode == other.QuantizationMode;

        /// <inheritdoc />
        public override bool Equals(object obj) => obj is WordLengthReductionMode other && Equals(other);

        /// <inheritdoc />
        public override int GetHashCode() => ((int)OverflowMode * 397) ^ (int)QuantizationMode;

        /// <inheritdoc />
        public override string ToString() => OverflowMode + ", " + QuantizationMode;
    }
}
