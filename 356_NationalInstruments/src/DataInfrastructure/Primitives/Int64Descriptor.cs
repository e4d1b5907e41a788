using System;
using System.Globalization;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataInfrastructure.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataInfrastructure.Primitives
{
    ///<summary>
    ///Provides meta-data about a <see cref="Type"/>
    ///</summary>
    ///<remarks>
    ///<para>These methods are duplicative of the API methods, however they are
    ///significantly faster.  They should be used when maximal performance
    ///is desired.</para>
    ///<para>Operations on values are static, because descriptors are required to be
    ///struct's for performance reasons, and references to struct's are passed around
    ///as interfaces, which cannot have statics.  User's are encouraged to access
    ///all members of Descriptors statically.</para>
    ///</remarks>
    public struct Int64Descriptor : IOpComparison<long>, IOpFormatInBase<long>, IOpNumeric<long>, IOpBounded<long>, IOpDigitPosition<long>, IOpSigned<long>, IOpBitwise<long>, IOpAddition<long, long>, IOpSubtraction<long, long>, IOpMultiplication<long, long>, IOpScalarMultiplication<long>, IOpDivision<long, long>, IOpRatio<long>, IOpPower<long, double>, IOpConversion<long, String>, IOpLosslessConversion<long, long>, IOpConversion<long, double>, IOpConversion<double, long>, IOpConversion<long, float>, IOpConversion<float, long>
    {
        /// <summary>
        /// Parsing accepts every NumberStyles flag, so thousands separators, currency symbols,
        /// exponents and hex-style input all pass to Int64 parsing; the format argument of TryParse
        /// and Parse is ignored.
        /// </summary>
        private const NumberStyles supportedStyles = NumberStyles.Any;

        // IOpFormat
        ///<summary>
        ///A string description of the type
        ///</summary>
        ///<returns></returns>
        public override string ToString()
        {
            // Describes the descriptor itself, not a value; the value-formatting overloads take a
            // long argument.
            return "Int64Descriptor";
        }

        // IOpComparison
        /// <summary>
        /// Compares two <see cref="System.Int64"/> values, returning a number indicating whether
        /// the first instance precedes, follows, or appears in the same position in the
        /// sort order as the second instance.
        /// </summary>
        /// <param name="left">A <see cref="System.Int64"/> to compare to <paramref name="right"/>.</param>
        /// <param name="right">A <see cref="System.Int64"/> to compare to <paramref name="left"/>.</param>
        /// <returns>A value indicating the relative sorted position of the instances.</returns>
        public int Compare(long left, long right)
        {
            return left.CompareTo(right);
        }

        /// <summary>
        /// Determines if a <see cref="System.Int64"/> value is defined.
        /// Also described as a Number in the en-US culture.
        /// </summary>
        /// <param name="value">A <see cref="System.Int64"/> value to check.</param>
        /// <returns><c>true</c> is the value is defined, else <c>false</c>.</returns>
        public bool IsDefined(long value)
        {
            // Every 64-bit integer bit pattern is a number, so there is no undefined value as
            // there is with NaN for floating types.
            return true;
        }

        /// <summary>
        /// Determines if a <see cref="System.Int64"/> value is infinite.
        /// </summary>
        /// <param name="value">A <see cref="System.Int64"/> value to check.</param>
        /// <returns><c>true</c> is the value is infinite.</returns>
        public bool IsInfinite(long value)
        {
            // Integers have no infinity, so callers that test for non-finite results always get
            // false here.
            return false;
        }

        ///<summary>
        ///The format identifier that guarantees two strings representing the
        ///same numerical value will precisely compare equal.
        ///</summary>
        public String RoundTripFormat
        {
            // The general format writes every digit of a long, so parsing the text back gives the
            // same value.
            get { return "g"; }
        }

        ///<summary>
        ///Converts a value to a string.
        ///</summary>
        ///<param name="value">The value to convert.</param>
        ///<param name="format">The format in which to convert.</param>
        ///<param name="formatProvider">The cultural formatting considerations.</param>
        ///<returns>A string representing the <paramref name="value"/></returns>
        public String ToString(long value, String format, IFormatProvider formatProvider)
        {
            // A null format or provider is passed to Int64.ToString, which then uses the general
            // format and the current culture.
            return value.ToString(format, formatProvider);
        }

        /// <summary>
        /// Tries to parse an <see cref="System.Int64"/> from a string.
        /// </summary>
        /// <param name="input">The string from which to parse.</param>
        /// <param name="format">The format with  which to parse.</param>
        /// <param name="formatProvider">The cultural formatting provider.</param>
        /// <param name="result"></param>
        /// <returns><c>true</c> if successful, else <c>false</c>.</returns>
        public bool TryParse(string input, string format, IFormatProvider formatProvider, out long result)
        {
            // The format argument is ignored; only the fixed style set and the provider control
            // what parses.
            return (Int64.TryParse(input, supportedStyles, formatProvider, out result));
        }

        /// <summary>
        /// Parses an <see cref="System.Int64"/> from a string.
        /// </summary>
        /// <param name="input">The string from which to parse.</param>
        /// <param name="format">The format with  which to parse.</param>
        /// <param name="formatProvider">The cultural formatting provider.</param>
        /// <returns>The <see cref="System.Int64"/> version of input.</returns>
        public long Parse(string input, string format, IFormatProvider formatProvider)
        {
            // Throws on null, bad format or overflow, unlike TryParse, which reports them as
            // false.
            var result = Int64.Parse(input, supportedStyles, formatProvider);
            return result;
        }

        // IOpFormatInBase

        /// <summary>
        /// Converts a <see cref="System.Int64"/> to a string in the indicated base.
        /// </summary>
        /// <param name="value">The <see cref="System.Int64"/> to convert.</param>
        /// <param name="toBase">The base to which to convert.</param>
        /// <param name="formatProvider">The cultural formatting provider.</param>
        /// <returns>The string representation of the indicated value in the indicated base.</returns>
        public string ToString(long value, int toBase, IFormatProvider formatProvider)
        {
            // Convert.ToString accepts only bases 2, 8, 10 and 16 and ignores the provider; other
            // bases throw ArgumentException, which TryParse does not catch either.
            return Convert.ToString(value, toBase);
        }

        /// <summary>
        /// Tries to parse an <see cref="System.Int64"/> from a string of the indicated base.
        /// </summary>
        /// <param name="input">The string from which to parse.</param>
        /// <param name="fromBase">The base of the string from which to convert.</param>
        /// <param name="formatProvider">The cultural formatting provider.</param>
        /// <param name="result"></param>
        /// <returns><c>true</c> if successful, else <c>false</c>.</returns>
        public bool TryParse(string input, int fromBase, IFormatProvider formatProvider, out long result)
        {
            // Only format and overflow failures become false; a null input or an unsupported base
            // still throws.
            try
            {
                result = Parse(input, fromBase, formatProvider);
                return true;
            }
            catch (FormatException)
            {
                result = default(long);
                return false;
            }
            catch (OverflowException)
            {
                result = default(long);
                return false;
            }
        }

        /// <summary>
        /// Parses an <see cref="System.Int64"/> from a string in the indicated base.
        /// </summary>
        /// <param name="input">The string from which to parse.</param>
        /// <param name="fromBase">The base of the string from which to convert.</param>
        /// <param name="formatProvider">The cultural formatting provider.</param>
        /// <returns>The <see cref="System.Int64"/> version of input in the indicated base.</returns>
        public long Parse(string input, int fromBase, IFormatProvider formatProvider)
        {
            // Outside base 10 the digits are read as a raw two's-complement bit pattern, so in
            // base 16 "FFFFFFFFFFFFFFFF" parses to -1 rather than overflowing.
            return Convert.ToInt64(input, fromBase);
        }

        // IOpNumeric

        /// <summary>
        /// The value of 0.
        /// </summary>
        public long Zero
        {
            get { return 0; }
        }

        /// <summary>
        /// The value of 1.
        /// </summary>
        public long One
        {
            get { return 1; }
        }

        /// <summary>
        /// The closest value to 0 that is greater than 0.
        /// </summary>
        public long SmallestPositiveValue
        {
            // Integers have no step smaller than one.
            get { return 1; }
        }

        // IOpBounded
        /// <summary>
        /// The greatest defined value.
        /// </summary>
        public long MaxValue
        {
            get { return Int64.MaxValue; }
        }

        /// <summary>
        /// The least defined value.
        /// </summary>
        public long MinValue
        {
            get { return Int64.MinValue;}        
        }

        // IOpDigitPosition
        /// <summary>
        /// Retrieves the zero-based position of the most significant digit within a value;
        /// </summary>
        /// <param name="value">The value to check.</param>
        /// <returns>
        /// The zero-based position of the most significant digit within the value.
        /// </returns>
        public int GetLargestIntegralDigitPosition(long value)
        {
            // Integral digit position is computed by the shared helper; an integer has no
            // fractional digits, so the fractional counterpart is fixed at zero.
            return CommonDescriptorOperations.GetLargestIntegralDigitPosition(value);
        }

        /// <summary>
        /// Retrieves the zero-based position of the most significant fractional digit within a value;
        /// </summary>
        /// <param name="value">The value to check.</param>
        /// <returns>
        /// The zero-based position of the most significant fractional digit within the value.
        /// </returns>
        public int GetLargestFractionalDigitPosition(long value)
        {
            return 0;
        }

        // IOpSigned
        /// <summary>
        /// The value of -1.
        /// </summary>
        public long NegativeOne
        {
            get { return -1; }
        }

        /// <summary>
        /// Negates a value.
        /// </summary>
        /// <param name="value">The value to negate.</param>
        /// <returns>A <see cref="System.Int64"/> representing the negative of the value.</returns>
        public long Negate(long value)
        {
            // Negating MinValue wraps back to MinValue in the default unchecked context, because
            // +2^63 does not fit in a long.
            return -value;
        }

        /// <summary>
        /// Determines whether a value is positive, negative, or zero.
        /// </summary>
        /// <param name="value">The value to check.</param>
        /// <returns>
        /// -1 if the value is negative, 0 is the value is zero, or 1 if the
        /// value is positive.
        /// </returns>
        public int Sign(long value)
        {
            return Math.Sign(value);
        }

        /// <summary>
        /// Computes the absolute value of a value.
        /// </summary>
        /// <param name="value">The value to check.</param>
        /// <returns>
        /// A <see cref="System.Int64"/> representing the absolute value of the value.
        /// </returns>
        public long AbsoluteValue(long value)
        {
            // Math.Abs throws OverflowException for MinValue, since its magnitude cannot be held
            // in a long.
            return Math.Abs(value);
        }

        // IOpBitwise
        /// <summary>
        /// The number of bits used to represent Int64 in memory.
        /// </summary>
        public int BitCount
        {
            // 8 bits per byte times the 8-byte size of long gives 64.
            get { return 8*sizeof (long); }
        }

        /// <summary>
        /// A value with all the bits set.
        /// </summary>
        public long AllBits
        {
            // In two's complement, -1 has all 64 bits set.
            get { return -1; }
        }

        /// <summary>
        /// Bitwise left shift.
        /// </summary>
        /// <param name="value">The value to shift left.</param>
        /// <param name="amount">The number of positions by which to shift.</param>
        /// <returns>
        /// A <see cref="System.Int64"/> representing the value left-shifted by amount.
        /// </returns>
        public long ShiftLeft(long value, int amount)
        {
            // C# uses only the low 6 bits of the shift amount for long, so shifting by 64 leaves
            // the value unchanged and shifting by 65 shifts by 1.
            return value << amount;
        }

        /// <summary>
        /// Bitwise right shift (signed if type is signed).
        /// </summary>
        /// <param name="value">The value to shift right.</param>
        /// <param name="amount">The number of positions by which to shift.</param>
        /// <returns>
        /// A <see cref="System.Int64"/> representing the value left-shifted right by amount (signed if type is signed).
        /// </returns>
        public long ShiftRight(long value, int amount)
        {
            // Arithmetic shift: the sign bit is copied in, so -8 >> 1 is -4 and -1 >> n stays -1.
            return value >> amount;
        }

        /// <summary>
        /// Bitwise NOT.
        /// </summary>
        /// <param name="value">The value to complement.</param>
        /// <returns>
        /// The arithmetic complement of <paramref name="value"/>.
        /// </returns>
        public long Not(long value)
        {
            return ~value;
        }

        /// <summary>
        /// Bitwise AND.
        /// </summary>
        /// <param name="left">The left operand.</param>
        /// <param name="right">The right operand.</param>
        /// <returns>
        /// <paramref name="left"/> ANDed with <paramref name="right"/>.
        /// </returns>
        public long And(long left, long right)
        {
            return left & right;
        }

        /// <summary>
        /// Bitwise OR.
        /// </summary>
        /// <param name="left">The left operand.</param>
        /// <param name="right">The right operand.</param>
        /// <returns>
        /// <paramref name="left"/> ORed with <paramref name="right"/>.
        /// </returns>
        public long Or(long left, long right)
        {
            return left | right;
        }

        /// <summary>
        /// Bitwise XOR.
        /// </summary>
        /// <param name="left">The left operand.</param>
        /// <param name="right">The right operand.</param>
        /// <returns>
        /// <paramref name="left"/> XORed with <paramref name="right"/>.
        /// </returns>
        public long Xor(long left, long right)
        {
            return left ^ right;
        }

        // IOpAddition
        /// <summary>
        /// Adds two values.
        /// </summary>
        /// <param name="value">The base value.</param>
        /// <param name="offset">The value to add.</param>
        /// <returns>A <see cref="System.Int64"/> representing the sum of the values.</returns>
        public long Add(long value, long offset)
        {
            // Overflow wraps silently in an unchecked context, so MaxValue + 1 becomes MinValue.
            return value + offset;
        }

        // IOpSubtraction
        /// <summary>
        /// Subtracts one value from another.
        /// </summary>
        /// <param name="value">The base value.</param>
        /// <param name="offset">The value to subtract.</param>
        /// <returns>
        /// A <see cref="System.Int64"/> representing the value the results from subtracting <paramref name="offset"/> from <paramref name="value"/>.
        /// </returns>
        public long Subtract(long value, long offset)
        {
            return value - offset;
        }

        /// <summary>
        /// Subtracts one value from another without any concern for saturation.
        /// </summary>
        /// <param name="left">The base value.</param>
        /// <param name="right">The value to subtract.</param>
        /// <returns>
        /// A <see cref="System.Int64"/> representing the value the results from
        /// subtracting <paramref name="right"/> from <paramref name="left"/>.
        /// </returns>
        public long Difference(long left, long right)
        {
            // Identical to Subtract for this type; both wrap on overflow.
            return left - right;
        }

        // IOpMultiplication
        /// <summary>
        /// Multiplies two values.
        /// </summary>
        /// <param name="value">The base value.</param>
        /// <param name="factor">The amount by which to scale the value.</param>
        /// <returns>
        /// A <see cref="System.Int64"/> representing the product of the values.
        /// </returns>
        public long Multiply(long value, long factor)
        {
            // Integer products wrap silently on overflow, unlike the double-factor overload, which
            // saturates.
            return value*factor;
        }

        // IOpScalarMultiplication
        /// <summary>
        /// Multiplies two values.
        /// </summary>
        /// <param name="value">The base value.</param>
        /// <param name="factor">The amount by which to scale the value.</param>
        /// <returns>
        /// A <see cref="System.Int64"/> representing the product of the values.
        /// </returns>
        /// <remarks>
        /// <para>This method cannot overflow, however it is a saturating function. If the result of a product
        /// would normally exceed the maximal value, it will be clamped to the Int64.MaxValue.</para>
        /// </remarks>
        public long Multiply(long value, double factor)
        {
            // The conversion result is dropped, so a product out of range comes back clamped to
            // MaxValue or MinValue.
            long result;
            TryMultiply(value, factor, out result);
            return result;
        }

        /// <summary>
        /// Attempts to multiplies two values.
        /// </summary>
        /// <param name="value">The base value.</param>
        /// <param name="factor">The amount by which to scale the value.</param>
        /// <param name="product">The result of the operation.</param>
        /// <returns>
        /// The success level of the conversion operation.
        /// </returns>
        public ConversionResult TryMultiply(long value, double factor, out long product)
        {
            // The product is formed in double, so values past 2^53 can lose low digits before they
            // are converted back.
            double inProcess = value*factor;
            var retVal = TryConvert(inProcess, out product);
            // Truncation toward zero would make 2.7 become 2; converting again after rounding
            // gives 3. The first result is still returned, so callers still see the loss of
            // precision.
            if (retVal == ConversionResult.LossOfPrecision)
            {
                TryConvert(Math.Round(inProcess), out product);
            }
            return retVal;
        }

        // IOpDivision
        /// <summary>
        /// Divides two values.
        /// </summary>
        /// <param name="value">The base value.</param>
        /// <param name="factor">The amount by which to dilute the value.</param>
        /// <returns>
        /// A <see cref="System.Int64"/> representing the product of the values.
        /// </returns>
        public long Divide(long value, long factor)
        {
            // Throws DivideByZeroException for a zero divisor, and OverflowException for MinValue
            // / -1.
            return value/factor;
        }

        /// <summary>
        /// Remainder when divided.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="factor">The divisor.</param>
        /// <returns>A <see cref="System.Int64"/> representing the remainder when <paramref name="value"/> is divided by <paramref name="factor"/>.</returns>
        public long Remainder(long value, long factor)
        {
            // The sign follows the dividend, so -7 % 3 is -1.
            return value%factor;
        }

        // IOpRatio
        /// <summary>
        /// Computes the ratio that two values form.
        /// </summary>
        /// <param name="left">The base value.</param>
        /// <param name="right">The value to serve as the common divisor.</param>
        /// <returns>
        /// A <see cref="System.Double"/> representing the ratio that results from
        /// dividing left by right.
        /// </returns>
        public double Ratio(long left, long right)
        {
            return CommonDescriptorOperations.Ratio(left, right);
        }


        // IOpPower
        /// <summary>
        /// 2.0
        /// </summary>
        public double Base2
        {
            get { return 2.0; }
        }

        /// <summary>
        /// e
        /// </summary>
        public double BaseE
        {
            get { return Math.E; }
        }

        /// <summary>
        /// 10.0
        /// </summary>
        public double Base10
        {
            get { return 10.0; }
        }

        /// <summary>
        /// Computes the logarithm of a number in a particular base.
        /// </summary>
        /// <param name="logBase">The base of the logarithm.</param>
        /// <param name="value">The value to check.</param>
        /// <returns>
        /// A <see cref="System.Double"/> describing the logarithm of <paramref name="value"/> in the base <paramref name="logBase"/>.
        /// </returns>
        public double Logarithm(double logBase, long value)
        {
            // Takes the double overload of Math.Log, so zero gives negative infinity and a
            // negative value gives NaN.
            return Math.Log(value, logBase);
        }

        /// <summary>
        /// Computes a value raised to a power.
        /// </summary>
        /// <param name="logBase">The value.</param>
        /// <param name="power">The power.</param>
        /// <returns>
        /// A <see cref="System.Int64"/> representing <paramref name="logBase"/>
        /// raised to the <paramref name="power"/> power.
        /// </returns>
        public long Power(double logBase, double power)
        {
            // Same convert-then-round scheme as TryMultiply: 10^0.5 ≈ 3.162 becomes 3, and results
            // out of range saturate at the bounds.
            double inProcess = Math.Pow(logBase, power);
            long result;
            var retVal = TryConvert(inProcess, out result);
            if (retVal == ConversionResult.LossOfPrecision)
            {
                TryConvert(Math.Round(inProcess), out result);
            }
            return result;
        }

        // IOpConversion *
        /// <summary>
        /// Attempts to convert a <see cref="System.Int64"/> to a <see cref="System.String"/>.
        /// </summary>
        /// <param name="value">The <see cref="System.Int64"/> to convert.</param>
        /// <param name="result">The converted <see cref="System.String"/>.</param>
        /// <returns><c>true</c> if successful, else <c>false</c>.</returns>
        public ConversionResult TryConvert(long value, out string result)
        {
            // Null format and provider mean general format in the current culture; the text always
            // holds every digit of the value.
            result = ToString(value, null, null);
            return ConversionResult.Lossless;
        }

        /// <summary>
        /// Attempts to convert a <see cref="System.String"/> to a <see cref="System.Int64"/>.
        /// </summary>
        /// <param name="value">The <see cref="System.String"/> to convert.</param>
        /// <param name="result">The converted <see cref="System.Int64"/>.</param>
        /// <returns><c>true</c> if successful, else <c>false</c>.</returns>
        public ConversionResult TryConvert(String value, out long result)
        {
            bool didParse = (TryParse(value, null, null, out result));
            if (!didParse)
            {
                // Text that is not a number has no integer counterpart, so this is reported as
                // loss of identity rather than range or precision.
                return ConversionResult.LossOfIdentity;
            }
            return ConversionResult.Lossless;
        }

        /// <summary>
        /// Converting long to long needs no change and cannot fail.
        /// </summary>
        long IOpLosslessConversion<long, long>.Convert(long value)
        {
            return value;
        }

        /// <summary>
        /// Attempts to convert a <see cref="System.Int64"/> to a <see cref="System.Int64"/>.
        /// </summary>
        /// <param name="value">The <see cref="System.Int64"/> to convert.</param>
        /// <param name="result">The converted <see cref="System.Int64"/>.</param>
        /// <returns><c>true</c> if successful, else <c>false</c>.</returns>
        public ConversionResult TryConvert(long value, out long result)
        {
            result = value;
            return ConversionResult.Lossless;
        }

        /// <summary>
        /// Attempts to convert a <see cref="System.Int64"/> to a <see cref="System.Double"/>.
        /// </summary>
        /// <param name="value">The <see cref="System.Int64"/> to convert.</param>
        /// <param name="result">The converted <see cref="System.Double"/>.</param>
        /// <returns><c>true</c> if successful, else <c>false</c>.</returns>
        public ConversionResult TryConvert(long value, out double result)
        {
            result = value;
            // A double holds 53 significant bits, so long values beyond 2^53 may round. MaxValue
            // rounds up to 2^63, which cannot be cast back to long, so that case is tested before
            // the round trip and reported as loss of precision.
            return result != Int64.MaxValue && (Int64) result == value ? ConversionResult.Lossless : ConversionResult.LossOfPrecision;
        }

        /// <summary>
        /// Attempts to convert a <see cref="System.Double"/> to a <see cref="System.Int64"/>.
        /// </summary>
        /// <param name="value">The <see cref="System.Double"/> to convert.</param>
        /// <param name="result">The converted <see cref="System.Int64"/>.</param>
        /// <returns><c>true</c> if successful, else <c>false</c>.</returns>
        public ConversionResult TryConvert(double value, out long result)
        {
            ConversionResult retVal;
            if(value.IsSpecialValue())
            {
                // NaN maps to 0 and the infinities map to the matching bound; all three count as
                // loss of identity.
                result = Double.IsPositiveInfinity(value) ? Int64.MaxValue : (Double.IsNegativeInfinity(value) ? Int64.MinValue : 0);
                retVal = ConversionResult.LossOfIdentity;
            }
            else
            {
                // (double)MaxValue is 2^63, one above MaxValue, so any double that reaches it is
                // out of range or exactly on the rounded bound. It is tested before the cast,
                // whose result out of range is undefined.
                if (value >= (double) Int64.MaxValue)
                {
                    result = Int64.MaxValue;
                    // Compared as double, so a value exactly 2^63 compares equal to the rounded
                    // MaxValue and is reported lossless.
                    retVal = value == Int64.MaxValue ? ConversionResult.Lossless : ConversionResult.LossOfRange;
                }
                else if (value <= (double) Int64.MinValue)
                {
                    // MinValue is -2^63, exactly representable, so only values below it lose
                    // range.
                    result = Int64.MinValue;
                    retVal = value == Int64.MinValue ? ConversionResult.Lossless : ConversionResult.LossOfRange;
                }
                else
                {
                    result = (Int64) value;
                    // The cast truncates toward zero; 3.9 becomes 3 and is reported as loss of
                    // precision.
                    retVal = result == value ? ConversionResult.Lossless : ConversionResult.LossOfPrecision;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Attempts to convert a <see cref="System.Int64"/> to a <see cref="System.Single"/>.
        /// </summary>
        /// <param name="value">The <see cref="System.Int64"/> to convert.</param>
        /// <param name="result">The converted <see cref="System.Single"/>.</param>
        /// <returns><c>true</c> if successful, else <c>false</c>.</returns>
        public ConversionResult TryConvert(long value, out float result)
        {
            result = value;
            // float keeps only 24 significant bits, so far more long values lose precision than
            // with double; MaxValue is handled as in the double overload.
            return result != Int64.MaxValue && (Int64) result == value ? ConversionResult.Lossless : ConversionResult.LossOfPrecision;
        }

        /// <summary>
        /// Attempts to convert a <see cref="System.Single"/> to a <see cref="System.Int64"/>.
        /// </summary>
        /// <param name="value">The <see cref="System.Single"/> to convert.</param>
        /// <param name="result">The converted <see cref="System.Int64"/>.</param>
        /// <returns><c>true</c> if successful, else <c>false</c>.</returns>
        public ConversionResult TryConvert(float value, out long result)
        {
            ConversionResult retVal;
            if (value.IsSpecialValue())
            {
                result = Single.IsPositiveInfinity(value) ? Int64.MaxValue : (Single.IsNegativeInfinity(value) ? Int64.MinValue : 0);
                retVal = ConversionResult.LossOfIdentity;
            }
            else
            {
                // (Single)MaxValue is also 2^63, so the same boundary logic as the double overload
                // applies.
                if (value >= (Single)Int64.MaxValue)
                {
                    result = Int64.MaxValue;
                    retVal = value == Int64.MaxValue ? ConversionResult.Lossless : ConversionResult.LossOfRange;
                }
                else if (value <= (Single)Int64.MinValue)
                {
                    result = Int64.MinValue;
                    retVal = value == Int64.MinValue ? ConversionResult.Lossless : ConversionResult.LossOfRange;
                }
                else
                {
                    result = (Int64)value;
                    retVal = result == value ? ConversionResult.Lossless : ConversionResult.LossOfPrecision;
                }
            }
            return retVal;
        }
    }
}
