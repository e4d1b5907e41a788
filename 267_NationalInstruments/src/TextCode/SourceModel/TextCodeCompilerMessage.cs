using System.Collections.Generic;
using System.Globalization;
using NationalInstruments.Compiler;
using NationalInstruments.SourceModel;

namespace NationalInstruments.TextCode.SourceModel
{
    /// <summary>
    /// Represents a compiler message in the VI editor
    /// </summary>
    public class TextCodeCompilerMessage : FrontOrBackEndCompilerMessage
    {
        /// <summary>
        /// For example, line 12 and column 5 give "(12, 5)".
        /// </summary>
        private const string LocationFormatString = "({0}, {1})";
        /// <summary>
        /// The disambiguating string to appear in the location portion of a compiler message that tells the GenieVIEditorCompilerMessageTagger to not underline the message's location.
        /// </summary>
        public const string DoNotShowInMarkerGutter = "DoNotShowInMarkerGutter";

        /// <summary>
        /// Constructs a new instance of TextCodeCompilerMessage
        /// </summary>
        /// <param name="location">The location. Pass in a string that identifies a "line", or pass empty if no line is needed.</param>
        public TextCodeCompilerMessage(Element reportingElement,
            Element buildSpecSource,
            MessageSeverity severity,
            string transformCategory,
            CompilePhase compilePhase,
            MessageDescriptor descriptor,
            string arguments,
            string location,
            IEnumerable<IMessageAttribute> attributes,
            CompileSpecification specAndQName)
            : base(reportingElement,
                buildSpecSource,
                severity,
                transformCategory,
                compilePhase,
                descriptor,
                arguments,
                attributes,
                specAndQName)
        {
            Location = location;
        }
        
        /// <summary>
        /// The location, or more generally the disambiguating string, of this message
        /// </summary>
        protected string Location { get; private set; }

        /// <summary>
        /// Helper to get a location string for a given line and column. Does not support end columns, since we can't tell from the diagnostics interop where a range ends.
        /// </summary>
        /// <param name="line">The one-based line number.</param>
        /// <param name="col">The one-based column position for the message.</param>
        /// <returns>A string for purposes of the location field for the TextCodeCompilerMessage.</returns>
        public static string GetLocationString(int line, int col)
        {
            // One-based values are required. Zero, a negative value, or a missing position on
            // either side gives an empty string, which omits the location suffix.
            if (line >= 1 && col >= 1)
            {
                // Invariant culture keeps the digits stable for taggers that parse this string
                // back.
                return string.Format(CultureInfo.InvariantCulture, LocationFormatString, line, col);
            }
            return string.Empty;
        }

        /// <summary>
        /// Alternate version of GetLocationString to make interop with external tools easier.
        /// </summary>
        public static string GetLocationString(string line, string col)
        {
            // Null, empty, non-numeric and out-of-range text all fail TryParse. Any of these
            // yields an empty location rather than an exception.
            if (!int.TryParse(line, NumberStyles.Integer, CultureInfo.InvariantCulture, out int lineInt) || !int.TryParse(col, NumberStyles.Integer, CultureInfo.InvariantCulture, out int colInt))
            {
                return string.Empty;
            }
            return GetLocationString(lineInt, colInt);
        }

        /// <summary>
        /// Gets the reporting element name appended with the location if applicable
        /// </summary>
        public override string ReportingElementName => base.ReportingElementName + (string.IsNullOrEmpty(Location) ? string.Empty : (": " + Location));
    }
}
