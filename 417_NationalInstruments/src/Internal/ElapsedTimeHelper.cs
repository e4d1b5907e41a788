using System;
using System.Text;
using System.Globalization;
using System.ComponentModel;
using System.Text.RegularExpressions;
using NationalInstruments.UI.Internal;

namespace NationalInstruments.Internal
{
    /// <summary>
    /// ElapsedTimeHelper
    /// This is a general utility class to assist with
    /// - parsing a String into a TimeSpan (typically used in a TypeConverter)
    /// - converting a TimeSpan into a String (typically used in a TypeConverter and Formatter)
    /// - parsing a format string to format a TimeSpan
    /// </summary>
    internal static class ElapsedTimeHelper
    {
        #region "ConstantsAndMemberVariables"

        #region TimeSpan constants

        /// <summary>
        /// Each value is a tick count, where one tick is 100 ns; they match the TimeSpan.TicksPer*
        /// constants.
        /// </summary>
        private const long ticksPerTen = 10L;
        private const long ticksPerMillisecond = 10000L;
        private const long ticksPerSecond = 10000000L;
        private const long ticksPerMinute = 600000000L;
        private const long ticksPerHour = 36000000000L;
        private const long ticksPerDay = 864000000000L;
        #endregion

        #region Symbol constants

        private const string DECIMALSEPARATOR = ".";
        private const string TIMESEPARATOR = ":";
        #endregion

        #region Format constants

        /// <summary>
        /// "G" falls into the single-character branch of ToString, so it gets the fixed
        /// days:hh:mm:ss.fffffff layout.
        /// </summary>
        internal const string DefaultFormat = "G";
        /// <summary>
        /// Parse and ToString use this culture when none is given, so the decimal separator
        /// defaults to ".".
        /// </summary>
        internal static readonly CultureInfo DefaultFormatProvider = CultureInfo.InvariantCulture;

        //The following array lists both the unique formatters and the frequently used ones.
        //Unique Formatters - E:d\.hh\:mm\:ss and E:hh\:mm\:ss
        //This is required at design time to identify the format string to which the value should be converted
        internal static readonly string[] DefaultFormatsForDesigners = {"E:d\\.hh\\:mm\\:ss", 
                                                               "E:hh\\:mm\\:ss", 
                                                               "E:mm\\:ss", 
                                                               "E:mm\\m\\ ss\\s",
                                                               "E:ss\\.fff", 
                                                               "E:hh\\h\\ mm\\m\\ ss\\s", 
                                                               "E:d\\ hh\\:mm\\:ss", 
                                                               "G",
                                                               "g", 
                                                               "c", 
                                                               "d\\.hh\\:mm\\:ss",
                                                               "hh\\:mm\\:ss", 
                                                               "mm\\:ss", 
                                                               "mm\\m\\ ss\\s",
                                                               "ss\\.fff", 
                                                               "hh\\h\\ mm\\m\\ ss\\s",
                                                               "d\\ hh\\:mm\\:ss"};
        #endregion

        #region Regular Expression constants

        // capture group names
        private const string DaysGroup = "Days";
        private const string HoursGroup = "Hours";
        private const string MinutesGroup = "Minutes";
        private const string SecondsGroup = "Seconds";
        private const string FractionalSecondsGroup = "FSeconds";
        private const string DHSeperatorGroup = "DHSeperator";
        private const string MinusGroup = "Minus";

        /// <summary>
        /// Every unit group accepts any number of digits, so range checks such as minutes below 60
        /// never happen here.
        /// </summary>
        private static readonly string DAY = string.Format(@"(?<{0}>\d+)", DaysGroup);
        private static readonly string HOUR = string.Format(@"(?<{0}>\d+)", HoursGroup);
        private static readonly string MINUTE = string.Format(@"(?<{0}>\d+)", MinutesGroup);
        private static readonly string SECONDS = string.Format(@"(?<{0}>\d+)", SecondsGroup);
        private static readonly string FRACTIONALSECONDS = string.Format(@"(?<{0}>\d+)", FractionalSecondsGroup);
        /// <summary>
        /// Matches an empty string when no sign is present; later code tests the captured text for
        /// emptiness.
        /// </summary>
        private static readonly string Minus = string.Format(@"(?<{0}>(-)?)", MinusGroup);

        #endregion

        #endregion

        #region Static Methods/Contructor

