using System;

using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Core;

#nullable enable
namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Represents a time formatter supported by a Time or Timestamp control
    /// </summary>
    public class SMTimeValueFormatter : SMValueFormatter
    {
        private const string AbsoluteTimeFormatterKind = "LVTime";
        private const string RelativeTimeFormatterKind = "LVRelativeTime";
        private const string RegularTimeFormatterKind = "Time";

        /// <summary>
        /// Constructs a new SMTimeValueFormatter with the given format
        /// </summary>
        public SMTimeValueFormatter(string format) : base()
        {
            // The simpler constructors always give Regular mode; only the four-argument one sets
            // another mode.
            Kind = RegularTimeFormatterKind;
            Format = format;
        }

        /// <summary>
        /// Constructs a new SMTimeValueFormatter with the given format and fractional seconds
        /// </summary>
        public SMTimeValueFormatter(string format, int fractionalSeconds) : this(format)
        {
            FractionalSeconds = fractionalSeconds;
        }

        /// <summary>
        /// Constructs a new SMTimeValueFormatter with the given format, fractional seconds and expansion setting
        /// </summary>
        public SMTimeValueFormatter(
            string format,
            int fractionalSeconds,
            bool expandStandardFormats) : this(format, fractionalSeconds)
        {
            ExpandStandardFormats = expandStandardFormats;
        }

        /// <summary>
        /// Constructs a new SMTimeValueFormatter with the given format, fractional seconds, expansion setting and mode
        /// </summary>
        public SMTimeValueFormatter(
            string format,
            int fractionalSeconds,
            bool expandStandardFormats,
            SMTimeValueFormatterMode mode) : this(format, fractionalSeconds, expandStandardFormats)
        {
            Kind = ModeToKind(mode);
        }

        /// <summary>
        /// Arguments left null keep this instance's value, and a new instance is always returned,
        /// so formatters are never changed in place.
        /// </summary>
        private SMTimeValueFormatter Change(
            string? format = null,
            int? fractionalSeconds = null,
            bool? expandStandardFormats = null,
            SMTimeValueFormatterMode? mode = null)
        {
            // Passing null as the format keeps the current format; WithFormat(null) cannot clear
            // it.
            format = format ?? Format;
            fractionalSeconds = fractionalSeconds ?? FractionalSeconds;
            expandStandardFormats = expandStandardFormats ?? ExpandStandardFormats;
            mode = mode ?? Mode;

            return new SMTimeValueFormatter(
                format,
                fractionalSeconds.Value,
                expandStandardFormats.Value,
                mode.Value);
        }

        /// <summary>
        /// Alters this formatter with the given format
        /// </summary>
        public SMTimeValueFormatter WithFormat(string format) => Change(format);

        /// <summary>
        /// Alters this formatter with the given mode
        /// </summary>
        public SMTimeValueFormatter WithMode(SMTimeValueFormatterMode mode) => Change(mode: mode);

        /// <summary>
        /// Alters this formatter with the given number of fractional seconds
        /// </summary>
        public SMTimeValueFormatter WithFractionalSeconds(int fractionalSeconds) =>
            Change(fractionalSeconds: fractionalSeconds);

        /// <summary>
        /// Alters this formatter with the given standard format expansion setting
        /// </summary>
        public SMTimeValueFormatter WithExpandStandardFormats(bool expandStandardFormats) =>
            Change(expandStandardFormats: expandStandardFormats);

        #region instance properties

        /// <summary>
        /// The number of fractional seconds to display if there is fractional second resolution
        /// </summary>
        public int FractionalSeconds { get; }

        /// <summary>
        /// If true, the standard formats will be expanded. For example, LVTimestamp will expand to LVTimestamp{}, and
        /// allow the user to select any fractional second resolution it wants.
        /// </summary>
        public bool ExpandStandardFormats { get; }


        /// <summary>
        /// Returns the formatter mode implied by the Kind.
        /// </summary>
        public SMTimeValueFormatterMode Mode => KindToMode(Kind);

        #endregion

        #region static properties

        /// <summary>
        /// Returns a default instance of an SMValueFormatter.
        /// </summary>
        public static SMTimeValueFormatter Default =>
            new SMTimeValueFormatter(string.Empty, 3, true, SMTimeValueFormatterMode.Regular);

        #endregion

        /// <summary>
        /// Creates a Value Converter from this definition, applying the time settings.
        /// </summary>
        public override ValueFormatter AsValueFormatter
        {
            get
            {
                // The base builds the formatter by parsing the invariant string, and the time
                // settings are applied on top of the result.
                var formatter = base.AsValueFormatter;
                if (formatter is TimeValueFormatter timeFormatter)
                {
                    // Only the time formatter takes the expansion setting; the time-kind formatter
                    // below takes only the fractional seconds.
                    timeFormatter.FractionalSeconds = FractionalSeconds;
                    timeFormatter.ExpandStandardFormats = ExpandStandardFormats;
                    return timeFormatter;
                }
                if (formatter is LVTimeFormatter lvTimeFormatter)
                {
                    lvTimeFormatter.FractionalSeconds = FractionalSeconds;
                    return lvTimeFormatter;
                }
                return formatter;
            }
        }

        /// <summary>
        /// Creates a Value Converter from the given ValueFormatter
        /// </summary>
        /// <param name="formatter"></param>
        /// <returns></returns>
        public static SMTimeValueFormatter ToSMTimeValueFormatter(TimeValueFormatter formatter) =>
            new SMTimeValueFormatter(formatter.Format, formatter.FractionalSeconds, formatter.ExpandStandardFormats);

        /// <summary>
        /// Returns a description of the kind, format, fractional seconds and mode of this formatter.
        /// </summary>
        public override string ToString() => $"{nameof(Kind)}: {Kind}, {nameof(Format)}: {Format}, "
                                           + $"Fractional Seconds: {FractionalSeconds}, {nameof(Mode)}: {Mode}";

        ///<inheritdoc/>
        public override bool Equals(SMValueFormatter other)
        {
            // A plain base formatter with the same kind and format never equals a time formatter.
            if (other is not SMTimeValueFormatter otherSMTimeValueFormmatter)
            {
                return false;
            }
            // Short format is not compared; the kind is, as the hash code includes it.
            return otherSMTimeValueFormmatter.Kind == Kind
                && otherSMTimeValueFormmatter.Format == Format
                && otherSMTimeValueFormmatter.FractionalSeconds == FractionalSeconds
                && otherSMTimeValueFormmatter.ExpandStandardFormats == ExpandStandardFormats;
        }

        ///<inheritdoc/>
        public override int GetHashCode() =>
            HashCodeHelper.CombineHashCodes(
                HashCodeHelper.CombineHashCodes(base.GetHashCode(), FractionalSeconds.GetHashCode()),
                ExpandStandardFormats.GetHashCode());

        #region helpers

        /// <summary>
        /// Determines the SMTimeValueFormatterMode from the given string.
        /// </summary>
        /// <param name="kind"></param>
        /// <returns></returns>
        public static SMTimeValueFormatterMode KindToMode(string? kind)
        {
            // Any unknown kind, including null or empty, maps to Regular.
            switch (kind)
            {
                case AbsoluteTimeFormatterKind: return SMTimeValueFormatterMode.Absolute;
                case RelativeTimeFormatterKind: return SMTimeValueFormatterMode.Relative;
                default: // RegularTimeFormatterKind
                    return SMTimeValueFormatterMode.Regular;
            }
        }

        /// <summary>
        /// Determines the kind string from the given TimeValueFormatterMode
        /// </summary>
        /// <param name="mode"></param>
        /// <returns></returns>
        public static string ModeToKind(SMTimeValueFormatterMode mode)
        {
            switch (mode)
            {
                case SMTimeValueFormatterMode.Absolute: return AbsoluteTimeFormatterKind;
                case SMTimeValueFormatterMode.Relative: return RelativeTimeFormatterKind;
                default: // TimeValueFormatterMode.Regular
                    return RegularTimeFormatterKind;
            }
        }
        #endregion
    }
}
