using NationalInstruments.LicenseManagement.EngineInterface;
using System;

namespace NationalInstruments.LicenseManagement.UI.Common
{
    /// <summary>
    /// The StringUtils class provides utility methods to manipulate or format strings.
    /// </summary>
    public static class StringUtils
    {
        /// <summary>
        /// Formats the passed in string with the arguments, using the culture of the licensing engine.
        /// 
        /// Keeping this here so that changing to a different culture can be done given any future requirements.
        /// </summary>
        internal static string Format(string formatString, params object[] args)
        {
            // Uses the licensing engine's locale rather than the current thread culture. Numbers
            // and dates then come out the same whatever culture the UI thread has.
            return String.Format(LicensingEngine.Locale, formatString, args);
        }
    }
}
