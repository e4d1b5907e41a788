namespace NationalInstruments.Restricted.SystemApi.Hardware
{
    using NationalInstruments.SystemApi;
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;

    /// <summary>
    /// This is a mirror of the timestamp type within the driver.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    [SuppressMessage("Microsoft.Performance", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes", Justification = "Will not be used for comparison")]
    internal struct SysApiTimestamp
    {
        /// <summary>
        /// Sequential layout mirrors the driver's struct, so these four fields must keep this
        /// order.
        /// </summary>
        public uint t1;
        
        public uint t2;
        
        public uint t3;
        
        public uint t4;

// t1 is the least significant 32-bits of the fractional portion
// t2 is the most significant 32-bits of the fractional portion
// t3 is the least significant 32-bits of the integer portion
// t4 is the most significant 32-bits of the integer portion

        private const ulong OffsetBetween0001And1904 = 18446744013656799616UL;
        /// <summary>
        /// DateTime ticks are 100 ns, which gives 10,000,000 ticks per second.
        /// </summary>
        private const ulong TicksConversionUnit = 10000000UL;

        public SysApiTimestamp(DateTime dt)
        {
            ConvertTimestampUTC(dt, out t1, out t2, out t3, out t4);
        }

        /// <summary>
        /// Converts a <see cref="SysApiTimestamp"/> value to a <see cref="System.DateTime"/> value.
        /// </summary>
        /// <returns>
        /// The converted value.
        /// </returns>
        public DateTime ToDateTime()
        {
            return ConvertTimestampUTC(t1, t2, t3, t4);
        }

        private static DateTime ConvertTimestampUTC(uint t1, uint t2, uint t3, uint t4)
        {
            // All-zero maps to DateTime.MinValue, and the reverse conversion maps MinValue back to
            // all-zero.
            if (t1 == 0 && t2 == 0 && t3 == 0 && t4 == 0)
            {
                return DateTime.MinValue;
            }

            ulong integer = (((ulong)t4) << 32) | t3;
            // The offset is 2^64 minus 60,052,752,000. Subtracting it wraps around and adds that
            // many seconds.
            integer -= OffsetBetween0001And1904;

            ulong fractional = (((ulong)t2) << 32) | t1;
            // The fraction is divided by 2^64. For example, t2 = 0x80000000 and t1 = 0 give 0.5 s,
            // which is 5,000,000 ticks.
            var fractionalSeconds = Math.Pow(2, -64) * fractional;

            // Unchecked arithmetic: seconds outside DateTime's range wrap rather than throw here.
            // They are caught when the DateTime is built. The whole seconds stay integral, so no
            // tick is lost to double rounding.
            long utcTicks = (long)(integer * TicksConversionUnit) + (long)(fractionalSeconds * TicksConversionUnit);

            try
            {
                return new DateTime(utcTicks, DateTimeKind.Utc);
            }
            catch (ArgumentOutOfRangeException ex)
            {
                // Callers see a SysApiException carrying the range error's HResult, not an
                // ArgumentOutOfRangeException.
                throw SysApiException.FromHResult(ex.HResult);
            }
        }

        private static void ConvertTimestampUTC(DateTime dateTime, out uint t1, out uint t2, out uint t3, out uint t4)
        {
            // This check runs before any UTC conversion, so MinValue of any Kind becomes all-zero.
            if (dateTime == DateTime.MinValue)
            {
                t1 = t2 = t3 = t4 = 0;
                return;
            }

            // A Kind of Unspecified is treated as local time here.
            var utc = dateTime.ToUniversalTime();
            long ticks = utc.Ticks;

            // Whole seconds of the ticks.
            ulong utcSec = (ulong)ticks / TicksConversionUnit;

            // Upper 64-bits are a count of seconds since January 1, 1904
            ulong integer = utcSec + OffsetBetween0001And1904;

            // Lower 64-bits are a fractional portion of a second
            double fractionalSecond = (ticks - (long)(utcSec * TicksConversionUnit)) / (double)TicksConversionUnit;

            // The fraction is below 1, so the product fits in 64 bits. For example, 0.25 s gives
            // 2^62, which is t2 = 0x40000000 and t1 = 0.
            ulong fractional = (ulong)(Math.Pow(2, 64) * fractionalSecond);

            t4 = (uint)(integer >> 32);
            t3 = (uint)integer;
            t2 = (uint)(fractional >> 32);
            t1 = (uint)fractional;
        }
    }
}
