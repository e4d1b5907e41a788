/*
 * Holds a signed time value as a whole number of seconds plus an unsigned 64-bit fraction counted
 * in units of 2^-64 second, so the value is always whole + fraction / 2^64. Because the fraction
 * is never negative, the whole part holds the floor: -0.25 s is stored as whole -1 with fraction
 * 0.75 * 2^64. Constructors build values from a double in a given time unit or from 100-nanosecond
 * tick counts. Addition and subtraction carry between the two parts and check for overflow.
 * Multiplication and division by a long work on unsigned magnitudes from GetUnsignedParts and
 * restore the sign with Negate2. Range failures throw either an overflow error or an out-of-range
 * error for a named argument, depending on the argument name passed in.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

using NationalInstruments.Restricted;
using NationalInstruments.Internal;

namespace NationalInstruments.Internal
{
    /// <summary>
    /// The struct is immutable because both fields are readonly, and its default value has the same
    /// parts as ZeroValue.
    /// </summary>
    internal struct PrecisionTimeValue
    {
        /// <summary>
        /// Floor of the represented value, so it is negative for every negative value, including
        /// ones between -1 and 0.
        /// </summary>
        private readonly long m_wholeSeconds;
        /// <summary>
        /// Fraction of a second, with 2^64 ticks per second; it is always added to the whole
        /// seconds, never subtracted.
        /// </summary>
        private readonly ulong m_fractionalSecondTicks;

        #region Constants
        /// <summary>
        /// The throw sites compare argumentName with this constant by reference, so passing it
        /// selects an overflow error instead of an out-of-range error.
        /// </summary>
        public const string OverflowArgumentName = "<overflow>";
        /// <summary>
        /// The decimal equivalent of 2^-64
        /// </summary>
        public const double SecondsPerFractionalTick = ((double)5.421010862427522E-20);
        /// <summary>
        /// The decimal equivalent of 2^64
        /// </summary>
        public const double FractionalTicksPerSecondDouble = ((double)18446744073709551616D);
        [SuppressMessage("Microsoft.Design", "CA1802:UseLiteralsWhereAppropriate", Justification = "This is a 64-bit quantity.")]
        [SuppressMessage("NationalInstruments.CodeBase", "RS0031:UseLiteralsWhereAppropriate", Justification = "This is a 64-bit quantity.")]
        public static readonly decimal FractionalTicksPerSecondDecimal = 18446744073709551616M;
        /// <summary>
        /// Largest value: Int64.MaxValue seconds plus the largest fraction, one tick short of the
        /// next whole second.
        /// </summary>
        public static readonly PrecisionTimeValue MaxValue = new PrecisionTimeValue(long.MaxValue, 18446744073709551615UL);
        public static readonly PrecisionTimeValue ZeroValue = new PrecisionTimeValue(0, 0);
        /// <summary>
        /// Smallest value. Its magnitude, 2^63 seconds, does not fit in a long, which is why
        /// Duration refuses it and the multiply and divide checks use HighBitMask.
        /// </summary>
        public static readonly PrecisionTimeValue MinValue = new PrecisionTimeValue(long.MinValue, 0);
        public const long SecondsPerDay = SecondsPerHour * 24;
        public const long SecondsPerHour = 3600;
        public const long SecondsPerMinute = 60;
        public const long MillisecondsPerSecond = 1000;
        /// <summary>
        /// 2^63, the magnitude of Int64.MinValue; the multiply and divide overflow checks compare
        /// unsigned whole-second magnitudes against it.
        /// </summary>
        private const ulong HighBitMask = (ulong)1 << 63;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PrecisionTimeValue"/> structure
        /// using whole seconds and fractional second ticks.
        /// </summary>
        public PrecisionTimeValue(long wholeSeconds, ulong fractionalSecondTicks)
        {
            m_wholeSeconds = wholeSeconds;
            m_fractionalSecondTicks = fractionalSecondTicks;
        }

        /// <summary>
        /// Converts value to seconds, takes the floor as whole seconds and turns the remaining
        /// fraction into ticks; argumentName only selects which exception is thrown when the floor
        /// does not fit in a long.
        /// </summary>
        public PrecisionTimeValue(double value, TimeUnit timeUnit, string argumentName)
        {
            double seconds = ConvertToSeconds(value, timeUnit);
            // (double)Int64.MaxValue rounds up to 2^63, one past the long range, so this input is
            // clamped to Int64.MaxValue with no fraction instead of being cast.
            if (seconds == (double)Int64.MaxValue)
            {
                m_wholeSeconds = Int64.MaxValue;
                m_fractionalSecondTicks = 0;
            }
            else
            {
                double doubleWholeSeconds = Math.Floor(seconds);
                m_wholeSeconds = (long)doubleWholeSeconds;
                // A cast result of Int64.MinValue from a floor that is not exactly Int64.MinValue
                // is treated as a conversion that fell outside the long range.
                if (m_wholeSeconds == System.Int64.MinValue && doubleWholeSeconds != (double)System.Int64.MinValue)
                {
                    // The (object) casts make this a reference comparison with
                    // OverflowArgumentName, not a string value comparison.
                    throw (object)argumentName == (object)PrecisionTimeValue.OverflowArgumentName ?
                        ExceptionBuilder.Overflow() :
                        ExceptionBuilderBase.ArgumentOutOfRange(argumentName);
                }
                if (doubleWholeSeconds == seconds)
                {
                    m_fractionalSecondTicks = 0;
                }
                else
                {
                    double fraction = seconds - doubleWholeSeconds;
                    // Fractions up to one half are converted directly and rounded up. Larger
                    // fractions are converted through their distance to the next whole second,
                    // which is then subtracted from 2^64.
                    if (fraction <= .5)
                    {
                        m_fractionalSecondTicks = ConvertFractionalSecondsToTick(fraction, true);
                    }
                    else
                    {
                        // Example: seconds = 2.75 gives floor 2 and fraction 0.75; the distance to
                        // 3 is 0.25, which is 2^62 ticks, and 0 - 2^62 wraps to 2^64 - 2^62,
                        // stored as 0.75 of a second.
                        double newWholeSeconds = doubleWholeSeconds + 1;
                        fraction = newWholeSeconds - seconds;
                        m_fractionalSecondTicks = 0UL - ConvertFractionalSecondsToTick(fraction, false);
                    }

                    // A tiny negative input such as -1e-30 has floor -1, and its distance to 0
                    // converts to zero ticks, so the fraction wraps back to 0. Raising whole
                    // seconds to 0 then stores zero instead of -1.
                    if (seconds < 0 && m_fractionalSecondTicks == 0)
                    {
                        m_wholeSeconds++;
                    }
                }
            }
        }

        /// <summary>
        /// Scales a fraction of a second in [0, 1] by 2^64. The round flag picks ceiling or floor
        /// only on the decimal path.
        /// </summary>
        private static ulong ConvertFractionalSecondsToTick(double value, bool round)
        {
            const double UseDoubleErrorThreshold = 1.0 / 4096;

            // At or below 2^-12 the product is at most 2^52 ticks. Multiplying by a power of two
            // is exact in a double, so adding .5 and casting rounds to the nearest tick, and the
            // round flag is not used.
            if (value <= UseDoubleErrorThreshold)
            {
                return (ulong)(value * FractionalTicksPerSecondDouble + .5);
            }
            else
            {
                // Larger fractions are scaled in decimal. The callers pass true, meaning ceiling,
                // for direct fractions and false, meaning floor, for the distance that is later
                // subtracted from 2^64.
                decimal decimalValue = (decimal)value * FractionalTicksPerSecondDecimal;
                return (ulong)(round ? Math.Ceiling(decimalValue) : Math.Floor(decimalValue));
            }
        }

        /// <summary>
        /// Multiplies days, hours and minutes up to seconds. Milliseconds shares the default
        /// branch, so any unit not listed here is divided by 1000.
        /// </summary>
        private static double ConvertToSeconds(double value, TimeUnit timeUnit)
        {
            switch (timeUnit)
            {
                case TimeUnit.Days:
                    return value * SecondsPerDay;
                case TimeUnit.Hours:
                    return value * SecondsPerHour;
                case TimeUnit.Minutes:
                    return value * SecondsPerMinute;
                case TimeUnit.Seconds:
                    return value;
                case TimeUnit.Milliseconds:
                default:
                    return value / MillisecondsPerSecond;
            }
        }

        /// <summary>
        /// Converts to 100-nanosecond ticks (TimeSpan.TicksPerSecond per second) in decimal and
        /// rounds to a whole number using Math.Round's default midpoint rule.
        /// </summary>
        internal static decimal GetDecimalTicks(PrecisionTimeValue value)
        {
            decimal fractionalSeconds = (decimal)value.FractionalSecondTicks / FractionalTicksPerSecondDecimal;
            decimal ticks = (decimal)value.WholeSeconds + fractionalSeconds;
            return Math.Round(ticks * TimeSpan.TicksPerSecond);
        }

        /// <summary>
        /// Builds a value from a 100-nanosecond tick count, using floor division so that the
        /// fraction stays non-negative.
        /// </summary>
        public PrecisionTimeValue(long dateTimeTicks)
        {
            this.m_wholeSeconds = dateTimeTicks / TimeSpan.TicksPerSecond;
            long partialTicks = dateTimeTicks % TimeSpan.TicksPerSecond;
            // C# remainder keeps the sign of the dividend. Example: -5,000,000 ticks gives whole 0
            // and remainder -5,000,000, which becomes whole -1 and remainder 5,000,000, that is
            // half a second.
            if (partialTicks < 0)
            {
                partialTicks += TimeSpan.TicksPerSecond;
                this.m_wholeSeconds--;
            }
            // Each 100-ns tick is 2^64 / 10^7 fraction ticks. The decimal product is truncated by
            // the cast, so 5,000,000 becomes exactly 2^63.
            this.m_fractionalSecondTicks = (ulong)((decimal)partialTicks * (FractionalTicksPerSecondDecimal / TimeSpan.TicksPerSecond));
        }

        #endregion

        #region ToDouble
        /// <summary>
        /// Divides the value in seconds by the number of seconds in one unit. The sum is done in
        /// double, so fine fraction detail is lost for large whole seconds.
        /// </summary>
        public double GetDoubleByUnits(TimeUnit timeUnit)
        {
            double ticksPerUnit = ConvertToSeconds(1.0, timeUnit);
            double seconds = m_wholeSeconds + m_fractionalSecondTicks * SecondsPerFractionalTick;
            return seconds / ticksPerUnit;
        }
        #endregion

        /// <summary>Adds a timespan represented by a number to the PrecisionTimeValue.</summary>
        /// <param name="value">Value in units of timeUnit.</param>
        /// <param name="timeUnit">The unit of time over in which to interpret value.</param>
        public PrecisionTimeValue AddTime(double value, TimeUnit timeUnit)
        {
            // The offset is converted with argument name "value", and the sum does not allow
            // negatives, so a result below zero whole seconds throws an out-of-range error for
            // "value".
            PrecisionTimeValue realValue = new PrecisionTimeValue(value, timeUnit, "value");
            return Add(this, realValue, false, "value");
        }

        /// <summary>
        /// Gets the whole portion of the number of seconds represented by this
        /// instance. If this instance represents a positive number of seconds,
        /// this value is non-negative. If this instance represents a negative
        /// number of seconds, this value is non-positive. The number of seconds
        /// represented by this instance is equal to
        /// <c><see cref="WholeSeconds"/> + <see cref="FractionalSeconds"/></c>.
        /// </summary>
        public long WholeSeconds
        {
            get { return m_wholeSeconds; }
        }

        public ulong FractionalSecondTicks
        {
            get { return m_fractionalSecondTicks; }
        }

        /// <summary>
        /// Gets the fractional portion of the number of seconds represented by
        /// this instance. This value is non-negative. If this
        /// instance does not have a fractional part, this value is zero. The
        /// number of seconds represented by this instance is equal to
        /// <c><see cref="WholeSeconds"/> + <see cref="FractionalSeconds"/></c>.
        /// </summary>
        public double FractionalSeconds
        {
            get { return m_fractionalSecondTicks * SecondsPerFractionalTick; }
        }

        /// <summary>
        /// Gets the milliseconds component of the fractional portion of the
        /// number of seconds represented by this instance. This value is a
        /// non-negative integer no less than zero and no greater than 999. The
        /// milliseconds component represented by this instance is equal to
        /// <c><see cref="PrecisionTimeValue.FractionalSeconds"/> * 1000</c>.
        /// </summary>
        public int Milliseconds
        {
            get
            {
                // FractionalSeconds lies in [0, 1); the small constant is added before scaling,
                // and the int cast truncates toward zero.
                double value = FractionalSeconds + 5.0E-8;
                return (int)(value * 1000.0);
            }
        }

        /// <summary>
        /// Gets the number of seconds represented by this instance modulo 60.
        /// The number of seconds represented by this instance is equal to
        /// <c><see cref="Seconds"/> + <see cref="Minutes"/> * 60 + <see cref="Hours"/> * 3600
        /// + <see cref="Days"/> * 86400</c>.
        /// </summary>
        public int Seconds
        {
            // C# remainder keeps the dividend's sign, so for negative values Seconds, Minutes and
            // Hours are zero or negative. For example, -61 whole seconds gives Seconds -1 and
            // Minutes -1. Since whole seconds hold the floor, -0.5 s also gives Seconds -1.
            get { return (int)(WholeSeconds % SecondsPerMinute); }
        }

        /// <summary>
        /// Gets the number of minutes represented by this instance modulo 60.
        /// The number of seconds represented by this instance is equal to
        /// <c><see cref="Seconds"/> + <see cref="Minutes"/> * 60 + <see cref="Hours"/> * 3600
        /// + <see cref="Days"/> * 86400</c>.
        /// </summary>
        public int Minutes
        {
            get { return (int)((WholeSeconds / SecondsPerMinute) % SecondsPerMinute); }
        }

        /// <summary>
        /// Gets the number of hours represented by this instance modulo 24. The
        /// number of seconds represented by this instance is equal to
        /// <c><see cref="Seconds"/> + <see cref="Minutes"/> * 60 + <see cref="Hours"/> * 3600
        /// + <see cref="Days"/> * 86400</c>.
        /// </summary>
        public int Hours
        {
            get { return (int)((WholeSeconds / SecondsPerHour) % 24); }
        }

        /// <summary>
        /// Gets the number of days represented by this instance integer divided by 86400. The
        /// number of seconds represented by this instance is equal to
        /// <c><see cref="Seconds"/> + <see cref="Minutes"/> * 60 + <see cref="Hours"/> * 3600
        /// + <see cref="Days"/> * 86400</c>.
        /// </summary>
        public long Days
        {
            // Integer division truncates toward zero, so -86,399 whole seconds gives 0 days.
            get { return WholeSeconds / PrecisionTimeValue.SecondsPerDay; }
        }

        #region Methods
        public override int GetHashCode()
        {
            // Combines both parts with XOR, so values that are equal under Equals always hash
            // alike.
            return m_wholeSeconds.GetHashCode() ^ m_fractionalSecondTicks.GetHashCode();
        }

        /// <summary>
        /// Returns the absolute value of this instance.
        /// </summary>
        public PrecisionTimeValue Duration()
        {
            // MinValue is rejected because its positive counterpart, 2^63 seconds, does not fit in
            // the whole seconds field.
            if (this == MinValue)
            {
                throw ExceptionBuilderBase.InvalidOperation();
            }

            if (this.m_wholeSeconds < 0)
            {
                return this.Negate();
            }
            else
            {
                return this;
            }
        }

        /// <summary>
        /// Returns a <see cref="PrecisionTimeValue"/> whose numeric value is equal to that of
        /// this instance but with sign reversed.
        /// </summary>
        public PrecisionTimeValue Negate()
        {
            return Negate2();
        }

        /// <summary>
        /// Uses -(W + f) = (-W - 1) + (1 - f). In 64-bit unsigned arithmetic 0 - f is 2^64 - f.
        /// Example: whole -1 with fraction 0.75 becomes whole 0 with fraction 0.25.
        /// </summary>
        private PrecisionTimeValue Negate2()
        {
            if (m_fractionalSecondTicks != 0)
            {
                return new PrecisionTimeValue(-m_wholeSeconds - 1, 0 - m_fractionalSecondTicks);
            }
            else
            {
                return new PrecisionTimeValue(-m_wholeSeconds, 0);
            }
        }

        /// <summary>
        /// Returns the magnitude split into unsigned whole seconds and fraction, using the same
        /// borrow as Negate2. Example: -0.25 stored as (-1, 0.75) yields (0, 0.25).
        /// </summary>
        private void GetUnsignedParts(out ulong wholeSeconds, out ulong fractionalSecondTicks)
        {
            if (m_wholeSeconds >= 0)
            {
                wholeSeconds = (ulong)m_wholeSeconds;
                fractionalSecondTicks = m_fractionalSecondTicks;
            }
            else
            {
                if (m_fractionalSecondTicks == 0)
                {
                    wholeSeconds = (ulong)-m_wholeSeconds;
                    fractionalSecondTicks = 0;
                }
                else
                {
                    wholeSeconds = (ulong)(-m_wholeSeconds - 1);
                    fractionalSecondTicks = 0 - m_fractionalSecondTicks;
                }
            }
        }

        public static PrecisionTimeValue Add(
            PrecisionTimeValue left,
            PrecisionTimeValue right,
            bool allowNegatives,
            string argumentName)
        {

            // The fraction sum wraps modulo 2^64. A wrapped sum is smaller than either operand,
            // which is how the carry into whole seconds is detected.
            ulong fst = left.FractionalSecondTicks + right.FractionalSecondTicks;
            int wsCarry = fst < left.FractionalSecondTicks ? 1 : 0;
            long ws = left.WholeSeconds + right.WholeSeconds + wsCarry;
            // The flag passed to CheckOverflow is true when right.WholeSeconds is non-negative.
            // That selects the branch that rejects a sum which ended up below the left whole
            // seconds.
            bool rightIsNegative = right.WholeSeconds >= 0;
            CheckOverflow(rightIsNegative, ws, left.WholeSeconds, wsCarry, allowNegatives, argumentName);
            PrecisionTimeValue result = new PrecisionTimeValue(ws, fst);
            return result;
        }

        public static PrecisionTimeValue Subtract(
            PrecisionTimeValue left,
            PrecisionTimeValue right,
            bool allowNegatives,
            string argumentName)
        {

            // A borrow wraps the fraction difference above the left fraction, which is how the -1
            // borrow from whole seconds is detected.
            ulong fst = left.FractionalSecondTicks - right.FractionalSecondTicks;
            int wsCarry = fst > left.FractionalSecondTicks ? -1 : 0;
            long ws = left.WholeSeconds - right.WholeSeconds + wsCarry;
            bool rightIsNegative = right.WholeSeconds < 0;
            CheckOverflow(rightIsNegative, ws, left.WholeSeconds, wsCarry, allowNegatives, argumentName);
            PrecisionTimeValue result = new PrecisionTimeValue(ws, fst);
            return result;
        }

        /// <summary>
        /// In the branch chosen by the flag, a signed wrap shows up as whole seconds moving the
        /// wrong way relative to leftWS, or staying equal despite a carry. When negatives are not
        /// allowed, any negative whole seconds is also rejected.
        /// </summary>
        private static void CheckOverflow(bool rightIsNegative, long ws, long leftWS, int wsCarry, bool allowNegatives, string argumentName)
        {
            bool isOkay = rightIsNegative ?
                !(ws < leftWS || (wsCarry == 1 && ws == leftWS)) :
                !(ws > leftWS || (wsCarry == -1 && ws == leftWS));
            isOkay = isOkay && !(!allowNegatives && ws < 0);
            if (!isOkay)
            {
                throw (object)argumentName == (object)PrecisionTimeValue.OverflowArgumentName ?
                    ExceptionBuilder.Overflow() :
                    ExceptionBuilderBase.ArgumentOutOfRange(argumentName);
            }
        }

        /// <summary>
        /// Multiplies the unsigned magnitudes and then restores the sign. Example: 1.5 s times 3 is
        /// fraction 3 * 2^63 = 2^64 + 2^63, which leaves fraction 2^63 and carries 1, so the whole
        /// seconds become 1 * 3 + 1 = 4, giving 4.5 s.
        /// </summary>
        public static PrecisionTimeValue operator *(PrecisionTimeValue multiplicand, long multiplier)
        {
            bool multiplicandPositive = multiplicand.WholeSeconds >= 0;
            bool multiplierPositive = multiplier >= 0;
            bool signMatches = multiplicandPositive == multiplierPositive;

            ulong multiplierMagnitude = (ulong)(multiplierPositive ? multiplier : -multiplier);

            ulong multiplicandMagnitudeWS;
            ulong multiplicandMagnitudeFST;
            multiplicand.GetUnsignedParts(out multiplicandMagnitudeWS, out multiplicandMagnitudeFST);

            uint multiplicandFSTUpper, multiplicandFSTLower;
            GetComponents(multiplicandMagnitudeFST, out multiplicandFSTUpper, out multiplicandFSTLower);

            uint multiplierUpper, multiplierLower;
            GetComponents(multiplierMagnitude, out multiplierUpper, out multiplierLower);

            // Schoolbook multiplication of the 64-bit fraction by the 64-bit multiplier in 32-bit
            // pieces. The low 64 bits of the 128-bit product become the fraction and the high 64
            // bits carry into whole seconds.
            uint lowerLowerShift, upperLowerShift, lowerUpperShift, upperUpperShift;
            uint lowerLowerPart = CalculateMultParts(multiplicandFSTLower, multiplierLower, 0, 0, out lowerLowerShift);
            uint lowerUpperPart = CalculateMultParts(multiplicandFSTLower, multiplierUpper, lowerLowerShift, 0, out lowerUpperShift);
            uint upperLowerPart = CalculateMultParts(multiplicandFSTUpper, multiplierLower, lowerUpperPart, 0, out upperLowerShift);
            uint upperUpperPart = CalculateMultParts(multiplicandFSTUpper, multiplierUpper, upperLowerShift, lowerUpperShift, out upperUpperShift);

            ulong resultFST = ConstructValue(upperLowerPart, lowerLowerPart);
            ulong carryWS = ConstructValue(upperUpperShift, upperUpperPart);

            // checked throws an OverflowException if the unsigned whole-second product or the
            // added carry exceeds 64 bits.
            ulong resultWS = checked(multiplicandMagnitudeWS * multiplierMagnitude + carryWS);
            // A result of the same sign must fit in long.MaxValue; a negative result may reach
            // 2^63, the magnitude of Int64.MinValue.
            bool overflow = signMatches ? resultWS > (ulong)long.MaxValue : resultWS > HighBitMask;
            if (overflow)
            {
                throw ExceptionBuilder.Overflow();
            }

            PrecisionTimeValue unsignedResult = new PrecisionTimeValue((long)resultWS, resultFST);

            // Negating the magnitude gives the floor form; for example, -0.25 times 2 becomes
            // magnitude (0, 0.5), then (-1, 0.5).
            return signMatches ? unsignedResult : unsignedResult.Negate2();
        }

        private static void GetComponents(ulong value, out uint upper, out uint lower)
        {
            lower = (uint)value;
            upper = (uint)(value >> 32);
        }

        private static ulong ConstructValue(uint upper, uint lower)
        {
            return ((ulong)upper << 32) + lower;
        }

        private static decimal ConstructValue(decimal shift, uint value)
        {
            return (shift * 4294967296M) + value;
        }

        /// <summary>
        /// Returns the low 32 bits of multiplicand * multiplier + carryIn + shiftIn and puts the
        /// high 32 bits in shiftOut. The maximum, (2^32 - 1)^2 + 2 * (2^32 - 1), is exactly 2^64 -
        /// 1, so the sum cannot overflow.
        /// </summary>
        private static uint CalculateMultParts(uint multiplicand, uint multiplier, uint carryIn, uint shiftIn, out uint shiftOut)
        {
            ulong result = (ulong)multiplicand * multiplier + carryIn + shiftIn;
            uint carryOut;

            GetComponents(result, out shiftOut, out carryOut);

            return carryOut;
        }

        /// <summary>
        /// Long division of the magnitude: whole seconds first, then the remainder carried through
        /// the upper and lower 32-bit halves of the fraction. The final fraction is truncated
        /// toward zero.
        /// </summary>
        public static PrecisionTimeValue operator /(PrecisionTimeValue dividend, long divisor)
        {
            bool dividendPositive = dividend.WholeSeconds >= 0;
            bool divisorPositive = divisor >= 0;
            bool signMatches = dividendPositive == divisorPositive;

            ulong divisorMagnitude = (ulong)(divisorPositive ? divisor : -divisor);

            ulong dividendMagnitudeWS;
            ulong dividendMagnitudeFST;
            dividend.GetUnsignedParts(out dividendMagnitudeWS, out dividendMagnitudeFST);

            // A divisor of zero makes this unsigned division throw DivideByZeroException.
            ulong resultWS = dividendMagnitudeWS / divisorMagnitude;
            // A magnitude of 2^63 cannot be positive. This arises when a whole-second magnitude of
            // 2^63 is divided by -1.
            if (signMatches && resultWS == HighBitMask)
            {
                throw ExceptionBuilder.Overflow();
            }

            uint dividendFSTUpper, dividendFSTLower;
            GetComponents(dividendMagnitudeFST, out dividendFSTUpper, out dividendFSTLower);

            ulong moduloWS = dividendMagnitudeWS % divisorMagnitude;
            // The remainder is below the divisor, so remainder * 2^32 plus 32 bits stays below
            // 2^96 and fits a decimal. The quotient is below 2^32, so shifting it left by 32
            // cannot overflow. Example: 1.5 / 2 gives remainder 1 and numerator 3 * 2^31, so the
            // upper quotient is 3 * 2^30.
            decimal decimalNumeratorUpperFST = ConstructValue(moduloWS, dividendFSTUpper);
            ulong quotientUpperFST = (ulong)(decimalNumeratorUpperFST / (decimal)divisorMagnitude) << 32;

            decimal decimalRemainderForLowerFST = decimalNumeratorUpperFST % (decimal)divisorMagnitude;
            decimal decimalNumeratorLowerFST = ConstructValue(decimalRemainderForLowerFST, dividendFSTLower);
            // The cast truncates the decimal quotient, so any remainder below one tick is dropped.
            ulong quotientLowerFST = (ulong)(decimalNumeratorLowerFST / (decimal)divisorMagnitude);

            ulong resultFST = quotientUpperFST + quotientLowerFST;

            PrecisionTimeValue unsignedResult = new PrecisionTimeValue((long)resultWS, resultFST);

            return signMatches ? unsignedResult : unsignedResult.Negate2();
        }

        #endregion

        #region IEquatable<PrecisionTimeValue>

        public override bool Equals(object obj)
        {
            return obj is PrecisionTimeValue && Equals((PrecisionTimeValue)obj);
        }

        public bool Equals(PrecisionTimeValue other)
        {
            return (this.m_wholeSeconds == other.m_wholeSeconds && this.m_fractionalSecondTicks == other.m_fractionalSecondTicks);
        }

        public static bool operator ==(PrecisionTimeValue t1, PrecisionTimeValue t2)
        {
            return t1.Equals(t2);
        }

        public static bool operator !=(PrecisionTimeValue t1, PrecisionTimeValue t2)
        {
            return !t1.Equals(t2);
        }

        /// <summary>
        /// Comparing whole seconds first and fractions second matches numeric order, because whole
        /// seconds hold the floor and the fraction is always non-negative.
        /// </summary>
        public static bool operator <(PrecisionTimeValue t1, PrecisionTimeValue t2)
        {
            return t1.WholeSeconds == t2.WholeSeconds ?
                t1.FractionalSecondTicks < t2.FractionalSecondTicks : t1.WholeSeconds < t2.WholeSeconds;
        }

        public static bool operator >(PrecisionTimeValue t1, PrecisionTimeValue t2)
        {
            return t1.WholeSeconds == t2.WholeSeconds ?
                t1.FractionalSecondTicks > t2.FractionalSecondTicks : t1.WholeSeconds > t2.WholeSeconds;
        }

        public static bool operator <=(PrecisionTimeValue t1, PrecisionTimeValue t2)
        {
            return t1.WholeSeconds == t2.WholeSeconds ?
                t1.FractionalSecondTicks <= t2.FractionalSecondTicks : t1.WholeSeconds <= t2.WholeSeconds;
        }

        public static bool operator >=(PrecisionTimeValue t1, PrecisionTimeValue t2)
        {
            return t1.WholeSeconds == t2.WholeSeconds ?
                t1.FractionalSecondTicks >= t2.FractionalSecondTicks : t1.WholeSeconds >= t2.WholeSeconds;
        }
        #endregion

        /// <summary>Determines whether a value is probably inaccurate.</summary>
        /// <remarks>
        /// True if seconds is smaller than minimum, if seconds is not a number, or if
        /// seconds cannot be represented by the whole seconds part of
        /// <see cref="PrecisionTimeValue"/>.
        /// </remarks>
        public static bool IsOutOfRange(double seconds, long minimum)
        {
            // Both comparisons are negated so that NaN, for which every comparison is false, is
            // reported as out of range. (double)Int64.MaxValue is 2^63, and the double constructor
            // clamps that value.
            return !(minimum <= seconds) || !(seconds <= (double)Int64.MaxValue);
        }

        /// <summary>
        /// Because of Conditional("DEBUG"), calls to this method are compiled only when the DEBUG
        /// symbol is defined.
        /// </summary>
        [Conditional("DEBUG")]
        private static void ValidateTimeUnit(TimeUnit timeUnit)
        {
            switch (timeUnit)
            {
                case TimeUnit.Years:
                case TimeUnit.Months:
                case TimeUnit.Days:
                case TimeUnit.Hours:
                case TimeUnit.Minutes:
                case TimeUnit.Seconds:
                case TimeUnit.Milliseconds:
                    break;
            }
        }

        public override string ToString()
        {
            // Shows the approximate total in seconds as a double, followed by the raw whole
            // seconds and the fraction in hexadecimal.
            return string.Format("{0} | WS={1} | FST=0x{2:x}", m_wholeSeconds + FractionalSeconds, m_wholeSeconds, m_fractionalSecondTicks);
        }
    }
}
