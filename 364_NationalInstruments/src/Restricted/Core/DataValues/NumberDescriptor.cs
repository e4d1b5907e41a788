using System;
using NationalInstruments.Core;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;

namespace NationalInstruments.Restricted.Core.DataValues
{
    /// <summary>
    /// Descriptor for data type Number
    /// </summary>
    public struct NumberDescriptor :
        IDataTypeDescriptor<Number>,
        IOpComparison<Number>,
        IOpFormat<Number>,
        IOpConversion<string, Number>,
        IOpNumeric<Number>,
        IOpAddition<Number, Number>,
        IOpSubtraction<Number, Number>,
        IOpMultiplication<Number, Number>,
        IOpScalarMultiplication<Number>,
        IOpDivision<Number, Number>,
        IOpRatio<Number>,
        IOpInfinity<Number>,
        IOpSigned<Number>,
        IOpConversion<double, Number>,
        IOpConversion<Number, double>,
        IOpContinuous<Number>
    {
        #region IOpComparison Members
        /// <summary>
        /// Compare two numeric value
        /// </summary>
        /// <param name="left">left value</param>
        /// <param name="right">right value</param>
        /// <returns>
        /// Negative number: left is smaller than right
        /// Zero: left and right are equal
        /// Positive number: left is larger than right
        /// </returns>
        public int Compare(Number left, Number right)
        {
            // Null sorts before any non-null value, and two nulls compare equal. Comparing a
            // non-null left against a null right is left to Number.CompareTo.
            if (left != null)
            {
                return left.CompareTo(right);
            }
            else
            {
                return ((right != null) ? -1 : 0);
            }
        }

        /// <summary>
        /// Checks if the passed in value is defined
        /// </summary>
        /// <param name="value">value (cannot be null)</param>
        /// <returns>true if defined; otherwise false</returns>
        public bool IsDefined(Number value)
        {
            return ((value != null) && (!value.IsNaN));
        }

        /// <summary>
        /// Checks if the passed in value is infinite
        /// </summary>
        /// <param name="value">value (cannot be null)</param>
        /// <returns>true if infinite; otherwise false</returns>
        public bool IsInfinite(Number value)
        {
            // NaN and null are excluded first through IsDefined, so both of them report false.
            return IsDefined(value) && (value.IsNegativeInfinity || value.IsPositiveInfinity);
        }
        #endregion

        #region IOpFormat Members
        /// <summary>
        /// Converts the String representation of a value to the Type's equivalent.
        /// </summary>
        /// <param name="input">A string that holds the value to convert to the Type's equivalent.</param>
        /// <param name="format">A string that contains the formatting data</param>
        /// <param name="formatProvider">An IFormatProvider that contains culture-specific formatting information.</param>
        /// <returns>The new value</returns>
        public Number Parse(string input, string format, IFormatProvider formatProvider)
        {
            // Null input throws an argument error, whereas TryParse reports a null input as a
            // plain failure.
            Verifier.VerifyArgumentIsNotNull(input, "input");
            Number result;
            if (!TryParse(input, format, formatProvider, out result))
            {
                throw new FormatException("Failed to parse as a numeric value");
            }
            return result;
        }

        /// <summary>
        /// Gets the round trip format for type
        /// </summary>
        public string RoundTripFormat
        {
            get { return LocalizationHelpers.NotLocalized("R"); }
        }

        /// <summary>
        /// Returns display string for the value with the specified format
        /// </summary>
        /// <param name="value">Value</param>
        /// <param name="format">Format</param>
        /// <param name="formatProvider">FormatProvider</param>
        /// <returns>String for any type that represents a numeric quantity</returns>
        public string ToString(Number value, string format, IFormatProvider formatProvider)
        {
            return (value != null) ? value.ToString(format, formatProvider) : string.Empty;
        }

        /// <summary>
        /// Converts the String representation of a value to the Type's equivalent.
        /// </summary>
        /// <param name="input">A string that holds the value to convert to the Type's equivalent.</param>
        /// <param name="format">A string that contains the formatting data</param>
        /// <param name="formatProvider">An IFormatProvider that contains culture-specific formatting information.</param>
        /// <param name="result">Out the Number results on successful parse, or null on error.</param>
        /// <returns>True if Conversion succeeds, false otherwise</returns>
        public bool TryParse(string input, string format, IFormatProvider formatProvider, out Number result)
        {
            // The format argument is ignored; only the provider affects parsing.
            Number value = Number.TryParse(input, formatProvider);
            if (value != null)
            {
                result = CreateNewInstance(value);
                return true;
            }
            result = null;
            return false;
        }
        #endregion

        #region IOpConversion<string, Number> Members

        /// <summary>
        /// Converts string to a new instance of type Number
        /// </summary>
        /// <param name="value">The string to convert.</param>
        /// <param name="result">The resulting value.</param>
        /// <returns>
        /// A enumeration denoting the status of the conversion
        /// </returns>
        public ConversionResult TryConvert(string value, out Number result)
        {
            // Any parse failure maps to Unsupported, and a null provider leaves the culture choice
            // to the parser.
            return TryParse(value, string.Empty, null, out result) ? ConversionResult.Success : ConversionResult.Unsupported;
        }
        #endregion

        #region IOpNumeric Members
        /// <summary>
        /// The numeric value one
        /// </summary>
        public Number One
        {
            get
            {
                // The constant is cached lazily in a static field shared by all copies of the
                // struct.
                if (_numberOne == null)
                {
                    //no lock required, races will produce the same object
                    _numberOne = CreateNewInstance(NationalInstruments.DataValues.Number.One);
                }
                return _numberOne;
            }
        }

        /// <summary>
        /// The smallest positive value
        /// </summary>
        Number IOpNumeric<Number>.SmallestPositiveValue
        {
            get
            {
                if (_smallestPositiveValue == null)
                {    //no lock required, races will produce the same object
                    // double.Epsilon is the smallest positive double, not the smallest value a
                    // Number can hold.
                    _smallestPositiveValue = CreateNewInstance(NationalInstruments.DataValues.Number.Create(double.Epsilon));
                }
                return _smallestPositiveValue;
            }
        }

        /// <summary>
        /// The numeric value zero
        /// </summary>
        public Number Zero
        {
            get
            {
                if (_numberZero == null)
                {        //no lock required, races will produce the same object
                    _numberZero = CreateNewInstance(NationalInstruments.DataValues.Number.Zero);
                }
                return _numberZero;
            }
        }
        #endregion

        #region IOpSigned Members			
        /// <summary>
        /// Returns the absolute value of the given value
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>
        /// The absolute value
        /// </returns>
        public Number AbsoluteValue(Number value)
        {
            return CreateNewInstance(Number.Abs(value));
        }

        /// <summary>
        /// Returns the negation of the given value
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>
        /// The negation of value
        /// </returns>
        public Number Negate(Number value)
        {
            return CreateNewInstance(Number.Negate(value));
        }

        /// <summary>
        /// The numeric value negative one (-1).
        /// </summary>
        /// <value>The negative one.</value>
        public Number NegativeOne
        {
            get
            {
                if (_numberNegativeOne == null)
                {       //no lock required, races will produce the same object
                    _numberNegativeOne = CreateNewInstance(Number.Negate(Number.One));
                }
                return _numberNegativeOne;
            }
        }

        /// <summary>
        /// Returns the sign of value
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>The sign of value</returns>
        public int Sign(Number value)
        {
            // Returns the raw Compare result, so callers should test it against zero rather than
            // expect exactly -1, 0 or 1.
            return Compare(value, Zero);
        }
        #endregion

        #region IOpMultiplication<Number,Number> Members

        /// <summary>
        /// Multiplies a by b
        /// </summary>
        /// <param name="value">The source.</param>
        /// <param name="factor">The factor.</param>
        /// <returns></returns>
        public Number Multiply(Number value, Number factor)
        {
            return CreateNewInstance(Number.Multiply(value, factor));
        }
        #endregion

        #region IOpScalarMultiplication<Number, double> Members

        /// <summary>
        /// Multiplies a a TValue scalar.
        /// </summary>
        /// <param name="value">The source.</param>
        /// <param name="factor">The factor.</param>
        /// <returns></returns>
        public Number Multiply(Number value, double factor)
        {
            // The double is converted to Number first, so the multiplication itself runs at Number
            // precision.
            return Multiply(value, (Number)factor);
        }

        /// <summary>
        /// Try to Multiply two values
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="factor">The factor.</param>
        /// <param name="product">The product</param>
        /// <returns></returns>
        public ConversionResult TryMultiply(Number value, double factor, out Number product)
        {
            product = Multiply(value, factor);
            return ConversionResult.Success;
        }
        #endregion

        #region IOpAddition<TValue, TValue> Members

        /// <summary>
        /// Adds the other to the source.
        /// </summary>
        /// <param name="value">source.</param>
        /// <param name="offset">The other.</param>
        /// <returns>Returns result of the addition</returns>
        public Number Add(Number value, Number offset)
        {
            return CreateNewInstance(Number.Add(value, offset));
        }
        #endregion

        #region IOpSubtraction<TValue, TValue> Members


        /// <summary>
        /// Gets the difference of left - right.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        /// <returns>
        /// Returns result of the subtraction
        /// </returns>
        public Number Difference(Number left, Number right)
        {
            return Subtract(left, right);
        }

        /// <summary>
        /// Gets the result of <paramref name="value"/> - <paramref name="offset"/>
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="offset">The offset.</param>
        /// <returns>
        /// Returns result of the subtraction
        /// </returns>
        public Number Subtract(Number value, Number offset)
        {
            return CreateNewInstance(Number.Subtract(value, offset));
        }
        #endregion

        #region IOpDivision<TValue, TValue> Members

        /// <summary>
        /// Divides numerator by denominator.
        /// </summary>
        /// <param name="value">numerator.</param>
        /// <param name="factor">denominator.</param>
        /// <returns>Returns result of the Division</returns>
        public Number Divide(Number value, Number factor)
        {
            return CreateNewInstance(Number.Divide(value, factor));
        }

        /// <summary>
        /// Gets the remainder of dividing the left-hand side by the right-hand side.
        /// </summary>
        /// <param name="value">The left-hand side.</param>
        /// <param name="factor">The right-hand side.</param>
        /// <returns>
        /// The remainder of dividing the left-hand side by the right-hand side.
        /// </returns>
        public Number Remainder(Number value, Number factor)
        {
            //  a % b := a - ((a / b) truncated toward zero) * b
            Number quotient = Number.DivideToPrecision(value, factor, 0, RoundMode.Down);
            // Down floors the quotient (DivideToPrecision takes no ToZero), so a negative inexact
            // quotient is raised by one: it is then truncated toward zero and the remainder takes
            // the sign of value. For example, -7 and 2 give a quotient of -3 and a remainder of -1.
            if (quotient.IsNegative && quotient * factor != value)
            {
                quotient += Number.One;
            }
            return CreateNewInstance(value - (quotient * factor));
        }
        #endregion

        #region IOpRatio<TValue> Members


        /// <summary>
        /// Gets the ratio of left / right
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        public double Ratio(Number left, Number right)
        {
            // Divides to 53 significant bits, the width of a double's mantissa, with half-even
            // rounding, so the cast to double adds no second rounding. For example, 1 divided by 3
            // gives the nearest double to 0.333....
            return (double)Number.DivideToSignificantBits(left, right, 53u, RoundMode.HalfEven);
        }
        #endregion

        #region IOpConversion<double, Number> Members

        /// <summary>
        /// Convert from a given double value and store into the given Number result
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="result">The result.</param>
        public ConversionResult TryConvert(double value, out Number result)
        {
            result = CreateNewInstance(NationalInstruments.DataValues.Number.Create(value));
            return ConversionResult.Success;
        }
        #endregion

        #region IOpConversion<Number, double> Members

        /// <summary>
        /// Convert from TValue to double.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="result">The result.</param>
        public ConversionResult TryConvert(Number value, out double result)
        {
            // Reported as Lossy because the value may carry more precision than a double. A null
            // value throws here.
            result = value.ToDouble(null);
            return ConversionResult.Lossy;
        }
        #endregion

        #region IOpInfinity Members

        /// <summary>
        /// Gets the value of positive infinity.
        /// </summary>
        /// <value>The value.</value>
        public Number Infinity
        {
            get
            {
                if (_positiveInfinity == null)
                {//no lock required, races will produce the same object
                    _positiveInfinity = CreateNewInstance(NationalInstruments.DataValues.Number.PositiveInfinity);
                }
                return _positiveInfinity;
            }
        }
        #endregion

        #region IOpContinuous<Number> Members

        /// <summary>
        /// The maximum number of significant digits which may meaningfully be rounded to.
        /// </summary>
        /// <value>The maximum digits.</value>
        public int MaximumRoundDigits
        {
            get
            {
                // This is a fixed limit on the number of significant digits a Round call can
                // meaningfully use.
                return 64;
            }
        }

        /// <summary>
        /// Determines the smallest integer value greater than or equal to <paramref name="value"/>.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>The ceiling of <paramref name="value"/>.</returns>
        public Number Ceiling(Number value)
        {
            return CreateNewInstance(value.Ceiling());
        }

        /// <summary>
        /// Determines the largest integer value less than or equal to <paramref name="value"/>.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>The floor of <paramref name="value"/>.</returns>
        public Number Floor(Number value)
        {
            return CreateNewInstance(value.Floor());
        }

        /// <summary>
        /// Returns the rounded value of the integer or fractional number.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="digits">The number of fractional digits.</param>
        /// <returns>The rounded value.</returns>
        public Number Round(Number value, int digits)
        {
            // Rounding is half-even, so 2.5 rounds to 2 and 3.5 rounds to 4 when digits is 0.
            return CreateNewInstance(NationalInstruments.DataValues.Numbers.Round(value, digits, RoundMode.HalfEven));
        }

        /// <summary>
        /// Returns the rounded integer value value the integer or fractional number.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>Rounded integer value.</returns>
        public Number Round(Number value)
        {
            return CreateNewInstance(NationalInstruments.DataValues.Numbers.Round(value, 0, RoundMode.HalfEven));
        }

        /// <summary>
        /// Returns the integral part of a number, discarding any fractional digits.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>Integral part of the number.</returns>
        public Number Truncate(Number value)
        {
            // ToZero mode drops the fraction, so -2.7 becomes -2 here, whereas Floor gives -3.
            return CreateNewInstance(NationalInstruments.DataValues.Numbers.Round(value, 0, RoundMode.ToZero));
        }
        #endregion

        #region <<Private Members>>
        /// <summary>
        /// Creates a new instance
        /// </summary>
        /// <param name="value">Value for cloning purposes</param>
        /// <returns>A new Number instance</returns>
        private static Number CreateNewInstance(Number value)
        {
            // The types are always equal, so this always returns the same instance unchanged.
            if (typeof(Number) == typeof(Number))
            {
                return value;
            }
            else
            {
                return (Number)Activator.CreateInstance(typeof(Number), value);
            }
        }
        #endregion

        #region Private Data
        /// <summary>
        /// The number value one.
        /// </summary>
        private static Number _numberOne = null;

        /// <summary>
        /// The smallest positive value.
        /// </summary>
        private static Number _smallestPositiveValue = null;

        /// <summary>
        /// The numeric value zero.      
        /// </summary>
        private static Number _numberZero = null;

        /// <summary>
        /// The number value negative one.
        /// </summary>
        private static Number _numberNegativeOne = null;

        /// <summary>
        /// The value of positive infinity
        /// </summary>
        private static Number _positiveInfinity = null;
        #endregion

    }
}
