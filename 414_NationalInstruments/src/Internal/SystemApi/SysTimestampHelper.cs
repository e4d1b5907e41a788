using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Internal.SystemApi
{
    /// <summary>
    /// Converts between DateTime and a 128-bit timestamp held in four 32-bit words, low word first.
    /// t4:t3 hold whole seconds counted from 1904, and t2:t1 hold a binary fraction of a second.
    /// </summary>
    internal class SysTimestampHelper
    {
        /// <summary>
        /// Adding this constant modulo 2^64 moves a seconds count from the DateTime epoch to the
        /// 1904 epoch; subtracting it moves back. The wraparound is intended, since unsigned
        /// arithmetic is unchecked by default.
        /// </summary>
        const ulong offsetBetween0001And1904 = 0xFFFFFFF20493B980UL;
        const ulong ticksConversionUnit = 10000000UL;

        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "long")]
        public static DateTime ConvertTimestampUTC(uint t1, uint t2, uint t3, uint t4)
        {
            // All-zero words stand for "no time" and map to DateTime.MinValue, and the reverse
            // conversion maps MinValue back to all zeros.
            if (t1 == 0 && t2 == 0 && t3 == 0 && t4 == 0)
                return DateTime.MinValue;

            ulong O1 = ((((ulong)t4) << 32) | t3) - offsetBetween0001And1904;
            ulong O2 = (((ulong)t2) << 32) | t1;
            // The fraction is scaled by 2^-64. For example, t2 = 0x80000000 with t1 = 0 gives 0.5
            // seconds, which is 5,000,000 ticks. A double carries about 53 bits, so the lowest
            // fraction bits are lost. The whole seconds are added as integer ticks: summed in a
            // double they would round the result to a multiple of 128 ticks.
            double frac = Math.Pow(2, -64) * O2;
            long ticks = (long)(O1 * ticksConversionUnit) + (long)Math.Round(frac * ticksConversionUnit);
            try
            {
                // Ticks outside DateTime's range make the constructor throw, and that is reported
                // as FormatException. A wrapped subtraction that gives a huge seconds count can
                // overflow the multiply before this point.
                return new DateTime(ticks, DateTimeKind.Utc);
            }
            catch (ArgumentException ex)
            {
                throw new FormatException("Cannot convert to DateTime", ex);
            }
        }

        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "long")]
        public static uint[] ConvertTimestampUTC(DateTime dt)
        {
            if (dt == DateTime.MinValue)
                return new uint[4];

            // Local and unspecified times are converted to UTC first, so the words always hold
            // UTC.
            long O1Ticks = dt.ToUniversalTime().Ticks;
            ulong O1 = (ulong)O1Ticks / ticksConversionUnit;
            ulong u1 = O1 + offsetBetween0001And1904;
            // The leftover sub-second ticks become a fraction. For example, 2,500,000 leftover
            // ticks gives 0.25, and u2 becomes 2^62.
            double frac = (O1Ticks - (long)(O1 * ticksConversionUnit)) / (double)ticksConversionUnit;
            ulong u2 = (ulong)(Math.Pow(2, 64) * frac);

            return new uint[4] {
                (uint)u2,
                (uint)(u2 >> 32),
                (uint)u1,
                (uint)(u1 >> 32)
            };
        }
    }
}
