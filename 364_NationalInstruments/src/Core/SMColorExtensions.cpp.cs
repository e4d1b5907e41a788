using System.Globalization;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Provides simple extension methods to SMColor structs.
    /// </summary>
    public static class SMColorExtensions
    {
        #region Conversion functions

        /// <summary>
        /// Converts an SMColor value to a PlatformColor, keeping its alpha value.
        /// </summary>
        /// <param name="color">An instance of SMColor to convert to the platform color type.</param>
        /// <returns>An instance of PlatformColor based on the incoming SMColor value.</returns>
        public static PlatformColor ToPlatformColor(this SMColor color)
        {
            // Alpha is passed through unchanged; FromArgb takes alpha first, then red, green and
            // blue.
            return PlatformColor.FromArgb(color.Alpha, color.Red, color.Green, color.Blue);
        }

        /// <summary>
        /// Converts the SMColor to a CSS color string.
        /// </summary>
        /// <param name="color">The color to convert.</param>
        /// <returns>A string that represents the CSS value of the color.</returns>
        public static string ToCssColor(this SMColor color)
        {
            // CSS expects alpha from 0 to 1 with a '.' separator in every culture. Red 255, green
            // 128, blue 0 and alpha 128 give "rgba(255,128,0,0.502)", and alpha 255 gives 1.
            return string.Format(CultureInfo.InvariantCulture, LocalizationHelpers.NotLocalized("rgba({0},{1},{2},{3:0.####})"), color.Red, color.Green, color.Blue, color.Alpha / 255.0);
        }

        #endregion Conversion functions
    }
}
