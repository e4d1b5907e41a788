using System;

namespace NationalInstruments.LabVIEW.Interop
{
    /// <summary>
    /// A LabVIEW timestamp: a signed 64-bit count of whole seconds since 1904-01-01 00:00 UTC (msb,
    /// ssb) and an unsigned 64-bit fraction of a second in units of 2^-64 s (tsb, lsb).
    /// </summary>
    internal struct LvDateTime
    {
        internal uint msb;
        internal uint ssb;
        internal uint tsb;
        internal uint lsb;

        private static readonly long EpochTicks = new DateTime(1904, 1, 1, 0, 0, 0, DateTimeKind.Utc).Ticks;
        private const decimal FractionUnits = 18446744073709551616m; // 2^64
        private const decimal TicksPerSecond = TimeSpan.TicksPerSecond;

        internal LvDateTime(uint msb, uint ssb, uint tsb, uint lsb)
        {
            this.msb = msb;
            this.ssb = ssb;
            this.tsb = tsb;
            this.lsb = lsb;
        }

        /// <summary>
        /// A local or unspecified time is taken as local and converted to UTC first.
        /// </summary>
        internal static LvDateTime DateTimetoLvtime(DateTime value)
        {
            long ticks = value.ToUniversalTime().Ticks - EpochTicks;
            long seconds = ticks / TimeSpan.TicksPerSecond;
            long remainder = ticks % TimeSpan.TicksPerSecond;
            if (remainder < 0)
            {
                seconds--;
                remainder += TimeSpan.TicksPerSecond;
            }
            ulong fraction = (ulong)decimal.Floor(remainder * FractionUnits / TicksPerSecond);
            return new LvDateTime((uint)(seconds >> 32), (uint)seconds, (uint)(fraction >> 32), (uint)fraction);
        }

        /// <summary>
        /// Returns local time, rounded to the nearest tick.
        /// </summary>
        internal static DateTime LvtimetoDateTime(LvDateTime value)
        {
            long seconds = ((long)value.msb << 32) | value.ssb;
            ulong fraction = ((ulong)value.tsb << 32) | value.lsb;
            long ticks = seconds * TimeSpan.TicksPerSecond + (long)decimal.Round(fraction * TicksPerSecond / FractionUnits);
            return new DateTime(EpochTicks + ticks, DateTimeKind.Utc).ToLocalTime();
        }
    }
}
