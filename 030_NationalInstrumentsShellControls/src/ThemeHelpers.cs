using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;

namespace NationalInstruments.ShellControls
{
    /// <summary>
    /// Helper class for accessing the theme managed in the various Shell control inside
    /// an application.
    /// </summary>
    public static class ThemeHelpers
    {
        /// <summary>
        /// Gets the Style associated with the provided name, 
        /// or returns null if no style could be found.
        /// </summary>
        [SuppressMessage("Microsoft.Design",
            "CA1031:DoNotCatchGeneralExceptionTypes",
            Justification = "Does not matter why it fails")]
        public static Style GetThemeStyle(string name)
        {
            Style style = null;
            try
            {
                // Any failure, including Application.Current being null or a lookup that throws,
                // is swallowed so callers only have to handle null.
                style = Application.Current.Resources[name] as Style;
            }
            catch (Exception)
            {
            }

            // Null when the key is missing or the resource found is not a Style.
            return style;
        }

        /// <summary>
        /// Gets the Style associated with the provided <see cref="Type"/>, 
        /// or returns null if no style could be found.
        /// </summary>
        [SuppressMessage("Microsoft.Design",
            "CA1031:DoNotCatchGeneralExceptionTypes",
            Justification = "Does not matter why it fails")]
        public static Style GetThemeStyle(Type type)
        {
            Style style = null;
            try
            {
                // Looks up an implicit style keyed by the type itself, not by its name; failures
                // are swallowed as with the name lookup.
                style = Application.Current.Resources[type] as Style;
            }
            catch (Exception)
            {
            }

            return style;
        }
    }
}
