/*
 * Supplies the numeric, bitwise, formatting, parsing and conversion operations for bool by
 * treating false as 0 and true as 1. Numbers go in through ToByte, and results go back through a
 * 0.5 threshold in DoubleToBoolean. Arithmetic is modulo 2, so addition and subtraction act as XOR
 * and multiplication as AND. Under the round-trip format "r", or a null format, values print and
 * parse as the digits 0 and 1; other formats fall back to bool's own text. Conversions from
 * numbers report Lossless only for exactly 0 or 1 and classify every other input as a loss.
 */
using System;
using System.Globalization;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataInfrastructure.Internal;
using NationalInstruments.Restricted;
using IFormatProvider = System.IFormatProvider;

namespace NationalInstruments.DataInfrastructure.Primitives
{
    /// <summary>
    /// Describes simple operations for <see cref="bool"/>.
    /// </summary>
    public struct BooleanDescriptor : IOpComparison<bool>, IOpFormatInBase<bool>, IOpNumeric<bool>, IOpBounded<bool>, IOpDigitPosition<bool>, IOpBitwise<bool>, IOpAddition<bool, bool>, IOpSubtraction<bool, bool>, IOpMultiplication<bool, bool>, IOpScalarMultiplication<bool>, IOpDivision<bool, bool>, IOpRatio<bool>, IOpConversion<bool, string>, IOpConversion<string, bool>, IOpLosslessConversion<bool, bool>, IOpLosslessConversion<bool, double>, IOpConversion<double, bool>, IOpLosslessConversion<bool, float>, IOpConversion<float, bool>, IOpLosslessConversion<bool, sbyte>, IOpConversion<sbyte, bool>, IOpLosslessConversion<bool, byte>, IOpConversion<byte, bool>
    {
        /// <summary>
        /// The two values stand in for the numeric zero and one of the shared operation interfaces.
        /// </summary>
        private const bool kZero = false;
        private const bool kOne = true;
        private const string kRoundTripFormat = "r";
        /// <summary>
        /// A bool is described as a single bit, which AllBits sets.
        /// </summary>
        private const int kNumBits = 1;
        private const bool kAllBits = true;

        /// <summary>
        /// The single mapping from bool to number that every arithmetic and conversion method
        /// builds on.
        /// </summary>
        private static byte ToByte(bool value)
        {
            return value ? (byte)1 : (byte)0;
        }

        /// <summary>
        /// Threshold mapping back to bool, e.g. 0.4 and -1 give false while 0.5 and 2 give true.
        /// </summary>
        private static bool DoubleToBoolean(double value)
        {
            return value >= 0.5;
        }

        /// <inheritdoc/>
        public override string ToString()
        {
            return "BooleanDescriptor";
        }

        /// <inheritdoc/>
        public int Compare(bool left, bool right)
        {
            // bool.CompareTo orders false before true, matching 0 < 1.
            return left.CompareTo(right);
        }

        /// <inheritdoc/>
        public bool IsDefined(bool value)
        {
            return true;
        }

        /// <inheritdoc/>
        public bool IsInfinite(bool value)
        {
            return false;
        }

        private static bool IsRoundTripFormat(string format)
        {
            // A null format counts as round trip, so callers passing no format get the digit form.
            return format == null || format.OrdinalEqual(kRoundTripFormat);
        }

        private static bool TryValueToString(bool value, string format, IFormatProvider formatProvider, out string result)
        {
            bool isRoundTripFormat = IsRoundTripFormat(format);
            if (isRoundTripFormat)
            {
                int intValue = ToByte(value);
                // Round-trip output is the digit "0" or "1", formatted as an int with the given
                // provider.
                result = intValue.ToString(formatProvider);
            }
            else
            {
                // Non-round-trip formats report failure, so the caller falls back to bool
                // formatting.
                result = null;
            }
            return isRoundTripFormat;
        }

