using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows;

namespace NationalInstruments.SourceModel.Modeling.Persistence
{
    /// <summary>
    /// Static helper methods for parsing XML Model files
    /// </summary>
    /// <remarks>
    /// This static class contains the parsing logic for some primitive structures like Rect.  Since the xml format
    /// does not have schema verification for this structure, we need to handle it specially.
    /// </remarks>
    public static class XmlModelParserHelpers
    {
        /// <summary>
        /// Each number is captured as an outer group with an inner group for its fraction, so the
        /// values sit in groups 1, 3, 5 and 7. Exponent notation and "Infinity" are not matched.
        /// </summary>
        private static readonly Regex _rectRegex = new Regex(@"((?:-?\d+(\.\d+)?)|(?:NaN))\s+((?:-?\d+(\.\d+)?)|(?:NaN))\s+((?:-?\d+(\.\d+)?)|(?:NaN))\s+((?:-?\d+(\.\d+)?)|(?:NaN))");
        /// <summary>
        /// The size and point patterns are identical: two values in groups 1 and 3.
        /// </summary>
        private static readonly Regex _sizeRegex = new Regex(@"((?:-?\d+(\.\d+)?)|(?:NaN))\s+((?:-?\d+(\.\d+)?)|(?:NaN))");
        private static readonly Regex _pointRegex = new Regex(@"((?:-?\d+(\.\d+)?)|(?:NaN))\s+((?:-?\d+(\.\d+)?)|(?:NaN))");

        /// <summary>
        /// Tries to parse a Rect from its XML string representation.
        /// </summary>
        /// <param name="value">XML string to parse.</param>
        /// <param name="result">Parsed rectangle or an empty rectangle on failure.</param>
        /// <returns>true if value contains a valid representation of a rect, false otherwise. </returns>
        public static bool TryParseRectXml(string value, out Rect result)
        {
            result = new Rect();
            // Match is unanchored, so extra text before or after the numbers is ignored.
            var match = _rectRegex.Match(value);
            double x;
            double y;
            double width;
            double height;
            if (match.Success &&
                double.TryParse(match.Groups[1].Value, NumberStyles.Float, CultureInfo.InvariantCulture, out x) &&
                double.TryParse(match.Groups[3].Value, NumberStyles.Float, CultureInfo.InvariantCulture, out y) &&
                double.TryParse(match.Groups[5].Value, NumberStyles.Float, CultureInfo.InvariantCulture, out width) &&
                double.TryParse(match.Groups[7].Value, NumberStyles.Float, CultureInfo.InvariantCulture, out height))
            {
                result.X = x;
                result.Y = y;
                result.Width = width;
                result.Height = height;
                return true;
            }

            // This is reached only when the match fails or a number does not parse; in the second
            // case it still returns true while result stays an empty Rect.
            return match.Success;
        }

        /// <summary>
        /// Tries to parse a size from its XML string representation.
        /// </summary>
        /// <param name="value">XML string to parse.</param>
        /// <param name="result">Parsed size or an empty size on failure.</param>
        /// <returns>true if value contains a valid representation of a size, false otherwise. </returns>
        public static bool TryParseSizeXml(string value, out Size result)
        {
            result = new Size();
            var match = _sizeRegex.Match(value);
            double width;
            double height;
            if (match.Success &&
                double.TryParse(match.Groups[1].Value, NumberStyles.Float, CultureInfo.InvariantCulture, out width) &&
                double.TryParse(match.Groups[3].Value, NumberStyles.Float, CultureInfo.InvariantCulture, out height))
            {
                result.Width = width;
                result.Height = height;
                return true;
            }

            // As with rects, a match whose numbers fail to parse returns true with a default Size.
            return match.Success;
        }

        /// <summary>
        /// Tries to parse a Point from its XML string representation.
        /// </summary>
        /// <param name="value">XML string to parse.</param>
        /// <param name="result">Parsed point or the origin on failure.</param>
        /// <returns>true if value contains a valid representation of a point, false otherwise. </returns>
        public static bool TryParsePointXml(string value, out Point result)
        {
            result = new Point();
            var match = _pointRegex.Match(value);
            double x;
            double y;
            if (match.Success &&
                double.TryParse(match.Groups[1].Value, NumberStyles.Float, CultureInfo.InvariantCulture, out x) &&
                double.TryParse(match.Groups[3].Value, NumberStyles.Float, CultureInfo.InvariantCulture, out y))
            {
                result.X = x;
                result.Y = y;
                return true;
            }

            // As with rects, a match whose numbers fail to parse returns true with the origin.
            return match.Success;
        }
    }
}
