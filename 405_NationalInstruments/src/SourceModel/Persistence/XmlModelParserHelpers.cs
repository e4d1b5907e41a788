using System.Globalization;
using System.Text.RegularExpressions;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel.Persistence
{
    /// <summary>
    /// Reads rectangles and sizes in the XML attribute form of the source files' bounds and sizes: numbers separated by
    /// blanks, "x y width height" and "width height" (written new for the source model's mutations of older files, 341's
    /// facade update; the older generation's helpers, 094's, read the same form into WPF values).
    /// </summary>
    public static class XmlModelParserHelpers
    {
        private const string Number = @"((?:-?\d+(\.\d+)?)|(?:NaN))";
        private static readonly Regex _rectRegex = new Regex(Number + @"\s+" + Number + @"\s+" + Number + @"\s+" + Number);
        private static readonly Regex _sizeRegex = new Regex(Number + @"\s+" + Number);

        /// <summary>Tries to read a rectangle ("x y width height").</summary>
        /// <param name="value">The text.</param>
        /// <param name="result">The rectangle, or an empty one when the text holds none.</param>
        /// <returns>Whether the text holds a rectangle.</returns>
        public static bool TryParseRectXml(string value, out SMRect result)
        {
            result = new SMRect();
            var match = value == null ? Match.Empty : _rectRegex.Match(value);
            if (match.Success
                && float.TryParse(match.Groups[1].Value, NumberStyles.Float, CultureInfo.InvariantCulture, out var x)
                && float.TryParse(match.Groups[3].Value, NumberStyles.Float, CultureInfo.InvariantCulture, out var y)
                && float.TryParse(match.Groups[5].Value, NumberStyles.Float, CultureInfo.InvariantCulture, out var width)
                && float.TryParse(match.Groups[7].Value, NumberStyles.Float, CultureInfo.InvariantCulture, out var height))
            {
                result = new SMRect(x, y, width, height);
                return true;
            }
            return false;
        }

        /// <summary>Tries to read a size ("width height").</summary>
        /// <param name="value">The text.</param>
        /// <param name="result">The size, or an empty one when the text holds none.</param>
        /// <returns>Whether the text holds a size.</returns>
        public static bool TryParseSizeXml(string value, out SMSize result)
        {
            result = new SMSize();
            var match = value == null ? Match.Empty : _sizeRegex.Match(value);
            if (match.Success
                && float.TryParse(match.Groups[1].Value, NumberStyles.Float, CultureInfo.InvariantCulture, out var width)
                && float.TryParse(match.Groups[3].Value, NumberStyles.Float, CultureInfo.InvariantCulture, out var height))
            {
                result = new SMSize(width, height);
                return true;
            }
            return false;
        }

        /// <summary>Tries to read a point ("x y"; 351's native method call terminals' hotspots).</summary>
        /// <param name="value">The text.</param>
        /// <param name="result">The point, or the origin when the text holds none.</param>
        /// <returns>Whether the text holds a point.</returns>
        public static bool TryParsePointXml(string value, out SMPoint result)
        {
            result = new SMPoint();
            var match = value == null ? Match.Empty : _sizeRegex.Match(value);
            if (match.Success
                && float.TryParse(match.Groups[1].Value, NumberStyles.Float, CultureInfo.InvariantCulture, out var x)
                && float.TryParse(match.Groups[3].Value, NumberStyles.Float, CultureInfo.InvariantCulture, out var y))
            {
                result = new SMPoint(x, y);
                return true;
            }
            return false;
        }

        /// <summary>Writes a rectangle in the form <see cref="TryParseRectXml"/> reads ("x y width height", at most three
        /// decimals each).</summary>
        /// <param name="bounds">The rectangle.</param>
        /// <returns>The text.</returns>
        public static string ToXmlString(this SMRect bounds)
        {
            return string.Join(" ", Format(bounds.X), Format(bounds.Y), Format(bounds.Width), Format(bounds.Height));
        }

        /// <summary>Writes a size in the form <see cref="TryParseSizeXml"/> reads ("width height").</summary>
        /// <param name="size">The size.</param>
        /// <returns>The text.</returns>
        public static string ToXmlString(this SMSize size)
        {
            return string.Join(" ", Format(size.Width), Format(size.Height));
        }

        private static string Format(float number)
        {
            return ((double)number).ToString("0.###", CultureInfo.InvariantCulture);
        }
    }
}