        private static bool TryStringToValue(string value, string format, IFormatProvider formatProvider, out bool result)
        {
            bool isRoundTripFormat = IsRoundTripFormat(format);
            int intValue;
            // Only integers 0 and 1 are accepted, e.g. "1" parses while "2" and "-1" fail.
            if (isRoundTripFormat && int.TryParse(value, NumberStyles.Any, formatProvider, out intValue) && intValue >= 0 && intValue <= 1)
            {
                result = DoubleToBoolean(intValue);
                return true;
            }
            else
            {
                result = false;
                return false;
            }
        }

        /// <inheritdoc/>
        public string RoundTripFormat
        {
            get { return kRoundTripFormat; }
        }

        /// <inheritdoc/>
        public string ToString(bool value, string format, IFormatProvider formatProvider)
        {
            string str;
            if (!TryValueToString(value, format, formatProvider, out str))
            {
                // Non-round-trip formats produce bool's own text, "True" or "False".
                str = value.ToString(formatProvider);
            }
            return str;
        }

        /// <inheritdoc/>
        public bool TryParse(string input, string format, IFormatProvider formatProvider, out bool result)
        {
            // The digit form is tried first, then bool.TryParse, which ignores format and
            // provider; under format "r" both "1" and "True" parse, while under "G" only "True"
            // does.
            return TryStringToValue(input, format, formatProvider, out result) || bool.TryParse(input, out result);
        }

        /// <inheritdoc/>
        public bool Parse(string input, string format, IFormatProvider formatProvider)
        {
            bool result;
            if (!TryStringToValue(input, format, formatProvider, out result))
            {
                // bool.Parse throws for text that is neither the digit form nor a bool literal.
                result = bool.Parse(input);
            }
            return result;
        }

        /// <inheritdoc/>
        public string ToString(bool value, int toBase, IFormatProvider formatProvider)
        {
            // Any base of 2 or more gives the same output, since 0 and 1 are written identically
            // in every such base.
            toBase.GuardParam("toBase").Satisfies(toBase >= 2, "Numeric base cannot be less than 2.");
            return ToString(value, kRoundTripFormat, formatProvider);
        }

        /// <inheritdoc/>
        public bool TryParse(string input, int fromBase, IFormatProvider formatProvider, out bool result)
        {
            fromBase.GuardParam("fromBase").Satisfies(fromBase >= 2, "Numeric base cannot be less than 2.");
            // Only the digit form is accepted here, so "True" fails for every base.
            return TryStringToValue(input, kRoundTripFormat, formatProvider, out result);
        }

        /// <inheritdoc/>
        public bool Parse(string input, int fromBase, IFormatProvider formatProvider)
        {
            bool result;
            if (!TryParse(input, fromBase, formatProvider, out result))
            {
                // Parse failure is raised as the exception ExceptionBuilderBase.Format builds.
                throw ExceptionBuilderBase.Format();
            }
            return result;
        }

        /// <inheritdoc/>
        public bool Zero { get { return kZero; } }

        /// <inheritdoc/>
        public bool One { get { return kOne; } }

        /// <inheritdoc/>
        public bool SmallestPositiveValue { get { return kOne; } }

        /// <inheritdoc/>
        public bool MaxValue { get { return kOne; } }

        /// <inheritdoc/>
        public bool MinValue { get { return kZero; } }

        /// <inheritdoc/>
        public int GetLargestIntegralDigitPosition(bool value)
        {
            // true reports position 1 and false position 0, straight from the 0/1 value.
            return ToByte(value);
        }

        /// <inheritdoc/>
        public int GetLargestFractionalDigitPosition(bool value)
        {
            return 0;
        }

        /// <inheritdoc/>
        public int BitCount { get { return kNumBits; } }

        /// <inheritdoc/>
        public bool AllBits { get { return kAllBits; } }

