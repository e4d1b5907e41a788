using System;
using System.Text;
using System.Globalization;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataInfrastructure.Internal;
using NationalInstruments.Restricted;


namespace NationalInstruments.DataInfrastructure.Primitives
{
    /// <summary>
    /// Descriptor for unsigned integers represented with a bit width of 16.
    /// </summary>
    ///
    [CLSCompliant(false)]
    public struct UInt16Descriptor :
        IOpComparison<UInt16>,
        IOpFormatInBase<UInt16>,
        IOpNumeric<UInt16>,
        IOpBounded<UInt16>,
        IOpDigitPosition<UInt16>,
        IOpBitwise<UInt16>,
        IOpAddition<UInt16, UInt16>,
        IOpSubtraction<UInt16, UInt16>,
        IOpMultiplication<UInt16, UInt16>,
        IOpScalarMultiplication<UInt16>,
        IOpDivision<UInt16, UInt16>,
        IOpRatio<UInt16>,
        IOpPower<UInt16, double>,
        IOpConversion<UInt16, string>, // inherently lossy
        IOpLosslessConversion<UInt16, UInt16>,
        IOpLosslessConversion<UInt16, double>,
        IOpConversion<double, UInt16>,
        IOpLosslessConversion<UInt16, float>,
        IOpConversion<float, UInt16>,
        IOpConversion<UInt16, Int16>,
        IOpConversion<Int16, UInt16>,
        IOpLosslessConversion<UInt16, UInt32>,
        IOpConversion<UInt32, UInt16>,
        IOpLosslessConversion<UInt16, UInt64>,
        IOpConversion<UInt64, UInt16>
    {
        /// <summary>
        /// NumberStyles.Any lets Parse and TryParse accept signs, currency symbols, group
        /// separators, parentheses, exponents and a decimal point, so text such as "1,000" can
        /// parse as 1000 under a culture using ',' for grouping. A fraction or a negative value
        /// still fails, because the result has to fit UInt16.
        /// </summary>
        private const NumberStyles NumberParseStyle = NumberStyles.Any;
        private const int BitCountValue = 16;
        /// <summary>
        /// Every one of the 16 bits is set. This is the same value as UInt16.MaxValue, 65535.
        /// </summary>
        private const UInt16 AllBitsValue = 0xFFFF;


        #region Specializations of System.Object

        /// <summary>
        /// Gets the type name.
        /// </summary>
        /// <returns>A string.</returns>
        public override string ToString()
        {
            return "UInt16Descriptor";
        }
        #endregion

        #region Specializations of IOpComparison<T>

        /// <summary>
        /// Returns -1 if left less than right, 1 if left greater than right, 0 if left equal to right.
        /// </summary>
        /// <param name="left">The left operand.</param>
        /// <param name="right">The right operand.</param>
        /// <returns></returns>
        public int Compare(UInt16 left, UInt16 right)
        {
            return left.CompareTo(right);
        }

        /// <summary>
        /// Returns true if not a device representation of positive or negative infinity or not a number.
        /// </summary>
        /// <param name="value">The value to test.</param>
        /// <returns>True if the value is defined (a number).</returns>
        public bool IsDefined(UInt16 value)
        {
            // A UInt16 has no NaN or infinity, so every value counts as defined.
            return true;
        }

        /// <summary>
        /// Returns true if a device representation of negative infinity.
        /// </summary>
        /// <param name="value">The value to test.</param>
        /// <returns>True if the value is infinite.</returns>
        public bool IsInfinite(UInt16 value)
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
        public string ToString(UInt16 value, string format, IFormatProvider formatProvider)
        {
            // A null format gives the general "G" form. A null provider uses the current culture.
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
        public bool TryParse(string input, string format, IFormatProvider formatProvider, out UInt16 result)
        {
            // The format argument is not used; only NumberParseStyle and the provider guide
            // parsing. On failure the result is 0 and the method returns false rather than
            // throwing.
            return UInt16.TryParse(input, NumberParseStyle, formatProvider, out result);
        }

        /// <summary>
        /// Parses a value from a string; throws an exception if it can't be parsed.
        /// </summary>
        /// <param name="input">The input.</param>
        /// <param name="format">The format.</param>
        /// <param name="formatProvider">The format provider.</param>
        /// <returns>The value converted from the input string.</returns>
        public UInt16 Parse(string input, string format, IFormatProvider formatProvider)
        {
            // Accepts the same text as TryParse with the same styles, but throws FormatException
            // or OverflowException instead of returning false.
            var val = UInt16.Parse(input, NumberParseStyle, formatProvider);
            return val;
        }

        /// <summary>
        /// Formats a value as a string in a specific base.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="toBase">The base.</param>
        /// <param name="formatProvider">The provider for culture and other knowledge to guide formation.</param>
        /// <returns>A string representation.</returns>
        public string ToString(UInt16 value, int toBase, IFormatProvider formatProvider)
        {
            // Only base 10 honours formatProvider. Other bases go through Convert.ToString, which
            // takes bases 2, 8 and 16 and ignores culture: 255 in base 16 gives "ff". Any other
            // base throws ArgumentException.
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
        public bool TryParse(string input, int fromBase, IFormatProvider formatProvider, out UInt16 result)
        {
            // Only FormatException and OverflowException are turned into false. An unsupported
            // base raises ArgumentException from Convert, which escapes this method.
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
            // Both caught failures leave result at 0, which cannot be told apart from a successful
            // parse of "0" unless the return value is checked.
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
        public UInt16 Parse(string input, int fromBase, IFormatProvider formatProvider)
        {
            // Convert.ToUInt16 accepts only bases 2, 8, 10 and 16, and returns 0 for a null input.
            // Text above 65535 in the chosen base, such as "10000" in base 16, throws
            // OverflowException. formatProvider is not used.
            return Convert.ToUInt16(input, fromBase);
        }

        #endregion

        #region Specializations of IOpNumeric<T>

        /// <summary>
        /// Gets the zero.
        /// </summary>
        /// <value>The zero.</value>
        public UInt16 Zero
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
        public UInt16 One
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
        public UInt16 SmallestPositiveValue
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
        public UInt16 MaxValue
        {
            get
            {
                return UInt16.MaxValue;
            }
        }

        /// <summary>
        /// Gets the minimum value.
        /// </summary>
        /// <value>The minimum value.</value>
        public UInt16 MinValue
        {
            get
            {
                return UInt16.MinValue;
            }
        }

        /// <summary>
        /// Gets the integral digit position.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>An integral digit position.</returns>
        public int GetLargestIntegralDigitPosition(UInt16 value)
        {
            // Digit positions are counted by the shared helper, so this method stays consistent
            // with the other integer descriptors.
            return CommonDescriptorOperations.GetLargestIntegralDigitPosition(value);
        }

        /// <summary>
        /// Gets the fractional digit position.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>A fractional digit position.</returns>
        public int GetLargestFractionalDigitPosition(UInt16 value)
        {
            // Integers have no fractional digits, so the position is always 0.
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
        public UInt16 AllBits
        {
            get { return AllBitsValue; }
        }

        /// <summary>
        /// [reinterpretable] Returns value shifted left a certain number of bits.  If"AllBits" is the value, it should be 
        /// Arithmetically shifted (pad in zeroes)
        /// </summary>
        /// <param name="value">Value to shift</param>
        /// <param name="amount">The amount to shift by</param>
        public UInt16 ShiftLeft(UInt16 value, int amount)
        {
            // The shift is done on an int and then truncated to 16 bits. Bits pushed past bit 15
            // are dropped: 0x8001 << 1 gives 0x0002. C# masks the shift count to its low 5 bits,
            // so amounts 16 to 31 give 0 and an amount of 32 returns the value unchanged.
            return (UInt16)(value << amount);
        }

        /// <summary>
        /// [reinterpretable] Returns value shifted right a certain number of bits.  If"AllBits" is the value, it should be 
        /// Arithmetically shifted (pad in ones)
        /// </summary>
        /// <param name="value">Value to shift</param>
        /// <param name="amount">The amount to shift by</param>
        public UInt16 ShiftRight(UInt16 value, int amount)
        {
            // Unsigned values shift in zero bits from the left, even for AllBits: 0xFFFF >> 4
            // gives 0x0FFF.
            return (UInt16)(value >> amount);
        }

        /// <summary>
        /// [reinterpretable] Returns the opposite bits of the value.  For bool, returns true if and only if 
        /// the value is false.
        /// </summary>
        /// <param name="value">Value to negate</param>
        public UInt16 Not(UInt16 value)
        {
            // ~ works on the value widened to int, so the upper bits become ones; the cast keeps
            // only the low 16 bits. ~0x00FF gives 0xFF00.
            return (UInt16)~value;
        }

        /// <summary>
        /// [reinterpretable] Returns the bitwise AND operation between two values.  For bool, it returns true
        /// if and only if both paramters are true.
        /// </summary>
        /// <param name="left">First parameter</param>
        /// <param name="right">Second parameter</param>
        public UInt16 And(UInt16 left, UInt16 right)
        {
            return (UInt16)(left & right);
        }

        /// <summary>
        /// [reinterpretable] Returns the bitwise OR operation on two values.  For bool, returns true if one or 
        /// both of the parameters are true
        /// </summary>
        /// <param name="left">First parameter</param>
        /// <param name="right">Second parameter</param>
        public UInt16 Or(UInt16 left, UInt16 right)
        {
            return (UInt16)(left | right);
        }

        /// <summary>
        /// [reinterpretable] Returns a bitwise XOR operation on two values.  For bool, returns true if one, and
        /// only one, of the parameters is true
        /// </summary>
        /// <param name="left">First parameter</param>
        /// <param name="right">Second parameter</param>
        public UInt16 Xor(UInt16 left, UInt16 right)
        {
            return (UInt16)(left ^ right);
        }
        #endregion

        #region IOpAddition<T,T2>

        /// <summary>
        /// Adds one value to another value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="offset">The offset.</param>
        /// <returns>The sum.</returns>
        public UInt16 Add(UInt16 value, UInt16 offset)
        {
            // The sum is computed as an int and truncated by the cast. In an unchecked context it
            // wraps: 65535 + 1 gives 0.
            return (UInt16)(value + offset);
        }
        #endregion

        #region IOpSubtraction<T,T1>

        /// <summary>
        /// Subtracts one value from another.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="offset">The offset.</param>
        /// <returns>The difference.</returns>
        public UInt16 Subtract(UInt16 value, UInt16 offset)
        {
            // The int result can be negative, and the cast wraps it in an unchecked context: 0 - 1
            // gives 65535.
            return (UInt16)(value - offset);
        }

        #endregion

        #region IOpDifference<T>
        /// <summary>
        /// Gets the difference between two elements of the same type.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        /// <returns>The difference between the left and the right.</returns>
        public UInt16 Difference(UInt16 left, UInt16 right)
        {
            // Unsigned wrap applies here as in Subtract, so Difference(3, 5) gives 65534, not a
            // negative number.
            return (UInt16)(left - right);
        }
        #endregion

        #region IOpMultiplication<T1,T2>

        /// <summary>
        /// Multiplies a value by a factor.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="factor">The factor to multiply.</param>
        /// <returns>The product.</returns>
        public UInt16 Multiply(UInt16 value, UInt16 factor)
        {
            // The product is formed as an int and then truncated to 16 bits, so 300 * 300 = 90000
            // becomes 24464.
            return (UInt16)(value * factor);
        }
        #endregion

        #region IOpScalarMultiplication<T>

        /// <summary>
        /// Multiplies by a factor.
        /// <param name="value">The value to multiply.</param>
        /// <param name="factor">The factor to multiply by.</param>
        /// <returns>The result of the multiplication.</returns>
        /// </summary>
        public UInt16 Multiply(UInt16 value, double factor)
        {
            // The ConversionResult is dropped. Callers of this overload get a clamped or rounded
            // product with no sign that anything was lost.
            UInt16 product;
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
        public ConversionResult TryMultiply(UInt16 value, double factor, out UInt16 product)
        {
            // Multiplying by a double promotes value to double, so the product can be fractional,
            // negative, infinite or NaN before it is converted.
            var floatProduct = value * factor;
            var result = TryConvert(floatProduct, out product);
            // A fractional product is first truncated by TryConvert. It is then converted again
            // after rounding, and Math.Round rounds halves to even: 5 * 0.5 = 2.5 gives 2, while 7
            // * 0.5 = 3.5 gives 4.
            if (result == ConversionResult.LossOfPrecision)
                TryConvert(Math.Round(floatProduct), out product);

            // The status returned is from the first, unrounded conversion, so a rounded product is
            // still reported as LossOfPrecision.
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
        public UInt16 Divide(UInt16 value, UInt16 factor)
        {
            // Integer division truncates toward zero (7 / 2 gives 3). A zero factor throws
            // DivideByZeroException.
            return (UInt16)(value / factor);
        }

        /// <summary>
        /// Calculates the remainder from Divide(). It is an error to return 0 for division by 0.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="factor">The factor.</param>
        /// <returns>The remainder.</returns>
        public UInt16 Remainder(UInt16 value, UInt16 factor)
        {
            // A zero factor throws DivideByZeroException rather than returning a value.
            return (UInt16)(value % factor);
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
        public double Ratio(UInt16 left, UInt16 right)
        {
            // Both operands widen to the shared helper's parameter type, so the ratio is not
            // limited to UInt16 division.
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
        public double Logarithm(double logBase, UInt16 value)
        {
            // Math.Log returns negative infinity for a value of 0, and NaN for a base of 1 or a
            // base that is not positive.
            return Math.Log(value, logBase);
        }

        /// <summary>
        /// Gets the exponent 'power' of 'logBase'.
        /// </summary>
        /// <param name="logBase">The log base.</param>
        /// <param name="power">The power.</param>
        /// <returns>The exponent.</returns>
        public UInt16 Power(double logBase, double power)
        {
            // Math.Pow works in double, so the result can exceed UInt16 or be fractional. 2^16 =
            // 65536 is clamped to 65535 with LossOfRange, and 2^-1 = 0.5 truncates to 0.
            var floatPower = Math.Pow(logBase, power);
            UInt16 result;
            var conversion = TryConvert(floatPower, out result);
            // A fractional power is rounded to the nearest integer, with halves going to even,
            // before the final conversion. Range loss is not reported to the caller, because only
            // the value is returned.
            if (conversion == ConversionResult.LossOfPrecision)
                TryConvert(Math.Round(floatPower), out result);

            return result;
        }

        #endregion

        #region IOpConversion<T,T2>  - convert from UInt16

        /// <summary>
        /// Converts the value to the type required by the interface it is being requested through.  If the 
        /// type is not supported by the interface, should return false.  Generally this include loss of 
        /// value, and is only reversible if "result" is converting back to the same domain type.
        /// </summary>
        /// <param name="value">Value should be converted to the type supported by the descriptor</param>
        /// <param name="result">Result should be the converted input value</param>
        public ConversionResult TryConvert(UInt16 value, out string result)
        {
            // Uses the general format under the current culture. The result parses back through
            // the string-to-UInt16 TryConvert below.
            result = ToString(value, null, null);
            return ConversionResult.Lossless;
        }

        #endregion

        #region IOpConversion<T2,T>  - convert to UInt16

        /// <summary>
        /// Converts the passed in "value" to be returned in "result.  If the type 
        /// is not supported by the interface, should return false.  Generally this include loss of 
        /// value, and is only reversible if "result" is converting back to the same domain type.
        /// </summary>
        /// <param name="value">Value should be converted to the type supported by the descriptor.</param>
        /// <param name="result">Result should be the converted input value.</param>
        public ConversionResult TryConvert(String value, out UInt16 result)
        {
            // Parsing uses NumberStyles.Any and the current culture. Any failure, including null,
            // empty or out-of-range text, is reported as LossOfIdentity with a result of 0.
            var succeeded = TryParse(value, null, null, out result);
            if (!succeeded)
                return ConversionResult.LossOfIdentity;

            return ConversionResult.Lossless;
        }
        #endregion

        #region IOpLosslessConversion<UInt16,T> - convert to and from equivalent-or-larger types that are lossless

        /// <summary>
        /// [typesafe] [Lossless] Converts the value to the type required by the interface it is being requested through. 
        /// This example is UInt16 identity.
        /// </summary>
        /// <param name="value">
        /// Value should be converted to the type supported by the descriptor. This operation should be 
        /// lossless.</param>
        UInt16 IOpLosslessConversion<UInt16, UInt16>.Convert(UInt16 value)
        {
            return value;
        }

        /// <summary>
        /// [not typesafe] [Lossless] Converts the value to the type required by the interface it is being requested through 
        /// without resorting to Object as an interchange format. This example is UInt16 identity.
        /// </summary>
        /// <param name="value"> Value should be converted to the type supported by the descriptor. This operation should be 
        /// lossless.</param>
        public ConversionResult TryConvert(UInt16 value, out UInt16 result)
        {
            result = value;
            return ConversionResult.Lossless;
        }

        /// <summary>
        /// [typesafe] [Lossless] Converts the value to the type required by the interface it is being requested through.
        /// </summary>
        /// <param name="value">Value should be converted to the type supported by the descriptor. This operation should be 
        /// lossless.</param>
        double IOpLosslessConversion<UInt16, System.Double>.Convert(UInt16 value)
        {
            // Every UInt16 fits exactly in a double's 53-bit significand.
            return value;
        }

        /// <summary>
        /// [not typesafe] [Lossless] Converts the value to the type required by the interface it is being requested through 
        /// without resorting to Object as an interchange format.
        /// </summary>
        /// <param name="value"> Value should be converted to the type supported by the descriptor. This operation should be 
        /// lossless.</param>
        public ConversionResult TryConvert(UInt16 value, out double result)
        {
            result = value;
            return ConversionResult.Lossless;
        }

        float IOpLosslessConversion<UInt16, float>.Convert(UInt16 value)
        {
            // A float's 24-bit significand holds every UInt16 exactly, so this widening never
            // rounds.
            return value;
        }

        public ConversionResult TryConvert(UInt16 value, out float result)
        {
            result = value;
            return ConversionResult.Lossless;
        }

        public ConversionResult TryConvert(float value, out UInt16 result)
        {
            // Special values are handled first, so the range comparisons below never see infinity.
            // Positive infinity clamps to MaxValue; negative infinity and every other special
            // value give 0. All of them report LossOfIdentity.
            if (value.IsSpecialValue())
            {
                result = float.IsPositiveInfinity(value)
                    ? UInt16.MaxValue
                    : float.IsNegativeInfinity(value) ? UInt16.MinValue : UInt16.MinValue;
                return ConversionResult.LossOfIdentity;
            }
            // A value at or above 65535 clamps to MaxValue. Only exactly 65535 is lossless;
            // 65535.5 or 1e9 reports LossOfRange.
            if (value >= UInt16.MaxValue)
            {
                result = UInt16.MaxValue;
                return value == UInt16.MaxValue ? ConversionResult.Lossless : ConversionResult.LossOfRange;
            }
            // This branch catches zero and every negative value, so the cast below only ever sees
            // values strictly between 0 and 65535. -0.5 clamps to 0 with LossOfRange.
            if (value <= UInt16.MinValue)
            {
                result = UInt16.MinValue;
                return value == UInt16.MinValue ? ConversionResult.Lossless : ConversionResult.LossOfRange;
            }

            // The cast truncates toward zero. Comparing the result with the original finds any
            // dropped fraction: 12.75 gives 12 with LossOfPrecision.
            result = (UInt16)value;
            return result == value ? ConversionResult.Lossless : ConversionResult.LossOfPrecision;
        }

        public ConversionResult TryConvert(double value, out UInt16 result)
        {
            // Same handling of special values as the float overload. Positive infinity gives
            // MaxValue, and everything else special gives 0, all reported as LossOfIdentity.
            if (value.IsSpecialValue())
            {
                result = double.IsPositiveInfinity(value)
                    ? UInt16.MaxValue
                    : double.IsNegativeInfinity(value) ? UInt16.MinValue : UInt16.MinValue;
                return ConversionResult.LossOfIdentity;
            }
            // Values at or above 65535 clamp. Equality with 65535 is the only lossless case in
            // this branch.
            if (value >= UInt16.MaxValue)
            {
                result = UInt16.MaxValue;
                return value == UInt16.MaxValue ? ConversionResult.Lossless : ConversionResult.LossOfRange;
            }
            // Zero and negatives stop here, so the cast below stays within range and cannot wrap.
            if (value <= UInt16.MinValue)
            {
                result = UInt16.MinValue;
                return value == UInt16.MinValue ? ConversionResult.Lossless : ConversionResult.LossOfRange;
            }

            // Truncates toward zero. 3.7 gives 3 and LossOfPrecision, which TryMultiply and Power
            // check for so they can round.
            result = (UInt16)value;
            return result == value ? ConversionResult.Lossless : ConversionResult.LossOfPrecision;
        }

        public ConversionResult TryConvert(UInt16 value, out Int16 result)
        {
            // Values from 32768 to 65535 have no Int16 equivalent. They are clamped to 32767
            // instead of being reinterpreted as negative numbers.
            if (value > Int16.MaxValue)
            {
                result = Int16.MaxValue;
                return ConversionResult.LossOfRange;
            }

            result = (Int16)value;
            return ConversionResult.Lossless;
        }

        public ConversionResult TryConvert(Int16 value, out UInt16 result)
        {
            // Both sides widen to int, so every negative Int16 is caught and clamped to 0. A
            // non-negative Int16 always fits.
            if (value < UInt16.MinValue)
            {
                result = UInt16.MinValue;
                return ConversionResult.LossOfRange;
            }

            result = (UInt16)value;
            return ConversionResult.Lossless;
        }

        UInt32 IOpLosslessConversion<UInt16, UInt32>.Convert(UInt16 value)
        {
            // Every UInt16 fits in UInt32, so this widening cannot lose anything.
            return value;
        }

        public ConversionResult TryConvert(UInt16 value, out UInt32 result)
        {
            result = value;
            return ConversionResult.Lossless;
        }

        public ConversionResult TryConvert(UInt32 value, out UInt16 result)
        {
            // Anything from 65535 up clamps to MaxValue. 70000 gives 65535 with LossOfRange;
            // exactly 65535 is lossless.
            if (value >= UInt16.MaxValue)
            {
                result = UInt16.MaxValue;
                return value == UInt16.MaxValue ? ConversionResult.Lossless : ConversionResult.LossOfRange;
            }
            // Only 0 reaches this branch for an unsigned input, and it returns Lossless.
            if (value <= UInt16.MinValue)
            {
                result = UInt16.MinValue;
                return value == UInt16.MinValue ? ConversionResult.Lossless : ConversionResult.LossOfRange;
            }

            // Here value lies between 1 and 65534, so the narrowing cast keeps it exactly.
            result = (UInt16)value;
            return ConversionResult.Lossless;
        }

        UInt64 IOpLosslessConversion<UInt16, UInt64>.Convert(UInt16 value)
        {
            // Every UInt16 fits in UInt64, so this widening cannot lose anything.
            return value;
        }

        public ConversionResult TryConvert(UInt16 value, out UInt64 result)
        {
            result = value;
            return ConversionResult.Lossless;
        }

        public ConversionResult TryConvert(UInt64 value, out UInt16 result)
        {
            // Inputs at or above 65535 clamp the same way as the UInt32 overload, and only exactly
            // 65535 reports Lossless.
            if (value >= UInt16.MaxValue)
            {
                result = UInt16.MaxValue;
                return value == UInt16.MaxValue ? ConversionResult.Lossless : ConversionResult.LossOfRange;
            }
            if (value <= UInt16.MinValue)
            {
                result = UInt16.MinValue;
                return value == UInt16.MinValue ? ConversionResult.Lossless : ConversionResult.LossOfRange;
            }

            // The checks above bound value to the range 1 to 65534, so this cast is exact.
            result = (UInt16)value;
            return ConversionResult.Lossless;
        }
        #endregion
    }
}
