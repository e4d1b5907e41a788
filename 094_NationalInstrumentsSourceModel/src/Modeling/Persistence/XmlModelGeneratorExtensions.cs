using System;
using System.Globalization;
using System.Text;
using System.Windows;

namespace NationalInstruments.SourceModel.Modeling.Persistence
{
    /// <summary>
    /// Extension methods for XmlModelGenerator
    /// </summary>
    public static class XmlModelGeneratorExtensions
    {
        /// <summary>
        /// Converts a boolean to a string readable by an XmlReader
        /// </summary>
        /// <param name="value">The value to convert</param>
        /// <returns>String version of this boolean</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1308:NormalizeStringsToUppercase", Justification = "XML Schema values for boolean are 'true' or 'false'")]
        public static string ToXmlString(this bool value)
        {
            // bool.ToString gives "True" or "False", so it is lowered to match the XML Schema
            // boolean values "true" and "false".
            return value.ToString(CultureInfo.InvariantCulture).ToLowerInvariant();
        }

        /// <summary>
        /// Converts a rectangle to a string readable by an XmlReader
        /// </summary>
        /// <param name="bounds">The value to convert</param>
        /// <returns>String version of this rect</returns>
        public static string ToXmlString(this Rect bounds)
        {
            var sb = new StringBuilder();
            // Each coordinate is limited to three decimal places, so 1.23456 is written as "1.235"
            // and the text stays compact.
            sb.AppendFormat(CultureInfo.InvariantCulture, "{0} {1} {2} {3}", FormatWithLimitedPrecision(bounds.Left, 3), FormatWithLimitedPrecision(bounds.Top, 3), FormatWithLimitedPrecision(bounds.Width, 3), FormatWithLimitedPrecision(bounds.Height, 3));
            return sb.ToString();
        }

        /// <summary>
        /// Converts a size to a string readable by an XmlReader
        /// </summary>
        /// <param name="size">The value to convert</param>
        /// <returns>String version of this size</returns>
        public static string ToXmlString(this Size size)
        {
            var sb = new StringBuilder();
            sb.AppendFormat(CultureInfo.InvariantCulture, "{0} {1}", FormatWithLimitedPrecision(size.Width, 3), FormatWithLimitedPrecision(size.Height, 3));
            return sb.ToString();
        }

        /// <summary>
        /// Converts a point to a string readable by an XmlReader
        /// </summary>
        /// <param name="point">The value to convert</param>
        /// <returns>String version of this point</returns>
        public static string ToXmlString(this Point point)
        {
            var sb = new StringBuilder();
            sb.AppendFormat(CultureInfo.InvariantCulture, "{0} {1}", FormatWithLimitedPrecision(point.X, 3), FormatWithLimitedPrecision(point.Y, 3));
            return sb.ToString();
        }

        /// <summary>
        /// Formats a string with a limited number of decimal digits.
        /// </summary>
        /// <param name="number">The number to convert to string.</param>
        /// <param name="decimalDigits">The number of digits to limit the string to.</param>
        /// <returns>The formatted string.</returns>
        public static string FormatWithLimitedPrecision(this double number, int decimalDigits)
        {
            // The round-trip text is produced first to find out whether the number has a
            // fractional part at all; whole numbers are returned as they are.
            var numString = number.ToString(CultureInfo.InvariantCulture);

            var decimalIndex = numString.IndexOf('.');

            if (decimalIndex != -1)
            {
                // The integer part gets one '0' per digit already present, leaving out the minus
                // sign, so no digits are lost. For example -12.34567 with 3 digits gives the
                // format "00.###" and the text "-12.346".
                var formatString = string.Format(CultureInfo.InvariantCulture, "{0}.{1}", new string('0', number < 0d ? decimalIndex - 1 : decimalIndex), new string('#', decimalDigits));
                // Any trailing zeros after rounding are dropped by '#', so 2.5001 becomes "2.5".
                numString = number.ToString(formatString, CultureInfo.InvariantCulture);
            }

            return numString;
        }
    }
}
