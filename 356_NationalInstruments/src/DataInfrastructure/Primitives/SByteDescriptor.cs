/*
 * SByteDescriptor gives generic code the comparison, formatting, parsing, arithmetic, bitwise and
 * conversion operations for sbyte through the descriptor interfaces it implements. Arithmetic and
 * bitwise members compute in int and cast the result back to sbyte, so results outside the range
 * wrap in the default unchecked context. Conversions from wider or fractional types clamp to the
 * sbyte bounds and report how much was lost as a ConversionResult. The double-based multiply and
 * power paths go through TryConvert(double) and retry with the rounded value when only precision
 * was lost.
 */
using System;
using System.Globalization;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataInfrastructure.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataInfrastructure.Primitives
{
    /// <summary>
    /// Describes the operations available for the native type <see cref="SByte" />.
    /// </summary>
    [CLSCompliant(false)]
    public struct SByteDescriptor :
        IOpComparison<sbyte>,
        IOpFormatInBase<sbyte>,
        IOpNumeric<sbyte>,
        IOpBounded<sbyte>,
        IOpDigitPosition<sbyte>,
        IOpSigned<sbyte>,
        IOpBitwise<sbyte>,
        IOpAddition<sbyte, sbyte>,
        IOpSubtraction<sbyte, sbyte>,
        IOpMultiplication<sbyte, sbyte>,
        IOpScalarMultiplication<sbyte>,
        IOpDivision<sbyte, sbyte>,
        IOpRatio<sbyte>,
        IOpPower<sbyte, double>,
        IOpConversion<sbyte, string>, IOpConversion<string, sbyte>,
        IOpLosslessConversion<sbyte, sbyte>,
        IOpLosslessConversion<sbyte, double>,
        IOpConversion<double, sbyte>,               // Has the possibility of loss of magnitude/precision.
        IOpLosslessConversion<sbyte, float>,        // Lossless to non-exact conversion for integral-to-fractional.
        IOpConversion<float, sbyte>,
        IOpLosslessConversion<sbyte, short>,        // Lossless integral conversions.
        IOpConversion<short, sbyte>,
        IOpLosslessConversion<sbyte, int>,
        IOpConversion<int, sbyte>,
        IOpLosslessConversion<sbyte, long>,
        IOpConversion<long, sbyte>
    {
        /// <summary>
        /// NumberStyles.Any lets the culture-aware parse accept surrounding white space, signs,
        /// parentheses, thousands separators, a decimal point, an exponent and currency symbols.
        /// </summary>
        private const NumberStyles DefaultNumberStyles = NumberStyles.Any;
        /// <summary>
        /// Only base 10 is formatted with the culture; every other base is sent to
        /// Convert.ToString.
        /// </summary>
        private const int DefaultPowerToBase = 10;
        private const int DescriptorBitCount = 8;
        /// <summary>
        /// In two's complement, -1 has all eight bits set, so one constant serves as both
        /// NegativeOne and AllBits.
        /// </summary>
        private const sbyte NegativeOneValue = -1;

        /// <summary>
        /// Returns a <see cref="String" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="String" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            return nameof(SByteDescriptor);
        }

        public int Compare(sbyte left, sbyte right)
        {
            return left.CompareTo(right);
        }

        public bool IsDefined(sbyte value) => true;

        public bool IsInfinite(sbyte value) => false;

        public string RoundTripFormat => "g";

        public string ToString(sbyte value, string format, IFormatProvider formatProvider)
        {
            return value.ToString(format, formatProvider);
        }

        /// <summary>
        /// The format argument is ignored; parsing always uses DefaultNumberStyles with the given
        /// provider.
        /// </summary>
        public bool TryParse(string input, string format, IFormatProvider formatProvider, out sbyte result)
        {
            return sbyte.TryParse(input, DefaultNumberStyles, formatProvider, out result);
        }

        public sbyte Parse(string input, string format, IFormatProvider formatProvider)
        {
            var result = sbyte.Parse(input, DefaultNumberStyles, formatProvider);
            return result;
        }

        /// <summary>
        /// For a non-decimal base the value is reinterpreted as a byte so its raw bit pattern is
        /// printed, e.g. -1 becomes "ff" in base 16 and "11111111" in base 2.
        /// </summary>
        public string ToString(sbyte value, int toBase, IFormatProvider formatProvider)
        {
            if (toBase != DefaultPowerToBase)
            {
                return Convert.ToString((byte)value, toBase);
            }

            return value.ToString(formatProvider);
        }

        /// <summary>
        /// Only FormatException and OverflowException are turned into false with a result of 0; any
        /// other exception raised by Convert.ToSByte, such as one for an unsupported base, still
        /// propagates.
        /// </summary>
        public bool TryParse(string input, int fromBase, IFormatProvider formatProvider, out sbyte result)
        {
            try
            {
                result = Parse(input, fromBase, formatProvider);

                return true;
            }
            catch (FormatException)
            {
                result = 0;
                return false;
            }
            catch (OverflowException)
            {
                result = 0;
                return false;
            }
        }

        /// <summary>
        /// Convert.ToSByte reads non-decimal digits as the raw eight-bit pattern, so "ff" in base
        /// 16 gives -1, which is the inverse of ToString with a base; formatProvider is not used.
        /// </summary>
        public sbyte Parse(string input, int fromBase, IFormatProvider formatProvider)
        {
            return Convert.ToSByte(input, fromBase);
        }

        public sbyte Zero => 0;

        public sbyte One => 1;

        public sbyte SmallestPositiveValue => 1;

        public sbyte MaxValue => sbyte.MaxValue;

        public sbyte MinValue => sbyte.MinValue;

        public int GetLargestIntegralDigitPosition(sbyte value)
        {
            return CommonDescriptorOperations.GetLargestIntegralDigitPosition(value);
        }

        /// <summary>
        /// An integral value has no fractional digits, so this is always 0.
        /// </summary>
        public int GetLargestFractionalDigitPosition(sbyte value)
        {
            return 0;
        }

        public sbyte NegativeOne => NegativeOneValue;

        /// <summary>
        /// -(-128) is 128 in int, and the cast wraps it back to -128.
        /// </summary>
        public sbyte Negate(sbyte value)
        {
            return (sbyte)-value;
        }

        public int Sign(sbyte value)
        {
            return Math.Sign(value);
        }

        public sbyte AbsoluteValue(sbyte value)
        {
            // The absolute value is taken in int, so sbyte.MinValue wraps back to -128 like Negate.
            return (sbyte)Math.Abs((int)value);
        }

        public int BitCount => DescriptorBitCount;

        public sbyte AllBits => NegativeOneValue;

        /// <summary>
        /// The shift runs on the promoted int and keeps the low eight bits, e.g. ShiftLeft(64, 1)
        /// is 128, which becomes -128; C# masks an int shift count to its low five bits, so an
        /// amount of 32 shifts by 0.
        /// </summary>
        public sbyte ShiftLeft(sbyte value, int amount)
        {
            return (sbyte)(value << amount);
        }

        /// <summary>
        /// This is an arithmetic shift of the sign-extended value, so negative inputs stay
        /// negative, e.g. ShiftRight(-128, 7) is -1.
        /// </summary>
        public sbyte ShiftRight(sbyte value, int amount)
        {
            return (sbyte)(value >> amount);
        }

        /// <summary>
        /// Complementing the promoted int and truncating keeps only the eight low bits, so Not(0)
        /// is -1.
        /// </summary>
        public sbyte Not(sbyte value)
        {
            return (sbyte)~value;
        }

        public sbyte And(sbyte left, sbyte right)
        {
            return (sbyte)(left & right);
        }

        public sbyte Or(sbyte left, sbyte right)
        {
            return (sbyte)(left | right);
        }

        public sbyte Xor(sbyte left, sbyte right)
        {
            return (sbyte)(left ^ right);
        }

        /// <summary>
        /// The sum is formed in int and then truncated, so Add(127, 1) wraps to -128.
        /// </summary>
        public sbyte Add(sbyte value, sbyte offset)
        {
            return (sbyte)(value + offset);
        }

        public sbyte Subtract(sbyte value, sbyte offset)
        {
            return (sbyte)(value - offset);
        }

        /// <summary>
        /// This matches Subtract: the int difference is truncated, e.g. Difference(-128, 1) wraps
        /// to 127.
        /// </summary>
        public sbyte Difference(sbyte left, sbyte right)
        {
            return (sbyte)(left - right);
        }

        /// <summary>
        /// The int product is truncated, e.g. Multiply(16, 16) is 256, which becomes 0.
        /// </summary>
        public sbyte Multiply(sbyte value, sbyte factor)
        {
            return (sbyte)(value * factor);
        }

        /// <summary>
        /// The ConversionResult is discarded, so callers get the clamped or rounded product without
        /// learning whether anything was lost.
        /// </summary>
        public sbyte Multiply(sbyte value, double factor)
        {
            sbyte product;
            TryMultiply(value, factor, out product);
            return product;
        }

        /// <summary>
        /// The double product first goes through TryConvert, which truncates; on LossOfPrecision it
        /// is converted again after Math.Round. For example, 3 × 0.5 = 1.5 truncates to 1, then
        /// rounds to 2 with banker's rounding, while 5 × 0.5 = 2.5 rounds to 2. The returned value
        /// is still the first result, so a rounded product still reports LossOfPrecision.
        /// </summary>
        public ConversionResult TryMultiply(sbyte value, double factor, out sbyte product)
        {
            var rawProduct = value * factor;
            var result = TryConvert(rawProduct, out product);

            // If the operation is lossy, we will check whether it is merely rounding that is occurring first.
            // If it is just a rounding difference, we will recompute the value, yielding proper results in that case.
            if (result == ConversionResult.LossOfPrecision)
            {
                TryConvert(Math.Round(rawProduct), out product);
            }

            return result;
        }

        /// <summary>
        /// Integer division truncates toward zero (-7 / 2 is -3), a zero factor throws
        /// DivideByZeroException, and -128 / -1 gives 128 in int, which the cast wraps to -128.
        /// </summary>
        public sbyte Divide(sbyte value, sbyte factor)
        {
            return (sbyte)(value / factor);
        }

        /// <summary>
        /// The remainder takes the sign of the dividend, e.g. -7 % 2 is -1; a zero factor throws.
        /// </summary>
        public sbyte Remainder(sbyte value, sbyte factor)
        {
            return (sbyte)(value % factor);
        }

        public double Ratio(sbyte left, sbyte right)
        {
            return CommonDescriptorOperations.Ratio(left, right);
        }

        public double Base2 => 2.0;

        public double BaseE => Math.E;

        public double Base10 => 10.0;

        /// <summary>
        /// The sbyte is widened to double, so a value of 0 yields negative infinity and a negative
        /// value yields NaN.
        /// </summary>
        public double Logarithm(double logBase, sbyte value)
        {
            return Math.Log(value, logBase);
        }

        /// <summary>
        /// Math.Pow's result is clamped and rounded by the same rules as TryMultiply, e.g. 10^3 =
        /// 1000 clamps to 127, and 10^0.3 ≈ 1.995 truncates to 1 and is then rounded to 2; the
        /// ConversionResult is not returned.
        /// </summary>
        public sbyte Power(double logBase, double power)
        {
            var resultValue = Math.Pow(logBase, power);
            sbyte result;
            var conversionResult = TryConvert(resultValue, out result);

            // If the operation is lossy, we will check whether it is merely rounding that is occurring first.
            // If it is just a rounding difference, we will recompute the value, yielding proper results in that case.
            if (conversionResult == ConversionResult.LossOfPrecision)
            {
                TryConvert(Math.Round(resultValue), out result);
            }

            return result;
        }

        /// <summary>
        /// With a null format and provider, the value is formatted in the general format of the
        /// current culture.
        /// </summary>
        public ConversionResult TryConvert(sbyte value, out string result)
        {
            result = ToString(value, null, null);
            return ConversionResult.Lossless;
        }

        /// <summary>
        /// A null provider makes the parse use the current culture with NumberStyles.Any; any
        /// failure is reported as LossOfIdentity, and result is 0.
        /// </summary>
        public ConversionResult TryConvert(string value, out sbyte result)
        {
            var success = TryParse(value, null, null, out result);

            if (!success)
            {
                return ConversionResult.LossOfIdentity;
            }

            return ConversionResult.Lossless;
        }

        sbyte IOpLosslessConversion<sbyte, sbyte>.Convert(sbyte value)
        {
            return value;
        }

        public ConversionResult TryConvert(sbyte value, out sbyte result)
        {
            result = value;
            return ConversionResult.Lossless;
        }

        /// <summary>
        /// Every sbyte value is exactly representable as a double, so widening is always lossless.
        /// </summary>
        double IOpLosslessConversion<sbyte, double>.Convert(sbyte value)
        {
            return value;
        }

        public ConversionResult TryConvert(sbyte value, out double result)
        {
            result = value;
            return ConversionResult.Lossless;
        }

        /// <summary>
        /// Positive and negative infinity clamp to the bounds, and any other special value gives 0,
        /// all as LossOfIdentity. Values at or beyond a bound clamp to it, so 200.0 gives 127 with
        /// LossOfRange, while exactly 127.0 is Lossless. In-range values truncate toward zero, so
        /// -3.7 gives -3, which differs from the input and reports LossOfPrecision.
        /// </summary>
        public ConversionResult TryConvert(double value, out sbyte result)
        {
            if (value.IsSpecialValue())
            {
                result = double.IsPositiveInfinity(value) ? sbyte.MaxValue : double.IsNegativeInfinity(value) ? sbyte.MinValue : (sbyte)0;
                return ConversionResult.LossOfIdentity;
            }

            if (value >= sbyte.MaxValue)
            {
                result = sbyte.MaxValue;
                return value == sbyte.MaxValue ? ConversionResult.Lossless : ConversionResult.LossOfRange;
            }

            if (value <= sbyte.MinValue)
            {
                result = sbyte.MinValue;
                return value == sbyte.MinValue ? ConversionResult.Lossless : ConversionResult.LossOfRange;
            }

            result = unchecked((sbyte)value);

            return result == value ? ConversionResult.Lossless : ConversionResult.LossOfPrecision;
        }

        float IOpLosslessConversion<sbyte, float>.Convert(sbyte value)
        {
            return value;
        }

        public ConversionResult TryConvert(sbyte value, out float result)
        {
            result = value;
            return ConversionResult.Lossless;
        }

        /// <summary>
        /// The same clamping and truncation rules as the double overload apply here to float input.
        /// </summary>
        public ConversionResult TryConvert(float value, out sbyte result)
        {
            if (value.IsSpecialValue())
            {
                result = float.IsPositiveInfinity(value) ? sbyte.MaxValue : float.IsNegativeInfinity(value) ? sbyte.MinValue : (sbyte)0;
                return ConversionResult.LossOfIdentity;
            }

            if (value >= sbyte.MaxValue)
            {
                result = sbyte.MaxValue;
                return value == sbyte.MaxValue ? ConversionResult.Lossless : ConversionResult.LossOfRange;
            }

            if (value <= sbyte.MinValue)
            {
                result = sbyte.MinValue;
                return value == sbyte.MinValue ? ConversionResult.Lossless : ConversionResult.LossOfRange;
            }

            result = unchecked((sbyte)value);

            return result == value ? ConversionResult.Lossless : ConversionResult.LossOfPrecision;
        }

        short IOpLosslessConversion<sbyte, short>.Convert(sbyte value)
        {
            return value;
        }

        public ConversionResult TryConvert(sbyte value, out short result)
        {
            result = value;
            return ConversionResult.Lossless;
        }

        /// <summary>
        /// Values outside the range clamp, e.g. 300 gives 127 and -129 gives -128, both with
        /// LossOfRange. Any value strictly inside the range converts exactly, so the last path is
        /// always Lossless.
        /// </summary>
        public ConversionResult TryConvert(short value, out sbyte result)
        {
            if (value >= sbyte.MaxValue)
            {
                result = sbyte.MaxValue;
                return value == sbyte.MaxValue ? ConversionResult.Lossless : ConversionResult.LossOfRange;
            }

            if (value <= sbyte.MinValue)
            {
                result = sbyte.MinValue;
                return value == sbyte.MinValue ? ConversionResult.Lossless : ConversionResult.LossOfRange;
            }

            result = (sbyte)value;

            return ConversionResult.Lossless;
        }

        int IOpLosslessConversion<sbyte, int>.Convert(sbyte value)
        {
            return value;
        }

        public ConversionResult TryConvert(sbyte value, out int result)
        {
            result = value;
            return ConversionResult.Lossless;
        }

        /// <summary>
        /// Clamping here follows the short overload, e.g. 1000 gives 127 with LossOfRange, and
        /// in-range values convert exactly.
        /// </summary>
        public ConversionResult TryConvert(int value, out sbyte result)
        {
            if (value >= sbyte.MaxValue)
            {
                result = sbyte.MaxValue;
                return value == sbyte.MaxValue ? ConversionResult.Lossless : ConversionResult.LossOfRange;
            }

            if (value <= sbyte.MinValue)
            {
                result = sbyte.MinValue;
                return value == sbyte.MinValue ? ConversionResult.Lossless : ConversionResult.LossOfRange;
            }

            result = (sbyte)value;

            return ConversionResult.Lossless;
        }

        long IOpLosslessConversion<sbyte, long>.Convert(sbyte value)
        {
            return value;
        }

        public ConversionResult TryConvert(sbyte value, out long result)
        {
            result = value;
            return ConversionResult.Lossless;
        }

        /// <summary>
        /// The clamping rules of the short overload apply to long input as well.
        /// </summary>
        public ConversionResult TryConvert(long value, out sbyte result)
        {
            if (value >= sbyte.MaxValue)
            {
                result = sbyte.MaxValue;
                return value == sbyte.MaxValue ? ConversionResult.Lossless : ConversionResult.LossOfRange;
            }

            if (value <= sbyte.MinValue)
            {
                result = sbyte.MinValue;
                return value == sbyte.MinValue ? ConversionResult.Lossless : ConversionResult.LossOfRange;
            }

            result = (sbyte)value;

            return ConversionResult.Lossless;
        }
    }
}
