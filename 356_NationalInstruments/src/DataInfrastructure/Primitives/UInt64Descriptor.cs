using System;
using System.Globalization;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataInfrastructure.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataInfrastructure.Primitives
{
    /// <summary>
    /// A descriptor which operates on <see cref="UInt64"/> datatype.
    /// </summary>
    [CLSCompliant(false)]
    public struct UInt64Descriptor :
        IOpComparison<ulong>,
        IOpFormatInBase<ulong>,
        IOpNumeric<ulong>,
        IOpBounded<ulong>,
        IOpDigitPosition<ulong>,
        IOpBitwise<ulong>,
        IOpAddition<ulong, ulong>,
        IOpSubtraction<ulong, ulong>,
        IOpMultiplication<ulong, ulong>,
        IOpScalarMultiplication<ulong>,
        IOpDivision<ulong, ulong>,
        IOpRatio<ulong>,
        IOpPower<ulong, double>,
        IOpConversion<ulong, string>, IOpConversion<string, ulong>,
        IOpLosslessConversion<ulong, ulong>,
        IOpConversion<ulong, double>,
        IOpConversion<double, ulong>,
        IOpConversion<ulong, float>,
        IOpConversion<float, ulong>,
        IOpConversion<ulong, long>,
        IOpConversion<long, ulong>
    {
        /// <summary>
        /// NumberStyles.Any lets parsing accept leading and trailing white space, a sign, thousands
        /// separators, a decimal point, an exponent and a currency symbol, as read from the format
        /// provider's culture.
        /// </summary>
        private const NumberStyles StyleType = NumberStyles.Any;
        private const int BitSize = 64;
        /// <summary>
        /// All 64 bits set; this is both the largest value the type can hold and the all-ones mask
        /// used by the bitwise operations.
        /// </summary>
        private const ulong Bits = 0xFFFFFFFFFFFFFFFF;

        #region IDescriptor

        /// <inheritdoc/>
        public override string ToString()
        {
            // Returns a fixed name only, since the struct has no state to show.
            return "UInt64Descriptor";
        }

        #endregion

        #region IOpComparison

        /// <summary>
        /// Performs an ordinal comparison of two instances of unsigned integral values.
        /// </summary>
        /// <param name="left">
        /// A unsigned integral number that represent the left operand to compare.
        /// </param>
        /// <param name="right">
        /// A unsigned integral value that represent the right operand to compare.
        /// </param>
        /// <returns>
        /// Less than zero if the left value is less than the right value; zero if both values are equal;
        /// Greater than zero if the left value is greater than the right value.
        /// </returns>
        public int Compare(ulong left, ulong right)
        {
            return left.CompareTo(right);
        }

        #endregion

        #region IOpDefinition<ulong>

        /// <inheritdoc/>
        public bool IsDefined(ulong value)
        {
            // Every bit pattern of an unsigned integer is a valid number, so no value counts as
            // undefined or infinite.
            return true;
        }

        /// <inheritdoc/>
        public bool IsInfinite(ulong value)
        {
            return false;
        }

        #endregion

        #region IOpFormat<ulong>

        /// <summary>
        /// Gets the roundtrip-preserving format for this function.
        /// </summary>
        /// <value>The round trip format.</value>
        public string RoundTripFormat
        {
            // The "g" format gives every digit of an integer value, so Parse reads back exactly
            // the value that was formatted.
            get { return "g"; }
        }

        /// <summary>
        /// Returns the string representation of the value.
        /// </summary>
        /// <param name="value">The value to convert to a string.</param>
        /// <param name="format">
        /// The format used to convert the value to the output type.
        /// </param>
        /// <param name="formatProvider">
        /// The culture used to convert the value to the output type.
        /// </param>
        /// <returns></returns>
        public string ToString(ulong value, string format, IFormatProvider formatProvider)
        {
            return value.ToString(format, formatProvider);
        }

        /// <summary>
        /// Converts an input string representation to its unsigned integral number equivalent.
        /// </summary>
        /// <param name="input">
        /// A string that represent the unsigned integral number to convert.
        /// </param>
        /// <param name="format">The format of the value.</param>
        /// <param name="formatProvider">
        /// The culture used to convert the input to the output type.
        /// </param>
        /// <param name="result">
        /// A unsigned integral number that represent the number contained in input.
        /// </param>
        /// <returns>
        /// True if the input can be converted, false otherwise.
        /// </returns>
        public bool TryParse(string input, string format, IFormatProvider formatProvider, out ulong result)
        {
            // The format argument is ignored; parsing always uses NumberStyles.Any with the given
            // provider.
            return ulong.TryParse(input, StyleType, formatProvider, out result);
        }

        /// <summary>
        /// Converts an input string representation to its unsigned integral number equivalent.
        /// </summary>
        /// <param name="input">
        /// A string that represent the unsigned integral number to convert.
        /// </param>
        /// <param name="format">The format of the value.</param>
        /// <param name="formatProvider">
        /// The culture used to convert the input to the output type.
        /// </param>
        /// <returns>
        /// A unsigned integral number that represent the output type.
        /// </returns>
        /// <exception cref="System.FormatException">Thrown if the value can not be converted to the specified type.</exception>
        public ulong Parse(string input, string format, IFormatProvider formatProvider)
        {
            // Throws FormatException for text that is not a number and OverflowException for
            // values outside 0 to 2^64-1.
            return ulong.Parse(input, StyleType, formatProvider);
        }

        #endregion

        #region IOpFormatInBase<ulong>

        /// <summary>
        /// Gets the string representation of the value.
        /// </summary>
        /// <param name="value">The value to convert to a string.</param>
        /// <param name="toBase">The numeric base used to convert the value to the output type.</param>
        /// <param name="formatProvider">
        /// The culture used to convert the value to the output type.
        /// </param>
        /// <returns></returns>
        public string ToString(ulong value, int toBase, IFormatProvider formatProvider)
        {
            // Base 10 goes through the culture-aware formatter, while the other bases go through
            // Convert, which ignores the provider.
            if (toBase == 10)
            {
                return value.ToString(formatProvider);
            }
            // Convert.ToString has no unsigned overload, so the value is reinterpreted as signed.
            // The bit pattern is unchanged, so base 2, 8 and 16 output shows the unsigned value's
            // bits; for example, ulong.MaxValue in base 16 gives "ffffffffffffffff".
            return Convert.ToString((long)value, toBase);
        }

        /// <summary>
        /// Converts an input string representation to its integral number equivalent.
        /// </summary>
        /// <param name="input">
        /// A string that represent the integral number to convert.
        /// </param>
        /// <param name="fromBase">
        /// An integral number that represent the base of the number to convert.
        /// </param>
        /// <param name="formatProvider">
        /// The culture used to convert the input to the output type.
        /// </param>
        /// <param name="result">
        /// A integral number that represent the number contained in input.
        /// </param>
        /// <returns>
        /// True if the input can be converted, false otherwise.
        /// </returns>
        public bool TryParse(string input, int fromBase, IFormatProvider formatProvider, out ulong result)
        {
            // Only FormatException and OverflowException are turned into false. Other exceptions
            // from Convert, such as an unsupported base or a null input, still reach the caller.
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
        /// Converts an input string representation in base to its unsigned integral number equivalent.
        /// </summary>
        /// <param name="input">
        /// A string that represent the integral number to convert.
        /// </param>
        /// <param name="fromBase">
        /// An integral number that represent the base of the number to convert.
        /// </param>
        /// <param name="formatProvider">
        /// The culture used to convert the input to the output type.
        /// </param>
        /// <returns>
        /// A unsigned integral number that represent the output type.
        /// </returns>
        /// <exception cref="System.FormatException">Thrown if the value can not be converted to the specified type.</exception>
        public ulong Parse(string input, int fromBase, IFormatProvider formatProvider)
        {
            // Convert.ToUInt64 accepts only bases 2, 8, 10 and 16, and it also ignores the format
            // provider.
            return Convert.ToUInt64(input, fromBase);
        }

        #endregion

        #region IOpNumeric<ulong>

        /// <summary>
        /// Gets the number that represents zero in this domain.
        /// </summary>
        /// <value>
        /// A unsigned integer that represent the number that represents zero in this domain.
        /// </value>
        public ulong Zero
        {
            get { return 0; }
        }

        /// <summary>
        /// Gets the number that represents one in this domain.
        /// </summary>
        /// <value>
        /// A unsigned integer that represent the number that represents one in this domain.
        /// </value>
        public ulong One
        {
            get { return 1; }
        }

        /// <summary>
        /// Gets the SmallestPositiveValue of this <see cref="ulong"/> value type.
        /// </summary>
        /// <value>
        /// The SmallestPositiveValue of this <see cref="ulong"/> value type.
        /// </value>
        public ulong SmallestPositiveValue
        {
            get { return 1; }
        }

        #endregion

        #region IOpBounded<ulong>

        /// <summary>
        /// Gets a value representing the maximium value that this type may have.
        /// </summary>
        /// <value>
        /// A unsigned integral value representing the maximum value that this type can have.
        /// </value>
        public ulong MaxValue
        {
            get { return Bits; }
        }

        /// <summary>
        /// Gets a value representing the minimum value that this type may have.
        /// </summary>
        /// <value>
        /// A unsigned integral value representing the minimum value that this type can have.
        /// </value>
        public ulong MinValue
        {
            get { return 0; }
        }

        #endregion

        #region IOpDigitPosition<ulong>

        /// <summary>
        /// Gets the position of the highest order integral digit in <paramref name="value"/>. The combined output of
        /// this method and <see cref="GetLargestFractionalDigitPosition"/> should be no less than the number of digits
        /// output by ToString or TryParse when parsing this type in scientific notation.
        /// </summary>
        /// <remarks>
        /// Examples:
        /// 99.9 requires 2 digits to output, but <see cref="GetLargestIntegralDigitPosition"/> should return 1 to
        /// ensure sufficient precision.
        /// 101 requires 3 digits to output, so <see cref="GetLargestIntegralDigitPosition"/> should return 2.
        /// 0.99 requires 1 digit to output, but <see cref="GetLargestIntegralDigitPosition"/> should return 0 to
        /// ensure sufficient precision.
        /// 0.01 requires 2 digits to output, so <see cref="GetLargestIntegralDigitPosition"/> should return -1.
        /// </remarks>
        /// <param name="value">The value being inspected.</param>
        /// <returns>The highest digit position by magnitude in the integral portion of <paramref name="value"/>.</returns>
        public int GetLargestIntegralDigitPosition(ulong value)
        {
            // The value is widened to double. Above 2^53 the integer is rounded first, which can
            // move the result by one digit position.
            return CommonDescriptorOperations.GetLargestIntegralDigitPosition(value);
        }

        /// <summary>
        /// Gets the position of the lowest order fractional digit in <paramref name="value"/>. The combined output of
        /// this method and <see cref="GetLargestIntegralDigitPosition"/> should be no less than the number of digits
        /// output by ToString or TryParse when parsing this type.
        /// </summary>
        /// <remarks>
        /// Example: 0.01 requires 1 digit to output, so <see cref="GetLargestFractionalDigitPosition"/> should return at
        /// least 2.
        /// </remarks>
        /// <param name="value">The value being inspected.</param>
        /// <returns>The lowest digit position in the fractional portion of <paramref name="value"/>.</returns>
        public int GetLargestFractionalDigitPosition(ulong value)
        {
            // Integers have no fractional digits, so the fractional position is always zero.
            return 0;
        }

        #endregion

        #region IOpBitwise<ulong>

        /// <summary>
        /// Gets the bit size of the value type.
        /// </summary>
        /// <value>
        /// A integer that represent the bit size of the value type.
        /// </value>
        public int BitCount
        {
            get { return BitSize; }
        }

        /// <summary>
        /// Gets the all bits of the value type.
        /// </summary>
        /// <value>
        /// A unsigned integral number that represent the all bits of the value type.
        /// </value>
        public ulong AllBits
        {
            get { return Bits; }
        }

        /// <summary>
        /// Shifts a value to left by the number of bits represented by an specific amount.
        /// </summary>
        /// <param name="value">
        /// A unsigned integer value that represent the value to shift to left.
        /// </param>
        /// <param name="amount">
        /// A integer value that represent the number of bits to shift.
        /// </param>
        /// <returns>
        /// A unsigned integral value that represent the result of the shift bit operation.
        /// </returns>
        public ulong ShiftLeft(ulong value, int amount)
        {
            // C# masks a 64-bit shift count to its low 6 bits, so an amount of 64 shifts by 0 and
            // an amount of 65 shifts by 1.
            return value << amount;
        }

        /// <summary>
        /// Shifts a value to right by the number of bits represented by an specific amount.
        /// </summary>
        /// <param name="value">
        /// A unsigned integer value that represent the value to shift to right.
        /// </param>
        /// <param name="amount">
        /// A integer value that represent the number of bits to shift.
        /// </param>
        /// <returns>
        /// A unsigned integral value that represent the result of the shift bit operation.
        /// </returns>
        public ulong ShiftRight(ulong value, int amount)
        {
            return value >> amount;
        }

        /// <summary>
        /// Performs a bitwise Not operation on value.
        /// </summary>
        /// <param name="value">
        /// A unsigned integer value that represent the value to invert the bits.
        /// </param>
        /// <returns>
        /// A unsigned integral value that represent the inverted bits of the input value.
        /// </returns>
        public ulong Not(ulong value)
        {
            return ~value;
        }

        /// <summary>
        /// Performs a bitwise And operation on two unsigned integral numbers.
        /// </summary>
        /// <param name="left">
        /// A unsigned integral number that represent the value to perform the bitwise and.
        /// </param>
        /// <param name="right">
        /// A unsigned integral number that represent the mask of the bitwise and.
        /// </param>
        /// <returns>
        /// A unsigned integral number that represent the result of the bitwise and.
        /// </returns>
        public ulong And(ulong left, ulong right)
        {
            return left & right;
        }

        /// <summary>
        /// Performs a bitwise Or operation on two unsigned integral numbers.
        /// </summary>
        /// <param name="left">
        /// A unsigned integral number that represent the value to perform the bitwise or.
        /// </param>
        /// <param name="right">
        /// A unsigned integral number that represent the mask of the bitwise or.
        /// </param>
        /// <returns>
        /// A unsigned integral number that represent the result of the bitwise or.
        /// </returns>
        public ulong Or(ulong left, ulong right)
        {
            return left | right;
        }

        /// <summary>
        /// Performs a bitwise Xor operation on two unsigned integral numbers.
        /// </summary>
        /// <param name="left">
        /// A unsigned integral number that represent the value to perform the bitwise xor.
        /// </param>
        /// <param name="right">
        /// A unsigned integral number that represent the mask of the bitwise xor.
        /// </param>
        /// <returns>
        /// A unsigned integral number that represent the result of the bitwise xor.
        /// </returns>
        public ulong Xor(ulong left, ulong right)
        {
            return left ^ right;
        }

        #endregion

        #region IOpAddition<ulong,ulong>
        /// <summary>
        /// Adds two vales of the specified type.
        /// </summary>
        /// <param name="value">
        /// The unsigned integral that represent the first value to add.
        /// </param>
        /// <param name="offset">
        /// The unsigned integral number that represent the second value to add.
        /// </param>
        /// <returns>
        /// A unsigned integral number that represent the result of an addition.
        /// </returns>
        public ulong Add(ulong value, ulong offset)
        {
            // Overflow wraps modulo 2^64 in an unchecked context; for example, MaxValue + 1 gives
            // 0.
            return value + offset;
        }

        #endregion

        #region IOpSubtraction<ulong,ulong>

        /// <summary>
        /// Subtracts two vales of the specified type.
        /// </summary>
        /// <param name="value">
        /// The unsigned integral number that represent the first value to subtract.
        /// </param>
        /// <param name="offset">
        /// The unsigned integral number that represent the second value to subtract.
        /// </param>
        /// <returns>
        /// A unsigned integral number that represent the result of the subtraction.
        /// </returns>
        public ulong Subtract(ulong value, ulong offset)
        {
            // A smaller value minus a larger one wraps around rather than going negative; for
            // example, 0 - 1 gives MaxValue.
            return value - offset;
        }

        /// <summary>
        /// Gets the difference between left and right.
        /// </summary>
        /// <param name="left">The first unsigned integral number.</param>
        /// <param name="right">The second unsigned integral number.</param>
        /// <returns>
        /// An unsigned integral number that represent the difference between left and right.
        /// </returns>
        public ulong Difference(ulong left, ulong right)
        {
            // There is no absolute difference here: when right is larger than left, the result
            // wraps just as Subtract does.
            return left - right;
        }

        #endregion

        #region IOpMultiplication<ulong,ulong>

        /// <summary>
        /// Multiplies two vales of the specified type.
        /// </summary>
        /// <param name="value">
        /// The unsigned integral number that represent the first multiplicand.
        /// </param>
        /// <param name="factor">
        /// The unsigned integral number that represent the second multiplicand.
        /// </param>
        /// <returns>
        /// A unsigned integral number that represent the result of a multiplication.
        /// </returns>
        public ulong Multiply(ulong value, ulong factor)
        {
            // The product wraps modulo 2^64 in an unchecked context.
            return value * factor;
        }

        #endregion

        #region IOpScalarMultiplication<ulong>

        /// <summary>
        /// Multiplies two vales of the specified type.
        /// </summary>
        /// <param name="value">
        /// The unsigned integral number that represent the first multiplicand.
        /// </param>
        /// <param name="factor">
        /// The double value that represent the second multiplicand.
        /// </param>
        /// <returns>
        /// A unsigned integral number that represent the result of a multiplication.
        /// </returns>
        public ulong Multiply(ulong value, double factor)
        {
            // The lossiness result is thrown away, so out-of-range products come back clamped to 0
            // or MaxValue without any warning.
            ulong product;
            this.TryMultiply(value, factor, out product);
            return product;
        }

        /// <summary>
        /// Multiplies two values of the specified type.
        /// </summary>
        /// <param name="value">
        /// The unsigned integral number that represent the first multiplicand.
        /// </param>
        /// <param name="factor">
        /// The double value that represent the second multiplicand.
        /// </param>
        /// <param name="product">
        /// A unsigned integral number that represent the result of a multiplication.
        /// </param>
        /// <returns>
        /// A value indicating whether or not the result is lossless.
        /// </returns>
        public ConversionResult TryMultiply(ulong value, double factor, out ulong product)
        {
            // The value is converted to double first, so values above 2^53 lose their low bits
            // before the multiply is done.
            double result = value * factor;
            ConversionResult conversion = TryConvert(result, out product);
            // A fractional result is rounded to the nearest integer rather than truncated; for
            // example, 3 * 0.5 = 1.5 rounds to 2 by banker's rounding, and 5 * 0.5 = 2.5 also
            // gives 2. The first conversion's status is still what gets returned.
            if (conversion == ConversionResult.LossOfPrecision)
            {
                TryConvert(Math.Round(result), out product);
            }
            return conversion;
        }

        #endregion

        #region IOpDivision<ulong,ulong>

        /// <summary>
        /// Divides two vales of the specified type.
        /// </summary>
        /// <param name="value">
        /// The unsigned integral number that represent the first value to divide.
        /// </param>
        /// <param name="factor">
        /// The unsigned integral number that represent the second value to divide.
        /// </param>
        /// <returns>
        /// A unsigned integral number that represent the result of a division.
        /// </returns>
        public ulong Divide(ulong value, ulong factor)
        {
            // Dividing by zero throws DivideByZeroException, and the quotient is truncated toward
            // zero.
            return value / factor;
        }

        /// <summary>
        /// Gets the remainder after division of both unsigned integral numbers.
        /// </summary>
        /// <param name="value">
        /// The unsigned integral number that represent the first value of the remainder operation.
        /// </param>
        /// <param name="factor">
        /// The unsigned integral number that represent the second value of the remainder operation.
        /// </param>
        /// <returns>
        /// A unsigned integral number that represent the remainder operation.
        /// </returns>
        public ulong Remainder(ulong value, ulong factor)
        {
            // A zero factor throws DivideByZeroException here as well.
            return value % factor;
        }

        #endregion

        #region IOpRatio<ulong>

        /// <summary>
        /// Returns the ratio between left and right.
        /// </summary>
        /// <param name="left">The unsigned integral number that represent the left operand to compare.</param>
        /// <param name="right">The unsigned integral number that represent the right operand to compare.</param>
        /// <returns>A double value that represent the ratio between left and right.</returns>
        public double Ratio(ulong left, ulong right)
        {
            // Both operands are widened to double. A zero right operand gives 0 instead of
            // infinity.
            return CommonDescriptorOperations.Ratio(left, right);
        }

        #endregion

        #region IOpLogarithmic<ulong>

        /// <summary>
        /// Gets the value of the base 2.
        /// </summary>
        /// <value>
        /// The base 2.
        /// </value>
        public double Base2
        {
            get
            {
                return 2;
            }
        }

        /// <summary>
        /// Gets the value of the base E .
        /// </summary>
        /// <value>
        /// The base E.
        /// </value>
        public double BaseE
        {
            get
            {
                return Math.E;
            }
        }

        /// <summary>
        /// Gets the value of the base 10.
        /// </summary>
        /// <value>
        /// The base 10.
        /// </value>
        public double Base10
        {
            get
            {
                return 10;
            }
        }

        /// <summary>
        /// Returns the logarithm of a specified unsigned integral number in a specified base.
        /// </summary>
        /// <param name="logBase">
        /// The double number that represent the log base of the logarithm to return.
        /// </param>
        /// <param name="value">
        /// The unsigned integral number that represent the number whose logarithm is to be found.
        /// </param>
        /// <returns>
        /// A double number that represent the logarithm of an unsigned integer in a specified base.
        /// </returns>
        public double Logarithm(double logBase, ulong value)
        {
            // A value of 0 gives negative infinity, and a base of 1 or a negative base gives NaN.
            return Math.Log(value, logBase);
        }

        #endregion

        #region IOpPower<ulong,double>

        /// <summary>
        /// Raises a double-precision number to the specified power.
        /// </summary>
        /// <param name="logBase">
        /// A double number that represent the base to be rised to the specified power.
        /// </param>
        /// <param name="power">
        /// A double number that represent the power which the base will be rised.
        /// </param>
        /// <returns>
        /// A unsigned integral number that represent the result of the base rised to the specified power.
        /// </returns>
        public ulong Power(double logBase, double power)
        {
            // NaN, infinite, negative and too-large results are clamped by TryConvert to 0 or
            // MaxValue. A fractional result is rounded.
            var result = Math.Pow(logBase, power);
            ulong value;
            ConversionResult conversion = TryConvert(result, out value);
            if (conversion == ConversionResult.LossOfPrecision)
            {
                TryConvert(System.Math.Round(result), out value);
            }
            return value;
        }

        #endregion

        #region IOpConversion<ulong,string>

        /// <summary>
        /// Converts <paramref name="value"/> to a string.
        /// </summary>
        /// <param name="value">The value to convert from.</param>
        /// <param name="result">The result of the conversion.</param>
        /// <returns>zero, if successful; otherwise, non-zero.</returns>
        public ConversionResult TryConvert(ulong value, out string result)
        {
            // Formats with the general format and the current culture, because the format and
            // provider are both null.
            result = ToString(value, null, null);
            return ConversionResult.Lossless;
        }

        #endregion

        #region IOpConversion<string,ulong>

        /// <summary>
        /// Converts <paramref name="value"/> to unsigned integer.
        /// </summary>
        /// <param name="value">The value to convert from.</param>
        /// <param name="result">The result of the conversion.</param>
        /// <returns>zero, if successful; otherwise, non-zero.</returns>
        public ConversionResult TryConvert(string value, out ulong result)
        {
            // Any parse failure is reported as LossOfIdentity, and the result is then 0.
            return TryParse(value, null, null, out result) ? ConversionResult.Lossless : ConversionResult.LossOfIdentity;
        }

        #endregion

        #region IOpLosslessConversion<ulong, ulong>

        /// <summary>
        /// The identity conversion is explicit, so it can never be mistaken for one of the lossy
        /// TryConvert overloads.
        /// </summary>
        ulong IOpLosslessConversion<ulong, ulong>.Convert(ulong value)
        {
            return value;
        }

        /// <summary>
        /// Converts <paramref name="value"/> to a unsigned integer.
        /// </summary>
        /// <param name="value">The value to convert from.</param>
        /// <param name="result">The result of the conversion.</param>
        /// <returns>zero, if successful; otherwise, non-zero.</returns>
        public ConversionResult TryConvert(ulong value, out ulong result)
        {
            result = value;
            return ConversionResult.Lossless;
        }

        #endregion

        #region IOpConversion<ulong,double>

        /// <summary>
        /// Converts <paramref name="value"/> to an double value.
        /// </summary>
        /// <param name="value">The value to convert from.</param>
        /// <param name="result">The result of the conversion.</param>
        /// <returns>zero, if successful; otherwise, non-zero.</returns>
        public ConversionResult TryConvert(ulong value, out double result)
        {
            // A double holds only 53 bits of mantissa. For example, 2^53+1 rounds to 2^53, and
            // converting back shows the loss.
            result = value;
            // MaxValue rounds up to 2^64 as a double, and casting that back is out of range. Only
            // MaxValue itself reports Lossless there; other values that round to 2^64 skip the cast.
            return value == UInt64.MaxValue || (result < UInt64.MaxValue && (ulong)result == value) ?
                ConversionResult.Lossless : ConversionResult.LossOfPrecision;
        }

        #endregion

        #region IOpConversion<ulong,float>

        /// <summary>
        /// Converts <paramref name="value"/> to an float value.
        /// </summary>
        /// <param name="value">
        /// An unsigned integral number that represent the value to convert in to a float value.
        /// </param>
        /// <param name="result">
        /// An float value that represent the result of a the conversion.
        /// </param>
        /// <returns>
        /// A value indicating whether or not the conversion is lossless.
        /// </returns>
        public ConversionResult TryConvert(ulong value, out float result)
        {
            // A float holds only 24 bits of mantissa, so any value above 2^24 that is not a
            // multiple of the step size reports LossOfPrecision.
            result = value;
            return value == UInt64.MaxValue || (result < UInt64.MaxValue && (ulong)result == value) ?
                ConversionResult.Lossless : ConversionResult.LossOfPrecision;
        }

        #endregion

        #region IOpConversion<float,ulong>

        /// <summary>
        /// Converts <paramref name="value"/> to an unsigned integral number.
        /// </summary>
        /// <param name="value">
        /// A float number that represent the value to convert in to a unsigned integral number.
        /// </param>
        /// <param name="result">
        /// An unsigned integral number number that represent the result of a the conversion.
        /// </param>
        /// <returns>
        /// A value indicating whether or not the conversion is lossless.
        /// </returns>
        public ConversionResult TryConvert(float value, out ulong result)
        {
            // NaN and negative infinity both map to 0, and positive infinity maps to MaxValue. All
            // three report LossOfIdentity.
            if (value.IsSpecialValue())
            {
                result = float.IsPositiveInfinity(value) ? UInt64.MaxValue : UInt64.MinValue;
                return ConversionResult.LossOfIdentity;
            }

            // MaxValue as a float is 2^64, so this test also catches the exact 2^64 case. That
            // case is reported as Lossless because the comparison is done in float.
            if (value >= UInt64.MaxValue)
            {
                result = UInt64.MaxValue;
                return value.Equals(UInt64.MaxValue)
                        ? ConversionResult.Lossless : ConversionResult.LossOfRange;
            }

            // Negative inputs clamp to 0. Negative zero is equal to 0, so it counts as Lossless.
            if (value <= 0)
            {
                result = 0;
                return value.Equals(0)
                        ? ConversionResult.Lossless : ConversionResult.LossOfRange;
            }

            // The range checks above keep this cast inside ulong's range. A round trip through
            // float then shows whether any fraction was dropped.
            result = (ulong)value;
            return (float)result == value ? ConversionResult.Lossless : ConversionResult.LossOfPrecision;
        }

        #endregion

        #region IOpConversion<double,ulong>

        /// <summary>
        /// Converts <paramref name="value"/> to an unsigned integral number.
        /// </summary>
        /// <param name="value">The value to convert from.</param>
        /// <param name="result">The result of the conversion.</param>
        /// <returns>zero, if successful; otherwise, non-zero.</returns>
        public ConversionResult TryConvert(double value, out ulong result)
        {
            if (value.IsSpecialValue())
            {
                // NaN falls into the last branch and maps to 0.
                result = value == Double.PositiveInfinity ? UInt64.MaxValue : value == Double.NegativeInfinity ? UInt64.MinValue : UInt64.MinValue;
                return ConversionResult.LossOfIdentity;
            }

            // MaxValue becomes 2^64 as a double, so only an input of exactly 2^64 reports Lossless
            // here.
            if (value >= UInt64.MaxValue)
            {
            	result = UInt64.MaxValue;
            	return value == UInt64.MaxValue ? ConversionResult.Lossless : ConversionResult.LossOfRange;
            }

            if (value <= 0)
            {
            	result = UInt64.MinValue;
            	// 0d.Equals treats -0.0 as equal to 0, so negative zero converts without loss.
            	return 0d.Equals(value) ? ConversionResult.Lossless : ConversionResult.LossOfRange;
            }

            // Casting truncates toward zero, and comparing in double detects the fraction that was
            // dropped; for example, 2.7 gives 2 with LossOfPrecision.
            result = (ulong)value;
            return result == value ? ConversionResult.Lossless : ConversionResult.LossOfPrecision;
        }

        #endregion

        #region IOpConversion<ulong,long>

        /// <summary>
        /// Converts <paramref name="value"/> to a signed integer.
        /// </summary>
        /// <param name="value">The value to convert from.</param>
        /// <param name="result">The result of the conversion.</param>
        /// <returns>zero, if successful; otherwise, non-zero.</returns>
        public ConversionResult TryConvert(ulong value, out long result)
        {
            // Values above 2^63-1 saturate at long.MaxValue instead of wrapping to a negative
            // number.
            if (value > long.MaxValue)
            {
                result = long.MaxValue;
                return ConversionResult.LossOfRange;
            }
            else
            {
                result = (long)value;
                return ConversionResult.Lossless;
            }
        }

        #endregion

        #region IOpConversion<long,ulong>

        /// <summary>
        /// Converts <paramref name="value"/> to an unsigned integral number.
        /// </summary>
        /// <param name="value">The value to convert from.</param>
        /// <param name="result">The result of the conversion.</param>
        /// <returns>zero, if successful; otherwise, non-zero.</returns>
        public ConversionResult TryConvert(long value, out ulong result)
        {
            // Negative values clamp to 0 rather than being reinterpreted as large unsigned values.
            if (value < 0)
            {
                result = 0;
                return ConversionResult.LossOfRange;
            }
            else
            {
                result = (ulong)value;
                return ConversionResult.Lossless;
            }
        }

        #endregion
    }
}
