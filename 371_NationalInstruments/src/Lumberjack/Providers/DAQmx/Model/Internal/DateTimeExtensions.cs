using System;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    /// <summary>
    /// Helpers that treat DateTime.MinValue as a marker for a missing date.
    /// </summary>
    internal static class DateTimeExtensions
    {
        public static DateTime InvalidDateTime
        {
            get
            {
                DateTime invalidDate = DateTime.MinValue;
                // The marker is compared in UTC on both sides; IsValid also matches a MinValue
                // of any Kind directly, since conversion differs by Kind.
                return invalidDate.ToUniversalTime();
            }
        }

        public static bool IsValid(this DateTime dateTime)
        {
            return dateTime != DateTime.MinValue && dateTime.ToUniversalTime() != InvalidDateTime;
        }
    }
}
