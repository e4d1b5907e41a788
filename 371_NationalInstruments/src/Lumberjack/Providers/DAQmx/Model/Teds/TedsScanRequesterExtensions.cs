using System;
using System.Globalization;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Teds
{
    /// <summary>
    /// Provides extension methods for TEDS related logic that depends on properties
    /// from <see cref="ITedsScanRequester"/>.
    /// </summary>
    public static class TedsScanRequesterExtensions
    {
        /// <summary>
        /// Provides a localized prettified name of the timestamp
        /// as just a formatted string.
        /// </summary>
        public static string GetFormattedLastScanTimestamp(this ITedsScanRequester tedsScanRequester)
        {
            DateTime lastScanTimestamp = tedsScanRequester.LastTedsScanTimestamp;
            string lastScanTimestampFormatted =
                lastScanTimestamp.ToLocalTime().ToString(DateTimeFormatInfo.CurrentInfo)
                ;
            // The label and the timestamp are on separate lines.
            return LocalizedStrings.TimestampLastTedsScan + "\r\n" + lastScanTimestampFormatted;
        }
    }
}
