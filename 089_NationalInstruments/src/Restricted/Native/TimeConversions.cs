// Written new: the conversions of a time value and an absolute time to a whole number of units, which the other half
// of these classes (over the native time library) held and the tree lacks. A time is 16 bytes: the signed whole seconds
// in the high word (offset 8) and the fraction in the low word, counted in 2^-64 seconds (as GetWholeSeconds and
// Module1 read it). An absolute time counts from 1 January 1904, the epoch of the tree's other 128-bit times
// (356's PrecisionDateTime). Rounding to the nearest unit takes a tie away from zero (the tree gives no rule).
using System;
using System.Numerics;

namespace NationalInstruments.Restricted.Native
{
    public partial class TimeAbsolute
    {
        /// <summary>
        /// Returns the time as a 32 bit value since 1/1/0001.
        /// </summary>
        public int GetI32(TimeUnit timeUnit, RoundMethod roundMethod)
        {
            return checked((int)GetI64(timeUnit, roundMethod, Epoch.Epoch0001));
        }

        /// <summary>
        /// Returns the time as a 64 bit value since the given epoch.
        /// </summary>
        public unsafe long GetI64(TimeUnit timeUnit, RoundMethod roundMethod, Epoch epoch)
        {
            return TimeConversion.ToUnits(_timeAbsolute, TimeConversion.SecondsTo1904(epoch), timeUnit, roundMethod);
        }
    }

    public partial class TimeValue
    {
        /// <summary>
        /// This function returns a time value as an integer represented in the specified ‘timeUnit’.
        /// </summary>
        public int GetI32ByUnits(TimeUnit timeUnit, RoundMethod roundMethod)
        {
            return checked((int)GetI64ByUnits(timeUnit, roundMethod));
        }

        /// <summary>
        /// This function returns a time value as an integer represented in the specified ‘timeUnit’.
        /// </summary>
        public unsafe long GetI64ByUnits(TimeUnit timeUnit, RoundMethod roundMethod)
        {
            return TimeConversion.ToUnits(_timeValue, 0, timeUnit, roundMethod);
        }
    }

    internal static class TimeConversion
    {
        private static readonly BigInteger FractionScale = BigInteger.One << 64;

        /// <summary>The whole seconds from the epoch to 1 January 1904 (the epochs are named by their years).</summary>
        internal static long SecondsTo1904(Epoch epoch)
        {
            return (new DateTime(1904, 1, 1) - new DateTime((int)epoch, 1, 1)).Ticks / TimeSpan.TicksPerSecond;
        }

        /// <summary>
        /// The time, moved by offsetSeconds, in whole units; a result beyond 64 bits throws OverflowException, a unit
        /// other than days down to attoseconds InvalidOperationException.
        /// </summary>
        internal static unsafe long ToUnits(void* time, long offsetSeconds, TimeUnit timeUnit, RoundMethod roundMethod)
        {
            BigInteger unitsPerSecond;
            long secondsPerUnit = 1;
            switch (timeUnit)
            {
                case TimeUnit.Days: unitsPerSecond = 1; secondsPerUnit = 86400; break;
                case TimeUnit.Hours: unitsPerSecond = 1; secondsPerUnit = 3600; break;
                case TimeUnit.Minutes: unitsPerSecond = 1; secondsPerUnit = 60; break;
                case TimeUnit.Seconds: unitsPerSecond = 1; break;
                case TimeUnit.Milliseconds: unitsPerSecond = 1000; break;
                case TimeUnit.Microseconds: unitsPerSecond = 1000000; break;
                case TimeUnit.Nanoseconds100: unitsPerSecond = 10000000; break;
                case TimeUnit.Nanoseconds: unitsPerSecond = 1000000000; break;
                case TimeUnit.Picoseconds: unitsPerSecond = BigInteger.Pow(10, 12); break;
                case TimeUnit.Femtoseconds: unitsPerSecond = BigInteger.Pow(10, 15); break;
                case TimeUnit.Attoseconds: unitsPerSecond = BigInteger.Pow(10, 18); break;
                default: throw new InvalidOperationException();
            }

            BigInteger scaled = ((BigInteger)(*(long*)((byte*)time + 8)) + offsetSeconds) * FractionScale + *(ulong*)time;
            BigInteger numerator = scaled * unitsPerSecond;
            BigInteger denominator = FractionScale * secondsPerUnit;
            BigInteger remainder;
            BigInteger quotient = BigInteger.DivRem(numerator, denominator, out remainder);
            if (!remainder.IsZero)
            {
                switch (roundMethod)
                {
                    case RoundMethod.Down:
                        if (remainder.Sign < 0) quotient -= 1;
                        break;
                    case RoundMethod.Up:
                        if (remainder.Sign > 0) quotient += 1;
                        break;
                    case RoundMethod.Near:
                        if (BigInteger.Abs(remainder) * 2 >= denominator) quotient += numerator.Sign;
                        break;
                }
            }

            if (quotient > long.MaxValue || quotient < long.MinValue)
            {
                throw new OverflowException();
            }

            return (long)quotient;
        }
    }
}
