using System;
using System.Collections.Generic;
using System.Globalization;
using System.Numerics;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.Core;
using NationalInstruments.Core.Resources;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataValues
{
    /// <summary>
    /// Represents a decimal number.
    /// The <see cref="Significand"/> is represented as <see cref="BigInteger"/>,
    /// the <see cref="ExponentBase2"/> is the base-2 exponent, the <see cref="ExponentBase5"/> is the
    /// base-5 exponent.
    /// </summary>
    /// <remarks>
    /// A newly created <see cref="DecimalNumber"/> is not normalized.
    /// E.g. <c>Significand</c> is potentially divisible by 2 or 5 without remainder,
    /// and <c>ExponentBase2</c> / <c>ExponentBase5</c> are not lowest to the according base.
    ///
    /// The value represented by this is 
    /// Significand * 2^ExponentBase2 * 5^ExponentBase5.
    /// </remarks>
    internal class DecimalNumber : IEquatable<DecimalNumber>, IFormattable
    {

        /// <summary>
        /// Represents the value 0 with base-5 exponent 0.
        /// </summary>
        public static readonly DecimalNumber Zero = new DecimalNumber((Number)0, 0);

        /// <summary>
        /// Represents a negative zero DecimalNumber with base-5 exponent 0.
        /// </summary>
        public static readonly DecimalNumber NegativeZero = new DecimalNumber(Number.NegativeZero, 0);

        /// <summary>
        /// Holds the significand and the base-2 exponent together; the base-5 exponent is kept
        /// separately so the value stays exact.
        /// </summary>
        private readonly Number _numberSignificand;
        private readonly int _exponentBase5;

        private DecimalNumber(Number number, int exponentBase5)
	    {
            _numberSignificand = number;
            _exponentBase5 = exponentBase5;
	    }

        private DecimalNumber(BigInteger significand, int exponentBase2, int exponentBase5) : 
            this(Number.Create(significand, exponentBase2), exponentBase5)
		{
		}
        
        /// <summary>
        /// Gets the base-5 exponent of this.
        /// </summary>
        public int ExponentBase5 => _exponentBase5;

        /// <summary>
        /// Gets the base-2 exponent of this.
        /// </summary>
        public int ExponentBase2 => _numberSignificand.Exponent;

        /// <summary>
        /// Gets a value indicating if this is a negative zero.
        /// </summary>
        public bool IsNegativeZero => _numberSignificand.IsNegativeZero;

        /// <summary>
        /// Gets the significand, the unscaled value of this.
        /// </summary>
        public BigInteger Significand => _numberSignificand.Significand;

        /// <summary>
        /// Gets a value indicating if this is negative.
        /// </summary>
        public bool IsNegative => _numberSignificand < (Number)0;


        /// <summary>
        /// Gets a value indicating if this is zero.
        /// This is true even if <see cref="IsNegativeZero"/> is true.
        /// </summary>
        public bool IsZero => _numberSignificand.IsZero;

        /// <summary>
        /// Gets a value indicating whether this represents an integer.
        /// </summary>
        public bool IsInteger => _exponentBase5 < 0 ? IsIntegerWithNegativeBase5Exponent() : _numberSignificand.IsInteger;

        private bool IsIntegerWithNegativeBase5Exponent()
        {
            var quotient = BigInteger.DivRem(Significand, BigInteger.Pow(5, -_exponentBase5), out var remainder);
            return remainder.IsZero && Number.Create(quotient, ExponentBase2).IsInteger;
        }

        public static DecimalNumber Create(Number number, int exponentBase5)
        {
            return new DecimalNumber(number, exponentBase5);
        }

        public static DecimalNumber Create(decimal value)
        {
            var significand = (Number) value.Significand();
            var scale = value.Exponent();
            // A decimal's value is significand / 10^scale, split as 2^-scale times 5^-scale; e.g.
            // 1.25 has significand 125 and scale 2, so 125 * 2^-2 * 5^-2.
            return new DecimalNumber(significand.ScaleByPowerOf2(-scale), -scale);
        }

        public static DecimalNumber Create(Number significand)
        {
            return Create(significand, 0);
        }

        public static DecimalNumber Create(BigInteger significand, int exponentBase10)
        {
            // A power of ten is split into equal powers of 2 and 5, e.g. 3 * 10^-2 becomes 3 *
            // 2^-2 * 5^-2.
            var exptBase5 = exponentBase10;
            var expBase2 = exponentBase10;
            return Create(significand, expBase2, exptBase5);
        }

        public static DecimalNumber Create(BigInteger significand, int exponentBase2, int exponentBase5)
        {    
            return new DecimalNumber(significand, exponentBase2, exponentBase5);
        }

        public bool Equals(DecimalNumber other)
        {
            if (other == null)
                return false;

            if (ReferenceEquals(this, other))
                return true;

            // Equality is on representation, not value, so an unnormalized value can differ from
            // an equal normalized one.
            return _numberSignificand.Equals(other._numberSignificand) && _exponentBase5 == other._exponentBase5;
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            if (ReferenceEquals(this, obj))
                return true;

            return obj.GetType() == GetType() && Equals((DecimalNumber)obj);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            unchecked
            {
                return ((_numberSignificand != null ? _numberSignificand.GetHashCode() : 0) * 397) ^ _exponentBase5;
            }
        }

        /// <summary>
        /// Multiplies this and the specified <paramref name="value"/>.
        /// </summary>
        /// <param name="value">The second operand.</param>
        /// <returns>The multiplication of this and the specified <paramref name="value"/>.</returns>
        /// <remarks>
        /// Since this operation is exact no rounding is necessary.
        /// </remarks>
        public DecimalNumber Multiply(DecimalNumber value)
        {
            // Powers of the same base add, so the product is exact and never rounded.
            var significand = value.Significand * Significand;
            var base5Expt = value.ExponentBase5 + ExponentBase5;
            var base2Expt = value.ExponentBase2 + ExponentBase2;

            return Create(significand, base2Expt, base5Expt);
        }

        /// <summary>
        /// Scales this <see cref="DecimalNumber"/> by the specified power of 10.
        /// </summary>
        /// <param name="exponent">The exponent of power of 10.</param>
        /// <returns>A <see cref="DecimalNumber"/> that is equal to this multiplied by 10 ^ <paramref name="exponent"/>.</returns>
        public DecimalNumber ScaleByPowerOf10(int exponent)
        {
            // Multiplying by 10^n adds n to both the base-2 and base-5 exponents.
            return new DecimalNumber(_numberSignificand.ScaleByPowerOf2(exponent), ExponentBase5 + exponent);
        }

        /// <summary>
        /// Transforms this to base-10.
        /// </summary>
        /// <param name="significand">Receives the result's significand.</param>
        /// <param name="exponentBase10">Receives the result's base-10 exponent.</param>
        public void ToBase10(out BigInteger significand, out int exponentBase10)
        {
            var base5Exponent = ExponentBase5;
            var base2Exponent = ExponentBase2;

            exponentBase10 = base5Exponent;
            significand = Significand;

            // The smaller exponent becomes the common base-10 exponent, and the surplus of the
            // other base is folded into the significand.
            var shift = base2Exponent - base5Exponent;

            if (shift == 0)
            {
                // if there is no shift going to do, both exponents are the same. Just use one
                return;
            }

            if (shift < 0)
            {
                // shift negative left shift
                significand = significand.ScaleByPowerOf5((uint)(-shift));
                exponentBase10 = base2Exponent;
            }
            else if (shift > 0)
            {
                // shift base2.
                significand = significand.ScaleByPowerOf2((uint)shift);
                exponentBase10 = base5Exponent;
            }
        }

        /// <inheritdoc />
        public override string ToString()
        {
            return ToString(null /*format*/, CultureInfo.CurrentCulture);
        }

        /// <inheritdoc />
        public string ToString(IFormatProvider provider)
        {
            return ToString(null /*format*/, provider);
        }

        /// <inheritdoc />
        public string ToString(string format, IFormatProvider formatProvider)
        {
            // because .NET only supports up to 28 decimal places of significance we may have to reduce the significance
            // to be able to display too large a Number value...
            BigInteger significand;
            int exponentBase10;
            
            ToBase10(out significand, out exponentBase10);

            // Handle decimalRange Values
            var coercedValue = DecimalExtensions.TryCreate(significand, exponentBase10);
            if (coercedValue != null)
            {
                if (format == null)
                {
                    // this results in 53 significant bits giving us 15 significant digits after the decimal point
                    format = "G21";
                }
                return coercedValue.GetValueOrDefault().ToString(format, formatProvider);
            }

            // Handle high precision values
            int precisionOffset;
            // The significand is divided by ten until it fits a decimal, which drops low digits;
            // the drop count is added back to the exponent.
            var scaledToDecimalRange = ScaleToDecimalRange(significand, out precisionOffset);

            exponentBase10 += precisionOffset;
            return FormatHighPrecisionString(scaledToDecimalRange, format, formatProvider, exponentBase10);
        }

        internal static DecimalNumber TryParse(string value, IFormatProvider provider)
        {
            var formatInfo = (CultureInfo)(provider ?? CultureInfo.InvariantCulture);

            if (string.IsNullOrWhiteSpace(value))
                return null;

            var tryParseSpecialValue = DoubleHelper.TryParseFloatSpecialCases(ref value, provider, out bool isNegative);
            if (tryParseSpecialValue != null)
            {
                // Special values such as infinity and NaN, already recognized, are converted
                // directly without digit parsing.
                return Create((Number)tryParseSpecialValue.GetValueOrDefault());
            }

            var exponent = value.IndexOf("E", StringComparison.OrdinalIgnoreCase);
            var includesExponent = exponent >= 0;
            int parsed = 0;
            string mantissa;

            if (includesExponent)
            {
                mantissa = value.Substring(0, exponent);
                // The exponent text is parsed with the current culture, not the provider passed
                // in.
                if (!int.TryParse(value.Substring(exponent + "E".Length), out parsed))
                {
                    return null;
                }
            }
            else
            {
                mantissa = value;
            }

            string decimalSeparator = formatInfo.NumberFormat.NumberDecimalSeparator;
            int indexOfDecimalSeparator = mantissa.IndexOf(decimalSeparator, StringComparison.OrdinalIgnoreCase);

            var numberAfterDecimalPoint = 0;
            string significandDigits;
            if (indexOfDecimalSeparator >= 0)
            {
                significandDigits = mantissa.Remove(indexOfDecimalSeparator, 1);
                // Counts the digits after the separator, e.g. "12.345" gives "12345" with 3 such
                // digits.
                numberAfterDecimalPoint = (significandDigits.Length - indexOfDecimalSeparator);
            }
            else
            {
                significandDigits = mantissa;
            }

            if (!BigInteger.TryParse(significandDigits, NumberStyles.AllowLeadingSign, formatInfo, out var significand))
            {
                return null;
            }

            if (significand.IsZero)
            {
                // The zero check comes before scaling so that a parsed "-0" keeps its sign, which
                // BigInteger cannot carry.
                return (isNegative) ? DecimalNumber.NegativeZero : DecimalNumber.Zero;
            }

            // E.g. "1.5E3" gives significand 15 and exponent 3 - 1 = 2, i.e. 1500.
            parsed -= numberAfterDecimalPoint; // when we ignore the decimal point we need to skip over the digits after the decimal point

            return Create(significand, parsed);
        }

        public static explicit operator Number(DecimalNumber value)
        {
            return value.ToNumber(Number.DefaultParsingPrecision, RoundMode.HalfEven);
        }

        internal Number ToNumber(uint significantBits, RoundMode roundMode)
        {
            var exponent = ExponentBase5;
            if (exponent == 0)
            {
                return _numberSignificand.RoundToSignificantBits(significantBits, roundMode);
            }

            bool isNeg = false;
            if (exponent < 0)
            {
                exponent = -exponent;
                isNeg = true;
            }

            // A positive base-5 exponent multiplies and a negative one divides, both rounded to
            // the requested number of bits.
            var powerOfFive = BigInteger.Pow(5, exponent);
            if (isNeg)
            {
                return Number.DivideToSignificantBits(_numberSignificand, (Number)powerOfFive, significantBits, roundMode);
            }
            return Number.Multiply(_numberSignificand, (Number)powerOfFive, significantBits, roundMode);
        }

        public static explicit operator decimal(DecimalNumber value)
        {
            var maybeValue = DecimalExtensions.TryCreate(value);
            if (maybeValue != null)
            {
                return maybeValue.Value;
            }

            throw new OverflowException("value is out of decimal range");
        }

        public static implicit operator DecimalNumber(Number value)
        {
            return Create(value, 0);
        }

        public static implicit operator DecimalNumber(decimal value)
        {
            return Create(value);
        }

        public static bool operator ==(DecimalNumber left, DecimalNumber right)
        {
            if (ReferenceEquals(left, null) && ReferenceEquals(right, null))
            {
                return true;
            }

            if (ReferenceEquals(left, null) || ReferenceEquals(right, null))
            {
                return false;
            }

            return left.Equals(right);
        }

        public static bool operator !=(DecimalNumber left, DecimalNumber right)
        {
            return !(left == right);
        }

        private static string FormatHighPrecisionString(
            decimal scaledValue,
            string format,
            IFormatProvider provider,
            int exponent)
        {
            if (format == null || format.Equals("G0", StringComparison.OrdinalIgnoreCase))
            {
                // this results in 53 significant bits giving us 15 significant digits after the decimal point
                format = "G21";
            }

            var info = NumberFormatInfo.GetInstance(provider);

            int precision;
            var formatCode = DataDisplayHelper.ParseFormatString(format, out precision);
            if (precision == -1)
            {
                precision = 21;
            }

            var isNegative = false;
            if (scaledValue.IsNegative())
            {
                isNegative = true;
                scaledValue = -scaledValue;
            }

            // We get e+xx upon formatting with E.  We want the result to be
            // start with the leading digit then point then fraction.  we do
            // split the string on the e.
            // If we are dealing with G we need to do one less for precision
            if (formatCode.Equals("G", StringComparison.OrdinalIgnoreCase))    
            {
                // Under G the requested precision is a total digit count, while E counts only
                // digits after the point, hence one fewer.
                precision = precision - 1;
            }

            var scientificNotation = scaledValue.ToString("E" + precision, provider);

            var decimalSeparator = info.NumberDecimalSeparator;
            var indexOfExponent = scientificNotation.IndexOf("E", StringComparison.OrdinalIgnoreCase);
            Verifier.Verify(indexOfExponent >= 0, ExceptionGenerator.InvalidOperation, "invalid decimal string format.");

            // Remove e+xx, retrieve xx value
            var exponentDigits = scientificNotation.Substring(indexOfExponent + "E".Length);
            var significand = scientificNotation.Substring(0, indexOfExponent);

            //In scientific notation we are always left of fixed point.
            var fractionalSize = 1;

            // The exponent dropped while scaling into decimal range is added to the exponent of
            // the E form.
            exponent += int.Parse(exponentDigits, provider);

            // if scaled (the string mantissa) is the representation of the value, we're done!
            if (exponent == 0)
            {
                return (isNegative ? "-" : string.Empty) + RemoveTrailingZeroes(significand, info);
            }
            
            string result;

            var sign = exponent < 0 ? string.Empty : "+";  
            string exponentString = string.Concat("E", sign, exponent);

            var digitCount = significand.Length;
            // Small positive exponents whose digits are all present are shown in fixed notation by
            // moving the separator to the right.
            if (exponent > 0 && exponent <= digitCount - fractionalSize - 2)
            {
                result = significand.Remove(fractionalSize, 1)
                    .Insert(fractionalSize + exponent, decimalSeparator);
                result = RemoveTrailingZeroes(result, info);
            }
            else if (exponent < 0 && exponent >= -(fractionalSize + 2))
            {
                var unscaledDigitString = significand.Remove(fractionalSize, 1);

                result = unscaledDigitString.PadLeft(unscaledDigitString.Length - exponent, '0')
                    .Insert(fractionalSize, decimalSeparator);
                result = RemoveTrailingZeroes(result, info);
            }
            else if (exponent > 0 && exponent < (digitCount - fractionalSize) + exponentString.Length)
            {
                result = (digitCount > fractionalSize ? 
                    significand.Remove(fractionalSize, 1) : 
                    significand).PadRight(exponent + fractionalSize, '0');
            }
            else
            {
                result = RemoveTrailingZeroes(significand, info) + "E" + sign + exponent;
            }

            return (isNegative ? "-" : string.Empty) + result;
        }

        internal static decimal ScaleToDecimalRange(BigInteger significand, out int exponentBase10)
        {
            exponentBase10 = 0;
            BigInteger decimalMaxValueBase10 = (BigInteger)decimal.MaxValue;

            bool isNeg = significand.Sign == -1;
            BigInteger absValue = isNeg ? - significand : significand;

            // Each division by ten truncates, so the digits dropped here are lost rather than
            // rounded.
            while (absValue > decimalMaxValueBase10)
            {
                absValue /= 10;
                exponentBase10 += 1;
            }

            significand = isNeg ? - absValue : absValue;

            var coercedValue = DecimalExtensions.TryCreate(significand, 0);
            if (coercedValue != null)
            {
                return coercedValue.Value;
            }
            throw new ArgumentException("Unable to coerce to a valid Decimal");
        }

        private static string RemoveTrailingZeroes(string value, NumberFormatInfo info)
        {
            var indexOfDecimalSeparator = value.IndexOf(info.NumberDecimalSeparator, StringComparison.Ordinal);
            if (indexOfDecimalSeparator == -1)
            {
                return value;
            }

            // Zeros are trimmed only when a separator exists, so integer zeros such as "100" are
            // never removed.
            value = value.TrimEnd('0');

            if (indexOfDecimalSeparator != value.Length - 1)
            {
                return value;
            }

            // A separator left at the end is removed as well, e.g. "2.000" becomes "2".
            value = value.TrimEnd(info.NumberDecimalSeparator[0]);
            return value;
        }
    }
}