        #region Time Parsing for TypeConverters.

        /// <summary>
        /// Parses the string and gets the value.
        /// </summary>
        /// <param name="input">The string to parse.</param>
        /// <param name="timeSpan">The timespan value.</param>
        /// <returns>True or false.</returns>
        public static bool TryParse(string input, out TimeSpan timeSpan)
        {
            // Delegates so that null input is rejected and exceptions are swallowed.
            return TryParseInternal(input, DefaultFormatProvider, out timeSpan);
        }

        /// <summary>
        /// Parses the string and gets the value.
        /// </summary>
        /// <param name="input">The string to parse.</param>
        /// <param name="culture">The CultureInfo parameter that needs to be used while parsing the
        /// input string.</param>
        /// <param name="timeSpan">The timespan value.</param>
        /// <returns>True or false.</returns>
        public static bool TryParse(string input, CultureInfo culture, out TimeSpan timeSpan)
        {
            return TryParseInternal(input, culture, out timeSpan);
        }

        /// <summary>
        /// Parses the string and gets the value.
        /// </summary>
        /// <param name="input">The string to parse.</param>
        /// <param name="provider">The CultureInfo parameter that needs to be used while parsing the
        /// input string.</param>
        /// <param name="timeSpan">The timespan value.</param>
        /// <returns>True or false.</returns>
        private static bool TryParseInternal(string input, CultureInfo provider, out TimeSpan timeSpan)
        {
            // The out value is zero whenever the method returns false.
            timeSpan = default(TimeSpan);
            if (input == null || provider == null)
            {
                return false;
            }

            // Any exception from Parse, format errors included, becomes a false return.
            try
            {
                timeSpan = Parse(input, provider);
                return true;
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Parses the string and gets the value.
        /// </summary>
        /// <param name="input">The string to parse.Culture Invariant Info will be used for parsing.</param>
        /// <returns>The parsed value.</returns>
        public static TimeSpan Parse(string input)
        {
            return Parse(input, DefaultFormatProvider);
        }

        /// <summary>
        /// Parses the string and gets the value.
        /// </summary>
        /// <param name="input">The string to parse.</param>
        /// <param name="culture">The CultureInfo parameter that needs to be used while parsing the
        /// input string.</param>
        /// <returns>The parsed value.</returns>
        public static TimeSpan Parse(string input, CultureInfo culture)
        {
            // A null input throws here, because only the TryParse path checks for null.
            input = input.Trim();

            // dividing into various parts as constants               
            string decSeparator = @"\" + culture.NumberFormat.NumberDecimalSeparator;
            // A day/hour separator of ":" is also allowed, which makes "d:hh:mm" ambiguous with
            // "hh:mm:ss"; the swap further down resolves it.
            string DHSeparator = @"(?<" + DHSeperatorGroup + @">((" + decSeparator + ")|(\\:)))";
            // Accepts a bare day count ("5"), or [-][d(.|:)]h:m[:s[.f]]; the pattern is anchored
            // so trailing text fails.
            string ticks = @"^" + Minus + DAY + @"$|^" + Minus + @"(" + DAY + DHSeparator + @")?" + HOUR + @"\:" + MINUTE + @"(\:" + SECONDS + @"(" + decSeparator + FRACTIONALSECONDS + @")?)?$";

            // The pattern depends on the culture's decimal separator, so the Regex is built on
            // every call.
            Regex regex = new Regex(ticks);
            Match match = regex.Match(input);
            if (match.Success)
            {
                // Default hardcoding of capture group names as we use the same names for
                // Days,Hours,Minutes,Seconds and FSeconds
                string days = match.Groups[DaysGroup].Value;
                string hours = match.Groups[HoursGroup].Value;
                string minutes = match.Groups[MinutesGroup].Value;
                string seconds = match.Groups[SecondsGroup].Value;
                // Joins seconds and fraction into one culture-formatted number, e.g. "12" and "5"
                // become "12.5"; missing parts become "0".
                string fraction = (!string.Empty.Equals(match.Groups[SecondsGroup].Value) ? match.Groups[SecondsGroup].Value : "0") + culture.NumberFormat.NumberDecimalSeparator + (!string.Empty.Equals(match.Groups[FractionalSecondsGroup].Value) ? match.Groups[FractionalSecondsGroup].Value : "0");

                string dhSeperator = match.Groups[DHSeperatorGroup].Value;
                string minus = match.Groups[MinusGroup].Value;

                long day = 0;
                long hour = 0;
                long minute = 0;
                double second = 0.0;

                // try to parse
                Int64.TryParse(days, out day);
                Int64.TryParse(hours, out hour);
                Int64.TryParse(minutes, out minute);
                // The return values are ignored; a failed parse or an Int64 overflow of a digit
                // group leaves the value at zero.
                double.TryParse(fraction, NumberStyles.Number, culture, out second);

                // swap values when hours:mm:ss or hh:mm format is used, 
                if (":" == dhSeperator && string.Empty.Equals(seconds))
                {
                    // "1:2:3" matches as day 1, hour 2, minute 3 and is shifted to 1 h 2 min 3 s.
                    // The cast truncates nothing, because minute is already whole.
                    second = (long)minute;
                    minute = hour;
                    hour = day;
                    day = 0;
                }

                // get ticks for displayed time
                long ticksint = day * ticksPerDay + hour * ticksPerHour + minute * ticksPerMinute + (long)(second * ticksPerSecond);

                // convert to negative ticks if time span is negative
                if (!string.Empty.Equals(minus))
                {
                    // The sign applies to the whole span, so "-1:30" is -1 h 30 min, not -1 h + 30
                    // min.
                    ticksint = -ticksint;
                }
                return new TimeSpan(ticksint);
            }
            else
            {
                // A format that does not match the pattern is the only failure this method throws
                // on.
                throw ExceptionBuilder.InvalidFormatToConvertFrom();
            }
        }

        #endregion

        #region Time Parsing/Conversion for Formatters.

        /// <summary>
        /// Converts the value according to the format string.
        /// </summary>
        /// <param name="timeSpan">The timespan value.</param>
        /// <param name="format">The format string.</param>
        /// <returns>The converted value.</returns>
        public static string ToString(TimeSpan timeSpan, string format)
        {
            return ToString(timeSpan, format, DefaultFormatProvider);
        }

        /// <summary>
        /// Converts the value according to the format string.
        /// </summary>
        /// <param name="timeSpan">The timespan value.</param>
        /// <param name="format">The format string.</param>
        /// <param name="provider">The CultureInfo parameter that needs to be used while formatting the
        /// output string.</param>
        /// <returns>The converted value.</returns>
        public static string ToString(TimeSpan timeSpan, string format, CultureInfo provider)
        {
            if (provider == null)
            {
                provider = DefaultFormatProvider;
            }
            if (string.IsNullOrEmpty(format))
            {
                // With an empty format the TimeSpan default is used, and provider is ignored.
                return timeSpan.ToString();
            }

            StringBuilder formattedString = new StringBuilder();

            long ticksTemp = timeSpan.Ticks;
            TimeSpan newSpan = timeSpan;

            // Formatting works on the absolute value and the sign is written once in front.
            // TimeSpan.MinValue cannot be negated and throws here.
            if (ticksTemp < 0)
            {
                ticksTemp = -ticksTemp;
                formattedString.Append("-");
                newSpan = new TimeSpan(-timeSpan.Ticks);
            }

            // If its c, G or g, then handle it separately
            if (format.Length == 1)
            {
                if (format[0] == 'c')
                {
                    // Only 'c', 'G' and 'g' are valid single-character formats; anything else
                    // throws.
                    BuildStandardLowerCaseCFormat(newSpan, provider, formattedString);
                }
                else if (format[0] == 'G')
                {
                    BuildStandardUpperCaseGFormat(newSpan, provider, formattedString);
                }
                else if (format[0] == 'g')
                {
                    BuildStandardLowerCaseGFormat(newSpan, provider, formattedString);
                }
                else
                {
                    throw ExceptionBuilder.InvalidFormatToConvertFrom();
                }
            }
            // Handle other formatting where we always update case by case
            else
            {
                // if the format type is not 'E:' we are compatible to .Net behavior for formatting conversion
                if (format[0] != 'E')
                {
                    // A format that does not start with 'E' is treated as a custom .NET-style
                    // TimeSpan format with per-unit components.
                    FormatStringLimitedTimeInfo(format, provider, newSpan, formattedString);
                }
                // Extended Formatting
                else if (format[0] == 'E' && format[1] == ':')
                {
                    // "E:" formats show the largest unit in the format as a cumulative total; see
                    // FormatStringCompleteTimeInfo.
                    FormatStringCompleteTimeInfo(format, provider, newSpan, formattedString);
                }
                else
                {
                    throw ExceptionBuilder.InvalidFormatToConvertFrom();
                }
            }

            return formattedString.ToString();
        }

        /// <summary>
        /// Builds the Standard Format "G" for the timespan.
        /// </summary>
        /// <param name="span">The timespan used for formatting</param>
        /// <param name="provider">The CultureInfo parameter that needs to be used while formatting the output string</param>
        /// <param name="formattedStringBuilder">The string builder that has to be updated with the formatted string</param>
        internal static void BuildStandardUpperCaseGFormat(TimeSpan span, CultureInfo provider, StringBuilder formattedStringBuilder)
        {
            // Days always appear, even when zero, e.g. 90 s becomes "0:00:01:30.0000000".
            formattedStringBuilder.Append(span.Days.ToString());
            formattedStringBuilder.Append(TIMESEPARATOR);

            formattedStringBuilder.Append(span.Hours.ToString("D2"));
            formattedStringBuilder.Append(TIMESEPARATOR);

            formattedStringBuilder.Append(span.Minutes.ToString("D2"));
            formattedStringBuilder.Append(TIMESEPARATOR);

            formattedStringBuilder.Append(span.Seconds.ToString("D2"));
            // Culture-specific here, unlike the 'c' layout, which always uses ".".
            formattedStringBuilder.Append(provider.NumberFormat.NumberDecimalSeparator);

            //forcefully append with the beginning 0s and the size as 7 always
            formattedStringBuilder.Append((span.Ticks % ticksPerSecond).ToString("D7"));
        }

        /// <summary>
        /// Writes up to 'digits' leading digits of a 7-digit tick fraction, e.g. 5000000 with 3
        /// digits gives "500". When trimZeroes is false, output stops as soon as the remainder is
        /// zero, so trailing zeros are dropped. aNumber must be below 10,000,000.
        /// </summary>
        private static string FormatLongWithBoundedDigits(long aNumber, int digits, bool trimZeroes)
        {
            StringBuilder end = new StringBuilder();
            long remainingPart = aNumber;
            long divisionValue = 1000000;
            int val = 0;
            while (digits-- > 0)
            {
                val = (int)(remainingPart / divisionValue);
                end.Append(val);
                remainingPart = remainingPart % divisionValue;
                if (!trimZeroes)
                {
                    if (remainingPart == 0)
                    {
                        break;
                    }
                }
                divisionValue = divisionValue / 10;
            }
            return end.ToString();
        }

        /// <summary>
        /// Builds the Standard Format "g" for the timespan.
        /// </summary>
        /// <param name="span">The timespan used for formatting</param>
        /// <param name="provider">The CultureInfo parameter that needs to be used while formatting the output string</param>
        /// <param name="formattedStringBuilder">The string builder that has to be updated with the formatted string</param>
        internal static void BuildStandardLowerCaseGFormat(TimeSpan span, CultureInfo provider, StringBuilder formattedStringBuilder)
        {
            // Days are left out when zero, e.g. 90 s becomes "0:01:30"; days and hours are not
            // zero-padded.
            if (span.Days > 0)
            {
                formattedStringBuilder.Append(span.Days.ToString());
                formattedStringBuilder.Append(TIMESEPARATOR);
            }

            formattedStringBuilder.Append(span.Hours.ToString());
            formattedStringBuilder.Append(TIMESEPARATOR);

            formattedStringBuilder.Append(span.Minutes.ToString("D2"));
            formattedStringBuilder.Append(TIMESEPARATOR);

            formattedStringBuilder.Append(span.Seconds.ToString("D2"));

            long fraction = span.Ticks % ticksPerSecond;
            if (fraction > 0)
            {
                formattedStringBuilder.Append(provider.NumberFormat.NumberDecimalSeparator);
                // trim zeroes at the end
                formattedStringBuilder.Append(FormatLongWithBoundedDigits(fraction, 7, false));
            }
        }

        /// <summary>
        /// Builds the Standard Format "c" for the timespan.
        /// </summary>
        /// <param name="span">The timespan used for formatting</param>
        /// <param name="provider">The CultureInfo parameter that needs to be used while formatting the output string</param>
        /// <param name="formattedStringBuilder">The string builder that has to be updated with the formatted string</param>
        internal static void BuildStandardLowerCaseCFormat(TimeSpan span, CultureInfo provider, StringBuilder formattedStringBuilder)
        {
            // Day and time are separated by "." here, with the invariant separator whatever the
            // provider.
            if (span.Days > 0)
            {
                formattedStringBuilder.Append(span.Days.ToString());
                formattedStringBuilder.Append(DECIMALSEPARATOR);
            }

            formattedStringBuilder.Append(span.Hours.ToString("D2"));
            formattedStringBuilder.Append(TIMESEPARATOR);

            formattedStringBuilder.Append(span.Minutes.ToString("D2"));
            formattedStringBuilder.Append(TIMESEPARATOR);

            formattedStringBuilder.Append(span.Seconds.ToString("D2"));

            long fraction = span.Ticks % ticksPerSecond;
            if (fraction > 0)
            {
                formattedStringBuilder.Append(DECIMALSEPARATOR);
                // Seven digits give full tick precision, e.g. 0.5 s becomes ".5000000".
                formattedStringBuilder.Append(fraction.ToString("D7")); // This preserves
                //the leading zeros
            }
        }

        /// <summary>
        /// Formats the given string 
        /// </summary>
        internal static void FormatStringLimitedTimeInfo(string format, CultureInfo provider, TimeSpan span, StringBuilder formattedString)
        {
            //We dont allow more than specified here
            int maxDayDigits = 8;
            int maxFractionalDigits = 7;
            // Initialize the temporary variables
            long days = span.Days;
            long hours = span.Hours;
            long minutes = span.Minutes;
            long seconds = span.Seconds;
            // The fractional part of the second in ticks (0 to 9,999,999), not hundredths.
            long hecto = span.Ticks % ticksPerSecond;

            int i = 0;              // Loop variable for for loop
            int j = 0;              // Loop variable for index of earlier occurence of the formatter
            int count = 0;          // Number of times the formatter has occurred
            // Set after each unit specifier; the next character must then be a backslash escape,
            // so adjacent specifiers like "hhmm" are rejected.
            bool literalFormat = false; //This tells whether the formatString is a literal format ex. \h or its a formatstring ex. hh

            // Loop till end of format string is encountered
            for (i = 0; i < format.Length; )
            {
                j = i;
                if (literalFormat == true && format[i] != '\\')
                {
                    throw ExceptionBuilder.InvalidFormatToConvertFrom();
                }
                switch (format[i])
                {
                    case '\\':
                        // A trailing lone backslash throws IndexOutOfRangeException instead of the
                        // format exception.
                        formattedString.Append(format[i + 1]);
                        literalFormat = false;
                        i += 2;
                        break;

                    case 'd':
                        ++i;
                        for (; i < format.Length && format[i] == 'd'; ++i)
                        {
                            // Empty For Loop
                        }
                        // Number of times the formatter has occurred
                        count = i - j;
                        // number of days has 8 characters as its maximum
                        if (count > maxDayDigits)
                        {
                            throw ExceptionBuilder.InvalidFormatToConvertFrom();
                        }
                        literalFormat = true;
                        // The digit count sets the minimum width, e.g. "ddd" with 5 days gives
                        // "005".
                        formattedString.Append(days.ToString("D" + count));
                        break;

                    case 'h':
                        if (i + 1 < format.Length && format[i + 1] == 'h')
                        {
                            formattedString.Append(hours.ToString("D2"));
                            i += 2;
                        }
                        else
                        {
                            formattedString.Append(hours);
                            i += 1;
                        }
                        literalFormat = true;
                        break;

                    case 'm':
                        if (i + 1 < format.Length && format[i + 1] == 'm')
                        {
                            formattedString.Append(minutes.ToString("D2"));
                            i += 2;
                        }
                        else
                        {
                            formattedString.Append(minutes);
                            i += 1;
                        }
                        literalFormat = true;
                        break;

                    case 's':
                        if (i + 1 < format.Length && format[i + 1] == 's')
                        {
                            formattedString.Append(seconds.ToString("D2"));
                            i += 2;
                        }
                        else
                        {
                            formattedString.Append(seconds);
                            i += 1;
                        }
                        literalFormat = true;
                        break;

                    case 'f':
                        ++i;
                        for (; i < format.Length && format[i] == 'f'; ++i) ;
                        // number of times the format has occurred
                        count = i - j;
                        // fraction in seconds has 7 digits
                        if (count > maxFractionalDigits)
                        {
                            throw ExceptionBuilder.InvalidFormatToConvertFrom();
                        }
                        // trimZeroes true keeps exactly 'count' digits, e.g. "ff" with 0.05 s
                        // gives "05".
                        formattedString.Append(FormatLongWithBoundedDigits(hecto, count, true));
                        literalFormat = true;
                        break;

                    default:
                        throw ExceptionBuilder.InvalidFormatToConvertFrom();
                }
            }
        }
        /// <summary>
        /// Formats the given string completely, for the specified "E:" format formatting
        /// </summary>
        internal static void FormatStringCompleteTimeInfo(string format, CultureInfo provider, TimeSpan span, StringBuilder formattedString)
        {
            //We dont allow more than specified here
            int maxDayDigits = 8;
            int maxFractionalDigits = 7;

            TimeUnit previousType = TimeUnit.Default;
            TimeUnit currentType = TimeUnit.Default;
            TimeUnit cumValue = TimeUnit.Default;

            // Initialize the temporary variables
            long days = span.Days;
            long hours = span.Hours;
            long minutes = span.Minutes;
            long seconds = span.Seconds;
            long hecto = span.Ticks % ticksPerSecond;

            // Totals are truncated toward zero. The span is already non-negative, so this equals
            // floor.
            long cumHours = (long)span.TotalHours;
            long cumMinutes = (long)span.TotalMinutes;
            long cumSeconds = (long)span.TotalSeconds;
            // Cumulative 'f' is counted in milliseconds, not in 'count' fraction digits.
            long cumFractionalSeconds = (long)span.TotalMilliseconds;

            //>0  ---> the formatter has occured
            //-1  ---> the formatter has never occured
            int formatIndex = -1;

            //The largest unit that occurs in the format string is displayed cumulatively
            if ((formatIndex = format.IndexOf('d')) >= 0)
            {
                if (formatIndex > 0 && format[formatIndex - 1] != '\\')
                {
                    cumValue = TimeUnit.Day;
                }
            }
            else if ((formatIndex = format.IndexOf('h')) >= 0)
            {
                if (formatIndex > 0 && format[formatIndex - 1] != '\\')
                {
                    cumValue = TimeUnit.Hour;
                }
            }
            else if ((formatIndex = format.IndexOf('m')) >= 0)
            {
                if (formatIndex > 0 && format[formatIndex - 1] != '\\')
                {
                    cumValue = TimeUnit.Minute;
                }
            }
            else if ((formatIndex = format.IndexOf('s')) >= 0)
            {
                if (formatIndex > 0 && format[formatIndex - 1] != '\\')
                {
                    cumValue = TimeUnit.Second;
                }
            }
            else if (((formatIndex = format.IndexOf('f')) >= 0) && formatIndex > 0 && format[formatIndex - 1] != '\\')
            {
                formatIndex = format.IndexOf('f');
                if (formatIndex > 0 && format[formatIndex - 1] != '\\')
                {
                    cumValue = TimeUnit.FractionalSeconds;
                }
            }

            int i = 0;              // Loop variable for for loop
            int j = 0;              // Loop variable for index of earlier occurence of the formatter
            int count = 0;          // Number of times the formatter has occurred

            // If the format id E:, we skip the first two letters
            if (format[i] == 'E')
            {
                i += 2;
            }

            // Loop till end of format string is encountered
            for (; i < format.Length;)
            {
                j = i;

                // This identifies whether the default format is the same as formatted format (For instance duratio of T hours, can be displayed compleletly in terms of T hours)
                // Other example is duration of d days can be displayed completely in terms of d days.
                // Similarly durations of T. minutes can be displayed completely as T minutes etc

                previousType = currentType;
                switch (format[i])
                {
                    case '\\':
                        formattedString.Append(format[i + 1]);
                        i += 2;
                        currentType = TimeUnit.Default;
                        break;

                    case 'd':
                        ++i;
                        for (; i < format.Length && format[i] == 'd'; ++i) ;
                        // Number of times the formatter has occurred
                        count = i - j;
                        // number of days has 8 characters as its maximum
                        if (count > maxDayDigits || previousType != TimeUnit.Default)
                        {
                            throw ExceptionBuilder.InvalidFormatToConvertFrom();
                        }
                        formattedString.Append(days.ToString("D" + count));
                        currentType = TimeUnit.Day;
                        break;

                    case 'h':
                        if (previousType != TimeUnit.Default)
                        {
                            throw ExceptionBuilder.InvalidFormatToConvertFrom();
                        }
                        if (i + 1 < format.Length && format[i + 1] == 'h')
                        {
                            // With cumulative hours, e.g. 1 day 2 h in "E:hh\:mm" gives "26:00".
                            if (cumValue == TimeUnit.Hour)
                            {
                                formattedString.Append(cumHours.ToString("D2"));
                            }
                            else
                            {
                                formattedString.Append(hours.ToString("D2"));
                            }
                            i += 2;
                        }
                        else
                        {
                            if (cumValue == TimeUnit.Hour)
                            {
                                formattedString.Append(cumHours);
                            }
                            else
                            {
                                formattedString.Append(hours);
                            }
                            i += 1;
                        }
                        currentType = TimeUnit.Hour;
                        break;

                    case 'm':
                        if (previousType != TimeUnit.Default)
                        {
                            throw ExceptionBuilder.InvalidFormatToConvertFrom();
                        }
                        if (i + 1 < format.Length && format[i + 1] == 'm')
                        {
                            if (cumValue == TimeUnit.Minute)
                            {
                                formattedString.Append(cumMinutes.ToString("D2"));
                            }
                            else
                            {
                                formattedString.Append(minutes.ToString("D2"));
                            }
                            i += 2;
                        }
                        else
                        {
                            if (cumValue == TimeUnit.Minute)
                            {
                                formattedString.Append(cumMinutes);
                            }
                            else
                            {
                                formattedString.Append(minutes);
                            }
                            i += 1;
                        }
                        currentType = TimeUnit.Minute;
                        break;

                    case 's':
                        if (previousType != TimeUnit.Default)
                        {
                            throw ExceptionBuilder.InvalidFormatToConvertFrom();
                        }
                        if (i + 1 < format.Length && format[i + 1] == 's')
                        {
                            if (cumValue == TimeUnit.Second)
                            {
                                formattedString.Append(cumSeconds.ToString("D2"));
                            }
                            else
                            {
                                formattedString.Append(seconds.ToString("D2"));
                            }
                            i += 2;
                        }
                        else
                        {
                            if (cumValue == TimeUnit.Second)
                            {
                                formattedString.Append(cumSeconds);
                            }
                            else
                            {
                                formattedString.Append(seconds);
                            }
                            i += 1;
                        }
                        currentType = TimeUnit.Second;
                        break;

                    case 'f':
                        ++i;
                        for (; i < format.Length && format[i] == 'f'; ++i) ;
                        // Number of times the format has occurred
                        count = i - j;
                        // fraction in seconds has 7 digits
                        if (count > maxFractionalDigits || previousType != TimeUnit.Default)
                        {
                            throw ExceptionBuilder.InvalidFormatToConvertFrom();
                        }
                        if (cumValue == TimeUnit.FractionalSeconds)
                        {
                            formattedString.Append(cumFractionalSeconds.ToString("D" + count));
                        }
                        else
                        {
                            long remFractionalSeconds = hecto;
                            long divisionValue = 1000000;
                            // Truncates to 'count' leading digits without rounding, e.g. 0.1234567
                            // s with "fff" gives "123".
                            while (count-- > 0)
                            {
                                int val = (int)(remFractionalSeconds / divisionValue);
                                remFractionalSeconds = remFractionalSeconds % divisionValue;
                                divisionValue = divisionValue / 10;
                                formattedString.Append(val);
                            }
                        }
                        currentType = TimeUnit.FractionalSeconds;
                        break;

                    default:
                        throw ExceptionBuilder.InvalidFormatToConvertFrom();

                }
            }
        }

        #endregion Conversion for Formatters

        #endregion

        /// <summary>
        /// The ordering values follow the unit size. Default marks a literal or the start of the
        /// format.
        /// </summary>
        private enum TimeUnit
        {
            Default = 0,
            FractionalSeconds = 7,
            Second = 8,
            Minute = 9,
            Hour = 10,
            Day = 11
        }
    }
}
