using System;

namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// Rules on fixed-point types the compiler's type propagation and the editors share: the default fixed-point
    /// type, real and complex shapes of fixed-point arrays, promotion of integers and unsigned numbers, and which
    /// overflow and rounding a conversion can need.
    /// </summary>
    public static class FixedPointHelperFunctions
    {
        /// <summary>Gets the smallest and largest values of a fixed-point type and its step.</summary>
        public static void GetFixedPointRanges(ValriTor fixedPointType, out NationalInstruments.DataValues.Number minimum, out NationalInstruments.DataValues.Number maximum, out NationalInstruments.DataValues.Number delta)
        {
            minimum = fixedPointType.RangeMin();
            maximum = fixedPointType.RangeMax();
            delta = fixedPointType.Delta();
        }

        /// <summary>Gets the largest whole number a fixed-point type holds (65535 for an unsigned type of 16 integer bits).</summary>
        public static NationalInstruments.DataValues.Number GetFixedPointTypeMaxIntegerValue(ValriTor fixedPointType)
        {
            int left = fixedPointType.GetLeft();
            return left > 0 ? NumericExtensions.RangeMax(fixedPointType.IsSigned(), left, 0) : NationalInstruments.DataValues.Number.Zero;
        }

        /// <summary>The fewest integer bits a fixed-point type may have.</summary>
        public const int MinimumIntegerLength = -1024;

        /// <summary>The most integer bits a fixed-point type may have.</summary>
        public const int MaximumIntegerLength = 1024;

        /// <summary>The fewest fractional bits a fixed-point type may have.</summary>
        public const int MinimumFractionalLength = -1024;

        /// <summary>The most fractional bits a fixed-point type may have.</summary>
        public const int MaximumFractionalLength = 1024;

        /// <summary>
        /// Gets the normalized fixed-point type: signed, 16 bits, one of them integer (the sign), so it holds
        /// values in [-1, 1). It stands for a fixed-point type nothing else has chosen yet.
        /// </summary>
        public static ValriTor DefaultNormalizedType => SolvaNia.Factory.MakeSignedFixedPoint(1, 15);

        /// <summary>Limits an integer length to the range a fixed-point type allows.</summary>
        public static int CoerceIntegerLength(int integerLength) => Math.Min(Math.Max(integerLength, MinimumIntegerLength), MaximumIntegerLength);

        /// <summary>Limits a fractional length to the range a fixed-point type allows.</summary>
        public static int CoerceFractionalLength(int fractionalLength) => Math.Min(Math.Max(fractionalLength, MinimumFractionalLength), MaximumFractionalLength);

        /// <summary>Indicates whether the type is a complex fixed-point number or an array of them.</summary>
        public static bool IsAnyComplexFixedPointArrayOrScalar(this ValriTor type) =>
            !type.IsUnset() && (type.IsArray() ? type.GetElementType() : type).IsAnyComplexFixedPoint();

        /// <summary>
        /// Returns the real scalar type of a number or array of numbers: the element type of an array, made real
        /// when it is complex (a complex fixed-point array gives the fixed-point type of its parts).
        /// </summary>
        public static ValriTor DemoteComplexArrayOrScalarToRealScalar(this ValriTor type)
        {
            if (type.IsUnset())
            {
                return type;
            }
            var scalar = type.IsArray() ? type.GetElementType() : type;
            return scalar.DemoteComplexToReal();
        }

        /// <summary>
        /// Returns the fixed-point type that holds every value of an integer type exactly (same sign, all bits
        /// integer); other types are returned as they are.
        /// </summary>
        public static ValriTor PromoteToFixedPoint(this ValriTor type)
        {
            if (type.IsUnset() || !type.IsInteger())
            {
                return type;
            }
            return type.Factory.MakeFixedPoint(type.IsSigned(), IntegerBits(type), 0);
        }

        /// <summary>
        /// Returns the signed fixed-point type that holds every value of an unsigned fixed-point type (one more
        /// integer bit for the sign), real or complex; signed fixed-point types and other types are returned as they are.
        /// </summary>
        public static ValriTor PromoteToSignedFixedPoint(this ValriTor type)
        {
            if (type.IsUnset())
            {
                return type;
            }
            switch (type.GetKind())
            {
                case ValriTorKind.UnsignedFixedPoint:
                    return type.Factory.MakeSignedFixedPoint((short)(type.GetLeft() + 1), type.GetRight());
                case ValriTorKind.UnsignedComplexFixedPoint:
                    return type.Factory.MakeSignedComplexFixedPoint((short)(type.GetLeft() + 1), type.GetRight());
                default:
                    return type;
            }
        }

        /// <summary>
        /// Narrows the overflow and rounding of a conversion from an integer or fixed-point type to a fixed-point
        /// type to what the conversion can need: when every input value is in the output's range the overflow
        /// mode becomes <see cref="OverflowMode.Wrap"/>, and when the output has at least the input's fractional
        /// bits the rounding becomes <see cref="QuantizationMode.Truncate"/> (both cost nothing then).
        /// </summary>
        public static void ComputeOverflowAndQuantizationPossible(ValriTor inputType, ValriTor outputType, ref WordLengthReductionMode mode)
        {
            if (inputType.IsUnset() || outputType.IsUnset() || !inputType.IsIntegerOrFixedPoint() || !outputType.IsAnyFixedPoint())
            {
                return;
            }
            bool inputSigned = inputType.IsSigned();
            bool outputSigned = outputType.IsSigned();
            int inputIntegerBits = IntegerBits(inputType);
            int outputIntegerBits = IntegerBits(outputType);
            int inputFractionalBits = inputType.IsAnyFixedPoint() ? inputType.GetRight() : 0;
            int outputFractionalBits = outputType.GetRight();

            bool overflowPossible;
            if (inputSigned && !outputSigned)
            {
                overflowPossible = true;
            }
            else if (!inputSigned && outputSigned)
            {
                overflowPossible = outputIntegerBits < inputIntegerBits + 1;
            }
            else
            {
                overflowPossible = outputIntegerBits < inputIntegerBits;
            }

            if (!overflowPossible)
            {
                mode.OverflowMode = OverflowMode.Wrap;
            }
            if (outputFractionalBits >= inputFractionalBits)
            {
                mode.QuantizationMode = QuantizationMode.Truncate;
            }
        }

        private static short IntegerBits(ValriTor type)
        {
            switch (type.GetKind())
            {
                case ValriTorKind.Int8:
                case ValriTorKind.UInt8:
                    return 8;
                case ValriTorKind.Int16:
                case ValriTorKind.UInt16:
                    return 16;
                case ValriTorKind.Int32:
                case ValriTorKind.UInt32:
                    return 32;
                case ValriTorKind.Int64:
                case ValriTorKind.UInt64:
                    return 64;
                default:
                    return type.GetLeft();
            }
        }
    }
}
