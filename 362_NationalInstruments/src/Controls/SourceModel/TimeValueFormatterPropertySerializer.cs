using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// This is an UIModelPropertySerializer for a SMTimeValueFormatter instance. In addition to the plain
    /// value formatter, time value formatters also optionally contain an ExpandStandardFormats boolean property.
    /// </summary>
    public class TimeValueFormatterPropertySerializer : ValueFormatterPropertySerializer
    {
        #region Protected Methods

        /// <summary>
        /// Returns the set of attributes to serialize for the given SMValueFormatter value.
        /// </summary>
        /// <param name="value">The value formatter being serialized.</param>
        /// <returns>A collection of key-value pairs containing the attribute names and values.</returns>
        protected override IEnumerable<KeyValuePair<string, string>> GetAttributesForGenerate(SMValueFormatter value)
        {
            // Non-time formatters produce no attributes at all, not even Format.
            SMTimeValueFormatter timeValueFormatter = value as SMTimeValueFormatter;
            if (timeValueFormatter == null)
            {
                yield break;
            }

            string format = timeValueFormatter.Format ?? string.Empty;

            // Format is written only when it differs from the default; ExpandStandardFormats is
            // nested inside, so it is dropped whenever the format is the default, even if it was
            // changed.
            if (timeValueFormatter.Format != SMTimeValueFormatter.Default.Format)
            {
                yield return new KeyValuePair<string, string>(
                    "Format",
                    format);

                if (timeValueFormatter.ExpandStandardFormats != SMTimeValueFormatter.Default.ExpandStandardFormats)
                {
                    yield return new KeyValuePair<string, string>(
                        "ExpandStandardFormats", 
                        string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", timeValueFormatter.ExpandStandardFormats));
                }
            }

            // FractionalSeconds is checked independently of the format, so it is written even when
            // Format is omitted.
            int fractionalSeconds = timeValueFormatter.FractionalSeconds;

            if (fractionalSeconds != SMTimeValueFormatter.Default.FractionalSeconds)
            {
                // Invariant culture keeps the number readable on load, where int.Parse also uses
                // the invariant culture.
                yield return new KeyValuePair<string, string>(
                       "FractionalSeconds",
                       string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", fractionalSeconds));
            }
        }

        /// <summary>
        /// Returns the value formatter instance constructed from the given parameters. The desired formatter instance
        /// depends on the implementing time serializer instance.
        /// </summary>
        /// <param name="kind">The kind of the value formatter.</param>
        /// <param name="format">The format of the value formatter.</param>
        /// <param name="shortFormat">The short format of the value formatter.</param>
        /// <returns>A new instance of SMValueFormatter with the given state.</returns>
        protected override SMValueFormatter CreateFormatter(string kind, string format, string shortFormat)
        {
            SMTimeValueFormatterMode mode = SMTimeValueFormatter.KindToMode(kind);
            // ShortFormat is ignored here; time formatters are rebuilt from the default with only
            // format and mode applied, so other state comes from the default unless later
            // attributes override it.
            return SMTimeValueFormatter.Default.WithFormat(format).WithMode(mode);
        }

        /// <summary>
        /// Visits the name and value pair of an attribute being parsed to allow overrides to receive a callback
        /// with attribute names that do not belong to the base value formatter.
        /// </summary>
        /// <param name="attributeName">The name of the attribute being parsed.</param>
        /// <param name="attributeValue">The value of the attribute being parsed.</param>
        /// <param name="formatter">The formatter at the current state of parsing. Can be modified inside the override.</param>
        protected override void VisitAttributeForParse(string attributeName, string attributeValue, ref SMValueFormatter formatter)
        {
            // The base call runs first so that only attributes it does not handle need to be
            // applied here.
            base.VisitAttributeForParse(attributeName, attributeValue, ref formatter);

            switch (attributeName)
            {
                case "FractionalSeconds":
                    // The cast assumes the formatter came from this serializer's CreateFormatter,
                    // which always returns a time formatter; bad numbers throw a FormatException.
                    formatter = ((SMTimeValueFormatter)formatter).WithFractionalSeconds(int.Parse(attributeValue, System.Globalization.CultureInfo.InvariantCulture));
                    break;
                case "ExpandStandardFormats":
                    // bool.Parse accepts "True"/"False" in any case, matching the invariant "{0}"
                    // formatting used when saving.
                    formatter = ((SMTimeValueFormatter)formatter).WithExpandStandardFormats(bool.Parse(attributeValue));
                    break;
            }
        }

        #endregion
    }
}
