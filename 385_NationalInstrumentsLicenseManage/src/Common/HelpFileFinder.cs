using NationalInstruments.LicenseManagement.EngineInterface;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace NationalInstruments.LicenseManagement.UI.Common
{
    /// <summary>
    /// Utility class exposing paths to the LicenseManager Help file.
    /// </summary>
    public static class HelpFileFinder
    {
        private static readonly IEnumerable<string> _culturesToLocalizeToSimplifiedChinese = new[] {"zh-CHS", "zh-Hans", "zh-CN"};
        public const string HelpFileExtension = @".chm";
        public const string HelpFilePathPrefix = "ixridex";

        /// <summary>
        /// Gets a recommended path to the Help file based on the specified culture, falling back to a neutral culture.
        /// </summary>
        public static string GetHelpFilePathFromCulture(CultureInfo cultureInfo)
        {
            var localCultureInfo = cultureInfo;
            
            // Chinese
            if (cultureInfo.TwoLetterISOLanguageName == "zh" && !_culturesToLocalizeToSimplifiedChinese.Contains(cultureInfo.Name))
            {
                localCultureInfo = CultureInfo.InvariantCulture;
            }
               
            string localeIndependentHelpFilePath = Path.Combine(Path.GetDirectoryName(LicensingEngine.LicenseManagerExecutablePath), $"{HelpFilePathPrefix}{HelpFileExtension}");
            // The doubled braces leave a {0} placeholder for the language code, giving a pattern
            // like ixridex{0}.chm beside the executable.
            string localeDependentHelpFilePathFormat = Path.Combine(Path.GetDirectoryName(LicensingEngine.LicenseManagerExecutablePath), $"{HelpFilePathPrefix}{{0}}{HelpFileExtension}");
            // Walks the culture up its parents, for example de-AT then de, until the invariant
            // culture, whose parent is itself, ends the loop.
            while (!localCultureInfo.Equals(CultureInfo.InvariantCulture))
            {
                var potentialHelpFile = string.Format(localeDependentHelpFilePathFormat, localCultureInfo.ThreeLetterWindowsLanguageName);
                if (File.Exists(potentialHelpFile))
                {
                    return potentialHelpFile;
                }
                localCultureInfo = localCultureInfo.Parent;
            }
            // Returned when no localized file exists; its own existence is not checked.
            return localeIndependentHelpFilePath;
        }
    }
}
