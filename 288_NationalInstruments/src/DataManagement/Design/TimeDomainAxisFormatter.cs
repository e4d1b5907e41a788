using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.PlatformFramework;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Formatter used to handle different time domain settings on the graphs.
    /// </summary>
    public class TimeDomainAxisFormatter : GeneralValueFormatter
    {
        /// <summary>
        /// G3 is used when the axis span is large enough that fewer than -2 decimal places are
        /// suggested.
        /// </summary>
        private static readonly string _standardExponentFormat = "G3";

        /// <summary>
        /// Identifies the <see cref="ShowAbsoluteTime" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty ShowAbsoluteTimeProperty = DependencyProperty.Register(
            "ShowAbsoluteTime",
            typeof(bool),
            typeof(TimeDomainAxisFormatter));

        /// <summary>
        /// Identifies the <see cref="IgnoreStartTime" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty IgnoreStartTimeProperty = DependencyProperty.Register(
            "IgnoreStartTime",
            typeof(bool),
            typeof(TimeDomainAxisFormatter));

        /// <summary>
        /// Identifies the <see cref="RelativeTimeOffset" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty RelativeTimeOffsetProperty = DependencyProperty.Register(
            "RelativeTimeOffset",
            typeof(PrecisionTimeSpan?),
            typeof(TimeDomainAxisFormatter));

        /// <summary>
        /// Identifies the <see cref="StartTime" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty StartTimeProperty = DependencyProperty.Register(
            "StartTime",
            typeof(PrecisionDateTime?),
            typeof(TimeDomainAxisFormatter));

        /// <summary>
        /// StartTime reads the metadata live, while the StartTime dependency property holds a
        /// mirrored copy.
        /// </summary>
        private IGraphPanelTimingMetadata TimingMetadata { get; }
        private PrecisionDateTime? StartTime => this.TimingMetadata.StartTime;

        /// <summary>
        /// Creates a new instance of TimeDomainAxisFormatter.
        /// </summary>
        /// <param name="timingMetadata">The metadata for this graph's time configuration. Used to update formatting.</param>
        public TimeDomainAxisFormatter(IGraphPanelTimingMetadata timingMetadata) : base()
        {
            this.TimingMetadata = timingMetadata;
            SetValue(ShowAbsoluteTimeProperty, this.TimingMetadata.ShowAbsoluteTime);
            SetValue(IgnoreStartTimeProperty, this.TimingMetadata.IgnoreStartTime);
            SetValue(RelativeTimeOffsetProperty, timingMetadata.RelativeTimeOffset);
            SetValue(StartTimeProperty, timingMetadata.StartTime);
            // The weak subscription means the metadata object doesn't keep this formatter alive.
            WeakEventManager<INotifyPropertyChanged, PropertyChangedEventArgs>.AddHandler(timingMetadata, "PropertyChanged", TimeMetadataOnPropertyChanged);
        }

        private void TimeMetadataOnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // Other property names are ignored.
            if (propertyChangedEventArgs.PropertyName.Equals(nameof(IGraphPanelTimingMetadata.ShowAbsoluteTime)))
            {
                SetValue(ShowAbsoluteTimeProperty, this.TimingMetadata.ShowAbsoluteTime);
            }
            else if (propertyChangedEventArgs.PropertyName.Equals(nameof(IGraphPanelTimingMetadata.IgnoreStartTime)))
            {
                SetValue(IgnoreStartTimeProperty, this.TimingMetadata.IgnoreStartTime);
            }
            else if (propertyChangedEventArgs.PropertyName.Equals(nameof(IGraphPanelTimingMetadata.RelativeTimeOffset)))
            {
                SetValue(RelativeTimeOffsetProperty, this.TimingMetadata.RelativeTimeOffset);
            }
            else if (propertyChangedEventArgs.PropertyName.Equals(nameof(IGraphPanelTimingMetadata.StartTime)))
            {
                SetValue(StartTimeProperty, this.TimingMetadata.StartTime);
            }
        }

        /// <summary>
        /// Customizes the formatting for TimeDomain xAxis values.
        /// </summary>
        /// <typeparam name="TData">The type to format.</typeparam>
        /// <param name="value">The value to be formatted.</param>
        /// <param name="args">Additional information required when formatting the value.</param>
        /// <returns>The value with formatting applied.</returns>
        protected override string FormatCore<TData>(TData value, ValuePresenterArgs args)
        {
            // Doubles are formatted as seconds, and PrecisionDateTime values are first turned into
            // seconds. Without an axis range, or when a timestamp can't be converted, the base
            // formatter is used.
            var range = GetRangeFromArgs(args);
            double? doubleValue = value as double?;
            PrecisionDateTime? dateTimeValue = value as PrecisionDateTime?;
            if (!doubleValue.HasValue && dateTimeValue.HasValue)
            {
                // Convert absolute timestamps to seconds relative to the reference time.
                if (TimingMetadata.IgnoreStartTime)
                {
                    // This gives seconds since LabVIEW time zero. Only the whole seconds of that
                    // reference are subtracted.
                    doubleValue = dateTimeValue.Value.WholeSeconds + dateTimeValue.Value.FractionalSeconds
                                - PrecisionDateTime.FromLabViewTime(0L, 0L).WholeSeconds;
                }
                else if (StartTime.HasValue)
                {
                    doubleValue = dateTimeValue.Value.WholeSeconds + dateTimeValue.Value.FractionalSeconds
                                - StartTime.Value.WholeSeconds - StartTime.Value.FractionalSeconds;
                }

                // Timestamps before the reference are shown as 0.
                if (doubleValue < 0)
                {
                    doubleValue = 0;
                }
            }

            if (range != null && doubleValue.HasValue)
            {
                return FormatXAxisValueString(doubleValue.Value, this.TimingMetadata, range.Value, args.Culture);
            }
            return base.FormatCore(value, args);
        }

        /// <summary>
        /// Overridden to account for the different time domain axis label formatting that
        /// occurs in the graph.
        /// </summary>
        /// <typeparam name="TData">The data type of the parsed value.</typeparam>
        /// <param name="value">The input text to parse.</param>
        /// <param name="args">Additional arguments passed from the NumericControl.</param>
        /// <param name="parsedValue">The output value from parsing.</param>
        /// <returns>True if parse was successful; false if it was not.</returns>
        public override bool TryParse<TData>(string value, ValuePresenterArgs args, [NotNullWhen(true)] out TData parsedValue)
        {
            // if we don't have a start time we don't support this
            if (StartTime is not null && !value.IsEmpty())
            {
                double parsedValueAsDouble;
                bool parseSucceeded;
                PrecisionDateTime resultAsPrecisionDateTime;
                PrecisionTimeSpan resultAsPrecisionTimeSpan;
                // In absolute mode the text is a date/time, and the offset is taken from the start
                // time in local time. Otherwise the text is a span added to the start time. Both
                // paths yield an offset in seconds and an absolute timestamp.
                if (TimingMetadata.ShowAbsoluteTime)
                {
                    parseSucceeded = base.TryParse(value, args, out resultAsPrecisionDateTime);
                    var localStartTime = StartTime.Value.ToLocalTime();
                    resultAsPrecisionTimeSpan = resultAsPrecisionDateTime.Subtract(localStartTime);
                }
                else
                {
                    parseSucceeded = base.TryParse(value, args, out resultAsPrecisionTimeSpan);
                    resultAsPrecisionDateTime = StartTime.Value.Add(resultAsPrecisionTimeSpan);
                }

                parsedValueAsDouble = resultAsPrecisionTimeSpan.WholeSeconds + resultAsPrecisionTimeSpan.FractionalSeconds;

                // Double targets get the seconds from the start.
                if (parseSucceeded && parsedValueAsDouble is TData convertedValue1)
                {
                    parsedValue = convertedValue1;
                    return parseSucceeded;
                }

                if (parseSucceeded && resultAsPrecisionDateTime is TData)
                {
                    // PrecisionDateTime targets get either the parsed time converted to UTC, or
                    // the start plus the offset.
                    if (TimingMetadata.ShowAbsoluteTime)
                    {
                        parsedValue = (TData)(object)resultAsPrecisionDateTime.ToUniversalTime();
                    }
                    else
                    {
                        parsedValue = (TData)(object)StartTime.Value.AddSeconds(parsedValueAsDouble);
                    }
                    return parseSucceeded;
                }
            }

            // This is reached without a start time, for empty text, on a failed parse, or for
            // other target types.
            bool succeeded = base.TryParse(value, args, out parsedValue);
            return succeeded;
        }

        /// <summary>
        /// Used to format the xAxis when its a TimeDomain axis.
        /// </summary>
        /// <param name="value">The value to be formatted.</param>
        /// <param name="timeMetadata">The timing metadata for this graph.</param>
        /// <param name="range">The range for this graph.</param>
        /// <param name="culture">The format to apply. Defaults to current culture.</param>
        /// <returns>The value with formatting applied.</returns>
        public static string FormatXAxisValueString(double value, IGraphPanelTimingMetadata timeMetadata, Range<double> range, CultureInfo culture)
        {
            culture = culture ?? CultureInfo.CurrentCulture;
            // A negative value, missing metadata or a missing start time falls back to plain
            // numeric formatting.
            if (value >= 0 && timeMetadata != null)
            {
                if (timeMetadata.StartTime.HasValue)
                {
                    if (timeMetadata.ShowAbsoluteTime)
                    {
                        var startTime = timeMetadata.StartTime.Value;
                        // The label is the start time plus value seconds, shown in local time.
                        startTime = startTime.AddSeconds(value);
                        return FormatAbsoluteTime(startTime.ToLocalTime(), range, culture);
                    }

                    if (timeMetadata.RelativeTimeOffset.HasValue)
                    {
                        // The offset shifts relative labels, e.g. an offset of 10 s turns 5 into
                        // 15.
                        value += timeMetadata.RelativeTimeOffset.Value.TotalSeconds;
                    }
                    return FormatRelativeTime(value, range, culture);
                }
            }
            string formatString = GetDoubleFormatString(range);
            return value.ToString(formatString, culture);
        }

        private static string FormatRelativeTime(double value, Range<double> range, CultureInfo culture)
        {
            var timeValue = new PrecisionTimeSpan(value);
            return timeValue.ToString(GetRelativeTimeFormatString(range, culture), culture);
        }

        private static string FormatAbsoluteTime(PrecisionDateTime absoluteTime, Range<double> range, CultureInfo culture)
        {
            string format = GetAbsoluteFormatString(range, culture);
            return absoluteTime.ToString(format, culture);
        }

        private static string GetRelativeTimeFormatString(Range<double> range, CultureInfo culture)
        {
            string timeSeparator = culture.DateTimeFormat.TimeSeparator;
            // With ':' as the separator this builds hh\:mm\:ss, with each separator escaped.
            string format = @"hh\" + timeSeparator + @"mm\" + timeSeparator + @"ss";

            // Days are shown when the axis maximum exceeds 86,400 s (24 h).
            if (range.Maximum > 86400) //greater than 24 hours - so show days
            {
                format = @"d\" + timeSeparator + format;
            }

            // The relative time format doesn't include precision for the fractional portion of the seconds
            // by default - add fractional portion based on the precision of the axis.
            int suggestedDecimalPlacesFromAxis = Math.Max(GetSuggestedDecimalPlacesFromAxis(range), 0);
            if (suggestedDecimalPlacesFromAxis > 0)
            {
                // For example, with '.' and 2 places the format becomes hh\:mm\:ss\.ff.
                format = format + @"\" + culture.NumberFormat.NumberDecimalSeparator + new string('f', suggestedDecimalPlacesFromAxis);
            }
            return format;
        }

        private static string GetDoubleFormatString(Range<double> range)
        {
            int suggestedDecimalPlacesFromAxis = GetSuggestedDecimalPlacesFromAxis(range);
            // A span of 100,000 s or more gives -3 or below and uses G3. A span of 10 gives "0.#".
            if (suggestedDecimalPlacesFromAxis > -3)
            {
                return "0." + new string('#', Math.Max(suggestedDecimalPlacesFromAxis, 0));
            }
            return _standardExponentFormat;
        }

        private static string GetAbsoluteFormatString(Range<double> range, CultureInfo culture)
        {
            int suggestedDecimalPlacesFromAxis = GetSuggestedDecimalPlacesFromAxis(range);
            string format = culture.DateTimeFormat.LongTimePattern;
            if (suggestedDecimalPlacesFromAxis > 0)
            {
                string decimalMask = culture.NumberFormat.NumberDecimalSeparator + new string('f', suggestedDecimalPlacesFromAxis);
                // For example, en-US "h:mm:ss tt" with 2 places becomes "h:mm:ss.ff tt". The date
                // follows on a second line.
                format = format.Replace("ss", "ss" + decimalMask);
            }
            return format + Environment.NewLine + culture.DateTimeFormat.ShortDatePattern;
        }

        /// <summary>
        /// Calculates a reasonable number of decimal places to use when displaying axis labels.
        /// Excludes any scaling factor, which should be applied before or after this calculation.
        /// </summary>
        private static int GetSuggestedDecimalPlacesFromAxis(Range<double> range)
        {
            // For example, a span of 10 gives 1, a span of 0.001 gives 5, and a span of 100,000
            // gives -3. The result is capped at 7.
            double axisRange = range.Maximum - range.Minimum;
            return Math.Min(7, 
                (int)Math.Ceiling(Math.Log10(1/axisRange)) + 2);
        }

        private Range<double>? GetRangeFromArgs(ValuePresenterArgs args)
        {
            //If we are passed a value presenter data from the Axis class, then grab
            //the range directly.
            var axis = args.Context as Axis<double>;

            //If we are not passed the Axis, then try to get the Axis via the Host property.
            if (axis is null)
            {
                // The fallback is the Host entry, which is cast to ScaleHost. The result is null
                // when neither source yields a double axis.
                args.Data.TryGetValue("Host", out var host);
                if (host != null)
                {
                    axis = ((ScaleHost)host).Scale as Axis<double>;
                }
            }
            return axis?.Range;
        }
    }
}
