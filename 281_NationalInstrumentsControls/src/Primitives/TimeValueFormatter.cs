namespace NationalInstruments.Controls.Primitives
{
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using System.Windows;
    using NationalInstruments;
    using NationalInstruments.Common;
    using NationalInstruments.Controls;
    using NationalInstruments.Controls.Converters;
    using NationalInstruments.Controls.Internal;

    /// <summary>
    /// Formats a numeric value representing a portion of a day.
    /// </summary>
    [TypeConverter(typeof(TimeValueFormatterConverter))]
    public class TimeValueFormatter : ValueFormatter
    {
        /// <summary>
        /// Replacement-control character, identifies non-format text letters.
        /// </summary>
        public const char ExpansionCharacter = '#';

        /// <summary>
        /// Identifies the <see cref="Format" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty FormatProperty =
            DependencyProperty.Register("Format",
                                        typeof(string),
                                        typeof(TimeValueFormatter),
                                        new PropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="DateAndTimeSeparator" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty DateAndTimeSeparatorProperty =
            DependencyProperty.Register("DateAndTimeSeparator",
                                        typeof(string),
                                        typeof(TimeValueFormatter),
                                        new PropertyMetadata(" "));

        /// <summary>
        /// Identifies the <see cref="FractionalSeconds" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty FractionalSecondsProperty =
            DependencyProperty.Register("FractionalSeconds",
                                        typeof(int),
                                        typeof(TimeValueFormatter),
                                        new UIPropertyMetadata(3, null, DependencyPropertyCallbacks.CoerceNonNegative<int>));

        /// <summary>
        /// Identifies the <see cref="ExpandStandardFormats" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty ExpandStandardFormatsProperty =
            DependencyProperty.Register("ExpandStandardFormats",
                                        typeof(bool),
                                        typeof(TimeValueFormatter),
                                        new PropertyMetadata(false));

        private const string LogCategory = "Time Value Formatter";
        private const bool UseSIFallback = false;

        /// <summary>
        /// Matches the expansion character plus exactly one following character, such as "#d". Each
        /// match stands for one standard format letter.
        /// </summary>
        private static readonly System.Text.RegularExpressions.Regex _expansionRegex = new System.Text.RegularExpressions.Regex((ExpansionCharacter + ".").ToString(), System.Text.RegularExpressions.RegexOptions.Compiled);

        /// <summary>
        /// Initializes a new instance of the <see cref="TimeValueFormatter" /> class.
        /// </summary>
        public TimeValueFormatter()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TimeValueFormatter" /> class with the specified format string.
        /// </summary>
        /// <param name="format">The format string.</param>
        public TimeValueFormatter(string format)
        {
            this.Format = format;
        }

        /// <summary>
        /// Gets or sets a format string that consists of one or more date and
        /// time format flags.
        /// </summary>
        public string Format
        {
            get { return (string)GetValue(FormatProperty); }
            set { SetValue(FormatProperty, value); }
        }

        /// <summary>
        /// Gets or sets the string used between the date and time portions of the value. The default is a space.
        /// </summary>
        public string DateAndTimeSeparator
        {
            get { return (string)GetValue(DateAndTimeSeparatorProperty); }
            set { SetValue(DateAndTimeSeparatorProperty, value); }
        }

        /// <summary>
        /// Gets or sets the number of digits after the fractional second. The default is 3.
        /// </summary>
        public int FractionalSeconds
        {
            // Negative values are coerced by the property metadata, so this is never below zero.
            get { return (int)GetValue(FractionalSecondsProperty); }
            set { SetValue(FractionalSecondsProperty, value); }
        }

        /// <summary>
        /// Gets or sets whether standard format characters preceded by <see cref="ExpansionCharacter"/> in a custom format are expanded.
        /// For example, standard format 'd' expands to the short date pattern of the culture.
        /// </summary>
        public bool ExpandStandardFormats
        {
            get { return (bool)GetValue(ExpandStandardFormatsProperty); }
            set { SetValue(ExpandStandardFormatsProperty, value); }
        }

        /// <summary>
        /// Gets the expanded format string for the specified culture.
        /// </summary>
        /// <param name="culture">A culture.</param>
        /// <param name="isUtcTimeFormat">A <see cref="bool"/> indicating whether or not the format string uses UTC time.</param>
        /// <returns>The expanded date/time format string constructed using the given culture.</returns>
        public virtual string GetExpandedFormatString(CultureInfo culture, out bool isUtcTimeFormat)
        {
            var actualCulture = culture ?? CultureInfo.CurrentCulture;
            string finalFormat;
            string format = Format;
            // A null or empty Format falls back to short date, then the separator, then long time
            // with fractional seconds.
            if (string.IsNullOrEmpty(format))
            {
                // The default pattern is always treated as local time.
                isUtcTimeFormat = false;
                // If the format is null, return the default (short date + separator + long time).
                finalFormat = GetStandardFormat(actualCulture, DateAndTimeSeparator, FractionalSeconds);
            }
            else if (format.Length == 1)
            {
                // Check to see if the format is a standard one.  If so, get the actual format for
                // this culture, and apply it to the definition.
                finalFormat = ExpandStandardFormat(format[0], actualCulture, DateAndTimeSeparator, FractionalSeconds, out isUtcTimeFormat) ?? Format;
            }
            else
            {
                // Longer strings are custom formats. Only "#x" sequences change, and only when
                // ExpandStandardFormats is true; otherwise the text passes through as is.
                finalFormat = ExpandCustomFormat(Format, actualCulture, ExpandStandardFormats, DateAndTimeSeparator, FractionalSeconds, out isUtcTimeFormat);
            }

            return finalFormat;
        }

        /// <summary>
        /// Gets the expanded format string for the current culture.
        /// </summary>
        /// <remarks>
        /// This method merely calls <see cref="M:GetExpandedFormatString(CultureInfo, bool)"/> with the current culture info.
        /// <seealso cref="GetExpandedFormatString"/>
        /// </remarks>
        public string GetExpandedFormatString(out bool isUtcTimeFormat)
        {
            return GetExpandedFormatString(CultureInfo.CurrentCulture, out isUtcTimeFormat);
        }

        /// <summary>
        /// Gets the text shown for the timestamp epoch: the epoch formatted in the current culture.
        /// </summary>
        public string GetDisplayStringForEpoch()
        {
            return Format(LVTimeStampFormatter.LVEpoch, new ValuePresenterArgs(CultureInfo.CurrentCulture));
        }

        /// <summary>
        /// See <see cref="ValueFormatter.FormatCore"/>.
        /// </summary>
        protected override string FormatCore<TData>(TData value, ValuePresenterArgs args)
        {
            bool isUtcTimeFormat;
            // The format is expanded on every call from args.Culture, so a culture change takes
            // effect without resetting Format.
            var formatString = new FormatString(GetExpandedFormatString(args.Culture, out isUtcTimeFormat));

            return FormatterUtility.Format<TData>(LogCategory, value, args, formatString, null);
        }

        /// <summary>
        /// See <see cref="ValueFormatter.Parse{TData}(string, ValuePresenterArgs)"/>.
        /// </summary>
        public override TData Parse<TData>(string value, ValuePresenterArgs args)
        {
            bool isUtcTimeFormat;
            string format = GetExpandedFormatString(args.Culture, out isUtcTimeFormat);

            // The expanded format reaches the parser only through args.Data under ValueFormatKey,
            // and only for the duration of this using block.
            using (ScopedDictionaryEntry.Add(args.Data, FormatterUtility.ValueFormatKey, format))
            {
                TData parsedValue = FormatterUtility.Parse<TData>(LogCategory, false, value, args);

                return parsedValue;
            }
        }

        /// <summary>
        /// See <see cref="ValueFormatter.TryParse{TData}(string,ValuePresenterArgs,out TData)"/>.
        /// </summary>
        public override bool TryParse<TData>(string value, ValuePresenterArgs args, out TData parsedValue)
        {
            bool isUtcTimeFormat;
            string format = GetExpandedFormatString(args.Culture, out isUtcTimeFormat);

            using (ScopedDictionaryEntry.Add(args.Data, FormatterUtility.ValueFormatKey, format))
            {
                return FormatterUtility.TryParse<TData>(LogCategory, false, value, args, out parsedValue);
            }
        }

        /// <summary>
        /// See <see cref="Freezable.CreateInstanceCore"/>.
        /// </summary>
        protected override Freezable CreateInstanceCore()
        {
            // Freezable cloning requires a fresh instance of this exact type. The property values
            // are copied separately.
            return new TimeValueFormatter();
        }

        /// <summary>
        /// Returns a string representation of this <see cref="TimeValueFormatter"/>.
        /// </summary>
        public override string ToString()
        {
            // A null Format produces the prefix alone.
            return TimeValueFormatterConverter.TimeValueFormatterPrefix + Format;
        }

        private static string GetStandardFormat(CultureInfo culture, string dateAndTimeSeparator, int fractionalSeconds)
        {
            string datePattern = culture.DateTimeFormat.ShortDatePattern;
            string timePattern = culture.DateTimeFormat.LongTimePattern;
            string decimalSeparator = culture.NumberFormat.NumberDecimalSeparator;
            return JoinFormats(datePattern, timePattern, dateAndTimeSeparator, decimalSeparator, fractionalSeconds);
        }

        private static string JoinFormats(string dateFormat, string timeFormat, string dateAndTimeSeparator, string decimalSeparator, int fractionalSeconds)
        {
            string finalFormat;
            // When both patterns are null the result is null. Callers use that to detect an
            // unrecognised standard letter.
            if (timeFormat == null)
            {
                // We don't have a time format, use date only.
                finalFormat = dateFormat;
            }
            else
            {
                // Fractional seconds and the culture's number decimal separator are applied only
                // to the time pattern. Date-only patterns never receive them.
                string timeFormatWithFractionalSeconds = ValuePresenterHelper.GetTimeFormatWithFractionalSeconds(timeFormat, decimalSeparator, fractionalSeconds);
                if (dateFormat == null)
                {
                    // We don't have a date format, use time only.
                    finalFormat = timeFormatWithFractionalSeconds;
                }
                else
                {
                    // We have date and time, combine them.
                    finalFormat = dateFormat + dateAndTimeSeparator + timeFormatWithFractionalSeconds;
                }
            }

            return finalFormat;
        }

        internal static string ExpandCustomFormat(
            string format,
            CultureInfo culture,
            bool expandStandardFormats,
            string dateAndTimeSeparator,
            int fractionalSeconds,
            out bool isUtcTimeFormat)
        {
            // The lambda sets isUtc when any expanded sequence requests UTC. For example, "#U #d"
            // ends up true.
            bool isUtc = false;
            if (expandStandardFormats)
            {
                // An unrecognised letter keeps only the character after '#'. For example, "#q"
                // becomes "q" and "##" becomes "#".
                format = _expansionRegex.Replace(
                    format,
                    match =>
                    {
                        bool matchIsUtc;
                        string expanded = ExpandStandardFormat(match.Value[1], culture, dateAndTimeSeparator, fractionalSeconds, out matchIsUtc) ?? match.Value.Substring(1);
                        isUtc |= matchIsUtc;
                        return expanded;
                    });
            }

            isUtcTimeFormat = isUtc;

            return format;
        }

        private static string ExpandStandardFormat(char formatCharacter, CultureInfo cultureInfo, string dateAndTimeSeparator, int fractionalSeconds, out bool isUtcTimeFormat)
        {
            // Only 'U' sets this to true. Every other letter, including unknown ones, leaves it
            // false.
            isUtcTimeFormat = false;
            DateTimeFormatInfo dtfi = cultureInfo.DateTimeFormat;

            string datePattern;
            string timePattern;
            switch (formatCharacter)
            {
                case 'd':
                    datePattern = dtfi.ShortDatePattern;
                    timePattern = null;
                    break;

                case 'D':
                    datePattern = dtfi.LongDatePattern;
                    timePattern = null;
                    break;

                case 'f':
                    datePattern = dtfi.LongDatePattern;
                    timePattern = dtfi.ShortTimePattern;
                    break;

                case 'F':
                    isUtcTimeFormat = false;
                    datePattern = dtfi.LongDatePattern;
                    timePattern = dtfi.LongTimePattern;
                    break;

                case 'g':
                    datePattern = dtfi.ShortDatePattern;
                    timePattern = dtfi.ShortTimePattern;
                    break;

                case 'G':
                    datePattern = dtfi.ShortDatePattern;
                    timePattern = dtfi.LongTimePattern;
                    break;

                case 'M':
                case 'm':
                    datePattern = dtfi.MonthDayPattern;
                    timePattern = null;
                    break;

                // This pattern is fixed and culture-independent. Placing it in the date slot keeps
                // JoinFormats from adding fractional seconds or a separator.
                case 'O':
                case 'o':
                    datePattern = LocalizationHelpers.NotLocalized("yyyy-MM-ddTHH:mm:ss.fffffffK");
                    timePattern = null;
                    break;

                // 'r', 's' and 'u' are full date-time patterns placed in the time slot. They
                // therefore go through the fractional-seconds step and get no date separator.
                case 'R':
                case 'r':
                    datePattern = null;
                    timePattern = dtfi.RFC1123Pattern;
                    break;

                case 's':
                    datePattern = null;
                    timePattern = dtfi.SortableDateTimePattern;
                    break;

                case 't':
                    datePattern = null;
                    timePattern = dtfi.ShortTimePattern;
                    break;

                case 'T':
                    datePattern = null;
                    timePattern = dtfi.LongTimePattern;
                    break;

                case 'u':
                    datePattern = null;
                    timePattern = dtfi.UniversalSortableDateTimePattern;
                    break;

                case 'U':
                    isUtcTimeFormat = true;
                    datePattern = dtfi.LongDatePattern;
                    timePattern = dtfi.LongTimePattern;
                    break;

                case 'y':
                case 'Y':
                    datePattern = dtfi.YearMonthPattern;
                    timePattern = null;
                    break;

                // With neither pattern set, JoinFormats returns null for unrecognised letters.
                default:
                    datePattern = null;
                    timePattern = null;
                    break;
            }

            // The separator comes from the culture's number format, not its date/time format.
            string decimalSeparator = cultureInfo.NumberFormat.NumberDecimalSeparator;

            return JoinFormats(datePattern, timePattern, dateAndTimeSeparator, decimalSeparator, fractionalSeconds);
        }
    }
}
