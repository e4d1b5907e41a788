using System.Globalization;
using System.Windows;

namespace NationalInstruments.Restricted.Matlab.SourceModel
{
    /// <summary>
    /// Extensions methods for System.Windows.Rect
    /// </summary>
    public static class RectExtensions
    {
        /// <summary>
        /// Converts a Rect struct to an xml string
        /// </summary>
        /// <param name="bounds">A Rect</param>
        /// <returns>An xml string representation of the Rect</returns>
        public static string ToXmlString(this Rect bounds)
        {
            // Fixed order Left, Top, Width, Height, separated by single spaces, and a reader must
            // parse them in this order. Example: Rect(1, 2, 3, 4) gives "1 2 3 4".
            return string.Join(" ",
                bounds.Left.FormatForPersistence(),
                bounds.Top.FormatForPersistence(),
                bounds.Width.FormatForPersistence(),
                bounds.Height.FormatForPersistence());
        }

        private static string FormatForPersistence(this double number)
        {
            // "R" keeps enough digits to parse back to the same double, and the invariant culture
            // writes '.' as the decimal separator whatever the user's locale.
            return number.ToString("R", CultureInfo.InvariantCulture);
        }
    }
}