        /// <inheritdoc/>
        public bool ShiftLeft(bool value, int amount)
        {
            // Shifting the single bit by any nonzero amount, in either direction, clears it; only
            // a zero shift keeps a true value.
            return value && amount == 0;
        }

        /// <inheritdoc/>
        public bool ShiftRight(bool value, int amount)
        {
            return value && amount == 0;
        }

        /// ^ complement
        /// <inheritdoc/>
        public bool Not(bool value)
        {
            return !value;
        }

        /// ^ conjunction
        /// <inheritdoc/>
        public bool And(bool left, bool right)
        {
            return left && right;
        }

        /// ^ disjunction
        /// <inheritdoc/>
        public bool Or(bool left, bool right)
        {
            return left || right;
        }

        /// ^ non-equivalence
        /// <inheritdoc/>
        public bool Xor(bool left, bool right)
        {
            return left != right;
        }

        /// <inheritdoc/>
        public bool Add(bool value, bool offset)
        {
            // Modulo-2 addition: true + true wraps to false, so Add and Subtract both equal XOR.
            return value != offset;
        }

        /// <inheritdoc/>
        public bool Subtract(bool value, bool offset)
        {
            return value != offset;
        }

        /// <inheritdoc/>
        public bool Difference(bool left, bool right)
        {
            return left != right;
        }

        /// <inheritdoc/>
        public bool Multiply(bool value, bool factor)
        {
            // Multiplying 0/1 values is logical AND.
            return value && factor;
        }

        /// <inheritdoc/>
        public bool Multiply(bool value, double factor)
        {
            bool product;
            // The conversion status is dropped; the product still holds the thresholded result.
            var ignored = TryMultiply(value, factor, out product);
            return product;
        }

        /// <inheritdoc/>
        public ConversionResult TryMultiply(bool value, double factor, out bool product)
        {
            // Scales 0 or 1 by the factor and thresholds the result, e.g. true * 0.7 = 0.7 gives
            // true with LossOfPrecision, and true * 3 gives true with LossOfRange.
            double intermediateValue = ToByte(value) * factor;
            var status = TryConvert(intermediateValue, out product);
            return status;
        }

        /// <inheritdoc/>
        public bool Divide(bool value, bool factor)
        {
            int divisor = ToByte(value);
            int dividend = ToByte(factor);
            // Integer division, so a false factor throws DivideByZeroException; true / true gives
            // 1 (true) and false / true gives 0 (false).
            int quotient = divisor/dividend;
            return DoubleToBoolean(quotient);
        }

        /// <inheritdoc/>
        public bool Remainder(bool value, bool factor)
        {
            int divisor = ToByte(value);
            int dividend = ToByte(factor);
            // With a true factor the remainder is always 0, giving false; a false factor throws
            // DivideByZeroException.
            int remainder = divisor%dividend;
            return DoubleToBoolean(remainder);
        }

        /// <inheritdoc/>
        public double Ratio(bool left, bool right)
        {
            int dividend = ToByte(left);
            int divisor = ToByte(right);
            // The 0/1 values are handed to the shared ratio helper.
            return CommonDescriptorOperations.Ratio(dividend, divisor);
        }

        /// <inheritdoc/>
        public ConversionResult TryConvert(bool value, out string result)
        {
            // A null format and provider select the digit form, so the result is "0" or "1".
            result = ToString(value, null, null);
            return ConversionResult.Lossless;
        }

        /// <inheritdoc/>
        public ConversionResult TryConvert(string value, out bool result)
        {
            bool success = TryParse(value, null, null, out result);
            if (!success)
            {
                // Unparsable text leaves result false and is reported as LossOfIdentity.
                return ConversionResult.LossOfIdentity;
            }
            return ConversionResult.Lossless;
        }

        /// <summary>
        /// Explicit interface implementations keep the lossless Convert overloads apart from the
        /// public TryConvert ones.
        /// </summary>
        bool IOpLosslessConversion<bool, bool>.Convert(bool value)
        {
            return value;
        }

