/*
 * Supplies comparison, parsing, formatting, arithmetic, rounding and conversion operations for
 * TNumber, which is either Number itself or a type derived from it. Nearly every operation hands
 * the work to Number's static or instance methods and then rebuilds the result as a TNumber
 * through CreateNewInstance. The constants One, Zero, NegativeOne, SmallestPositiveValue and
 * Infinity are created on first read and cached in static fields, so each closed TNumber type
 * shares one set across all descriptor values. A null value is treated as undefined and sorts
 * below every non-null value.
 */
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataValues;
using NationalInstruments.DataTypes;
using NationalInstruments.Core;
using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Restricted.Core.DataValues
{
    /// <summary>
    /// The struct has no instance fields, so default(NumberDescriptor&lt;TNumber&gt;) works like
    /// any other instance; all cached state lives in the statics.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces", Justification = "The Number type is defined in a namespace with the same name")]
    public struct NumberDescriptor<TNumber> : IDataTypeDescriptor<TNumber>, IOpComparison<TNumber>,IOpFormat<TNumber>,IOpConversion<string, TNumber>,IOpNumeric<TNumber>,IOpAddition<TNumber,TNumber>,IOpSubtraction<TNumber,TNumber>,IOpMultiplication<TNumber,TNumber>,IOpScalarMultiplication<TNumber>,IOpDivision<TNumber,TNumber>,IOpRatio<TNumber>,IOpInfinity<TNumber>,IOpSigned<TNumber>,IOpConversion<double,TNumber>,IOpContinuous<TNumber>
        where TNumber : Number
    {
        #region Private fields

        /// <summary>
        /// Null until the One getter first runs. Because the field is static in a generic type,
        /// NumberDescriptor&lt;Number&gt; and each other TNumber keep separate copies.
        /// </summary>
        private static TNumber _numberOne;

        /// <summary>
        /// Filled from double.Epsilon, the smallest positive double, so its precision is bounded by
        /// what Number.Create keeps from that double.
        /// </summary>
        private static TNumber _smallestPositiveValue;

        /// <summary>
        /// Also read by Sign, so the first Sign call creates it if nothing else has.
        /// </summary>
        private static TNumber _numberZero;

        /// <summary>
        /// Built by negating Number.One rather than reusing the cached One field.
        /// </summary>
        private static TNumber _numberNegativeOne;
        /// <summary>
        /// Holds positive infinity only and uses the same unlocked check-then-assign as the other
        /// cached constants.
        /// </summary>
        private static TNumber _positiveInfinity;

        #endregion

        #region IDataTypeDescriptor<TNumber>

        /// <summary>
        /// When left is non-null, the result is whatever CompareTo returns, including for a null
        /// right. When left is null, the result is 0 if right is also null and -1 otherwise, e.g.
        /// Compare(null, 5) is -1.
        /// </summary>
        public int Compare(TNumber left, TNumber right)
        {
            if (left != null)
                return left.CompareTo(right);
            return right == null ? 0 : -1;
        }

        public bool IsDefined(TNumber value)
        {
            return value != null && !value.IsNaN;
        }

        /// <summary>
        /// IsDefined runs first, so a null value returns false before any property is read.
        /// </summary>
        public bool IsInfinite(TNumber value)
        {
            return IsDefined(value) && (value.IsNegativeInfinity || value.IsPositiveInfinity);
        }

        public TNumber One
        {
            get
            {
                // This is thread-safe.  If we face a race-condition, we will create two instances, but there will be no tear in any of the states.
                if (_numberOne == null)
                    _numberOne = CreateNewInstance(Number.One);

                return _numberOne;
            }
        }

        #endregion

        #region IOpFormat<TNumber>

        /// <summary>
        /// A null input fails in the verifier before parsing starts. A non-null string that does
        /// not parse raises FormatException instead of returning a default.
        /// </summary>
        public TNumber Parse(string input, string format, IFormatProvider formatProvider)
        {
            NationalInstruments.Verifier.VerifyArgumentIsNotNull(input, nameof(input));

            TNumber result;

            if (!TryParse(input, format, formatProvider, out result))
                throw new FormatException("Failed to parse as a numeric value");

            return result;
        }

        public string RoundTripFormat => LocalizationHelpers.NotLocalized("R");

        /// <summary>
        /// A null value formats as an empty string instead of throwing.
        /// </summary>
        public string ToString(TNumber value, string format, IFormatProvider formatProvider)
        {
            if (value == null)
                return String.Empty;
            return value.ToString(format, formatProvider);
        }

        /// <summary>
        /// Number.TryParse signals failure by returning null. On success the parsed Number is
        /// rewrapped as TNumber, and on failure result is left as default(TNumber).
        /// </summary>
        public bool TryParse(string input, string format, IFormatProvider formatProvider, out TNumber result)
        {
            var parsed = Number.TryParse(input, formatProvider);
            if (parsed != null)
            {
                result = CreateNewInstance(parsed);
                return true;
            }

            result = default(TNumber);
            return false;
        }

        #endregion

        #region IOpConversion<string,TNumber>

        /// <summary>
        /// Parses with an empty format and a null provider and maps the boolean outcome onto
        /// ConversionResult.
        /// </summary>
        public ConversionResult TryConvert(string value, out TNumber result)
        {
            if (!TryParse(value, string.Empty, null, out result))
                return ConversionResult.Invalid;
            return ConversionResult.OK;
        }

        #endregion

        #region IOpNumeric<TNumber>

        /// <summary>
        /// Declared as an explicit interface member, so it can only be read through an
        /// IOpNumeric&lt;TNumber&gt; reference.
        /// </summary>
        TNumber IOpNumeric<TNumber>.SmallestPositiveValue
        {
            get
            {
                // This is thread-safe.  If we face a race-condition, we will create two instances, but there will be no tear in any of the states.
                if (_smallestPositiveValue == null)
                    _smallestPositiveValue = CreateNewInstance(Number.Create(double.Epsilon));

                return _smallestPositiveValue;
            }
        }

        public TNumber Zero
        {
            get
            {
                // This is thread-safe.  If we face a race-condition, we will create two instances, but there will be no tear in any of the states.
                if (_numberZero == null)
                    _numberZero = CreateNewInstance(Number.Zero);

                return _numberZero;
            }
        }

        public TNumber AbsoluteValue(TNumber value)
        {
            return CreateNewInstance(Number.Abs(value));
        }

        public TNumber Negate(TNumber value)
        {
            return CreateNewInstance(Number.Negate(value));
        }

        public TNumber NegativeOne
        {
            get
            {
                // This is thread-safe.  If we face a race-condition, we will create two instances, but there will be no tear in any of the states.
                if (_numberNegativeOne == null)
                    _numberNegativeOne = CreateNewInstance(Number.Negate(Number.One));

                return _numberNegativeOne;
            }
        }

        /// <summary>
        /// Returns the raw comparison result rather than one of -1, 0 or 1. A null value gives -1,
        /// because Zero is never null.
        /// </summary>
        public int Sign(TNumber value)
        {
            return Compare(value, Zero);
        }

        public TNumber Multiply(TNumber value, TNumber factor)
        {
            return CreateNewInstance(Number.Multiply(value, factor));
        }

        /// <summary>
        /// The double is converted to Number and then rebuilt as a TNumber through CreateNewInstance.
        /// </summary>
        public TNumber Multiply(TNumber value, double factor)
        {
            return Multiply(value, CreateNewInstance(Number.Create(factor)));
        }

        /// <summary>
        /// This path never fails: any value and factor pair is reported as OK.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "TryMultiply(TNumber value, double factor, out TNumber product)")]
        public ConversionResult TryMultiply(TNumber value, double factor, out TNumber product)
        {
            product = Multiply(value, factor);
            return ConversionResult.OK;
        }

        public TNumber Add(TNumber value, TNumber offset)
        {
            return CreateNewInstance(Number.Add(value, offset));
        }

        /// <summary>
        /// Same as Subtract(left, right): for example, 5 and 3 give 2.
        /// </summary>
        public TNumber Difference(TNumber left, TNumber right)
        {
            return Subtract(left, right);
        }

        public TNumber Subtract(TNumber value, TNumber offset)
        {
            return CreateNewInstance(Number.Subtract(value, offset));
        }

        public TNumber Divide(TNumber value, TNumber factor)
        {
            return CreateNewInstance(Number.Divide(value, factor));
        }

        /// <summary>
        /// Quotient is truncated toward zero to 0 decimal places (Down floors it, so a negative
        /// inexact quotient is raised by one), so the remainder keeps the sign of value, e.g. -7
        /// and 2 give quotient -3 and remainder -1.
        /// </summary>
        public TNumber Remainder(TNumber value, TNumber factor)
        {
            var quotient = Number.DivideToPrecision(value, factor, 0, RoundMode.Down);
            // An exact negative quotient is left alone, e.g. -6 and 2 floor to -3, and -3 * 2
            // equals -6, so the remainder is 0. Positive quotients skip the step, e.g. 7 and 2
            // give 3 and a remainder of 1.
            if (quotient.IsNegative && quotient * factor != value)
            {
                quotient += Number.One;
            }
            return CreateNewInstance(value - quotient*factor);
        }

        /// <summary>
        /// HalfEven matches the round-to-nearest-even mode that IEEE 754 doubles use by default.
        /// </summary>
        public double Ratio(TNumber left, TNumber right)
        {
            // We choose numbers with 53 significant bits to fit into a 52 bit field in double.
            return (double) Number.DivideToSignificantBits(left, right, 53u, RoundMode.HalfEven);
        }

        #endregion

        #region IOpConversion<double,TNumber>

        /// <summary>
        /// Does no range or NaN check of its own and always reports OK.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification="TryConvert(double value, out TNumber result)")]
        public ConversionResult TryConvert(double value, out TNumber result)
        {
            result = CreateNewInstance(Number.Create(value));
            return ConversionResult.OK;
        }

        #endregion

        #region IOpInfinity<TNumber>

        public TNumber Infinity
        {
            get
            {
                if (_positiveInfinity == null)
                    _positiveInfinity = CreateNewInstance(Number.PositiveInfinity);
                return _positiveInfinity;
            }
        }

        #endregion

        #region IOpContinuous<TNumber>

        /// <summary>
        /// Calls an instance method directly on value, so value must be non-null; the same holds
        /// for Floor.
        /// </summary>
        public TNumber Ceiling(TNumber value)
        {
            return CreateNewInstance(value.Ceiling());
        }

        public TNumber Floor(TNumber value)
        {
            return CreateNewInstance(value.Floor());
        }

        /// <summary>
        /// A fixed limit that does not depend on TNumber.
        /// </summary>
        public int MaximumRoundDigits { get { return 64; } }

        /// <summary>
        /// HalfEven breaks ties toward the even digit, e.g. 2.5 rounds to 2 and 3.5 to 4 at 0
        /// digits; the one-argument overload below rounds the same way.
        /// </summary>
        public TNumber Round(TNumber value, int digits)
        {
            return CreateNewInstance(Numbers.Round(value, digits, RoundMode.HalfEven));
        }

        public TNumber Round(TNumber value)
        {
            return CreateNewInstance(Numbers.Round(value, 0, RoundMode.HalfEven));
        }

        /// <summary>
        /// ToZero drops the fraction, so -2.7 becomes -2, while Floor would give -3.
        /// </summary>
        public TNumber Truncate(TNumber value)
        {
            return CreateNewInstance(Numbers.Round(value, 0, RoundMode.ToZero));
        }

        #endregion

        //-----------------------------------------------------------------------------
        //  Helpers
        //-----------------------------------------------------------------------------
        
        #region Helpers

        private static TNumber CreateNewInstance(Number value)
        {
            // When TNumber is Number itself, the argument is returned through an object cast with
            // no new instance. Any other type is built by reflection from a constructor that takes
            // a Number, and Activator throws MissingMethodException if no such constructor exists.
            var valueType = typeof(TNumber);
            if (valueType == typeof(Number))
                return (TNumber)(object)value;

            return (TNumber)Activator.CreateInstance(valueType, value);
        }

        #endregion
    }
}
