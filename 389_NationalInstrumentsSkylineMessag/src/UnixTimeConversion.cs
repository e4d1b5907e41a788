using System;
using System.Linq;

namespace NationalInstruments.Skyline.MessageBus
{
    /// <summary>
    ///     Utility methods for converting to and from unix time.
    /// </summary>
    public static class UnixTimeConversion
    {
        /// <summary>
        ///     Converts unix seconds timestamp to a DateTime with DateTimeKind.Utc
        /// </summary>
        /// <param name="timestamp">Unix seconds <see cref="long" />.</param>
        /// <returns>DateTime with DateTimeKind.Utc</returns>
        public static DateTime FromUnixTimestamp(this long timestamp)
        {
            // The epoch is created with an Unspecified kind and then marked Utc; no offset is
            // applied. For example, 86400 gives 1970-01-02 00:00 UTC.
            return DateTime.SpecifyKind(new DateTime(1970, 1, 1).AddSeconds(timestamp), DateTimeKind.Utc);
        }

        public static long ToUnixTimestamp(this DateTime date)
        {
            // Unspecified inputs are treated as local by ToUniversalTime. Fractional seconds are
            // rounded by Convert.ToInt64, not truncated.
            return Convert.ToInt64((date.ToUniversalTime() - new DateTime(1970, 1, 1)).TotalSeconds);
        }

        /// <summary>
        ///     Takes a datetime and returns it in universal time
        /// </summary>
        /// <param name="date">DateTime to ensure is in UTC</param>
        /// <returns>DateTime with DateTimeKind.Utc</returns>
        public static DateTime EnsureUniversalTime(this DateTime date)
        {
            switch (date.Kind)
            {
                case DateTimeKind.Utc:
                    return date;

                case DateTimeKind.Local:
                    return date.ToUniversalTime();

                default:
                    // An Unspecified value is taken to be UTC already, so its clock time is not
                    // shifted.
                    return DateTime.SpecifyKind(date, DateTimeKind.Utc);
            }
        }
    }
}
