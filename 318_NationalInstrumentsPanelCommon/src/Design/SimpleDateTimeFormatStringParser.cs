/*
 * Splits a simple date and time format string, such as one built by
 * SimpleDateTimeFormatStringBuilder, back into its parts. The constructor runs one regular
 * expression match and keeps it. Each string property then returns the trimmed value of one named
 * group, or an empty string when that group took no part in the match. The boolean and count
 * properties are derived from those strings. A null or empty input is parsed as the system date
 * marker, a space, then the system time marker.
 */
using System;
using System.Text.RegularExpressions;
using System.Linq;

namespace NationalInstruments.PanelCommon.Design
{
    internal sealed class SimpleDateTimeFormatStringParser
    {
        // matches the system date special character
        private const string _systemDateFormatPattern = @"(?<" + _systemDateName + @">#[dDmMyY])";

        // matches the system time special character
        private const string _systemTimeFormatPattern = @"(?<" + _systemTimeName + @">#[tT])";

        // matches hours, seconds, minutes, decimal seconds, and AMPM designator special characters
        private const string _customTimeFormatPattern =
                @"(?<" + _customTimeName + @">"
                // match any repeating hour/minute/second/decimal/designator member grouping
                + @"(?>" +
                    // when using relative time -- {ex. d.hh:mm:ss} (duration is d days, hh hours, mm min, ss seconds)
                    @"(?<RDays>[d]{1})\\?\.|" +
                    // hours
                    @"(?<" + _hoursName + @">[hH]{1,2})|" +
                    // minutes
                    @"\\?:(?<" + _minutesName + @">m{2})|" +
                    // seconds
                    @"\\?:(?<" + _secondsName + @">s{1,2})|" +
                    // decimal seconds
                    @"\\?\.(?<" + _fractionalSecondsName + @">f{1,7})\b|" +
                    // AMPM designator
                    @"\s*(?<" + _amPmDesignatorName + @">tt)" +
                @"){1,5}" + // min of 1, max of 5 entries (e.g. hh:mm:ss.ff tt)
            @")";

        // matches either a custom time or a system time
        private const string _timeFormatPattern =
            @"(?<" + _timeName + @">" + _customTimeFormatPattern + @"|" + _systemTimeFormatPattern + @")";

        // matches days, month, and year special characters
        private const string
            _customDateFormatPattern =
                @"(?<" + _customDateName + @">"
                // match any repeating days/month/year member grouping seperated by /.
                + @"(?>"
                    // Day
                    + @"\\?\/?(?<" + _dayName + @">d{2})|"
                    // Month
                    + @"\\?\/?(?<" + _monthName + @">M{2})|"
                    // Year
                    + @"\\?\/(?<" + _yearName + @">y{2,4})" +
                "){2,3}" + // min of 2, max of 3 entries (e.g. dd/MM OR dd/MM/yy)
            @")";

        // matches either a custom date or a system date
        private const string _dateFormatPattern =
            @"(?<" + _dateName + @">" + _customDateFormatPattern + @"|" + _systemDateFormatPattern + @")";

        /// <summary>
        /// The pattern repeats a unit twice. Each unit starts with either a date plus one optional
        /// whitespace, or the string start. An optional time and an optional newline follow.
        /// Because ^ only matches at the start, one unit can be empty. This accepts the builder's
        /// Absolute layout "HH:mm\ndd/MM/yyyy" as well as "dd/MM/yyyy HH:mm". A custom time takes
        /// one to five atomic items, so "hh:mm:ss.fff tt" uses all five. A custom date needs two or
        /// three items, and the year must follow a slash.
        /// </summary>
        private const string _simpleDateTimeFormatPattern = @"("
            // an optional date followed by an optional time
            + @"(" + _dateFormatPattern + @"\s?|^)" + _timeFormatPattern + @"?" +
            @"\n?){2}" // new line is optional 1 or 2 times
        ;
        /// <summary>
        /// The regex is built once and shared by every instance. The group names below are consts,
        /// so the patterns above can use them.
        /// </summary>
        private static readonly Regex _simpleDateTimeFormatRegex = new Regex(
            _simpleDateTimeFormatPattern);

        /// <summary>
        /// These names appear both inside the pattern and as lookup keys in the getters, so a
        /// rename must change both together.
        /// </summary>
        private const string _dateName = "Date";
        private const string _customDateName = "CustomDate";
        private const string _systemDateName = "SystemDate";
        private const string _timeName = "Time";
        private const string _customTimeName = "CustomTime";
        private const string _systemTimeName = "SystemTime";
        private const string _monthName = "Month";
        private const string _dayName = "Day";
        private const string _yearName = "Year";
        private const string _hoursName = "Hours";
        private const string _minutesName = "Minutes";
        private const string _secondsName = "Seconds";
        private const string _fractionalSecondsName = "FractionalSeconds";
        private const string _amPmDesignatorName = "AMPMDesignator";

