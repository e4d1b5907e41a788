using System;
using System.Windows;
using System.Globalization;

namespace NationalInstruments.Restricted.Matlab
{
    /// <summary>
    /// Rect extension methods.
    /// </summary>
    public static class RectExtensions
    {
        /// <summary>
        /// Converts a Rect into a space-delimited string that
        /// aligns with W3C specification for SVG's "viewBox"
        /// attribute.
        /// </summary>
        /// <param name="bounds">Rect to convert.</param>
        /// <returns>The modified viewBox string.</returns>
        public static string ToXmlString(this Rect bounds)
        {
            // The result has the form "left top width height", for example "75 10 250 120".
            return String.Join(" ",
                bounds.Left.FormatForPersistence(),
                bounds.Top.FormatForPersistence(),
                bounds.Width.FormatForPersistence(),
                bounds.Height.FormatForPersistence());
        }

        private static string FormatForPersistence(this double number)
        {
            // The round-trip "R" format with the invariant culture means parsing the text gives
            // back the same double in any locale.
            return number.ToString("R", CultureInfo.InvariantCulture);
        }
    }
}
