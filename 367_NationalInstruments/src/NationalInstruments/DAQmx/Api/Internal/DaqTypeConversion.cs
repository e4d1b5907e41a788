/*
 * Converts between .NET time types and the native CVI time pair, where msb holds whole seconds and
 * lsb holds a fraction of a second spread over the full 64-bit range; absolute times count from
 * the 1904 UTC epoch. It also decodes raw waveform attribute bytes. DateTime and TimeSpan
 * conversions go through the two private CVITime helpers, which round the fraction to 100 ns
 * ticks. The Precision types take msb and lsb directly through their own members and do not use
 * those helpers.
 */
using System;
using System.Linq;

namespace NationalInstruments.DAQmx.Api.Internal
{
    static class DaqTypeConversion
    {
        // 01-Jan-1904 0:00:00 is the offset for CVITime
        private static readonly DateTime Epoch1904 = new DateTime(1904, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        // static conversion classes for converting time values from DAQmx C function returns
        public static DateTime CVIAbsoluteTimeToDateTime(CVIAbsoluteTime cviAbsoluteTime)
        {
            // The seconds are added to the UTC epoch, so the result is a UTC DateTime.
            TimeSpan timespan = CVITimeToTimeSpan(cviAbsoluteTime.cviTime);
            return Epoch1904.Add(timespan);
        }

        public static TimeSpan CVITimeIntervalToTimeSpan(CVITimeInterval cviTimeInterval)
        {
            return CVITimeToTimeSpan(cviTimeInterval.cviTime);
        }

        public static CVIAbsoluteTime DateTimeToCVIAbsoluteTime(DateTime dateTime)
        {
            var cviAbsoluteTime = new CVIAbsoluteTime();
            // ToUniversalTime puts local and unspecified times on the epoch's UTC scale before
            // subtracting.
            var timespan = dateTime.ToUniversalTime() - Epoch1904;

            var cviTime = TimeSpanToCVITime(timespan);
            cviAbsoluteTime.cviTime = cviTime;

            return cviAbsoluteTime;
        }

        public static CVITimeInterval TimeSpanToCVITimeInterval(TimeSpan timeSpan)
        {
            var cviTimeInterval = new CVITimeInterval();

            var cviTime = TimeSpanToCVITime(timeSpan);
            cviTimeInterval.cviTime = cviTime;

            return cviTimeInterval;
        }

        private static TimeSpan CVITimeToTimeSpan(CVITime cviTime)
        {
            long ms = cviTime.msb;
            var wholeSeconds = TimeSpan.FromSeconds(ms);

            ulong ls = cviTime.lsb;
            // The fraction is lsb divided by UInt64.MaxValue, scaled to ticks and rounded. For
            // example, lsb = UInt64.MaxValue / 2 gives about 5,000,000 ticks, which is 0.5 s.
            var fractionalSeconds = TimeSpan.FromTicks((long)Math.Round((double)ls / UInt64.MaxValue * TimeSpan.TicksPerSecond));

            var result = wholeSeconds.Add(fractionalSeconds);
            return result;
        }

        private static CVITime TimeSpanToCVITime(TimeSpan timeSpan)
        {
            var cviTime = new CVITime();

            // Floor keeps the fraction non-negative for negative spans: -1.25 s gives msb = -2 and
            // a remainder of 0.75 s.
            long whole = (long)Math.Floor(timeSpan.TotalSeconds);
            cviTime.msb = whole;

            var wholeSeconds = TimeSpan.FromSeconds(whole);
            var fractionalSeconds = timeSpan.Subtract(wholeSeconds);
            // The remaining seconds are scaled back to the 64-bit range, so 0.75 s gives about
            // three quarters of UInt64.MaxValue.
            cviTime.lsb = (ulong)(Math.Abs(fractionalSeconds.TotalSeconds) * UInt64.MaxValue);

            return cviTime;
        }

        // PrecisionDateTime and PrecisionTimeSpan Conversion Methods
        public static PrecisionDateTime CVIAbsoluteTimeToPrecisionDateTime(CVIAbsoluteTime cviAbsoluteTime)
        {
            return PrecisionDateTime.FromLabViewTime(
                cviAbsoluteTime.cviTime.msb,
                cviAbsoluteTime.cviTime.lsb,
                DateTimeKind.Utc);
        }

        public static PrecisionTimeSpan CVITimeIntervalToPrecisionTimeSpan(CVITimeInterval cviTimeInterval)
        {
            return new PrecisionTimeSpan(cviTimeInterval.cviTime.msb, cviTimeInterval.cviTime.lsb);
        }

        public static CVIAbsoluteTime PrecisionDateTimeToCVIAbsoluteTime(PrecisionDateTime dateTime)
        {
            var cviAbsoluteTime = new CVIAbsoluteTime();
            // The value is converted to UTC first, to match the UTC epoch used when converting
            // back.
            dateTime = dateTime.ToUniversalTime();
            dateTime.ToLabViewTime(out cviAbsoluteTime.cviTime.msb, out cviAbsoluteTime.cviTime.lsb);

            return cviAbsoluteTime;
        }

        public static CVITimeInterval PrecisionTimeSpanToCVITimeInterval(PrecisionTimeSpan timeSpan)
        {
            var cviTimeInterval = new CVITimeInterval();

            cviTimeInterval.cviTime.msb = timeSpan.WholeSeconds;
            cviTimeInterval.cviTime.lsb = timeSpan.FractionalSecondTicks;

            return cviTimeInterval;
        }

        public static object GetWfmAttrValue(WfmAttrType attributeType, byte[] value)
        {
            // Numeric types are read from offset 0, strings end at the first zero byte, and any
            // other type throws.
            switch (attributeType)
            {
                case WfmAttrType.Bool32: return BitConverter.ToInt32(value, 0) != 0;
                case WfmAttrType.Float64: return BitConverter.ToDouble(value, 0);
                case WfmAttrType.Int32: return BitConverter.ToInt32(value, 0);
                case WfmAttrType.String: return NationalInstruments.DAQmx.Api.Internal.Utf8.ConvertString(value);
                default: throw new ArgumentOutOfRangeException("attributeType");
            }
        }
    }
}