        /// <summary>
        /// Set by the constructor and read by every property.
        /// </summary>
        private Match _match;
        private bool _isEmptyFormat;
        private string _formatString;

        public SimpleDateTimeFormatStringParser(string formatString)
        {
            ParseDateTimeFormatString(formatString);
        }

        public string FormatString
        {
            get { return _formatString; }
        }

        public string Date
        {
            get { return GetGroupOrEmptyString(_dateName); }
        }

        public string CustomDate
        {
            get { return GetGroupOrEmptyString(_customDateName); }
        }

        public string SystemDate
        {
            get { return GetGroupOrEmptyString(_systemDateName); }
        }

        public string Month
        {
            get { return GetGroupOrEmptyString(_monthName); }
        }

        public string Day
        {
            get { return GetGroupOrEmptyString(_dayName); }
        }

        public string Year
        {
            get { return GetGroupOrEmptyString(_yearName); }
        }

        /// <summary>
        /// Counts the captured y characters: "yy" gives 2 and a format without a year gives 0,
        /// matching the scale of the builder's YearDigits.
        /// </summary>
        public int YearDigits
        {
            get { return Year.Length; }
        }

        public bool IncludesDate
        {
            get { return _isEmptyFormat || !string.IsNullOrEmpty(Date); }
        }

        /// <summary>
        /// Compares where the Day and Month captures start. For "dd/MM", Day is at 0 and Month at
        /// 3, so the result is true; "MM/dd" gives false. A group that did not match reports index
        /// 0, so a format with neither group gives false.
        /// </summary>
        public bool IsDayBeforeMonth
        {
            get
            {
                int monthIndex = _match!.Groups[_monthName].Index;
                return _match.Groups[_dayName].Index < monthIndex;
            }
        }

        public bool UsesSystemDate
        {
            get { return _isEmptyFormat || !string.IsNullOrEmpty(SystemDate); }
        }

        public string Time
        {
            get { return GetGroupOrEmptyString(_timeName); }
        }

        public string CustomTime
        {
            get { return GetGroupOrEmptyString(_customTimeName); }
        }

        public string SystemTime
        {
            get { return GetGroupOrEmptyString(_systemTimeName); }
        }

        public string Hours
        {
            get { return GetGroupOrEmptyString(_hoursName); }
        }

        public string Minutes
        {
            get { return GetGroupOrEmptyString(_minutesName); }
        }

        public string Seconds
        {
            get { return GetGroupOrEmptyString(_secondsName); }
        }

        public string FractionalSeconds
        {
            get { return GetGroupOrEmptyString(_fractionalSecondsName); }
        }

        public string AMPMDesignator
        {
            get { return GetGroupOrEmptyString(_amPmDesignatorName); }
        }

        public bool IncludesTime
        {
            get { return _isEmptyFormat || !string.IsNullOrEmpty(Time); }
        }

        /// <summary>
        /// System time gives false. Otherwise the result is true only when every hour character is
        /// H, so "HH" is true and "hh" is false. An empty Hours string also gives true, because All
        /// over no characters is true.
        /// </summary>
        public bool Is24HourTime
        {
            get
            {
                if (UsesSystemTime)
                {
                    return false;
                }
                return Hours.All(c => c == 'H');
            }
        }

        /// <summary>
        /// The f{1,7} in the pattern limits this count to 7.
        /// </summary>
        public int FractionalSecondsDigitCount
        {
            get { return FractionalSeconds.Length; }
        }

        public bool IncludesSeconds
        {
            get { return !string.IsNullOrEmpty(Seconds); }
        }

        public bool UsesSystemTime
        {
            get { return _isEmptyFormat || !string.IsNullOrEmpty(SystemTime); }
        }

        private void ParseDateTimeFormatString(string baseFormatString)
        {
            if (string.IsNullOrEmpty(baseFormatString))
            {
                // With this fallback an empty format matches the SystemDate and SystemTime groups,
                // so UsesSystemDate and UsesSystemTime report true.
                baseFormatString = SimpleDateTimeFormatStringBuilder.SystemDateFormat + " " +
                                   SimpleDateTimeFormatStringBuilder.SystemTimeFormat;
            }
            _formatString = baseFormatString;
            _isEmptyFormat = string.IsNullOrEmpty(baseFormatString);
            // Match returns a Match object even when nothing is recognised; its groups then hold
            // empty values, which the getters return as empty strings.
            _match = _simpleDateTimeFormatRegex.Match(baseFormatString);
        }

        private string GetGroupOrEmptyString(string groupName)
        {
            // Removes whitespace at both ends of the captured text; a group that took no part
            // yields an empty string.
            return _match?.Groups[groupName].Value.Trim() ?? string.Empty;
        }
    }
}
