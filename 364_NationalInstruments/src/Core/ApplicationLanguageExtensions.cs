using System.Globalization;
using System.Threading;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Provides Extension methods for the .NET <see cref="Thread"/> class.
    /// </summary>
    public static class ApplicationLanguageExtensions
    {
        private static CultureInfo _applicationLanguage;

        /// <summary>
        /// Sets the application language.
        /// </summary>
        /// <param name="culture">The culture.</param>
        public static void SetApplicationLanguage(CultureInfo culture)
        {
            // The culture is kept in a static field because CurrentUICulture only changes the
            // calling thread; other threads read the stored value.
            _applicationLanguage = culture;
            Thread.CurrentThread.CurrentUICulture = culture;
        }
        /// <summary>
        /// Gets the application language, or the <see cref="P:System.Threading.Thread.CurrentUICulture"/>
        /// if a language was not set explcitly with <see cref="SetApplicationLanguage"/>.
        /// </summary>
        /// <param name="uiThread">The UI thread.</param>
        /// <returns>Language identifier (for example "en-US")</returns>
        public static string GetApplicationLanguage(this Thread uiThread)
        {
            // The uiThread argument is unused; with no language set this falls back to the calling
            // thread's culture, not uiThread's.
            return _applicationLanguage != null ? _applicationLanguage.Name : Thread.CurrentThread.CurrentUICulture.Name;
        }
    }
}
