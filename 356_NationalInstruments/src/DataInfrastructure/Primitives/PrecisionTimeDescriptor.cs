/*
 * Supplies the generic comparison, formatting, arithmetic and conversion operations for
 * PrecisionDateTime and PrecisionTimeSpan as one struct with no instance state, so generic code
 * can treat both types as numbers measured in seconds. Addition and subtraction work exactly on
 * the whole-second and fractional-tick fields, with manual carry and borrow. Rounding,
 * multiplication by a span, division and remainder go through double seconds and back. A date is
 * handled as its span from default(PrecisionDateTime), and SetResults turns such a span back into
 * a date, clamping to MinValue or MaxValue when the span is negative or out of range. The double
 * conversions report Lossless only when the value survives a round trip.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataInfrastructure.Internal;
using NationalInstruments.Restricted;
using Ni = NationalInstruments;

namespace NationalInstruments.DataInfrastructure.Primitives
{
    /// <summary>
    /// Describes the operations on PrecisionDateTime and PrecisionTimeSpan values.
    /// </summary>
    public struct PrecisionTimeDescriptor :
        IOpComparison<PrecisionDateTime>,
        IOpComparison<PrecisionTimeSpan>,
        IOpFormat<PrecisionDateTime>,
        IOpFormat<PrecisionTimeSpan>,
        IOpNumeric<PrecisionDateTime>,
        IOpNumeric<PrecisionTimeSpan>,
        IOpBounded<PrecisionDateTime>,
        IOpBounded<PrecisionTimeSpan>,
        IOpDigitPosition<PrecisionDateTime>,
        IOpDigitPosition<PrecisionTimeSpan>,
        IOpSigned<PrecisionTimeSpan>,
        IOpContinuous<PrecisionDateTime>,
        IOpContinuous<PrecisionTimeSpan>,
        IOpAddition<PrecisionDateTime, PrecisionTimeSpan>,
        IOpAddition<PrecisionTimeSpan, PrecisionTimeSpan>,
        IOpSubtraction<PrecisionDateTime, PrecisionTimeSpan>,
        IOpSubtraction<PrecisionTimeSpan, PrecisionTimeSpan>,
        IOpDivision<PrecisionDateTime, PrecisionTimeSpan>,
        IOpDivision<PrecisionTimeSpan, PrecisionTimeSpan>,
        IOpRatio<PrecisionTimeSpan>,
        IOpMultiplication<PrecisionDateTime, PrecisionTimeSpan>,
        IOpMultiplication<PrecisionTimeSpan, PrecisionTimeSpan>,
        IOpScalarMultiplication<PrecisionTimeSpan>,
        IOpScalarMultiplication<PrecisionDateTime>,
        IOpLosslessConversion<PrecisionDateTime, PrecisionDateTime>,
        IOpLosslessConversion<PrecisionTimeSpan, PrecisionTimeSpan>,
        IOpConversion<PrecisionDateTime, string>,
        IOpConversion<PrecisionTimeSpan, string>,
        IOpConversion<PrecisionDateTime, PrecisionTimeSpan>,
        IOpConversion<PrecisionTimeSpan, PrecisionDateTime>,
        IOpConversion<PrecisionDateTime, double>,
        IOpConversion<double, PrecisionDateTime>,
        IOpConversion<PrecisionTimeSpan, double>,
        IOpConversion<double, PrecisionTimeSpan>,
        IOpConversion<PrecisionDateTime, DateTime>,
        IOpConversion<PrecisionTimeSpan, TimeSpan>,
        IOpConversion<DateTime, PrecisionDateTime>,
        IOpConversion<TimeSpan, PrecisionTimeSpan>
    {
        // One second as a span. It serves as One for spans, and its negation as NegativeOne. One
        // second past default(PrecisionDateTime) serves as One for dates, so the numeric unit of
        // both types is the second.
        private static readonly PrecisionTimeSpan RatioPrimitive = PrecisionTimeSpan.FromSeconds(1.0);

        // Equals 2^63 as a ulong, and SaveSign takes values modulo it. The cast to ulong comes
        // before the + 1 because long.MaxValue + 1 would not fit in a long constant.
        private const ulong RatioPrecisionPrimitive = (ulong)long.MaxValue + 1;

        // Passed to both PrecisionDateTime calls in TryParse, so parsing runs with no extra style
        // flags.
        private const DateTimeStyles DefaultDateTimeStyles = DateTimeStyles.None;

        #region Object

        /// <summary>
        /// Returns a string representation of this object.
        /// </summary>
        public override string ToString()
        {
            return "PrecisionTimeDescriptor";
        }

        #endregion

        #region IOpComparison

        /// <inheritdoc/>
        public int Compare(PrecisionDateTime left, PrecisionDateTime right)
        {
            return left.CompareTo(right);
        }

        /// <inheritdoc/>
        public bool IsDefined(PrecisionDateTime value)
        {
            // Every PrecisionDateTime counts as defined and finite, because neither type has a NaN
            // or infinity state to exclude; the PrecisionTimeSpan overloads below answer the same
            // way.
            return true;
        }

        /// <inheritdoc/>
        public bool IsInfinite(PrecisionDateTime value)
        {
            return false;
        }

        /// <inheritdoc/>
        public int Compare(PrecisionTimeSpan left, PrecisionTimeSpan right)
        {
            return left.CompareTo(right);
        }

        /// <inheritdoc/>
        public bool IsDefined(PrecisionTimeSpan value)
        {
            return true;
        }

        /// <inheritdoc/>
        public bool IsInfinite(PrecisionTimeSpan value)
        {
            return false;
        }

        #endregion

        #region IOpFormat

        #region PrecisionDateTime

        // Returned to generic callers as the round-trip format string; ToString passes it
        // unchanged to PrecisionDateTime.ToString.
        string IOpFormat<PrecisionDateTime>.RoundTripFormat
        {
            get { return "o"; }
        }

        /// <inheritdoc/>
        public string ToString(PrecisionDateTime value, string? format, IFormatProvider? formatProvider)
        {
            return value.ToString(format, formatProvider);
        }

        PrecisionDateTime IOpFormat<PrecisionDateTime>.Parse(string input, string? format, IFormatProvider? formatProvider)
        {
            // A non-null format goes to ParseExact, and a null format falls back to Parse with
            // only the provider.
            if (format != null)
            {
                return PrecisionDateTime.ParseExact(input, format, formatProvider);
            }
            else
            {
                return PrecisionDateTime.Parse(input, formatProvider);
            }
        }

        /// <inheritdoc/>
        public bool TryParse(string? input, string? format, IFormatProvider? formatProvider, out PrecisionDateTime result)
        {
            // Same split as Parse but without exceptions: the boolean from the PrecisionDateTime
            // call is returned as is, and result holds whatever that call wrote.
            if (format != null)
            {
                return PrecisionDateTime.TryParseExact(input, format, formatProvider, DefaultDateTimeStyles, out result);
            }
            else
            {
#pragma warning disable 618
                return PrecisionDateTime.TryParse(input, formatProvider, DefaultDateTimeStyles, out result);
#pragma warning restore 618
            }
        }

        #endregion

        #region PrecisionTimeSpan

        string IOpFormat<PrecisionTimeSpan>.RoundTripFormat
        {
            get { return "g"; }
        }

        /// <inheritdoc/>
        public string ToString(PrecisionTimeSpan value, string? format, IFormatProvider? formatProvider)
        {
            return value.ToString(format, formatProvider);
        }

        PrecisionTimeSpan IOpFormat<PrecisionTimeSpan>.Parse(string input, string? format, IFormatProvider? formatProvider)
        {
            // Unlike the date overload, format plays no part here; input is always parsed with
            // PrecisionTimeSpan.Parse and the provider.
            return PrecisionTimeSpan.Parse(input, formatProvider);
        }

        /// <inheritdoc/>
        public bool TryParse(string? input, string? format, IFormatProvider? formatProvider, out PrecisionTimeSpan result)
        {
#pragma warning disable 618
            // Neither format nor formatProvider is used; parsing goes through the overload that
            // takes only the input, with CS0618 suppressed around it.
            return PrecisionTimeSpan.TryParse(input, out result);
#pragma warning restore 618
        }

        #endregion

        #endregion

        #region IOpNumeric

        #region PrecisionDateTime

        // Seconds elapsed since default(PrecisionDateTime), as a double. Every double-based
        // operation on dates starts here, so any detail finer than a double can hold at that
        // magnitude is lost.
        static double ToSeconds(PrecisionDateTime value)
        {
            return (value - default(PrecisionDateTime)).TotalSeconds;
        }

        PrecisionDateTime IOpNumeric<PrecisionDateTime>.Zero { get { return default(PrecisionDateTime); } }

        // One second after default(PrecisionDateTime), consistent with ToSeconds, so One converts
        // to 1.0.
        PrecisionDateTime IOpNumeric<PrecisionDateTime>.One { get { return new PrecisionDateTime().Add(RatioPrimitive); } }

        // Zero whole seconds and one fractional tick, the smallest step above default that the two
        // integer fields can express.
        PrecisionDateTime IOpNumeric<PrecisionDateTime>.SmallestPositiveValue { get { return new PrecisionDateTime(0, 1, DateTimeKind.Unspecified); } }

        #endregion

        #region PrecisionTimeSpan

        PrecisionTimeSpan IOpNumeric<PrecisionTimeSpan>.Zero { get { return default(PrecisionTimeSpan); } }

        PrecisionTimeSpan IOpNumeric<PrecisionTimeSpan>.One { get { return RatioPrimitive; } }

        // The same one-tick step as for dates.
        PrecisionTimeSpan IOpNumeric<PrecisionTimeSpan>.SmallestPositiveValue { get { return new PrecisionTimeSpan(0, 1); } }

        #endregion

        #endregion

        #region IOpBounded

        #region PrecisionDateTime

        PrecisionDateTime IOpBounded<PrecisionDateTime>.MaxValue { get { return PrecisionDateTime.MaxValue; } }

        PrecisionDateTime IOpBounded<PrecisionDateTime>.MinValue { get { return PrecisionDateTime.MinValue; } }

        #endregion

        #region PrecisionTimeSpan

        PrecisionTimeSpan IOpBounded<PrecisionTimeSpan>.MaxValue { get { return PrecisionTimeSpan.MaxValue; } }

        PrecisionTimeSpan IOpBounded<PrecisionTimeSpan>.MinValue { get { return PrecisionTimeSpan.MinValue; } }

        #endregion

        #endregion

        #region IOpDigitPosition

        #region PrecisionDateTime

        /// <inheritdoc/>
        public int GetLargestIntegralDigitPosition(PrecisionDateTime value)
        {
            // Only the whole-seconds field decides the integral digit position, and only the
            // fractional field decides the fractional one; CommonDescriptorOperations does the
            // counting.
            return CommonDescriptorOperations.GetLargestIntegralDigitPosition(value.WholeSeconds);
        }

        /// <inheritdoc/>
        public int GetLargestFractionalDigitPosition(PrecisionDateTime value)
        {
            return CommonDescriptorOperations.GetLargestFractionalDigitPosition(value.FractionalSeconds);
        }

        #endregion

        #region PrecisionTimeSpan

        /// <inheritdoc/>
        public int GetLargestIntegralDigitPosition(PrecisionTimeSpan value)
        {
            return CommonDescriptorOperations.GetLargestIntegralDigitPosition(value.WholeSeconds);
        }

        /// <inheritdoc/>
        public int GetLargestFractionalDigitPosition(PrecisionTimeSpan value)
        {
            return CommonDescriptorOperations.GetLargestFractionalDigitPosition(value.FractionalSeconds);
        }

        #endregion

        #endregion

        #region IOpSigned

        /// <inheritdoc/>
        public PrecisionTimeSpan NegativeOne { get { return RatioPrimitive.Negate(); } }

        /// <inheritdoc/>
        public PrecisionTimeSpan AbsoluteValue(PrecisionTimeSpan value)
        {
            return value.Duration();
        }

        /// <inheritdoc/>
        public PrecisionTimeSpan Negate(PrecisionTimeSpan value)
        {
            return value.Negate();
        }

        /// <inheritdoc/>
        public int Sign(PrecisionTimeSpan value)
        {
            // Compares the value against the zero span, so the result is negative, zero or
            // positive to match the value; its exact magnitude comes from CompareTo.
            return value.CompareTo(default(PrecisionTimeSpan));
        }

        #endregion

        #region IOpContinuous

        #region PrecisionDateTime

        /// <inheritdoc/>
        public int MaximumRoundDigits => 15;

        /// <inheritdoc/>
        public PrecisionDateTime Ceiling(PrecisionDateTime value)
        {
            // The date becomes seconds since default, is rounded up, and is rebuilt through
            // TryConvert(double, out PrecisionDateTime). That call's result code is dropped, so an
            // out-of-range outcome arrives as whatever date SetResults clamps to. For example,
            // 10.25 s past default rounds to 11.0 and returns the date 11 s past default.
            double from = ToSeconds(value);
            double to = Math.Ceiling(from);

            TryConvert(to, out PrecisionDateTime result);
            // SetResults builds dates with DateTimeKind.Unspecified, so the input's Kind is
            // restored here; Floor, Round and Truncate do the same.
            return PrecisionDateTime.SpecifyKind(result, value.Kind);
        }

        /// <inheritdoc/>
        public PrecisionDateTime Floor(PrecisionDateTime value)
        {
            double from = ToSeconds(value);
            // Same path as Ceiling but rounding down, so 10.75 s past default becomes 10 s past
            // default.
            double to = Math.Floor(from);

            TryConvert(to, out PrecisionDateTime result);
            return PrecisionDateTime.SpecifyKind(result, value.Kind);
        }

        /// <inheritdoc/>
        public PrecisionDateTime Round(PrecisionDateTime value)
        {
            double from = ToSeconds(value);
            // Math.Round without a mode rounds halves to even, so 2.5 s becomes 2 s and 3.5 s
            // becomes 4 s.
            double to = Math.Round(from);

            TryConvert(to, out PrecisionDateTime result);
            return PrecisionDateTime.SpecifyKind(result, value.Kind);
        }

        /// <inheritdoc/>
        public PrecisionDateTime Round(PrecisionDateTime value, int digits)
        {
            double from = ToSeconds(value);
            // Math.Round(double, int) accepts digits only from 0 to 15 and throws
            // ArgumentOutOfRangeException otherwise, which matches the 15 that MaximumRoundDigits
            // reports. Rounding 10.126 s to 2 digits gives 10.13 s before the conversion back.
            double to = Math.Round(from, digits);

            TryConvert(to, out PrecisionDateTime result);
            return PrecisionDateTime.SpecifyKind(result, value.Kind);
        }

        /// <inheritdoc/>
        public PrecisionDateTime Truncate(PrecisionDateTime value)
        {
            double from = ToSeconds(value);
            // The truncation itself is done by CommonDescriptorOperations.Truncate; the conversion
            // around it matches Ceiling.
            double to = CommonDescriptorOperations.Truncate(from);

            TryConvert(to, out PrecisionDateTime result);
            return PrecisionDateTime.SpecifyKind(result, value.Kind);
        }

        #endregion

        #region PrecisionTimeSpan

        /// <inheritdoc/>
        public PrecisionTimeSpan Ceiling(PrecisionTimeSpan value)
        {
            // The span versions follow the same double round trip without the Kind step, since
            // spans carry none. Negative spans are allowed, so Ceiling of -1.5 s gives -1 s.
            double from = value.TotalSeconds;
            double to = Math.Ceiling(from);

            // The result code is ignored, so overflow shows up only as the MaxValue or MinValue
            // that TryConvert returns.
            TryConvert(to, out PrecisionTimeSpan result);
            return result;
        }

        /// <inheritdoc/>
        public PrecisionTimeSpan Floor(PrecisionTimeSpan value)
        {
            double from = value.TotalSeconds;
            // Floor moves toward negative infinity, so -1.5 s becomes -2 s.
            double to = Math.Floor(from);

            TryConvert(to, out PrecisionTimeSpan result);
            return result;
        }

        /// <inheritdoc/>
        public PrecisionTimeSpan Round(PrecisionTimeSpan value)
        {
            double from = value.TotalSeconds;
            double to = Math.Round(from);

            TryConvert(to, out PrecisionTimeSpan result);
            return result;
        }

        /// <inheritdoc/>
        public PrecisionTimeSpan Round(PrecisionTimeSpan value, int digits)
        {
            double from = value.TotalSeconds;
            // digits is limited to 0 through 15 by Math.Round, as in the date overload.
            double to = Math.Round(from, digits);

            TryConvert(to, out PrecisionTimeSpan result);
            return result;
        }

        /// <inheritdoc/>
        public PrecisionTimeSpan Truncate(PrecisionTimeSpan value)
        {
            double from = value.TotalSeconds;
            double to = CommonDescriptorOperations.Truncate(from);

            TryConvert(to, out PrecisionTimeSpan result);
            return result;
        }

        #endregion

        #endregion

        #region Addition

        // Reinterprets d as unsigned and keeps the remainder modulo 2^63, which clears the top
        // bit. Non-negative values pass through unchanged. A negative value comes back as d +
        // 2^63, so -1 becomes long.MaxValue and long.MinValue becomes 0. The result is therefore
        // never negative.
        static long SaveSign(long d)
        {
            long result = unchecked((long)((ulong)d % RatioPrecisionPrimitive));

            return result;
        }

        /// <inheritdoc/>
        public PrecisionTimeSpan Add(
                            PrecisionTimeSpan value,
                            PrecisionTimeSpan offset)
        {
            // unchecked makes both the ulong fraction sum and the long whole-second sum wrap
            // instead of throwing, even in a checked build.
            unchecked
            {
                ulong fractionalSeconds = value.FractionalSecondTicks + offset.FractionalSecondTicks;
                // If the fraction sum wrapped past ulong.MaxValue, it ends smaller than the first
                // operand, which signals a carry of one second. For example, 0xC000000000000000 +
                // 0x8000000000000000 wraps to 0x4000000000000000, which is less than the first
                // addend, so one second is carried.
                long wholeSeconds = (fractionalSeconds < value.FractionalSecondTicks) ? 1 : 0;
                wholeSeconds += value.WholeSeconds + offset.WholeSeconds;

                return new PrecisionTimeSpan(wholeSeconds, fractionalSeconds);
            }
        }

        /// <inheritdoc/>
        public PrecisionDateTime Add(
                            PrecisionDateTime value,
                            PrecisionTimeSpan offset)
        {
            unchecked
            {
                ulong fractionalSeconds = value.FractionalSecondTicks + offset.FractionalSecondTicks;
                long wholeSeconds = (fractionalSeconds < value.FractionalSecondTicks) ? 1 : 0;
                // Unlike the span case, the whole-second total goes through SaveSign, so it is
                // never negative; a total of -1 becomes long.MaxValue.
                wholeSeconds = SaveSign(value.WholeSeconds + offset.WholeSeconds + wholeSeconds);

                return new PrecisionDateTime(wholeSeconds, fractionalSeconds, value.Kind);
            }
        }
        #endregion

        #region Subtraction

        /// <inheritdoc/>
        public PrecisionTimeSpan Difference(PrecisionDateTime left, PrecisionDateTime right)
        {
            // Delegates to PrecisionDateTime.Subtract, so the distance between two dates comes
            // from that type rather than from the borrow arithmetic used below.
            return left.Subtract(right);
        }

        /// <inheritdoc/>
        public PrecisionDateTime Subtract(
                            PrecisionDateTime value,
                            PrecisionTimeSpan offset)
        {
            unchecked
            {
                ulong fractionalSeconds = value.FractionalSecondTicks - offset.FractionalSecondTicks;
                // Unsigned subtraction wraps when the offset's fraction is larger, and the wrapped
                // value then exceeds the minuend, which signals a borrow of one second. For
                // example, 0x4000000000000000 - 0x8000000000000000 gives 0xC000000000000000, which
                // is larger than the minuend, so one second is borrowed.
                long wholeSeconds = (fractionalSeconds > value.FractionalSecondTicks) ? 1 : 0;
                // As in Add, SaveSign keeps the whole seconds non-negative: 0 s minus 1 s gives
                // -1, which SaveSign maps to long.MaxValue.
                wholeSeconds = SaveSign(value.WholeSeconds - offset.WholeSeconds - wholeSeconds);

                return new PrecisionDateTime(wholeSeconds, fractionalSeconds, value.Kind);
            }
        }

        /// <inheritdoc/>
        public PrecisionTimeSpan Difference(
                            PrecisionTimeSpan left,
                            PrecisionTimeSpan right)
        {
            unchecked
            {
                ulong fractionalSeconds = left.FractionalSecondTicks - right.FractionalSecondTicks;
                long wholeSeconds = (fractionalSeconds > left.FractionalSecondTicks) ? 1 : 0;
                // A span difference keeps the sign of the whole-second result, so 1 s minus 3 s
                // yields -2 whole seconds with no clamping.
                wholeSeconds = left.WholeSeconds - right.WholeSeconds - wholeSeconds;

                return new PrecisionTimeSpan(wholeSeconds, fractionalSeconds);
            }
        }

        /// <inheritdoc/>
        public PrecisionTimeSpan Subtract(
                            PrecisionTimeSpan value,
                            PrecisionTimeSpan offset)
        {
            unchecked
            {
                ulong fractionalSeconds = value.FractionalSecondTicks - offset.FractionalSecondTicks;
                long wholeSeconds = (fractionalSeconds > value.FractionalSecondTicks) ? 1 : 0;
                // Same borrow rule as Difference; for two spans, Subtract and Difference run the
                // same steps and give equal results.
                wholeSeconds = value.WholeSeconds - offset.WholeSeconds - wholeSeconds;

                return new PrecisionTimeSpan(wholeSeconds, fractionalSeconds);
            }
        }

        #endregion

        #region Multiplication

        /// <inheritdoc/>
        public PrecisionTimeSpan Multiply(PrecisionTimeSpan value, double factor)
        {
            // The ConversionResult is dropped; callers that need to know about precision or range
            // loss call TryMultiply.
            TryMultiply(value, factor, out PrecisionTimeSpan result);
            return result;
        }

        /// <inheritdoc/>
        public ConversionResult TryMultiply(PrecisionTimeSpan value, double factor, out PrecisionTimeSpan product)
        {
            ConversionResult result;

            // The exact path is used only when the factor is integral and the product of the whole
            // seconds cannot exceed long range. Fractional or huge factors fall through to the
            // double path, which may report LossOfPrecision or LossOfRange.
            if (new Int64Descriptor().TryConvert(factor, out long convFactor) == ConversionResult.Lossless
                && (value.WholeSeconds == 0 || Math.Abs(convFactor) <= Math.Abs(long.MaxValue / value.WholeSeconds)))    // Check for overflow
            {
                // Even after the whole-second bound check, value.Multiply may throw
                // OverflowException, and the catch clamps instead of letting it propagate.
                try
                {
                    product = value.Multiply(convFactor);
                    result = ConversionResult.Lossless;
                }
                catch (OverflowException)
                {
                    result = ConversionResult.LossOfRange;
                    bool valueIsPositive = value.WholeSeconds >= 0.0;
                    // The clamp direction follows the product's sign, with zero whole seconds
                    // counted as positive: equal signs give MaxValue and differing signs give
                    // MinValue. For example, -5 s times 3 compares false with true and returns
                    // MinValue.
                    product = valueIsPositive == (factor >= 0.0) ? PrecisionTimeSpan.MaxValue : PrecisionTimeSpan.MinValue;
                }
            }
            else
            {
                // This path works on double seconds, so a span with more significant digits than a
                // double holds loses its low digits, even for modest factors.
                result = TryConvert(value.TotalSeconds * factor, out product);
            }

            return result;
        }

        /// <inheritdoc/>
        public PrecisionDateTime Multiply(PrecisionDateTime value, double factor)
        {
            TryMultiply(value, factor, out PrecisionDateTime result);
            return result;
        }

        /// <inheritdoc/>
        public ConversionResult TryMultiply(PrecisionDateTime value, double factor, out PrecisionDateTime product)
        {
            // A date is multiplied as its span from default(PrecisionDateTime), and SetResults
            // turns that span back into a date and adjusts the code. For example, 10 s past
            // default times 2 gives a 20 s span and the date 20 s past default, with Kind
            // Unspecified.
            ConversionResult effectResult = TryMultiply(value - default(PrecisionDateTime), factor, out PrecisionTimeSpan productDiff);
            return SetResults(productDiff, effectResult, out product);
        }

        /// <inheritdoc/>
        public PrecisionDateTime Multiply(PrecisionDateTime value, PrecisionTimeSpan factor)
        {
            // Both operands become double seconds, with the date measured from default, and the
            // product is converted back. All three result codes are discarded and the input's Kind
            // is reapplied. For example, 3 s past default times a 2 s span gives 6.0 and the date
            // 6 s past default.
            TryConvert(value, out double convValue);
            TryConvert(factor, out double convFactor);
            TryConvert(convValue * convFactor, out PrecisionDateTime result);
            return PrecisionDateTime.SpecifyKind(result, value.Kind);
        }

        /// <inheritdoc/>
        public PrecisionTimeSpan Multiply(PrecisionTimeSpan value, PrecisionTimeSpan factor)
        {
            // Same double route for two spans, so 1.5 s times 2 s yields a 3 s span; the product
            // is still read as plain seconds.
            TryConvert(value, out double convValue);
            TryConvert(factor, out double convFactor);
            TryConvert(convValue * convFactor, out PrecisionTimeSpan result);

            return result;
        }

        #endregion

        #region Division

        /// <inheritdoc/>
        public PrecisionDateTime Divide(PrecisionDateTime value, PrecisionTimeSpan factor)
        {
            // A zero-length factor divides by zero in double arithmetic. A positive value gives
            // positive infinity, which TryConvert and SetResults turn into
            // PrecisionDateTime.MaxValue. 0 / 0 gives NaN, which ends as
            // default(PrecisionDateTime).
            TryConvert(value, out double convValue);
            TryConvert(factor, out double convFactor);
            TryConvert(convValue / convFactor, out PrecisionDateTime result);
            return PrecisionDateTime.SpecifyKind(result, value.Kind);
        }

        /// <inheritdoc/>
        public PrecisionTimeSpan Divide(PrecisionTimeSpan value, PrecisionTimeSpan factor)
        {
            // Dividing 6 s by 4 s gives 1.5, which comes back as a 1.5 s span because the quotient
            // is read as seconds.
            TryConvert(value, out double convValue);
            TryConvert(factor, out double convFactor);
            TryConvert(convValue / convFactor, out PrecisionTimeSpan result);

            return result;
        }

        /// <inheritdoc/>
        public PrecisionTimeSpan Remainder(PrecisionDateTime value, PrecisionTimeSpan factor)
        {
            TryConvert(value, out double convValue);
            TryConvert(factor, out double convFactor);
            // The date is read as seconds since default, so 7 s past default with a 3 s factor
            // leaves a 1 s span. A zero factor gives NaN, which TryConvert turns into the zero
            // span.
            TryConvert(convValue % convFactor, out PrecisionTimeSpan result);

            return result;
        }

        /// <inheritdoc/>
        public PrecisionTimeSpan Remainder(PrecisionTimeSpan value, PrecisionTimeSpan factor)
        {
            TryConvert(value, out double convValue);
            TryConvert(factor, out double convFactor);
            // Floating-point % keeps the sign of the dividend, so -7 s % 3 s gives -1 s rather
            // than 2 s.
            TryConvert(convValue % convFactor, out PrecisionTimeSpan result);

            return result;
        }

        #endregion

        #region Ratio

        /// <inheritdoc/>
        public double Ratio(PrecisionTimeSpan left, PrecisionTimeSpan right)
        {
            // Both spans are reduced to double seconds before CommonDescriptorOperations.Ratio
            // combines them.
            return CommonDescriptorOperations.Ratio(left.TotalSeconds, right.TotalSeconds);
        }
        #endregion

        #region IOpCast

        // Turns a span measured from default(PrecisionDateTime) into a date and chooses the
        // ConversionResult. No date before default is produced, because any negative whole-second
        // count is reported as LossOfRange.
        private static ConversionResult SetResults(PrecisionTimeSpan productDiff, ConversionResult effectResult, out PrecisionDateTime product)
        {
            ConversionResult result;
            // LossOfIdentity, which TryConvert(double) reports for special values, keeps its code.
            // The span's sign then chooses MaxValue or MinValue, and the zero span that NaN yields
            // becomes default.
            if (effectResult == ConversionResult.LossOfIdentity)
            {
                result = ConversionResult.LossOfIdentity;
                product = productDiff.WholeSeconds > 0 ? PrecisionDateTime.MaxValue
                        : productDiff.WholeSeconds < 0 ? PrecisionDateTime.MinValue
                        : default(PrecisionDateTime);
            }
            else if (effectResult == ConversionResult.LossOfRange || productDiff.WholeSeconds < 0)
            {
                // A negative span or an earlier range loss becomes LossOfRange. Because the > test
                // is strict, a span of -2 s ends at MinValue, while a clamped positive span ends
                // at MaxValue.
                result = ConversionResult.LossOfRange;
                product = productDiff > default(PrecisionTimeSpan) ? PrecisionDateTime.MaxValue : PrecisionDateTime.MinValue;
            }
            else
            {
                // Otherwise both fields are copied as is with Kind Unspecified, and the incoming
                // code, such as LossOfPrecision, is passed through; callers that care about Kind
                // reapply it.
                product = new PrecisionDateTime(productDiff.WholeSeconds, productDiff.FractionalSecondTicks, DateTimeKind.Unspecified);
                result = effectResult;
            }

            return result;
        }

        #endregion

        #region IOpLosslessConversion

        #region PrecisionDateTime

        /// <inheritdoc/>
        public PrecisionDateTime Convert(PrecisionDateTime value)
        {
            return value;
        }

        /// <inheritdoc/>
        public ConversionResult TryConvert(PrecisionDateTime value, out PrecisionDateTime result)
        {
            result = Convert(value);
            return ConversionResult.Lossless;
        }

        #endregion

        #region PrecisionTimeSpan

        /// <inheritdoc/>
        public PrecisionTimeSpan Convert(PrecisionTimeSpan value)
        {
            return value;
        }

        /// <inheritdoc/>
        public ConversionResult TryConvert(PrecisionTimeSpan value, out PrecisionTimeSpan result)
        {
            result = Convert(value);
            return ConversionResult.Lossless;
        }

        #endregion

        #endregion

        #region IOpConversion

        #region PrecisionDateTime

        /// <inheritdoc/>
        public ConversionResult TryConvert(PrecisionDateTime value, out string result)
        {
            // Formats with no format or provider and always reports Lossless, without checking
            // that the text parses back.
            result = ToString(value, null, null);
            return ConversionResult.Lossless;
        }

        /// <inheritdoc/>
        public ConversionResult TryConvert(PrecisionTimeSpan value, out string result)
        {
            result = ToString(value, null, null);
            return ConversionResult.Lossless;
        }

        /// <inheritdoc/>
        public ConversionResult TryConvert(string value, out PrecisionDateTime result)
        {
            // A failed parse maps to LossOfIdentity; result then holds whatever
            // PrecisionDateTime.TryParse assigned.
            if (!PrecisionDateTime.TryParse(value, out result))
            {
                return ConversionResult.LossOfIdentity;
            }

            return ConversionResult.Lossless;
        }

        /// <inheritdoc/>
        public ConversionResult TryConvert(string value, out PrecisionTimeSpan result)
        {
            if (!PrecisionTimeSpan.TryParse(value, out result))
            {
                return ConversionResult.LossOfIdentity;
            }

            return ConversionResult.Lossless;
        }

        /// <inheritdoc/>
        public ConversionResult TryConvert(PrecisionDateTime value, out PrecisionTimeSpan result)
        {
            // Copies the two fields directly and always reports Lossless; the date's Kind is
            // dropped.
            result = new PrecisionTimeSpan(value.WholeSeconds, value.FractionalSecondTicks);
            return ConversionResult.Lossless;
        }

        /// <inheritdoc/>
        public ConversionResult TryConvert(PrecisionTimeSpan value, out PrecisionDateTime result)
        {
            // The reverse direction can fail: a span of -1 s becomes MinValue with LossOfRange,
            // while 5 s gives the date 5 s past default with Kind Unspecified.
            return SetResults(value, ConversionResult.Lossless, out result);
        }

        /// <inheritdoc/>
        public ConversionResult TryConvert(double value, out PrecisionDateTime result)
        {
            // The seconds become a span first, so special values and overflow are classified
            // there, and SetResults then clamps negative results. For example, -3.0 converts to a
            // -3 s span and ends as MinValue with LossOfRange.
            var effectResult = TryConvert(value, out PrecisionTimeSpan newVal);
            return SetResults(newVal, effectResult, out result);
        }

        /// <inheritdoc/>
        public ConversionResult TryConvert(PrecisionDateTime value, out double result)
        {
            // result is set before the check, so the caller always gets the seconds even when the
            // code reports a loss.
            result = ToSeconds(value);
            ConversionResult cr = TryConvert(result, out PrecisionDateTime ret);
            // TryConvert already returns LossOfPrecision when the double itself is inexact. Lossy
            // is set only when that step claimed Lossless yet the rebuilt fields differ. Kind is
            // not compared.
            if (cr == ConversionResult.Lossless
                && (ret.WholeSeconds != value.WholeSeconds || ret.FractionalSecondTicks != value.FractionalSecondTicks))
            {
                cr = ConversionResult.Lossy;
            }

            return cr;
        }

        /// <inheritdoc/>
        public ConversionResult TryConvert(double value, out PrecisionTimeSpan result)
        {
            // Special values never reach FromSeconds: positive infinity clamps to MaxValue,
            // negative infinity to MinValue, and any other special value, such as NaN, to the zero
            // span, all reported as LossOfIdentity.
            if (value.IsSpecialValue())
            {
                result = double.IsPositiveInfinity(value)
                        ? PrecisionTimeSpan.MaxValue
                        : double.IsNegativeInfinity(value)
                        ? PrecisionTimeSpan.MinValue
                        : default(PrecisionTimeSpan);

                return ConversionResult.LossOfIdentity;
            }

            ConversionResult cr;
            try
            {
                // Any OverflowException from FromSeconds is caught below and clamped by the sign
                // of value.
                result = PrecisionTimeSpan.FromSeconds(value);
                // The value is exact only if reading seconds back gives the same double. For
                // example, 0.1 second usually fails this test and is reported as LossOfPrecision.
                cr = result.TotalSeconds.Equals(value)
                          ? ConversionResult.Lossless
                          : ConversionResult.LossOfPrecision;
            }
            catch (OverflowException)
            {
                // A huge positive double gives MaxValue and a huge negative one gives MinValue,
                // both reported as LossOfRange.
                result = value > 0 ? PrecisionTimeSpan.MaxValue : PrecisionTimeSpan.MinValue;
                cr = ConversionResult.LossOfRange;
            }

            return cr;
        }

        /// <inheritdoc/>
        public ConversionResult TryConvert(PrecisionTimeSpan value, out double result)
        {
            // result keeps TotalSeconds even when the round trip below fails, so a caller that
            // gets LossOfRange still receives the double.
            result = value.TotalSeconds;
            ConversionResult cr;
            try
            {
                PrecisionTimeSpan timeSpan = PrecisionTimeSpan.FromSeconds(result);
                // Lossless means that FromSeconds of the double rebuilds an equal span; a fraction
                // finer than the double can carry reads back differently and gives
                // LossOfPrecision.
                cr = timeSpan == value
                    ? ConversionResult.Lossless
                    : ConversionResult.LossOfPrecision;
            }
            catch (OverflowException)
            {
                // An overflow while rebuilding the span is reported as LossOfRange, while result
                // keeps the double.
                cr = ConversionResult.LossOfRange;
            }

            return cr;
        }

        /// <inheritdoc/>
        public ConversionResult TryConvert(DateTime value, out PrecisionDateTime result)
        {
            result = new PrecisionDateTime(value);
            // DateTime equality compares ticks only, so a difference in Kind alone does not make
            // this LossOfPrecision.
            var cr = value == result.ToDateTime() ? ConversionResult.Lossless : ConversionResult.LossOfPrecision;

            return cr;
        }

        /// <inheritdoc/>
        public ConversionResult TryConvert(PrecisionDateTime value, out DateTime result)
        {
            result = value.ToDateTime();
            // The check runs the other way: the DateTime is widened back and compared with the
            // original, so any fraction finer than a DateTime tick gives LossOfPrecision.
            ConversionResult cr = value == new PrecisionDateTime(result) ? ConversionResult.Lossless : ConversionResult.LossOfPrecision;

            return cr;
        }

        /// <inheritdoc/>
        public ConversionResult TryConvert(TimeSpan value, out PrecisionTimeSpan result)
        {
            result = new PrecisionTimeSpan(value);
            // Same round-trip test for TimeSpan, whose equality compares ticks.
            var cr = value == result.ToTimeSpan() ? ConversionResult.Lossless : ConversionResult.LossOfPrecision;

            return cr;
        }

        /// <inheritdoc/>
        public ConversionResult TryConvert(PrecisionTimeSpan value, out TimeSpan result)
        {
            result = value.ToTimeSpan();
            // This method returns only Lossless or LossOfPrecision; detail below TimeSpan's
            // 100-nanosecond tick gives LossOfPrecision.
            ConversionResult cr = value == new PrecisionTimeSpan(result) ? ConversionResult.Lossless : ConversionResult.LossOfPrecision;

            return cr;
        }
        #endregion
        #endregion
    }
}
