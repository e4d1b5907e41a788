/*
 * Builds a custom date and time format string from the editor's options;
 * SimpleDateTimeFormatStringParser in this namespace reads such strings back into parts. Callers
 * set the properties first, then call GetFormatString with a mode. It builds the date part and the
 * time part separately and joins them according to that mode. For example, day-month-year with 4
 * year digits, 24-hour time, hours and minutes, in Regular mode gives "dd/MM/yyyy HH:mm".
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Text;
using NationalInstruments.Core;
using NationalInstruments.PanelCommon.Resources;
using NationalInstruments.PanelCommon.SourceModel;

namespace NationalInstruments.PanelCommon.Design
{
    internal sealed class SimpleDateTimeFormatStringBuilder
    {
        private const char DecimalSeparator = '.';
        private const char TimeSeparator = ':';
        private const char DateSeparator = '/';
        /// <summary>
        /// Whenever the option for that part is System, the part is returned as this marker and is
        /// not built. The parser also substitutes these two markers for a null or empty format.
        /// </summary>
        public static readonly string SystemTimeFormat = "#T";
        public static readonly string SystemDateFormat = "#d";

        public bool IncludeDate { get; set; }
        public EditTimeValueFormatterDateOption DateOption { get; set; }
        public int YearDigits { get; set; }

        public bool IncludeTime { get; set; }
        public EditTimeValueFormatterTimeOption TimeOption { get; set; }
        public int FractionalSeconds { get; set; }
        public bool Is24Hour { get; set; }

        public string GetFormatString(SMTimeValueFormatterMode mode)
        {
            string dateFormatString;
            string timeFormatString;
            var dateTimeStringFormat = "";
            if ((IncludeDate && (DateOption == EditTimeValueFormatterDateOption.System)) &&
               (IncludeTime && (TimeOption == EditTimeValueFormatterTimeOption.System)))
            {
                dateFormatString = SystemDateFormat;
                timeFormatString = SystemTimeFormat;
            }
            else
            {
                dateFormatString = BuildDateString();
                timeFormatString = BuildTimeString(mode);
            }

            // Absolute puts the time on the first line and the date on the second. Relative keeps
            // only the time. Regular, or any other value, puts the date then the time on one line.
            switch (mode)
            {
                case SMTimeValueFormatterMode.Absolute:
                    dateTimeStringFormat = "{1}\n{0}"; 
                    break;
                case SMTimeValueFormatterMode.Relative:
                    dateTimeStringFormat = "{1}";
                    break;
                case SMTimeValueFormatterMode.Regular:
                default: // show in regular format
                    dateTimeStringFormat = "{0} {1}";
                    break;
            }
            // Trim removes the joining space or newline when one part is empty. For example,
            // Regular with no date formats to " HH:mm" and returns "HH:mm".
            return string.Format(CultureInfo.InvariantCulture, dateTimeStringFormat, dateFormatString, timeFormatString).Trim();
        }

        private string BuildDateString()
        {
            if (!IncludeDate)
            {
                return string.Empty;
            }
            if (DateOption == EditTimeValueFormatterDateOption.System)
            {
                return SystemDateFormat;
            }

            var sb = new StringBuilder();
            if (DateOption == EditTimeValueFormatterDateOption.DayMonthYear)
            {
                sb.Append("dd" + DateSeparator + "MM");
            }
            else
            {
                sb.Append("MM" + DateSeparator + "dd");
            }

            // A YearDigits of zero or less leaves out the year; 2 gives "dd/MM/yy" or "MM/dd/yy".
            if (YearDigits > 0)
            {
                sb.Append('/');
                sb.Append('y', YearDigits);
            }

            return sb.ToString();
        }

        private string BuildTimeString(SMTimeValueFormatterMode mode)
        {
            if (!IncludeTime)
            {
                return string.Empty;
            }
            if (TimeOption == EditTimeValueFormatterTimeOption.System)
            {
                return SystemTimeFormat;
            }

            var sb = new StringBuilder();
            // Relative durations get a leading day count, so 24-hour hours and minutes in Relative
            // mode build "d.HH:mm".
            if (mode == SMTimeValueFormatterMode.Relative)
            {
                sb.Append('d');
                sb.Append(DecimalSeparator);
            }

            var hourSpecifier = Is24Hour ? "HH" : "hh";

            sb.Append(hourSpecifier);
            sb.Append(TimeSeparator);
            sb.Append("mm");

            var includeSeconds = TimeOption == EditTimeValueFormatterTimeOption.HoursMinutesSeconds;
            if (includeSeconds)
            {
                sb.Append(TimeSeparator);
                sb.Append("ss");
            }

            // Fractional digits only follow seconds, so FractionalSeconds has no effect with hours
            // and minutes alone; HoursMinutesSeconds with 3 ends in "ss.fff".
            var includeFractionalSeconds = includeSeconds && FractionalSeconds > 0;
            if (includeFractionalSeconds)
            {
                sb.Append(DecimalSeparator);
                sb.Append('f', FractionalSeconds);
            }

            // A 12-hour time in Absolute or Regular mode is inserted as argument {0} into the
            // localized TwelveHourTimeFormat. A Relative time is returned as built.
            if (!Is24Hour && mode != SMTimeValueFormatterMode.Relative)
            {
                return string.Format(CultureInfo.InvariantCulture, LocalizedStrings.TwelveHourTimeFormat, sb.ToString());
            }
            return sb.ToString();
        }
    }
}
