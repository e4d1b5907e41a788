namespace NationalInstruments.DataInfrastructure.Primitives
{
    using System;
    using System.Globalization;
    using NationalInstruments.DataInfrastructure;
    using NationalInstruments.DataInfrastructure.Descriptors;
    using NationalInstruments.DataInfrastructure.Internal;

    using NationalInstruments.Restricted;

    /// <summary>
    /// Represents a data type that provides behavior for the <see cref="T:System.Double" /> data type.
    /// </summary>
    /// <remarks>
    /// The <see cref="DoubleDescriptor"/> type exposes information about the following operations
    /// that are specified in the <see cref="T:NationalInstruments.DataInfrastructure.Descriptors.IDataTypeDescriptor`1"/> interface:
    /// 
    /// <list type="table">
    /// <listheader>
    /// <term>Operation</term>
    /// <description>Description</description>
    /// </listheader>
    /// <item>
    /// <term><see cref="T:NationalInstruments.DataInfrastructure.Descriptors.IDataTypeDescriptor`1.GetDimensionDataTypes"/></term>
    /// <description>Gets the ordered list of buffer element types for all dimensions.</description>
    /// </item>
    /// <item>
    /// <term><see cref="T:NationalInstruments.DataInfrastructure.Descriptors.IDataTypeDescriptor`1.Compose"/></term>
    /// <description>Composes an instance of <see cref="T:System.Double"/> from component dimensions.</description>
    /// </item>
    /// <item>
    /// <term><see cref="T:NationalInstruments.DataInfrastructure.Descriptors.IDataTypeDescriptor`1.Decompose"/></term>
    /// <description>Decomposes an instance of <see cref="T:System.Double"/> into its component dimensions.</description>
    /// </item>
    /// </list>
    /// 
    /// <para>
    /// The <see cref="DoubleDescriptor"/> type extends the <see cref="T:NationalInstruments.DataInfrastructure.Descriptors.IDataTypeDescriptor`1"> IDataTypeDescriptor</see> interface
    /// with the following interfaces:
    /// </para>
    /// 
    /// <list type="table">
    /// <listheader>
    /// <term>Interface</term>
    /// <description>Description</description>
    /// </listheader>
    /// <item>
    /// <term><see cref="T:NationalInstruments.DataInfrastructure.Descriptors.IOpComparison`1" /></term>
    /// <description>Specifies that <see cref="T:System.Double" /> supports comparison operations.</description>
    /// </item>
    /// <item>
    /// <term><see cref="T:NationalInstruments.DataInfrastructure.Descriptors.IOpFormat`1" /></term>
    /// <description>Specifies that <see cref="T:System.Double" /> supports customized format operations.</description>
    /// </item>
    /// <item>
    /// <term><see cref="T:NationalInstruments.DataInfrastructure.Descriptors.IOpNumeric`1" /></term>
    /// <description>Specifies that <see cref="T:System.Double" /> can be treated as a number.</description>
    /// </item>
    /// <item>
    /// <term><see cref="T:NationalInstruments.DataInfrastructure.Descriptors.IOpBounded`1" /></term>
    /// <description>Specifies that <see cref="T:System.Double" /> has a zero value, a one value, a smallest positive
    /// value, maximum value and a minimum value.</description>
    /// </item>
    /// <item>
    /// <term><see cref="T:NationalInstruments.DataInfrastructure.Descriptors.IOpDigitPosition`1" /></term>
    /// <description> Specifies the behavior needed to determine the position of either the largest integral digit or the
    /// largest fractional digit for <see cref="T:System.Double" />.</description>
    /// </item>
    /// <item>
    /// <term><see cref="T:NationalInstruments.DataInfrastructure.Descriptors.IOpSigned`1" /></term>
    /// <description>Specifies that <see cref="T:System.Double" /> has a negative one value, a sign operation and a negation 
    /// operation.</description>
    /// </item>
    /// <item>
    /// <term><see cref="T:NationalInstruments.DataInfrastructure.Descriptors.IOpInfinity`1" /></term>
    /// <description>Specifies that <see cref="T:System.Double" /> can represent infinity and test if a value is 
    /// infinity.</description>
    /// </item>
    /// <item>
    /// <term><see cref="T:NationalInstruments.DataInfrastructure.Descriptors.IOpContinuous`1" /></term>
    /// <description>Specifies that <see cref="T:System.Double" /> can be rounded using floor, ceiling or round 
    /// functions.</description>
    /// </item>
    /// <item>
    /// <term><see cref="T:NationalInstruments.DataInfrastructure.Descriptors.IOpAddition`2" /></term>
    /// <description>Specifies that <see cref="T:System.Double" /> supports addition.</description>
    /// </item>
    /// <item>
    /// <term><see cref="T:NationalInstruments.DataInfrastructure.Descriptors.IOpSubtraction`2" /></term>
    /// <description>Specifies that <see cref="T:System.Double" /> supports subtraction.</description>
    /// </item>
    /// <item>
    /// <term><see cref="T:NationalInstruments.DataInfrastructure.Descriptors.IOpMultiplication`2" /></term>
    /// <description>Specifies that <see cref="T:System.Double" /> supports multiplication.</description>
    /// </item>
    /// <item>
    /// <term><see cref="T:NationalInstruments.DataInfrastructure.Descriptors.IOpScalarMultiplication`1" /></term>
    /// <description>Specifies that <see cref="T:System.Double" /> supports multiplication by integers.</description>
    /// </item>
    /// <item>
    /// <term><see cref="T:NationalInstruments.DataInfrastructure.Descriptors.IOpDivision`2" /></term>
    /// <description>Specifies that <see cref="T:System.Double" /> supports division.</description>
    /// </item>
    /// <item>
    /// <term><see cref="T:NationalInstruments.DataInfrastructure.Descriptors.IOpRatio`1" /></term>
    /// <description>Specifies that <see cref="T:System.Double" /> supports ratio operation.</description>
    /// </item>
    /// <item>
    /// <term><see cref="T:NationalInstruments.DataInfrastructure.Descriptors.IOpPower`2" /></term>
    /// <description>Specifies that <see cref="T:System.Double" /> supports logarithms and powers.</description>
    /// </item>
    /// <item>
    /// <term><see cref="T:NationalInstruments.DataInfrastructure.Descriptors.IOpConversion`2" /></term>
    /// <description>Specifies that <see cref="T:System.Double" /> can convert to and from another data type.</description>
    /// </item>
    /// <item>
    /// <term><see cref="T:NationalInstruments.DataInfrastructure.Descriptors.IOpLosslessConversion`2" /></term>
    /// <description>Specifies that <see cref="T:System.Double" /> can convert to and from another data type, if
    /// the conversion is guaranteed to be lossless and total.</description>
    /// </item>
    /// </list>
    /// </remarks>
    public struct DoubleDescriptor : 
        IOpComparison<double>, 
        IOpFormat<double>,
        IOpNumeric<double>,
        IOpBounded<double>, 
        IOpDigitPosition<double>,
        IOpSigned<double>, 
        IOpInfinity<double>,
        IOpContinuous<double>,
        IOpAddition<double, double>,
        IOpSubtraction<double, double>,
        IOpMultiplication<double, double>, 
        IOpScalarMultiplication<double>, 
        IOpDivision<double, double>,
        IOpRatio<double>,
        IOpPower<double, double>,
        IOpConversion<double, string>, IOpConversion<string, double>,
        IOpLosslessConversion<double, double>
    {
        /// <summary>
        /// Any allows a sign, whitespace, thousands separators, a decimal point, an exponent, a
        /// currency symbol, parentheses and hex digits, as the number style permits.
        /// </summary>
        private const NumberStyles NumberStyle = NumberStyles.Any;

        /// <summary>
        /// Obtains a String representing this data type.
        /// </summary>
        /// <returns>A String containing the name of this data type.</returns>
        public override string ToString()
        {
            return "DoubleDescriptor";
        }

        /// <summary>
        /// Returns an ordinal value that represents the relationship of one <see cref="T:System.Double" /> to another.
        /// </summary>
        /// <param name="left">The initial value to be compared.</param>
        /// <param name="right">The value to compare with left.</param>
        /// <returns>
        /// Negative if left is before right in sorted order, zero if they are equal, or a positive value if left comes after right in sorted order.
        /// </returns>
        public int Compare(double left, double right)
        {
            // CompareTo sorts NaN before every number and treats NaN as equal to NaN, unlike the <
            // and == operators.
            return left.CompareTo(right);
        }

        /// <summary>
        /// Determines if <paramref name="value" /> is of a defined value. This is not the same as being initialized or valid.
        /// </summary>
        /// <param name="value">The value to be tested.</param>
        /// <returns>
        /// True if the value is defined, otherwise False.
        /// </returns>
        public bool IsDefined(double value)
        {
            // Only NaN is undefined; both infinities count as defined.
            return !double.IsNaN(value);
        }

        /// <summary>
        /// Determines if <paramref name="value" /> represents +/- infinity.
        /// </summary>
        /// <param name="value">The value to be tested.</param>
        /// <returns>
        /// True if value is infinity, otherwise False.
        /// </returns>
        public bool IsInfinite(double value)
        {
            return double.IsInfinity(value);
        }

        /// <summary>
        /// The string format that if present ensures round trip of this data type.
        /// </summary>
        public string RoundTripFormat
        {
            // "r" is the round-trip format for double.
            get { return "r"; }
        }

        /// <summary>
        /// Formats value as a string, using the given format and format provider.
        /// </summary>
        /// <param name="value">Value to be formated as string.</param>
        /// <param name="format">Desired formatting.</param>
        /// <param name="formatProvider">Supplies locale information for formatting value.</param>
        /// <returns>Human readable format of value.</returns>
        public string ToString(double value, string format, IFormatProvider formatProvider)
        {
            // Negative zero is formatted by the shared helper first. A null result falls back to
            // the standard formatting.
            return CommonDescriptorOperations.TryFormatNegativeZero(value, format, formatProvider) ?? value.ToString(format, formatProvider);
        }

        /// <summary>
        /// Converts the string representation of a number to its <see cref="T:System.Double" /> equivalent. A return value indicates whether the conversion succeeded or failed.
        /// </summary>
        /// <param name="input">A string containing <see cref="T:System.Double" /> to convert.</param>
        /// <param name="format">A specification that defines the permitted format of input.</param>
        /// <param name="formatProvider">An IFormatProvider that supplies culture-specific parsing information about input.</param>
        /// <param name="result">When this method returns, contains the <see cref="T:System.Double" /> equivalent to the numeric value or symbol contained in input, if the conversion succeeded, or Zero if the conversion failed. The conversion fails if the input parameter is null or String.Empty, is not of the correct format, or represents a number less than NegativeMinValue or greater than MaxValue.</param>
        /// <returns>
        /// true if input is a valid representation of a <see cref="T:System.Double" /> number; otherwise, false. For more details, see "Return Value" in <see cref="M:System.Double.TryParse(System.String,System.IFormatProvider,System.Double@)" />.
        /// </returns>
        public bool TryParse(string input, string format, IFormatProvider formatProvider, out double result)
        {
            // The format argument is ignored, and a null provider means the current culture.
            return ComplexParser.TryParseDouble(input, NumberStyle, formatProvider, out result);
        }

        /// <summary>
        /// Converts the string representation of a number to its <see cref="T:System.Double" /> equivalent using the specified InputStyle and culture-specific format.
        /// </summary>
        /// <param name="input">A string containing Double to convert.</param>
        /// <param name="format">A specification that defines the permitted format of input.</param>
        /// <param name="formatProvider">An IFormatProvider that supplies culture-specific parsing information about input.</param>
        /// <returns>
        /// A <see cref="T:System.Double" /> number that is equivalent to the numeric value or symbol specified in input.
        /// </returns>
        public double Parse(string input, string format, IFormatProvider formatProvider)
        {
            // Throws on null or unparsable text, unlike TryParse.
            var result = double.Parse(input, NumberStyle, formatProvider);

            if (result.Equals(0))
            {
                // A zero result is parsed again with the same parser TryParse uses, and its output
                // replaces the result. The success flag is not checked.
                ComplexParser.TryParseDouble(input, NumberStyle, formatProvider, out result);
            }

            return result;
        }

        /// <summary>
        /// Gets the Zero value for this type.
        /// </summary>
        public double Zero
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Gets the One value for this type.
        /// </summary>
        public double One
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Gets the SmallestPositiveValue value for this type.
        /// </summary>
        public double SmallestPositiveValue
        {
            get
            {
                // double.Epsilon is the smallest positive denormal, about 4.94e-324, not the
                // machine epsilon.
                return double.Epsilon;
            }
        }

        /// <summary>
        /// Gets the MaxValue value for this type.
        /// </summary>
        public double MaxValue
        {
            get
            {
                return double.MaxValue;
            }
        }

        /// <summary>
        /// Gets the MinValue value for this type.
        /// </summary>
        public double MinValue
        {
            get
            {
                // double.MinValue is the most negative finite value, not the smallest magnitude.
                return double.MinValue;
            }
        }

        /// <summary>
        /// Calculates the position of the largest digit to the left of the decimal point.
        /// </summary>
        /// <param name="value">The value to be examined.</param>
        /// <returns>The power of 10 which the largest digit is a scalar of.</returns>
        public int GetLargestIntegralDigitPosition(double value)
        {
            return CommonDescriptorOperations.GetLargestIntegralDigitPosition(value);
        }

        /// <summary>
        /// Calculates the position of the largest digit to the right of the decimal point.
        /// </summary>
        /// <param name="value">The value to be examined.</param>
        /// <returns>The power of 10 which the largest digit is a scalar of.</returns>
        public int GetLargestFractionalDigitPosition(double value)
        {
            return CommonDescriptorOperations.GetLargestFractionalDigitPosition(value);
        }

        /// <summary>
        /// Gets the value for minus one.
        /// </summary>
        public double NegativeOne
        {
            get
            {
                return -1.0;
            }
        }

        /// <summary>
        /// Negates the value.
        /// </summary>
        /// <param name="value">The value to be negated.</param>
        /// <returns>The negative value.</returns>
        public double Negate(double value)
        {
            return -value;
        }

        /// <summary>
        /// Calculates a sign operation on the given value.
        /// </summary>
        /// <param name="value">The value to be examined.</param>
        /// <returns>Negative value if the value was negative, zero if zero, or positive if positive.</returns>
        public int Sign(double value)
        {
            // Math.Sign throws ArithmeticException for NaN. A negative zero gives 0.
            return Math.Sign(value);
        }

        /// <summary>
        /// Calculates the absolute value of the given value.
        /// </summary>
        /// <param name="value">The value to be converted.</param>
        /// <returns>The absolute value of the given value.</returns>
        public double AbsoluteValue(double value)
        {
            // Keeps NaN as NaN and turns negative infinity into positive infinity.
            return Math.Abs(value);
        }

        /// <summary>
        /// Gets a value to represent infinity.
        /// </summary>
        public double Infinity
        {
            get { return double.PositiveInfinity; }
        }

        /// <summary>
        /// The max number of digits that <see cref="M:NationalInstruments.DataInfrastructure.Primitives.DoubleDescriptor.Round(System.Double,System.Int32)"/> accepts.
        /// </summary>
        public int MaximumRoundDigits
        {
            // Matches the largest digits value that Math.Round(double, int) accepts; larger values
            // throw ArgumentOutOfRangeException.
            get { return 15; }
        }

        /// <summary>
        /// Computes the smallest integral value greater than or equal to the specified value.
        /// </summary>
        /// <param name="value">The value to be rounded.</param>
        /// <returns>The smallest integral value greater than or equal to value.</returns>
        public double Ceiling(double value)
        {
            return Math.Ceiling(value);
        }

        /// <summary>
        /// Computes the greatest integral value less than or equal to the specified value.
        /// </summary>
        /// <param name="value">The value to be rounded.</param>
        /// <returns>The largest integral value less than or equal to value.</returns>
        public double Floor(double value)
        {
            return Math.Floor(value);
        }

        /// <summary>
        /// Rounds the specified value to an integral value using the default rounding convention.
        /// The default rounding convention performs a half-to-even rounding algorithm for midpoint (a.5) values.
        /// </summary>
        /// <param name="value">The value to be rounded.</param>
        /// <returns>The integral value nearest value. If value is halfway between two integers, one of which is even and the other odd, then the even number is returned.</returns>
        public double Round(double value)
        {
            // Midpoints round to even: 2.5 gives 2, and 3.5 gives 4.
            return Math.Round(value);
        }

        /// <summary>
        /// Calculates the rounded form to a given number of fractional digits.
        /// </summary>
        /// <param name="value">The value to be rounded.</param>
        /// <param name="digits">The number of digits of precision in the result.</param>
        /// <returns>The given number rounded to the specified number of digits.</returns>
        public double Round(double value, int digits)
        {
            // Digits must be between 0 and 15. Midpoints round to even here too, and binary
            // representation can move apparent midpoints, so 2.675 rounded to 2 digits gives 2.67.
            return Math.Round(value, digits);
        }

        /// <summary>
        /// Calculates the integral part of a value removing any digits to the right of the decimal point.
        /// </summary>
        /// <param name="value">The value to be rounded.</param>
        /// <returns>The value with no digits right of the decimal point.</returns>
        public double Truncate(double value)
        {
            return CommonDescriptorOperations.Truncate(value);
        }

        /// <summary>
        /// Adds an offset to a base value.
        /// </summary>
        /// <param name="value">The initial value.</param>
        /// <param name="offset">The value to offset value with.</param>
        /// <returns>The sum of the value and the offset.</returns>
        public double Add(double value, double offset)
        {
            return value + offset;
        }

        /// <summary>
        /// Calculates the difference of a value from a base value.
        /// </summary>
        /// <param name="value">The base value.</param>
        /// <param name="offset">The value to offset from the base value.</param>
        /// <returns>The difference of the values.</returns>
        public double Subtract(double value, double offset)
        {
            return value - offset;
        }

        /// <summary>
        /// Computes the arithmetic difference between left and right.
        /// </summary>
        /// <param name="left">The first value.</param>
        /// <param name="right">The second value.</param>
        /// <returns>The difference between left and right.</returns>
        public double Difference(double left, double right)
        {
            return left - right;
        }

        /// <summary>
        /// Scales value by the given factor.
        /// </summary>
        /// <remarks>
        /// The meaning of the return value depends on whether this is a quantity or not.
        /// </remarks>
        /// <param name="value">The value to be multiplied.</param>
        /// <param name="factor">The value to multiply by.</param>
        /// <returns>The product of the value times the factor.</returns>
        public double Multiply(double value, double factor)
        {
            // Overflow gives an infinity, not an exception.
            return value * factor;
        }

        /// <summary>
        /// Scales value by the given factor.
        /// </summary>
        /// <remarks>
        /// The meaning of the return value depends on whether this is a quantity or not.
        /// </remarks>
        /// <param name="value">The value to be multiplied.</param>
        /// <param name="factor">The value to multiply by.</param>
        /// <param name="product">The product of the value times the factor.</param>
        /// <returns>The <see cref="P:NationalInstruments.DataInfrastructure.Descriptors.ConversionResult.Result"/> of the operation.</returns>
        public ConversionResult TryMultiply(double value, double factor, out double product)
        {
            // Overflow to infinity is not detected here. The outcome comes from the
            // double-to-double TryConvert, which always reports Lossless.
            var temp = value * factor;
            var success = TryConvert(temp, out product);
            return success;
        }

        /// <summary>
        /// Calculates the quotient of value divided by the given factor.
        /// </summary>
        /// <remarks>
        /// The meaning of the return value depends on whether this is a quantity or not.
        /// </remarks>
        /// <param name="value">The dividend value.</param>
        /// <param name="factor">The divisor value.</param>
        /// <returns>The quotient.</returns>
        public double Divide(double value, double factor)
        {
            // Division by zero gives an infinity, or NaN for 0/0, and never throws.
            return value / factor;
        }

        /// <summary>
        /// Calculates the remainder resulting from the division of value by factor.
        /// </summary>
        /// <param name="value">The dividend value.</param>
        /// <param name="factor">The divisor value.</param>
        /// <returns>The remainder.</returns>
        public double Remainder(double value, double factor)
        {
            // The sign follows the dividend: -7 % 3 gives -1, and x % 0 gives NaN.
            return value % factor;
        }

        /// <summary>
        /// Calculates the ratio of two values of type double.
        /// </summary>
        /// <param name="left">The first value.</param>
        /// <param name="right">The second value.</param>
        /// <returns>The ratio of the two values</returns>
        public double Ratio(double left, double right)
        {
            return CommonDescriptorOperations.Ratio(left, right);
        }

        /// <summary>
        /// Gets the value of 2 in double.
        /// </summary>
        public double Base2
        {
            get { return 2.0; }
        }

        /// <summary>
        /// Gets the value of e in double.
        /// </summary>
        public double BaseE
        {
            get { return Math.E; }
        }

        /// <summary>
        /// Gets the value of 10 in double.
        /// </summary>
        public double Base10
        {
            get { return 10.0; }
        }

        /// <summary>
        /// Calculates the logarithm of value in the given base.
        /// </summary>
        /// <param name="logBase">The base in which value is returned.</param>
        /// <param name="value">The value to convert.</param>
        /// <returns>The logarithm of value in the specified base.</returns>
        public double Logarithm(double logBase, double value)
        {
            // The arguments are swapped relative to Math.Log. A base of 1, or a non-positive base
            // or value, gives NaN.
            return Math.Log(value, logBase);
        }

        /// <summary>
        /// Calculates the powers of the given base.
        /// </summary>
        /// <param name="logBase">The base.</param>
        /// <param name="power">The power.</param>
        /// <returns>The base raised to the power.</returns>
        public double Power(double logBase, double power)
        {
            // Math.Pow follows IEEE rules, so Pow(x, 0) is 1 even for NaN, and a negative base
            // with a fractional power gives NaN.
            var result = Math.Pow(logBase, power);
            return result;
        }

        /// <summary>
        /// Attempts to convert the value to string.
        /// </summary>
        /// <param name="value">The value to convert.</param>
        /// <param name="result">The converted string.</param>
        /// <returns>The <see cref="P:NationalInstruments.DataInfrastructure.Descriptors.ConversionResult.Result"/> of the operation.</returns>
        public ConversionResult TryConvert(double value, out string result)
        {
            // A null format and provider format with the current culture, so the text may not read
            // back the same under another culture.
            result = ToString(value, null, null);

            return ConversionResult.Lossless;
        }

        /// <summary>
        /// Attempts to convert from the string.
        /// </summary>
        /// <param name="value">The value to convert.</param>
        /// <param name="result">The converted value.</param>
        /// <returns>The <see cref="P:NationalInstruments.DataInfrastructure.Descriptors.ConversionResult.Result"/> of the operation.</returns>
        public ConversionResult TryConvert(string value, out double result)
        {
            // Parses with the current culture. Failure leaves result at the parser's output and
            // reports LossOfIdentity.
            var success = this.TryParse(value, null, null, out result);

            if (!success)
            {
                return ConversionResult.LossOfIdentity;
            }

            return ConversionResult.Lossless;
        }

        /// <summary>
        /// Identity conversion for the lossless double-to-double interface.
        /// </summary>
        double IOpLosslessConversion<double, double>.Convert(double value)
        {
            return value;
        }

        /// <summary>
        /// Converts the value to itself.
        /// </summary>
        /// <param name="value">The value to convert.</param>
        /// <param name="result">The converted value.</param>
        /// <returns>The <see cref="P:NationalInstruments.DataInfrastructure.Descriptors.ConversionResult.Result"/> of the operation.</returns>
        public ConversionResult TryConvert(double value, out double result)
        {
            result = value;
            return ConversionResult.Lossless;
        }
    }
}
