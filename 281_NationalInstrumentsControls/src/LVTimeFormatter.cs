/*
 * Formats and parses time values in one of three ways chosen by Mode: as an absolute local
 * date-time, as a relative time span, or as relative seconds. Formatting turns the value into a
 * local PrecisionDateTime or into seconds measured from a start taken from args. Parsing runs the
 * base parser and then adds the parsed offset back onto that start, or converts a parsed absolute
 * time to UTC. Mode, Format, FractionalSeconds and UseTimeStamp are read fresh on each call, so
 * changing them changes later results.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Windows;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Core;
using NationalInstruments.Restricted;


namespace NationalInstruments.Controls
{
    /// <summary>
    /// Provides LVTime Format which allows to format time values absolutely and in several relative ways.
    /// </summary>
    public sealed class LVTimeFormatter : LVTimeStampFormatter
    {
        ///<summary>
        /// Defines a property named Mode which can be set on this formatter.
        ///</summary>
        public static readonly string ModePropertyName = "Mode";

        /// <summary>
        /// Represents the Mode property. 
        /// </summary>
        public DisplayMode Mode
        {
            get;
            set;
        }

        /// <summary>
        /// Represents the FractionalSeconds property. 
        /// </summary>
        public int FractionalSeconds
        {
            get;
            set;
        }

        /// <inheritdoc />
        protected override string FormatTimeValueCore<TData>(TData value, double resolvedValue, ValuePresenterArgs args)
        {
            // Absolute mode formats the raw value directly and never computes relative seconds.
            if (Mode == DisplayMode.Absolute)
            {
                return FormatAbsoluteTime(value, args);
            }

            // With UseTimeStamp the incoming resolvedValue is used as the seconds offset;
            // otherwise the offset is computed from the value and the relative start in args.
            var relativeSeconds = UseTimeStamp ? resolvedValue : GetRelativeSeconds(value, args);
            if (Mode == DisplayMode.RelativeTime)
            {
                return FormatRelativeTime(relativeSeconds, args);
            }

            // RelativeSeconds, and any Mode value not matched above, falls through to the base
            // numeric formatting of the seconds.
            return FormatCoreBase(relativeSeconds, args);
        }

        ///<inheritdoc />
        public override bool TryParse<TData>(string value, ValuePresenterArgs args, out TData parsedValue)
        {
            // The default label shares the RelativeSeconds branch, so an unrecognized Mode parses
            // as relative seconds, the same way it formats.
            switch (Mode)
            {
                case DisplayMode.Absolute:
                    return TryParseAbsoluteTime(value, args, out parsedValue);
                case DisplayMode.RelativeTime:
                    return TryParseRelativeTime(value, args, out parsedValue);
                default:
                case DisplayMode.RelativeSeconds:
                    return TryParseRelativeSeconds(value, args, out parsedValue);
            }
        }

        /// <inheritdoc />
        public override string ToString()
        {
            var result = Mode switch
            {
                DisplayMode.RelativeTime => UseTimeStamp ? ValueFormatterConverter.LVRelativeTimeFormatterPrefixWithTimeStamp : ValueFormatterConverter.LVRelativeTimeFormatterPrefix,
                DisplayMode.RelativeSeconds => UseTimeStamp ? ValueFormatterConverter.LVRelativeSecondsFormatterPrefixWithTimeStamp : ValueFormatterConverter.LVRelativeSecondsFormatterPrefix,
                _ => ValueFormatterConverter.LVAbsoluteTimeFormatterPrefix,
            };

            // The base string is expected to start with the general prefix; its length is cut off
            // and the mode prefix put in its place, keeping the rest of the format text. A base
            // string shorter than that prefix would make Substring throw.
            return result + base.ToString().Substring(ValueFormatterConverter.GeneralFormatterPrefix.Length);
        }

        /// <inheritdoc />
        protected override Freezable CreateInstanceCore()
        {
            return new LVTimeFormatter();
        }

        /// <summary>
        /// Unspecified times are tagged Local when typed by the user and Utc when they are stored
        /// values, then converted to local. If that conversion is out of range or overflows, the
        /// kind-adjusted time is returned unconverted.
        /// </summary>
        private static PrecisionDateTime GetLocalTime(PrecisionDateTime absoluteTime, bool fromUser)
        {
            if (absoluteTime.Kind == DateTimeKind.Unspecified)
            {
                var kind = fromUser ? DateTimeKind.Local : DateTimeKind.Utc;
                absoluteTime = PrecisionDateTime.SpecifyKind(absoluteTime, kind);
            }

            try
            {
                return absoluteTime.ToLocalTime();
            }
            catch (ArgumentOutOfRangeException)
            {
                return absoluteTime;
            }
            catch (OverflowException)
            {
                return absoluteTime;
            }
        }

        /// <summary>
        /// Trailing zeros are trimmed only when a decimal separator appears after the last time
        /// separator or colon. For example, "1:02:03.500" becomes "1:02:03.5", while "1:00" is left
        /// unchanged so the zeros of whole minutes are kept.
        /// </summary>
        private static string CleanRelativeTimeString(string relativeTimeResult)
        {
            var timeStart = Math.Max(
                relativeTimeResult.LastIndexOf(
                    DateTimeFormatInfo.CurrentInfo?.TimeSeparator ?? string.Empty,
                    StringComparison.Ordinal),
                relativeTimeResult.LastIndexOf(':'));

            if (relativeTimeResult.IndexOf(
                NumberFormatInfo.CurrentInfo.NumberDecimalSeparator,
                Math.Max(timeStart, 0),
                StringComparison.Ordinal) > 0)
            {
                // If trimming leaves nothing, or leaves a string ending in punctuation, the
                // untrimmed text is kept. For example, "3.000" would trim to "3.", so "3.000" is
                // returned.
                var trimmedFraction = relativeTimeResult.TrimEnd('0');

                return trimmedFraction.Length == 0 || char.IsPunctuation(trimmedFraction, trimmedFraction.Length - 1)
                    ? relativeTimeResult : trimmedFraction;
            }

            return relativeTimeResult;
        }

        private string FormatRelativeTime(double relativeSeconds, ValuePresenterArgs args)
        {
            // The seconds become a span that is formatted with the Format string, and the result
            // is then adjusted by the two string fixes below.
            var span = PrecisionTimeSpan.FromSeconds(relativeSeconds);
            var formatter = new FormatString(Format);
            var result = FormatterUtility.Format(nameof(LVTimeFormatter), span, args, formatter);

            // little hack to convert 0.5 into .5
            if (result.OrdinalStartsWith("0."))
            {
                result = result.Substring(1);
            }

            // other little hack to add ve- to a negative timedelta string
            if (span < PrecisionTimeSpan.Zero && !result.OrdinalStartsWith(args.Culture.NumberFormat.NegativeSign))
            {
                result = args.Culture.NumberFormat.NegativeSign + result;
            }

            // remove extra fractional seconds zeros
            return CleanRelativeTimeString(result);
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Overflow Errors are caught and treated as not-a-number.")]
        private string FormatAbsoluteTime<TData>(TData value, ValuePresenterArgs args)
        {
            try
            {
                // A value that is not a PrecisionDateTime is treated as an offset from LVEpoch.
                // Passing false means an unspecified kind is read as UTC.
                var dateTime = GetLocalTime(value as PrecisionDateTime? ?? LVEpoch + value.ConvertToType<PrecisionTimeSpan>(), false);
                var formatter = new FormatString(GetExpandedAbsoluteFormat(args.Culture));
                return FormatterUtility.Format(nameof(LVTimeFormatter), dateTime, args, formatter);
            }
            catch (ArgumentOutOfRangeException exception)
            {
                // Instead of throwing, the full exception text is put into the tooltip entry and a
                // dash is shown as the value.
                args.Data[ValuePresenterArgs.ToolTip] = string.Format(
                    CultureInfo.InvariantCulture,
                    "Could not format {0} value '{1}' as absolute time:{2}{3}",
                    typeof(TData).GetDisplayName(),
                    value,
                    Environment.NewLine,
                    exception);

                return "—";
            }
        }

        private string GetExpandedAbsoluteFormat(CultureInfo culture)
        {
            // A null Format is expanded as an empty format, and FractionalSeconds sets the
            // fractional digits passed to the expansion.
            return TimeValueFormatter.ExpandCustomFormat(Format ?? string.Empty, culture, true, Environment.NewLine, FractionalSeconds, out _);
        }

        private bool TryParseAbsoluteTime<TData>(string value, ValuePresenterArgs args, out TData parsedValue)
        {
            // The base result is returned even when it is false, and the parsed date is still
            // converted. Passing true reads unspecified input as local time before converting it
            // to UTC.
            var result = base.TryParse(value, args, out PrecisionDateTime dateTime);
            var localTime = GetLocalTime(dateTime, true);
            var utcTime = localTime.ToUniversalTime();

            // Should be the same as calling utcTime.ConvertToType<TData> except for writer time and some specialized absolute time formatters
            if (utcTime is TData)
            {
                parsedValue = utcTime.AssertType<TData>();
            }
            else
            {
                // Targets that are not dates receive the span since LVEpoch, converted to TData.
                parsedValue = (utcTime - LVEpoch).ConvertToType<TData>();
            }

            return result;
        }

        private bool TryParseRelativeTime<TData>(string value, ValuePresenterArgs args, out TData parsedValue)
        {
            // The start is the zero value in args, or LVEpoch when UseTimeStamp is set and the
            // zero value is a date.
            PrecisionDateTime absoluteStart = GetAbsoluteStart(args, UseTimeStamp);

            bool result;
            PrecisionTimeSpan parsedTimeSpan;
            // Format is handed to the base span parser through args.Data inside this using scope.
            using (ScopedDictionaryEntry.Add(args.Data, FormatterUtility.ValueFormatKey, Format))
            {
                try
                {
                    // Ignore workspace adaptation, because the parsed TimeSpan is the correct number of seconds to add to the workspace start time.
                    result = base.TryParse(value, args, out parsedTimeSpan);
                }
                catch (FormatException)
                {
                    // A FormatException counts as failure with a zero span, so the start time
                    // alone is still converted below.
                    parsedTimeSpan = default;
                    result = false;
                }
            }

            try
            {
                var dateTime = absoluteStart + parsedTimeSpan;
                parsedValue = dateTime.ConvertToType<TData>();
            }
            catch (ArgumentOutOfRangeException)
            {
                // If start plus span is out of range, the bare span is used instead; result stays
                // true only if both the parse and this conversion succeeded.
                var conversion = parsedTimeSpan.TryConvertToType<TData>(out parsedValue);
                result &= conversion.IsSuccess();
            }

            return result;
        }

        private bool TryParseRelativeSeconds<TData>(string value, ValuePresenterArgs args, out TData parsedValue)
        {
            var relativeStart = GetRelativeStart(args, UseTimeStamp);
            // A parsed double counts only if UseTimeStamp is set, TData is double, or the context
            // scale's data type is not double (no scale counts as not double). Otherwise, for
            // non-continuous targets, the text is parsed again as TData and converted to seconds.
            var result = base.TryParse(value, args, out double parsedSeconds) && (UseTimeStamp || typeof(TData) == typeof(double) || TryGetScaleType(args) != typeof(double));
            if (!result && !typeof(TData).IsContinuous())
            {
                result = base.TryParse(value, args, out TData parsedData) && parsedData.TryConvertToType(out parsedSeconds).IsSuccess();
            }

            // parsedValue is set even on failure. Adding relativeStart reverses the subtraction
            // made in CalculateRelativeSeconds.
            parsedValue = (relativeStart + parsedSeconds).ConvertToType<TData>();
            return result;
        }

        private static Type? TryGetScaleType(ValuePresenterArgs args)
        {
            // Returns null when the context is not an IScale.
            return (args.Context as IScale)?.GetDataMapper(args).DataType;
        }

        private static PrecisionDateTime GetAbsoluteStart(ValuePresenterArgs args, bool useLVEpoch)
        {
            // When no zero value is present, a default PrecisionDateTime is used as the start.
            args.Data.TryGetValue(ValuePresenterHelper.ZeroValue, out object zeroValue);
            if (zeroValue is PrecisionDateTime && useLVEpoch)
            {
                return LVEpoch;
            }

            return (zeroValue ?? default(PrecisionDateTime)).ConvertToType<PrecisionDateTime>();
        }

        private static double GetRelativeSeconds<TData>(TData value, ValuePresenterArgs args)
        {
            // unified zero case requires us to use the original value and not the adapted value.
            return (TryGetOriginalValue<TData>(args) ?? CalculateRelativeSeconds(value, args)).ConvertToType<double>();
        }

        private static double CalculateRelativeSeconds<TData>(TData value, ValuePresenterArgs args)
        {
            var seconds = value.ConvertToType<double>();
            var relativeStart = GetRelativeStart(args, false);
            // Example: a value of 130 seconds with a relative start of 100 gives 30.
            return seconds - relativeStart;
        }
    }
}
