/*
 * Converts between DateTime and CVITime. A CVITime keeps whole seconds since the UTC epoch built
 * in both methods in msb, and the rest of the second as a 64-bit binary fraction in lsb.
 */
namespace NationalInstruments.DAQmx.Api.Internal
{
    using System;

    internal static class DaqTypeConversion
    {
        public static DateTime CVITimeToDateTime(CVITime cviTime)
        {
            var result = new DateTime();
            long msb = cviTime.msb;
            // For example, an lsb of 2^63 adds about half a second.
            double fractionalSeconds = cviTime.lsb / (double)ulong.MaxValue;
            result = new DateTime(1904, 1, 1, 0, 0, 0, 0, DateTimeKind.Utc);

            result = result.AddSeconds(msb);
            result = result.AddSeconds(fractionalSeconds);

            return result;
        }

        public static CVITime DateTimeToCVITime(DateTime dateTime)
        {
            CVITime cviTime = new CVITime();
            // ToUniversalTime treats a DateTime of unspecified kind as local time.
            var difference = dateTime.ToUniversalTime() - new DateTime(1904, 1, 1, 0, 0, 0, 0, DateTimeKind.Utc);
            // Floor keeps the fraction non-negative for times before the epoch. For example, -1.25
            // seconds gives an msb of -2 and a fraction of 0.75.
            cviTime.msb = (long)Math.Floor(difference.TotalSeconds);
            double fractionalSeconds = Math.Abs(difference.Subtract(TimeSpan.FromSeconds(cviTime.msb)).TotalSeconds);
            cviTime.lsb = (ulong)(fractionalSeconds * 18446744073709551616.0); // 18446744073709551616.0 = 2^64
            return cviTime;
        }
    }
}
