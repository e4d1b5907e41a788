/*
 * Converts between DateTime and a four-word timestamp holding 64-bit seconds in words 3 and 2 and
 * a 64-bit binary fraction of a second in words 1 and 0; the two methods use the same word order
 * and offset, so they mirror each other up to rounding.
 */
using System;

namespace NationalInstruments.SystemApi
{
    class SysTimestampHelper
    {
        const UInt64 offsetBetween0001And1904 = 18446744013656799616UL;
        const UInt64 ticksConversionUnit      = 10000000;

        public static DateTime ConvertTimestampUTC(UInt32 t1, UInt32 t2, UInt32 t3, UInt32 t4)
        {
            UInt64 ntpStampSeconds = ((UInt64)t4 << 32) + t3;
            UInt64 windowsStampSeconds = ntpStampSeconds - offsetBetween0001And1904;
            // The fraction counts units of 2^-64 second, so t2 = 2^31, t1 = 0 means half a second.
            UInt64 fracSeconds = ((UInt64)t2 << 32) + t1;

            double normalizedFracSeconds = Math.Pow(2, -64) * fracSeconds;
            // DateTime ticks are 100 ns, so seconds scale by 10^7; a half-second fraction adds
            // 5,000,000 ticks.
            Int64 elapsedTicks = (Int64)(windowsStampSeconds * ticksConversionUnit) + (Int64)Math.Round(normalizedFracSeconds * 1e7);
            
            DateTime converted = new DateTime(elapsedTicks, DateTimeKind.Utc);
            return converted;
        }

        public static UInt32[] ConvertTimestampUTC(DateTime dt)
        {
            Int64 ticks = dt.Ticks;
            UInt64 windowsStampSeconds = (UInt64)ticks / ticksConversionUnit;
            UInt64 ntpStampSeconds = windowsStampSeconds + offsetBetween0001And1904;

            // Ticks left over below a whole second, as a fraction in [0, 1).
            double normalizedFracSeconds = (ticks - (Int64)windowsStampSeconds * 10000000) / 1e7;
            UInt64 fracSeconds = (UInt64)(Math.Pow(2, 64) * normalizedFracSeconds);

            UInt32[] converted = new UInt32[4];
            converted[3] = (UInt32)(ntpStampSeconds >> 32);
            converted[2] = (UInt32)ntpStampSeconds;
            converted[1] = (UInt32)(fracSeconds >> 32);
            converted[0] = (UInt32)fracSeconds;
            return converted;
        }
    }
}
