using System;

namespace NationalInstruments.DAQmx.Api.Internal
{
    internal static class DaqTypeConversion
    {
        /// <summary>
        /// msb counts whole seconds from 1904-01-01 UTC and lsb holds the fraction in units of
        /// 2^-64 s, so an lsb of 2^63 adds half a second.
        /// </summary>
        public static DateTime CVITimeToDateTime(CVITime cviTime)
        {
            DateTime retVal = default(DateTime);

            long secs = cviTime.msb;
            double fractSecs = (double)cviTime.lsb / ulong.MaxValue;

            retVal = new DateTime(1904, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            retVal = retVal.AddSeconds(secs);
            retVal = retVal.AddSeconds(fractSecs);

            return retVal;
        }

        public static CVITime DateTimeToCVITime(DateTime dateTime)
        {
            CVITime retVal = default(CVITime);

            TimeSpan timespan = dateTime.ToUniversalTime() - new DateTime(1904, 1, 1, 0, 0, 0, DateTimeKind.Utc);

            //casting a double to long will truncate the value, not round
            //we need to make sure we use floor because if value is negative, we need to truncate toward negative infinity
            retVal.msb = (long)Math.Floor(timespan.TotalSeconds);

            double fractSecs = Math.Abs(timespan.Subtract(TimeSpan.FromSeconds(retVal.msb)).TotalSeconds);
            // Scales the fraction to 2^64 steps, so 0.25 s gives 2^62.
            retVal.lsb = (ulong)(fractSecs * 18446744073709551616.0d);

            return retVal;
        }
    }
}
