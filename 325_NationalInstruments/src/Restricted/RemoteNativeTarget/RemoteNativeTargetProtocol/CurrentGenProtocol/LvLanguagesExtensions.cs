/*
 * Maps a .NET culture to the LabVIEW language enum. It matches the name of the culture returned by
 * LocalizationHelpers.FindNeutralCulture, so a regional culture maps only through whatever neutral
 * name that helper returns.
 */
using System.Globalization;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol
{
    /// <summary>
    /// Extension methods used to covert between System.Globalization.CultureInfo and LabVIEW LvLanguage
    /// </summary>
    public static class LvLanguagesExtensions
    {
        /// <summary>
        /// Converts System.Globalization.CultureInfo to LvLanguage
        /// </summary>
        /// <param name="culture">CultureInfo to convert</param>
        /// <returns>Corresponding LvLanguage</returns>
        public static LvLanguage ToLvLanguage(this CultureInfo culture)
        {
            NationalInstruments.Verifier.VerifyArgumentIsNotNull(culture, nameof(culture));

            var cultureName = LocalizationHelpers.FindNeutralCulture(culture).Name;
            switch (cultureName)
            {
                case "en":
                    return LvLanguage.English;
                case "fr":
                    return LvLanguage.French;
                case "de":
                    return LvLanguage.German;
                case "ja":
                    return LvLanguage.Japanese;
                case "ko":
                    return LvLanguage.Korean;
                // Both the older .NET name and the current .NET name for Simplified Chinese are
                // accepted, so either kind of culture maps to ChineseSimplified.
                case "zh-CHS":
                case "zh-Hans":
                    return LvLanguage.ChineseSimplified;
                // Any other neutral name, such as "es" or "zh-Hant", yields Unknown instead of
                // throwing.
                default:
                    return LvLanguage.Unknown;
            }
        }
    }
}
