using System;
using System.Text;
using System.Globalization;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataInfrastructure.Internal;
using NationalInstruments.Restricted;


namespace NationalInstruments.DataInfrastructure.Primitives
{
    /// <summary>
    /// Descriptor for unsigned integers represented with a bit width of 32.
    /// </summary>
    ///
	 [CLSCompliant(false)]
    public struct UInt32Descriptor :
        IOpComparison<UInt32>,
        IOpFormatInBase<UInt32>,
        IOpNumeric<UInt32>,
        IOpBounded<UInt32>,
        IOpDigitPosition<UInt32>,
        IOpBitwise<UInt32>,
        IOpAddition<UInt32, UInt32>,
        IOpSubtraction<UInt32, UInt32>,
        IOpMultiplication<UInt32, UInt32>,
        IOpScalarMultiplication<UInt32>,
        IOpDivision<UInt32, UInt32>,
        IOpRatio<UInt32>,
        IOpPower<UInt32, double>,
        IOpConversion<UInt32, string>,
        IOpLosslessConversion<UInt32, UInt32>,
        IOpLosslessConversion<UInt32, double>,
        IOpConversion<double, UInt32>,
        IOpConversion<UInt32, float>,
        IOpConversion<float, UInt32>,
        IOpConversion<UInt32, int>,
        IOpConversion<int, UInt32>,
        IOpLosslessConversion<UInt32, UInt64>,
        IOpConversion<UInt64, UInt32>
    {
        /// <summary>
        /// NumberStyles.Any lets Parse and TryParse accept currency symbols, group separators,
        /// parentheses, exponents and a decimal point. A result that does not fit UInt32, including
        /// a negative one, still fails.
        /// </summary>
        private const NumberStyles NumberParseStyle = NumberStyles.Any;
        private const int BitCountValue = 32;
        /// <summary>
        /// All 32 bits are set. This is the same value as UInt32.MaxValue, 4294967295.
        /// </summary>
        private const UInt32 AllBitsValue = 0xFFFFFFFF;


        #region Specializations of System.Object

        /// <summary>
        /// Gets the type name.
        /// </summary>
        /// <returns>A string.</returns>
        public override string ToString()
        {
            return "UInt32Descriptor";
        }
        #endregion

        #region Specializations of IOpComparison<T>

        /// <summary>
        /// Returns -1 if left less than right, 1 if left greater than right, 0 if left equal to right.
        /// </summary>
        /// <param name="left">The left operand.</param>
        /// <param name="right">The right operand.</param>
        /// <returns></returns>
        public int Compare(UInt32 left, UInt32 right)
        {
            return left.CompareTo(right);
        }

        /// <summary>
        /// Returns true if not a device representation of positive or negative infinity or not a number.
        /// </summary>
        /// <param name="value">The value to test.</param>
        /// <returns>True if the value is defined (a number).</returns>
        public bool IsDefined(UInt32 value)
        {
            // A UInt32 has no NaN or infinity, so every value counts as defined.
            return true;
        }

        /// <summary>
        /// Returns true if a device representation of negative infinity.
        /// </summary>
        /// <param name="value">The value to test.</param>
        /// <returns>True if the value is infinite.</returns>
        public bool IsInfinite(UInt32 value)
        {
            // Integers cannot hold an infinity, so this is always false.
            return false;
        }
        #endregion

        #region Specializations of IOpFormatInBase<T>

        /// <summary>
        /// A format that can be used to round trip (in a culture-neutral way) the value through 
        /// ToString and Parse.
        /// </summary>
        public string RoundTripFormat
        {
            get
            {
                return "g";
            }
        }

        /// <summary>
        /// Formats a value as a string
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="format">The format string to guide formation.</param>
        /// <param name="formatProvider">The provider for culture and other knowledge to guide formation.</param>
        /// <returns>A string representation.</returns>
        public string ToString(UInt32 value, string format, IFormatProvider formatProvider)
        {
            // A null format gives "G". A null provider uses the current culture.
            return value.ToString(format, formatProvider);
        }

        /// <summary>
        /// Tries to parse a value from a string.
        /// </summary>
        /// <param name="input">The input.</param>
        /// <param name="format">The format.</param>
        /// <param name="formatProvider">The format provider.</param>
        /// <param name="result">The result.</param>
        /// <returns>True on success; false on failure.</returns>
        public bool TryParse(string input, string format, IFormatProvider formatProvider, out UInt32 result)
        {
            // The format argument is not used. Failure leaves result at 0 and returns false.
            return UInt32.TryParse(input, NumberParseStyle, formatProvider, out result);
        }

        /// <summary>
        /// Parses a value from a string; throws an exception if it can't be parsed.
        /// </summary>
        /// <param name="input">The input.</param>
        /// <param name="format">The format.</param>
        /// <param name="formatProvider">The format provider.</param>
        /// <returns>The value converted from the input string.</returns>
        public UInt32 Parse(string input, string format, IFormatProvider formatProvider)
        {
            // Accepts the same text as TryParse with the same styles, but throws FormatException
            // or OverflowException instead of returning false.
            var val = UInt32.Parse(input, NumberParseStyle, formatProvider);
            return val;
        }

        /// <summary>
        /// Formats a value as a string in a specific base.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="toBase">The base.</param>
        /// <param name="formatProvider">The provider for culture and other knowledge to guide formation.</param>
        /// <returns>A string representation.</returns>
        public string ToString(UInt32 value, int toBase, IFormatProvider formatProvider)
        {
            // Non-decimal bases go through Convert.ToString, which ignores culture and accepts
            // only 2, 8 and 16. The uint widens to long, so no sign bit appears: 4294967295 in
            // base 16 gives "ffffffff".
            return toBase == 10 ? value.ToString(formatProvider) : Convert.ToString(value, toBase); ;
        }

        /// <summary>
        /// Tries to parse a string in a specific base.
        /// </summary>
        /// <param name="input">The input string.</param>
        /// <param name="fromBase">The source base.</param>
        /// <param name="formatProvider">The format provider.</param>
        /// <param name="result">The result.</param>
        /// <returns>True on success; false on failure.</returns>
        public bool TryParse(string input, int fromBase, IFormatProvider formatProvider, out UInt32 result)
        {
            // An unsupported base raises ArgumentException, which is not caught here and escapes
            // to the caller.
            try
            {
                result = Parse(input, fromBase, formatProvider);
                return true;
            }
            catch (FormatException)
            {

            }
            catch (OverflowException)
            {
            }   // string was valid per base, but the number is too big/small for the type.
            // Both caught failures leave result at 0, which matches a genuine parse of "0"; check
            // the return value.
            result = 0;
            return false;

        }

        /// <summary>
        /// Parses a value from a string in a specific base.
        /// </summary>
        /// <param name="input">The input string.</param>
        /// <param name="fromBase">The source base.</param>
        /// <param name="formatProvider">The format provider.</param>
        /// <returns></returns>
        public UInt32 Parse(string input, int fromBase, IFormatProvider formatProvider)
        {
            // Accepts bases 2, 8, 10 and 16, and returns 0 for a null input. "100000000" in base
            // 16 exceeds 32 bits and throws OverflowException.
            return Convert.ToUInt32(input, fromBase);
        }

        #endregion

        #region Specializations of IOpNumeric<T>

        /// <summary>
        /// Gets the zero.
        /// </summary>
        /// <value>The zero.</value>
        public UInt32 Zero
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Gets the one.
        /// </summary>
        /// <value>The one.</value>
        public UInt32 One
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Gets the smallest positive value.
        /// </summary>
        /// <value>The smallest positive value.</value>
        public UInt32 SmallestPositiveValue
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Gets the maximum value.
        /// </summary>
        /// <value>The maximum value.</value>
        public UInt32 MaxValue
        {
            get
            {
                return UInt32.MaxValue;
            }
        }

        /// <summary>
        /// Gets the minimum value.
        /// </summary>
        /// <value>The minimum value.</value>
        public UInt32 MinValue
        {
            get
            {
                return UInt32.MinValue;
            }
        }

        /// <summary>
        /// Gets the integral digit position.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>An integral digit position.</returns>
        public int GetLargestIntegralDigitPosition(UInt32 value)
        {
            // Uses the same shared helper as the other integer descriptors, so their digit
            // positions agree.
            return CommonDescriptorOperations.GetLargestIntegralDigitPosition(value);
        }

        /// <summary>
        /// Gets the fractional digit position.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>A fractional digit position.</returns>
        public int GetLargestFractionalDigitPosition(UInt32 value)
        {
            // Integers never have fractional digits, so the position is always 0.
            return 0;
        }
        #endregion

        #region Specializations of IOpBitwise<T>

        /// <summary>
        /// Returns the width of the underlying type.
        /// </summary>
        public int BitCount
        {
            get { return BitCountValue; }
        }

        /// <summary>
        /// Returns a value with all bits set according to the underlying type representation.
        /// </summary>
        public UInt32 AllBits
        {
            get { return AllBitsValue; }
        }

        /// <summary>
        /// [reinterpretable] Returns value shifted left a certain number of bits.  If"AllBits" is the value, it should be 
        /// Arithmetically shifted (pad in zeroes)
        /// </summary>
        /// <param name="value">Value to shift</param>
        /// <param name="amount">The amount to shift by</param>
        public UInt32 ShiftLeft(UInt32 value, int amount)
        {
            // C# masks a uint shift count to its low 5 bits, so shifting by 32 returns the value
            // unchanged and shifting by 33 acts like shifting by 1. High bits are dropped:
            // 0x80000001 << 1 gives 2.
            return value << amount;
        }

        /// <summary>
        /// [reinterpretable] Returns value shifted right a certain number of bits.  If"AllBits" is the value, it should be 
        /// Arithmetically shifted (pad in ones)
        /// </summary>
        /// <param name="value">Value to shift</param>
        /// <param name="amount">The amount to shift by</param>
        public UInt32 ShiftRight(UInt32 value, int amount)
        {
            // The right shift is logical and pads with zeros, even for AllBits: 0xFFFFFFFF >> 4
            // gives 0x0FFFFFFF.
            return value >> amount;
        }

        /// <summary>
        /// [reinterpretable] Returns the opposite bits of the value.  For bool, returns true if and only if 
        /// the value is false.
        /// </summary>
        /// <param name="value">Value to negate</param>
        public UInt32 Not(UInt32 value)
        {
            // ~ on a uint stays 32 bits wide, so no cast is needed here, unlike the 16-bit
            // descriptor.
            return ~value;
        }

        /// <summary>
        /// [reinterpretable] Returns the bitwise AND operation between two values.  For bool, it returns true
        /// if and only if both paramters are true.
        /// </summary>
        /// <param name="left">First parameter</param>
        /// <param name="right">Second parameter</param>
        public UInt32 And(UInt32 left, UInt32 right)
        {
            return left & right;
        }

        /// <summary>
        /// [reinterpretable] Returns the bitwise OR operation on two values.  For bool, returns true if one or 
        /// both of the parameters are true
        /// </summary>
        /// <param name="left">First parameter</param>
        /// <param name="right">Second parameter</param>
        public UInt32 Or(UInt32 left, UInt32 right)
        {
            return left | right;
        }

        /// <summary>
        /// [reinterpretable] Returns a bitwise XOR operation on two values.  For bool, returns true if one, and
        /// only one, of the parameters is true
        /// </summary>
        /// <param name="left">First parameter</param>
        /// <param name="right">Second parameter</param>
        public UInt32 Xor(UInt32 left, UInt32 right)
        {
            return left ^ right;
        }
        #endregion

        #region IOpAddition<T,T2>

        /// <summary>
        /// Adds one value to another value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="offset">The offset.</param>
        /// <returns>The sum.</returns>
        public UInt32 Add(UInt32 value, UInt32 offset)
        {
            // In an unchecked context the sum wraps modulo 2^32: 4294967295 + 1 gives 0. In a
            // checked context it throws OverflowException.
            return value + offset;
        }
        #endregion

        #region IOpSubtraction<T,T1>

        /// <summary>
        /// Subtracts one value from another.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="offset">The offset.</param>
        /// <returns>The difference.</returns>
        public UInt32 Subtract(UInt32 value, UInt32 offset)
        {
            // Unsigned subtraction wraps in an unchecked context: 0 - 1 gives 4294967295.
            return value - offset;
        }

        #endregion

        #region IOpDifference<T>
        /// <summary>
        /// Gets the difference between two elements of the same type.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        /// <returns>The difference between the left and the right.</returns>
        public UInt32 Difference(UInt32 left, UInt32 right)
        {
            // Unsigned wrap applies here as in Subtract, so Difference(3, 5) gives 4294967294.
            return left - right;
        }
        #endregion

        #region IOpMultiplication<T1,T2>

        /// <summary>
        /// Multiplies a value by a factor.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="factor">The factor to multiply.</param>
        /// <returns>The product.</returns>
        public UInt32 Multiply(UInt32 value, UInt32 factor)
        {
            // The product keeps only its low 32 bits in an unchecked context: 65536 * 65536 gives
            // 0.
            return value * factor;
        }
        #endregion

        #region IOpScalarMultiplication<T>

        /// <summary>
        /// Multiplies by a factor.
        /// <param name="value">The value to multiply.</param>
        /// <param name="factor">The factor to multiply by.</param>
        /// <returns>The result of the multiplication.</returns>
        /// </summary>
        public UInt32 Multiply(UInt32 value, double factor)
        {
            // The ConversionResult from TryMultiply is discarded, so clamping and rounding happen
            // without any report to the caller.
            UInt32 product;
            var result = TryMultiply(value, factor, out product);
            return product;
        }

        /// <summary>
        /// Attempts to multiply by a factor. Pass out a result.
        /// </summary>
        /// <param name="value">The value to multiply</param>
        /// <param name="factor">The factor to multiply by.</param>
        /// <param name="product">The out value used to pass the product back.</param>
        /// <returns></returns>
        public ConversionResult TryMultiply(UInt32 value, double factor, out UInt32 product)
        {
            // The uint widens to double, which holds every UInt32 exactly. The product may still
            // be fractional, out of range, infinite or NaN.
            var floatProduct = value * factor;
            var result = TryConvert(floatProduct, out product);
            // A truncated product is converted again after Math.Round, which rounds halves to
            // even: 5 * 0.5 = 2.5 gives 2.
            if (result == ConversionResult.LossOfPrecision)
                TryConvert(Math.Round(floatProduct), out product);

            // The status returned is from the unrounded conversion, so LossOfPrecision still marks
            // a product that was rounded.
            return result;
        }
        #endregion

        #region IOpDivision<T1,T2>

        /// <summary>
        /// Divides a value by a factor.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="factor">The factor.</param>
        /// <returns>The value divided by the factor.</returns>
        public UInt32 Divide(UInt32 value, UInt32 factor)
        {
            // Division truncates toward zero. A zero factor throws DivideByZeroException.
            return value / factor;
        }

        /// <summary>
        /// Calculates the remainder from Divide(). It is an error to return 0 for division by 0.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="factor">The factor.</param>
        /// <returns>The remainder.</returns>
        public UInt32 Remainder(UInt32 value, UInt32 factor)
        {
            // A zero factor throws DivideByZeroException.
            return value % factor;
        }
        #endregion

        #region IOpRatio<T1>
        /// <summary>
        /// Gets the ratio between two positive elements of the same type. It is an error to return
        /// a negative result, or to divide by zero.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        /// <returns>The ratio between the left and the right.</returns>
        public double Ratio(UInt32 left, UInt32 right)
        {
            // The ratio is computed by the shared helper and returned as a double, so it is not
            // truncated like Divide.
            return CommonDescriptorOperations.Ratio(left, right);
        }
        #endregion

        #region IOpPower<T1,T2>

        /// <summary>
        /// Gets the base 2.
        /// </summary>
        /// <value>The base2.</value>
        public double Base2
        {
            get { return 2d; }
        }

        /// <summary>
        /// Gets the base e.
        /// </summary>
        /// <value>The base e.</value>
        public double BaseE
        {
            get { return Math.E; }
        }

        /// <summary>
        /// Gets the base 10.
        /// </summary>
        /// <value>The base 10.</value>
        public double Base10
        {
            get { return 10d; }
        }

        /// <summary>
        /// Gets the logarithm of 'value' using 'logBase'.
        /// </summary>
        /// <param name="logBase">The log base.</param>
        /// <param name="value">The value.</param>
        /// <returns>The log.</returns>
        public double Logarithm(double logBase, UInt32 value)
        {
            // A value of 0 gives negative infinity. A base of 1, or a base that is not positive,
            // gives NaN.
            return Math.Log(value, logBase);
        }

        /// <summary>
        /// Gets the exponent 'power' of 'logBase'.
        /// </summary>
        /// <param name="logBase">The log base.</param>
        /// <param name="power">The power.</param>
        /// <returns>The exponent.</returns>
        public UInt32 Power(double logBase, double power)
        {
            // A double result can exceed 32 bits or be fractional. 2^32 clamps to 4294967295 with
            // LossOfRange, and 10^-1 truncates to 0.
            var floatPower = Math.Pow(logBase, power);
            UInt32 result;
            var conversion = TryConvert(floatPower, out result);
            // Only a fractional result is rounded, with halves going to even. Range and
            // special-value losses pass through as clamped values with no status.
            if (conversion == ConversionResult.LossOfPrecision)
                TryConvert(Math.Round(floatPower), out result);

            return result;
        }

        #endregion

        #region IOpConversion<T,T2>  - convert from UInt32

        /// <summary>
        /// Converts the value to the type required by the interface it is being requested through.  If the 
        /// type is not supported by the interface, should return false.  Generally this include loss of 
        /// value, and is only reversible if "result" is converting back to the same domain type.
        /// </summary>
        /// <param name="value">Value should be converted to the type supported by the descriptor</param>
        /// <param name="result">Result should be the converted input value</param>
        public ConversionResult TryConvert(UInt32 value, out string result)
        {
            // General format under the current culture. The string-to-UInt32 TryConvert below
            // reads it back.
            result = ToString(value, null, null);
            return ConversionResult.Lossless;
        }

        #endregion

        #region IOpConversion<T2,T>  - convert to UInt32

        /// <summary>
        /// Converts the passed in "value" to be returned in "result.  If the type 
        /// is not supported by the interface, should return false.  Generally this include loss of 
        /// value, and is only reversible if "result" is converting back to the same domain type.
        /// </summary>
        /// <param name="value">Value should be converted to the type supported by the descriptor.</param>
        /// <param name="result">Result should be the converted input value.</param>
        public ConversionResult TryConvert(String value, out UInt32 result)
        {
            // Uses NumberStyles.Any and the current culture. Null, empty, malformed or
            // out-of-range text gives 0 and LossOfIdentity.
            var succeeded = TryParse(value, null, null, out result);
            if (!succeeded)
                return ConversionResult.LossOfIdentity;

            return ConversionResult.Lossless;
        }
        #endregion

        #region IOpLosslessConversion<UInt32,T> - convert to and from equivalent-or-larger types that are lossless

        /// <summary>
        /// [typesafe] [Lossless] Converts the value to the type required by the interface it is being requested through. 
        /// This example is UInt32 identity.
        /// </summary>
        /// <param name="value">
        /// Value should be converted to the type supported by the descriptor. This operation should be 
        /// lossless.</param>
        UInt32 IOpLosslessConversion<UInt32, UInt32>.Convert(UInt32 value)
        {
            return value;
        }

        /// <summary>
        /// [not typesafe] [Lossless] Converts the value to the type required by the interface it is being requested through 
        /// without resorting to Object as an interchange format. This example is UInt32 identity.
        /// </summary>
        /// <param name="value"> Value should be converted to the type supported by the descriptor. This operation should be 
        /// lossless.</param>
        public ConversionResult TryConvert(UInt32 value, out UInt32 result)
        {
            result = value;
            return ConversionResult.Lossless;
        }

        /// <summary>
        /// [typesafe] [Lossless] Converts the value to the type required by the interface it is being requested through.
        /// </summary>
        /// <param name="value">Value should be converted to the type supported by the descriptor. This operation should be 
        /// lossless.</param>
        double IOpLosslessConversion<UInt32, System.Double>.Convert(UInt32 value)
        {
            // A double's 53-bit significand holds every UInt32 exactly.
            return value;
        }

        /// <summary>
        /// [not typesafe] [Lossless] Converts the value to the type required by the interface it is being requested through 
        /// without resorting to Object as an interchange format.
        /// </summary>
        /// <param name="value"> Value should be converted to the type supported by the descriptor. This operation should be 
        /// lossless.</param>
        public ConversionResult TryConvert(UInt32 value, out double result)
        {
            result = value;
            return ConversionResult.Lossless;
        }

        /// <summary>
        /// Attempts to convert from double to UInt32. A lossy operation.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="result">The result.</param>
        /// <returns>ConverionResult</returns>
        public ConversionResult TryConvert(double value, out UInt32 result)
        {
            // Special values are handled before the range checks. Positive infinity gives MaxValue
            // and anything else special gives 0, both reported as LossOfIdentity.
            if (value.IsSpecialValue())
            {
                result = (UInt32)(double.IsPositiveInfinity(value)
                    ? UInt32.MaxValue
                    : double.IsNegativeInfinity(value) ? UInt32.MinValue : UInt32.MinValue);
                return ConversionResult.LossOfIdentity;
            }
            // Values at or above 4294967295 clamp to MaxValue. Only exact equality is lossless,
            // and 5e9 reports LossOfRange.
            if (value >= UInt32.MaxValue)
            {
                result = UInt32.MaxValue;
                return value == UInt32.MaxValue ? ConversionResult.Lossless : ConversionResult.LossOfRange;
            }
            // Zero and all negatives are handled here, so the cast below only sees values strictly
            // inside the range.
            if (value <= UInt32.MinValue)
            {
                result = UInt32.MinValue;
                return value == UInt32.MinValue ? ConversionResult.Lossless : ConversionResult.LossOfRange;
            }

            // Truncates toward zero: 7.9 gives 7 with LossOfPrecision.
            result = (UInt32)value;
            return result == value ? ConversionResult.Lossless : ConversionResult.LossOfPrecision;
        }

        public ConversionResult TryConvert(UInt32 value, out float result)
        {
            // A float has a 24-bit significand, so larger values round. 16777217 becomes 16777216,
            // and the cast back differs, giving LossOfPrecision.
            result = value;
            // In float, 4294967295 rounds to 4294967296. Only MaxValue itself reports Lossless
            // there; other values that round to that float skip the cast back, which would not fit a uint.
            var succeeded = (value == UInt32.MaxValue) || (result < UInt32.MaxValue && (UInt32)result == value);
            return succeeded ? ConversionResult.Lossless : ConversionResult.LossOfPrecision;
        }

        public ConversionResult TryConvert(float value, out UInt32 result)
        {
            // As with double, positive infinity gives MaxValue and the other special values give
            // 0, all with LossOfIdentity.
            if (value.IsSpecialValue())
            {
                result = (UInt32)(float.IsPositiveInfinity(value)
                    ? UInt32.MaxValue
                    : float.IsNegativeInfinity(value) ? UInt32.MinValue : UInt32.MinValue);
                return ConversionResult.LossOfIdentity;
            }
            // UInt32.MaxValue is promoted to float for this comparison and becomes 4294967296, so
            // the test and the equality below both use that rounded bound.
            if (value >= UInt32.MaxValue)
            {
                result = UInt32.MaxValue;
                return value == UInt32.MaxValue ? ConversionResult.Lossless : ConversionResult.LossOfRange;
            }
            // Zero and negatives stop here, so the cast below never sees a negative float.
            if (value <= UInt32.MinValue)
            {
                result = UInt32.MinValue;
                return value == UInt32.MinValue ? ConversionResult.Lossless : ConversionResult.LossOfRange;
            }

            // Truncates toward zero. Comparing in float detects a dropped fraction: 2.5f gives 2
            // with LossOfPrecision.
            result = (UInt32)value;
            return (float)result == value ? ConversionResult.Lossless : ConversionResult.LossOfPrecision;
        }

        public ConversionResult TryConvert(UInt32 value, out int result)
        {
            // Values from 2147483648 up have no int equivalent. They clamp to Int32.MaxValue
            // rather than being reinterpreted as negative numbers.
            if (value > Int32.MaxValue)
            {
                result = Int32.MaxValue;
                return ConversionResult.LossOfRange;
            }

            result = (int)value;
            return ConversionResult.Lossless;
        }

        public ConversionResult TryConvert(int value, out UInt32 result)
        {
            // int and uint are both promoted to long for this comparison, so every negative int is
            // caught and clamped to 0.
            if (value < UInt32.MinValue)
            {
                result = UInt32.MinValue;
                return ConversionResult.LossOfRange;
            }

            // The value is known to be non-negative here, so the cast keeps it exactly.
            result = (UInt32)value;
            return ConversionResult.Lossless;
        }

        UInt64 IOpLosslessConversion<UInt32, UInt64>.Convert(UInt32 value)
        {
            // Every UInt32 fits in UInt64, so this widening cannot lose anything.
            return value;
        }

        public ConversionResult TryConvert(UInt32 value, out UInt64 result)
        {
            result = value;
            return ConversionResult.Lossless;
        }

        public ConversionResult TryConvert(UInt64 value, out UInt32 result)
        {
            // Values at or above 4294967295 clamp. 5000000000 gives 4294967295 with LossOfRange;
            // exactly 4294967295 is lossless.
            if (value >= UInt32.MaxValue)
            {
                result = UInt32.MaxValue;
                return value == UInt32.MaxValue ? ConversionResult.Lossless : ConversionResult.LossOfRange;
            }
            // Only 0 can reach this branch for an unsigned input, and it returns Lossless.
            if (value <= UInt32.MinValue)
            {
                result = UInt32.MinValue;
                return value == UInt32.MinValue ? ConversionResult.Lossless : ConversionResult.LossOfRange;
            }

            // The value lies between 1 and 4294967294 here, so the narrowing cast is exact.
            result = (UInt32)value;
            return ConversionResult.Lossless;
        }
        #endregion
    }
}
