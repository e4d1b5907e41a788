using System;
using System.Globalization;
using System.Threading;

namespace NationalInstruments.Core
{
    /// <summary>
    /// The application's language: the preference the user chose (an empty preference follows the system's
    /// language) and the culture the application's localized strings are read in.
    /// </summary>
    public static class LocalizationSettings
    {
        private const string LanguagePreferenceName = "ApplicationLanguage";

        /// <summary>
        /// Gets the culture name the user chose for the application, or an empty string when none was chosen.
        /// </summary>
        public static string GetApplicationLanguagePreference()
        {
            return PreferencesHelper.GetPreference(typeof(LocalizationSettings), LanguagePreferenceName, string.Empty);
        }

        /// <summary>
        /// Stores the culture name the user chose for the application (an empty name: follow the system's language).
        /// </summary>
        public static void SetApplicationLanguagePreference(string cultureName)
        {
            PreferencesHelper.SetPreference(typeof(LocalizationSettings), LanguagePreferenceName, cultureName ?? string.Empty);
        }

        /// <summary>
        /// Makes <paramref name="cultureName"/> the user interface culture of the calling thread and of the threads
        /// started after it; an empty name keeps the system's.
        /// </summary>
        public static void Initialize(string cultureName)
        {
            if (string.IsNullOrEmpty(cultureName))
            {
                return;
            }
            var culture = CultureInfo.GetCultureInfo(cultureName);
            CultureInfo.DefaultThreadCurrentUICulture = culture;
            Thread.CurrentThread.CurrentUICulture = culture;
        }
    }
}
