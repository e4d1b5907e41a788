using System.Windows;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Contains extension methods for <see cref="SMFontStyles"/>.
    /// </summary>
    public static class SMFontStylesExtensions
    {
        /// <summary>
        /// Converts a <see cref="SMFontStyles"/> to a WPF <see cref="FontStyle"/> suitable for display
        /// using the standard WPF text controls.
        /// </summary>
        /// <param name="style">The style to convert.</param>
        /// <returns>A WPF <see cref="FontStyle"/>.</returns>
        public static FontStyle AsWpfFontStyle(this SMFontStyles style)
        {
            // all FontFamilies, including the fallback default, should have a constant Normal style
            if ((style & SMFontStyles.Italic) == SMFontStyles.Italic)
            {
                // Any value with the Italic bit set gives italic, whatever other bits are set.
                return FontStyles.Italic;
            }
            else
            {
                return FontStyles.Normal;
            }
        }

        /// <summary>
        /// Converts a <see cref="SMFontStyles"/> to a WPF <see cref="FontWeight"/> suitable for display
        /// using the standard WPF text controls.
        /// </summary>
        /// <param name="style">The style to convert.</param>
        /// <returns>A WPF <see cref="FontWeight"/>.</returns>
        public static FontWeight AsWpfFontWeight(this SMFontStyles style)
        {
            // all FontFamilies, including the fallback default, should have a constant Normal weight
            if ((style & SMFontStyles.Bold) == SMFontStyles.Bold)
            {
                // Any value with the Bold bit set gives bold, regardless of other bits.
                return FontWeights.Bold;
            }
            else
            {
                return FontWeights.Normal;
            }
        }
    }
}
