using System;









using NationalInstruments.Controls;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Core;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Represents a format supported by a control.
    /// </summary>
    public class SMValueFormatter
    {
        /// <summary>
        /// Constructs an SMValueFormatter with defaults in new and value formatter portions
        /// </summary>
        public SMValueFormatter() : this(string.Empty, string.Empty, string.Empty)
        {
        }

        /// <summary>
        /// Constructs an SMValueFormatter with the given kind. Kind will have a trailing colon removed
        /// if it exists.
        /// </summary>
        public SMValueFormatter(string kind)
        {
            // Trim removes colons from both ends, not only a trailing one; a null kind throws
            // here.
            Kind = kind.Trim(':');
            Format = string.Empty;
            ShortFormat = string.Empty;
        }

        /// <summary>
        /// Constructs an SMValueFormatter with the given kind format
        /// </summary>
        public SMValueFormatter(string kind, string format) : this(kind)
        {
            Format = format;
        }

        /// <summary>
        /// Constructs an SMValueFormatter with the given kind format and short format
        /// </summary>
        public SMValueFormatter(string kind, string format, string shortFormat) : this(kind, format)
        {
            // Strips leading '>' characters so the short format can be passed with or without the
            // ">>" marker.
            ShortFormat = shortFormat.TrimStart('>');
        }

        #region instance properties

        /// <summary>
        /// The name of the data format.
        /// </summary>
        public string Kind { get; protected set; }

        /// <summary>
        /// The format will have the the kind and short format removed if they exist
        /// </summary>
        public string Format { get; protected set; }

        /// <summary>
        /// The MXDS version of the format.
        /// </summary>
        public string ShortFormat { get; protected set; }

        /// <summary>
        /// Returns true if there is a zero length format and if the kind is a zero length format as well
        /// </summary>
        public virtual bool IsDefault =>
            string.IsNullOrEmpty(Format) && string.IsNullOrEmpty(Kind)
                                               && string.IsNullOrEmpty(ShortFormat);


        #endregion instance properties

        #region Helper methods

        /// <summary>
        /// Null means "keep the current value", so a With... call cannot set a field to null; the
        /// result is always a plain base formatter, even when called on a time formatter.
        /// </summary>
        private SMValueFormatter Change(string kind = null, string format = null, string shortFormat = null)
        {
            kind = kind ?? Kind;
            format = format ?? Format;
            shortFormat = shortFormat ?? ShortFormat;
            return new SMValueFormatter(kind, format, shortFormat);
        }

        /// <summary>
        /// Alters this formatter with the given kind
        /// </summary>
        public SMValueFormatter WithKind(string kind) => Change(kind: kind);

        /// <summary>
        /// Alters this formatter with the given format
        /// </summary>
        public SMValueFormatter WithFormat(string format) => Change(format: format);

        /// <summary>
        /// Alters this formatter with the given short format
        /// </summary>
        public SMValueFormatter WithShortFormat(string shortFormat) => Change(shortFormat: shortFormat);

        #endregion Helper methods

        #region VFTools integration

        /// <summary>
        /// Creates a Value Converter from this definition.
        /// </summary>
        /// <returns></returns>
        public virtual ValueFormatter AsValueFormatter
        {
            get
            {
                var converter = new ValueFormatterConverter();
                // Round-trips through the invariant string, so the converter must accept the
                // "Kind:Format>>ShortFormat" layout.
                return (ValueFormatter)converter.ConvertFromInvariantString(AsInvariantString);
            }
        }

        #endregion

        #region Equals/GetHashCode

        /// <inheritdoc/>
        public override int GetHashCode() =>
            HashCodeHelper.CombineHashCodes(
                HashCodeHelper.CombineHashCodes(Kind.GetHashCode(), Format.GetHashCode()),
                ShortFormat.GetHashCode());

        /// <inheritdoc/>
        public static bool operator ==(SMValueFormatter left, SMValueFormatter right) => Equals(left, right);
        /// <inheritdoc/>
        public static bool operator !=(SMValueFormatter left, SMValueFormatter right) => !(left == right);

        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            if (obj is not SMValueFormatter otherSMValueFormatter)
            {
                return false;
            }
            return Equals(otherSMValueFormatter);
        }

        /// <inheritdoc/>
        public virtual bool Equals(SMValueFormatter other)
        {
            // A null argument is never equal to this formatter.
            return other is not null && other.Kind == Kind && other.Format == Format && other.ShortFormat == ShortFormat;
        }

        #endregion Equals

        #region helper functions

        /// <summary>
        /// Returns a new instance of an SMValueFormatter from the given invariant string. Will throw
        /// an exception if the string is malformed.
        /// </summary>
        /// <returns></returns>
        public static SMValueFormatter GetFormatterFromInvariantString(string invariantString)
        {
            if (string.IsNullOrEmpty(invariantString))
            {
                return new SMValueFormatter();
            }

            // For "abc:def", the kind == abc. Otherwise, kind == string.Empty
            int formatStart = invariantString.Split(new[] { ">>" }, 2, StringSplitOptions.None)[0].IndexOf(':') + 1;
            // IndexOf returns -1 when there is no colon, so formatStart is already 0 or more and
            // this clamp never changes it.
            formatStart = Math.Max(formatStart, 0);
            string kind = (formatStart > 0)
                ? invariantString.Substring(0, formatStart - 1)
                : string.Empty;

            // Find the Short format, set the format in between
            string shortFormat;
            // For "a:b>>c" the kind is "a", the format "b" and the short format "c"; for "b>>c"
            // the kind is empty.
            int formatEnd = invariantString.IndexOf(">>", StringComparison.Ordinal);
            if (formatEnd < 0)
            {
                formatEnd = invariantString.Length;
                shortFormat = string.Empty;
            }
            else
            {
                int shortFormatLength = invariantString.Length - formatEnd - 2;
                shortFormat = invariantString.Substring(formatEnd + 2, shortFormatLength);
            }

            // Only a colon before ">>" marks the kind, so the length is never negative.
            int formatLength = formatEnd - formatStart;
            string format = invariantString.Substring(formatStart, formatLength);
            return new SMValueFormatter(kind, format, shortFormat);
        }

        /// <summary>
        /// Returns the invariant string of this ValueFormatter in the form "Kind:Format>>ShortFormat".
        /// </summary>
        public string AsInvariantString
        {
            get
            {
                // Empty parts are left out, so a default formatter gives an empty string, which
                // parses back to a default formatter.
                string kind = string.IsNullOrEmpty(Kind)
                    ? string.Empty
                    : Kind + ":";
                string shortFormat = string.IsNullOrEmpty(ShortFormat)
                    ? string.Empty
                    : ">>" + ShortFormat;
                return kind + Format + shortFormat;
            }
        }

        /// <summary>
        /// Returns a description of the kind, format and short format of this formatter.
        /// </summary>
        public override string ToString() =>
            $"{nameof(Kind)}: {Kind}, {nameof(Format)}: {Format}, {nameof(ShortFormat)}: {ShortFormat}";

        #endregion helper functions
    }
}