        /// <inheritdoc/>
        public ConversionResult TryConvert(bool value, out bool result)
        {
            result = value;
            return ConversionResult.Lossless;
        }

        double IOpLosslessConversion<bool, double>.Convert(bool value)
        {
            return ToByte(value);
        }

        /// <inheritdoc/>
        public ConversionResult TryConvert(bool value, out double result)
        {
            result = ToByte(value);
            return ConversionResult.Lossless;
        }

        /// <inheritdoc/>
        public ConversionResult TryConvert(double value, out bool result)
        {
            if (value.IsSpecialValue())
            {
                // For special values, result is true only for positive infinity; every other
                // special value gives false.
                result = double.IsPositiveInfinity(value);
                return ConversionResult.LossOfIdentity;
            }

            result = DoubleToBoolean(value);
            double roundTripValue = ToByte(result);
            // Exactly 0 or 1 round-trips and is Lossless.
            if (value.Equals(roundTripValue))
            {
                return ConversionResult.Lossless;
            }
            else if (value > 0.0 && value < 1.0)
            {
                // Values strictly between 0 and 1 lose precision, e.g. 0.3 gives false and 0.7
                // gives true.
                return ConversionResult.LossOfPrecision;
            }

            // Anything outside [0, 1] is out of range, e.g. 2.5 gives true and -0.5 gives false.
            return ConversionResult.LossOfRange;
        }

        float IOpLosslessConversion<bool, float>.Convert(bool value)
        {
            return ToByte(value);
        }

        /// <inheritdoc/>
        public ConversionResult TryConvert(bool value, out float result)
        {
            result = ToByte(value);
            return ConversionResult.Lossless;
        }

        /// <inheritdoc/>
        public ConversionResult TryConvert(float value, out bool result)
        {
            if (value.IsSpecialValue())
            {
                result = float.IsPositiveInfinity(value);
                return ConversionResult.LossOfIdentity;
            }

            // The float widens to double for the same 0.5 threshold, and the checks that follow
            // mirror the double overload.
            result = DoubleToBoolean(value);
            float roundTripValue = ToByte(result);
            if (value.Equals(roundTripValue))
            {
                return ConversionResult.Lossless;
            }
            else if (value > 0.0f && value < 1.0f)
            {
                return ConversionResult.LossOfPrecision;
            }

            return ConversionResult.LossOfRange;
        }

        sbyte IOpLosslessConversion<bool, sbyte>.Convert(bool value)
        {
            return (sbyte)ToByte(value);
        }

        /// <inheritdoc/>
        [System.CLSCompliant(false)]
        public ConversionResult TryConvert(bool value, out sbyte result)
        {
            result = (sbyte)ToByte(value);
            return ConversionResult.Lossless;
        }

        /// <inheritdoc/>
        [System.CLSCompliant(false)]
        public ConversionResult TryConvert(sbyte value, out bool result)
        {
            // Unlike the floating-point overloads, any sbyte other than 0 or 1 reports
            // LossOfIdentity, e.g. 5 gives true and -3 gives false.
            result = DoubleToBoolean(value);
            return value == ToByte(result) ? ConversionResult.Lossless : ConversionResult.LossOfIdentity;
        }

        byte IOpLosslessConversion<bool, byte>.Convert(bool value)
        {
            return ToByte(value);
        }

        /// <inheritdoc/>
        public ConversionResult TryConvert(bool value, out byte result)
        {
            result = ToByte(value);
            return ConversionResult.Lossless;
        }

        /// <inheritdoc/>
        public ConversionResult TryConvert(byte value, out bool result)
        {
            result = DoubleToBoolean(value);
            // Bytes above 1 all map to true with LossOfIdentity, e.g. 200 gives true.
            return value == ToByte(result) ? ConversionResult.Lossless : ConversionResult.LossOfIdentity;
        }
    }
}
