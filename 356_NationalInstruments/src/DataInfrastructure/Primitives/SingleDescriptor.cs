/*
 * Supplies comparison, formatting, parsing, arithmetic, rounding and conversion operations for
 * float values through a stateless struct, so generic code can work on float through the operation
 * interfaces it implements. Most members wrap a single float or Math operation. The ones that
 * compute in double, Multiply with a double factor and Power, pass their result through
 * TryConvert(double, out float), which clamps finite out-of-range values to the float limits
 * instead of letting them become infinity. Parse tries float.Parse first and re-parses with
 * ComplexParser when that yields zero, and the string conversions reuse ToString and TryParse.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataInfrastructure.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataInfrastructure.Primitives
{
    /// <summary>
    /// A data type descriptor for a 32 bit floating point value.
    /// </summary>
    public struct SingleDescriptor :
        IOpComparison<float>,
        IOpFormat<float>,
        IOpNumeric<float>,
        IOpBounded<float>,
        IOpDigitPosition<float>,
        IOpSigned<float>,
        IOpInfinity<float>,
        IOpContinuous<float>,
        IOpAddition<float, float>,
        IOpSubtraction<float, float>,
        IOpMultiplication<float, float>,
        IOpScalarMultiplication<float>,
        IOpDivision<float, float>,
        IOpRatio<float>,
        IOpPower<float, double>,
        IOpConversion<float, string>, IOpConversion<string, float>,
        IOpLosslessConversion<float, float>,
        IOpLosslessConversion<float, double>,
        IOpConversion<double, float>
    {
        /// <summary>
        /// NumberStyles.Any lets input carry leading and trailing whitespace, a sign, thousands
        /// separators, a decimal point, an exponent and a currency symbol, so text such as
        /// "1,234.5e2" is accepted under a culture using comma grouping and dot decimals.
        /// </summary>
        private const NumberStyles NumberStyleToParse = NumberStyles.Any;

        /// <summary>
        /// Returns the name of the type.
        /// </summary>
        public override string ToString()
        {
            return "SingleDescriptor";
        }

        #region IOpComparison

        /// <inheritdoc cref="IOpComparison{T}.Compare"/>
        public int Compare(float left, float right)
        {
            // float.CompareTo sorts NaN below every other value, including negative infinity, and
            // treats two NaNs as equal, so this gives a total order even though the < operator
            // does not.
            return left.CompareTo(right);
        }
        #endregion

        #region IOpDefined
        /// <inheritdoc cref="IOpDefined{T}.IsDefined"/>'
        public bool IsDefined(float value)
        {
            // Only NaN counts as undefined; both infinities count as defined values.
            return !float.IsNaN(value);
        }
        #endregion

        #region IOpInfinity
        /// <inheritdoc cref="IOpInfinity{T}.IsInfinite"/>
        public bool IsInfinite(float value)
        {
            // True for both positive and negative infinity.
            return float.IsInfinity(value);
        }
        #endregion

        #region IFormlattable

        /// <summary>
        /// Gets the Format string to use for full fidelity round tripping of values.
        /// </summary>
        public string RoundTripFormat
        {
            // The "r" specifier asks for enough digits that parsing the text back gives the same
            // float.
            get { return "r"; }
        }

        /// <inheritdoc cref="IOpFormat{T}.ToString(T,string,IFormatProvider)"/>
        public string ToString(float value, string format, IFormatProvider formatProvider)
        {
            // A non-null string from TryFormatNegativeZero is used as is; on null, the standard
            // float formatting runs with the same format and provider.
            return CommonDescriptorOperations.TryFormatNegativeZero(value, format, formatProvider) ?? value.ToString(format, formatProvider);
        }

        /// <inheritdoc cref="IOpFormat{T}.TryParse(string,IFormatProvider,out T)"/>
        public bool TryParse(string input, string format, IFormatProvider formatProvider, out float result)
        {
            return ComplexParser.TryParseSingle(input, NumberStyleToParse, formatProvider, out result);
        }

        /// <inheritdoc cref="IOpFormat{T}.Parse(string,IFormatProvider)"/>
        public float Parse(string input, string format, IFormatProvider formatProvider)
        {
            // float.Parse throws on null or malformed input, so unlike TryParse this method
            // reports failure by exception rather than by return value.
            float result = float.Parse(input, NumberStyleToParse, formatProvider);

            // handle special case of NaI (it would return 0 from above)
            if (result.Equals(0.0f))
            {
                // The Boolean result is ignored, and whatever ComplexParser writes to result
                // replaces the zero. This also happens for input that genuinely reads as zero.
                ComplexParser.TryParseSingle(input, NumberStyleToParse, formatProvider, out result);
            }

            return result;
        }
        #endregion IParsable

        #region IOpNumeric
        /// <inheritdoc cref="IOpNumeric{T}.Zero"/>
        public float Zero
        {
            [DebuggerStepThrough]
            get { return 0.0f; }
        }

        /// <inheritdoc cref="IOpNumeric{T}.One"/>
        public float One
        {
            [DebuggerStepThrough]
            get { return 1.0f; }
        }

        /// <inheritdoc cref="IOpNumeric{T}.SmallestPositiveValue"/>
        public float SmallestPositiveValue
        {
            // float.Epsilon is the smallest positive subnormal float, about 1.4e-45, not the gap
            // between 1 and the next float.
            [DebuggerStepThrough]
            get { return float.Epsilon; }
        }
        #endregion

        #region IOpBounded
        /// <inheritdoc cref="IOpBounded{T}.MaxValue"/>
        public float MaxValue
        {
            [DebuggerStepThrough]
            get { return float.MaxValue; }
        }

        /// <inheritdoc cref="IOpBounded{T}.MinValue"/>
        public float MinValue
        {
            // float.MinValue is the most negative finite float, equal to -float.MaxValue, not the
            // smallest positive value.
            [DebuggerStepThrough]
            get { return float.MinValue; }
        }
        #endregion 

        #region IOpDigitPosition
        /// <inheritdoc cref="IOpDigitPosition{T}.GetLargestIntegralDigitPosition"/>
        public int GetLargestIntegralDigitPosition(float value)
        {
            return CommonDescriptorOperations.GetLargestIntegralDigitPosition(value);
        }

        /// <inheritdoc cref="IOpDigitPosition{T}.GetLargestFractionalDigitPosition"/>
        public int GetLargestFractionalDigitPosition(float value)
        {
            return CommonDescriptorOperations.GetLargestFractionalDigitPosition(value);
        }
        #endregion

        #region IOpSigned
        /// <inheritdoc cref="IOpSigned{T}.NegativeOne"/>
        public float NegativeOne
        {
            get { return -1.0f; }
        }

        /// <inheritdoc cref="IOpSigned{T}.Negate"/>
        public float Negate(float value)
        {
            return -value;
        }

        /// <inheritdoc cref="IOpSigned{T}.Sign"/>
        public int Sign(float value)
        {
            // Math.Sign returns -1, 0 or 1 and throws ArithmeticException for NaN; negative zero
            // gives 0.
            return Math.Sign(value);
        }

        /// <inheritdoc cref="IOpSigned{T}.AbsoluteValue"/>
        public float AbsoluteValue(float value)
        {
            return Math.Abs(value);
        }
        #endregion 

        #region IOpInfinity
        /// <inheritdoc cref="IOpInfinity{T}.Infinity"/>
        public float Infinity
        {
            get { return float.PositiveInfinity; }
        }
        #endregion 

        #region IOpContinuous
        /// <inheritdoc cref="IOpContinuous{T}.MaximumRoundDigits"/>
        public int MaximumRoundDigits
        {
            get { return 8; }
        }

        /// <inheritdoc cref="IOpContinuous{T}.Ceiling"/>
        public float Ceiling(float value)
        {
            // The float widens to double for Math.Ceiling and narrows back. An integral result
            // from a float input always fits a float exactly, so the cast loses nothing; the same
            // holds for Floor and Round.
            return (float)Math.Ceiling(value);
        }

        /// <inheritdoc cref="IOpContinuous{T}.Floor"/>
        public float Floor(float value)
        {
            return (float)Math.Floor(value);
        }

        /// <inheritdoc cref="IOpContinuous{T}.Round()"/>
        public float Round(float value)
        {
            // Math.Round rounds midpoints to the even neighbour by default, so 2.5 gives 2 and 3.5
            // gives 4.
            return (float)Math.Round(value);
        }

        /// <inheritdoc cref="IOpContinuous{T}.Round(int)"/>
        public float Round(float value, int digits)
        {
            // Rounding happens in double and the result is then narrowed, so Round(0.1f, 2)
            // returns the float nearest 0.1. A digits value outside 0 to 15 makes Math.Round throw
            // ArgumentOutOfRangeException.
            return (float)Math.Round(value, digits);
        }

        /// <inheritdoc cref="IOpContinuous{T}.Truncate"/>
        public float Truncate(float value)
        {
            return (float)CommonDescriptorOperations.Truncate(value);
        }
        #endregion IOpContinuous

        #region IOpAddition
        /// <inheritdoc cref="IOpAddition{TLeft, TRight}.Add"/>
        public float Add(float value, float offset)
        {
            // Plain IEEE arithmetic: overflow gives infinity rather than an exception, so
            // float.MaxValue + float.MaxValue is positive infinity.
            return value + offset;
        }

        /// <inheritdoc cref="IOpAddition{TLeft, TRight}.Subtract(TLeft, TRight)"/>
        public float Subtract(float value, float offset)
        {
            return value - offset;
        }
        #endregion IOpAddition

        #region IOpSubtraction
        /// <inheritdoc cref="IOpSubtraction{TLeft, TRight}.Difference"/>
        public float Difference(float left, float right)
        {
            return left - right;
        }
        #endregion IOpSubtraction

        #region IOpScalarMultiplication
        /// <inheritdoc cref="IOpScalarMultiplication{T}.Multiply(T,T)"/>
        public float Multiply(float value, float factor)
        {
            return value * factor;
        }

        /// <inheritdoc cref="IOpScalarMultiplication{T}.Multiply(T,double)"/>
        public float Multiply(float value, double factor)
        {
            float result;
            // Only the product is kept and the ConversionResult is dropped; callers that need to
            // know about clamping or rounding use TryMultiply.
            TryMultiply(value, factor, out result);
            return result;
        }

        /// <inheritdoc cref="IOpScalarMultiplication{T}.TryMultiply(T,double)"/>
        public ConversionResult TryMultiply(float value, double factor, out float product)
        {
            // A float times a double is evaluated in double, so the product cannot overflow here.
            // TryConvert then narrows it: 3e38f * 10.0 = 3e39 becomes float.MaxValue with
            // LossOfRange, and 0.5f * 0.2 = 0.1 becomes the nearest float with LossOfPrecision.
            var tempResult = value * factor;
            ConversionResult result = TryConvert(tempResult, out product);
            return result;
        }
        #endregion

        #region IOpDivision
        /// <inheritdoc cref="IOpDivision{TLeft, TRight}.Divide"/>'
        public float Divide(float value, float factor)
        {
            // Division by zero does not throw: 1 / 0 gives positive infinity and 0 / 0 gives NaN.
            return value / factor;
        }

        /// <inheritdoc cref="IOpRemainder{TLeft, TRight}.Remainder"/>'
        public float Remainder(float value, float factor)
        {
            // The C# remainder takes the sign of the dividend, so -5 % 3 is -2 and 5 % -3 is 2; a
            // zero divisor gives NaN.
            return value % factor;
        }
        #endregion

        #region IOpRatio
        /// <inheritdoc cref="IOpRatio{T}.Ratio"/>
        public double Ratio(float left, float right)
        {
            return CommonDescriptorOperations.Ratio(left, right);
        }
        #endregion

        #region IOpPower
        /// <inheritdoc cref="IOpPower{T,TPower}.Base2"/>
        public double Base2
        {
            get { return 2.0; }
        }

        /// <inheritdoc cref="IOpPower{T,TPower}.BaseE"/>
        public double BaseE
        {
            get { return Math.E; }
        }

        /// <inheritdoc cref="IOpPower{T,TPower}.Base10"/>
        public double Base10
        {
            get { return 10.0; }
        }
        /// <inheritdoc cref="IOpPower{T,TPower}.Logarithm"/>
        public double Logarithm(double logBase, float value)
        {
            // The float is widened to double first. Math.Log returns NaN for a negative value and
            // negative infinity for zero.
            return Math.Log(value, logBase);
        }

        /// <inheritdoc cref="IOpPower{T,TPower}.Power(double,double)"/>
        public float Power(double logBase, double power)
        {
            float result;
            // Computing in double means results beyond float range, such as 10^40, are clamped by
            // TryConvert to float.MaxValue instead of becoming infinity; the ConversionResult is
            // discarded.
            double intermediateResult = Math.Pow(logBase, power);
            TryConvert(intermediateResult, out result);
            return result;
        }
        #endregion

        #region IConvert


        /// <inheritdoc cref="IOpConversion{TSource, TTarget}.TryConvert(TSource, out TTarget)"/>
        public ConversionResult TryConvert(float value, out string result)
        {
            // Formatting uses a null format and provider and is always reported as Lossless.
            result = ToString(value, null, null);
            return ConversionResult.Lossless;
        }

        /// <inheritdoc cref="IOpConversion{TSource, TTarget}.TryConvert(TSource, out TTarget)"/>
        public ConversionResult TryConvert(string value, out float result)
        {
            // Any parse failure is reported as LossOfIdentity and any success as Lossless.
            bool didConvert = TryParse(value, null, null, out result);
            return didConvert ? ConversionResult.Lossless : ConversionResult.LossOfIdentity;
        }

        /// <inheritdoc cref="IOpConversion{TSource, TTarget}.TryConvert(TSource, out TTarget)"/>
        float IOpLosslessConversion<float, float>.Convert(float value)
        {
            return value;
        }

        /// <inheritdoc cref="IOpConversion{TSource, TTarget}.TryConvert(TSource, out TTarget)"/>
        public ConversionResult TryConvert(float value, out float result)
        {
            result = value;
            return ConversionResult.Lossless;
        }

        /// <inheritdoc cref="IOpConversion{TSource, TTarget}.TryConvert(TSource, out TTarget)"/>'
        double IOpLosslessConversion<float, double>.Convert(float value)
        {
            // Every float is exactly representable as a double, so widening cannot lose anything.
            return value;
        }

        /// <inheritdoc cref="IOpConversion{TSource, TTarget}.TryConvert(TSource, out TTarget)"/>
        public ConversionResult TryConvert(float value, out double result)
        {
            result = value;
            return ConversionResult.Lossless;
        }

        /// <inheritdoc cref="IOpConversion{TSource, TTarget}.TryConvert(TSource, out TTarget)"/>
        public ConversionResult TryConvert(double value, out float result)
        {
            if (value.IsSpecialValue())
            {
                // Values flagged by IsSpecialValue are cast straight through and skip the clamps
                // below. An infinite double would otherwise satisfy value >= float.MaxValue and be
                // clamped to a finite value.
                result = (float)value;
                return ConversionResult.Lossless;
            }
            // Finite doubles beyond the float range are clamped to float.MaxValue instead of
            // becoming infinity; only an exact float.MaxValue counts as lossless, so 1e39 gives
            // float.MaxValue with LossOfRange.
            if (value >= float.MaxValue)
            {
                result = float.MaxValue;
                return value == float.MaxValue ? ConversionResult.Lossless : ConversionResult.LossOfRange;
            }
            // Mirror of the upper clamp: -1e39 gives float.MinValue with LossOfRange.
            if (value <= float.MinValue)
            {
                result = float.MinValue;
                return value == float.MinValue ? ConversionResult.Lossless : ConversionResult.LossOfRange;
            }
            // In range, the cast rounds to the nearest float; 0.1 comes back as about 0.100000001,
            // so it is reported as LossOfPrecision, while 0.5 survives exactly and is Lossless.
            result = (float)value;
            return result == value ? ConversionResult.Lossless : ConversionResult.LossOfPrecision;
        }
        #endregion IConvert
    }
}
