using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Media;
using System.Windows.Resources;

namespace NationalInstruments.Windows.Media
{
    /// <summary>
    /// Provides SL versions of fonts and gets installed font families.
    /// </summary>
    public static class Fonts
    {
        /// <summary>
        /// Gets a collection of currently installed font families.
        /// </summary>
        /// <value>Collection of font families.</value>
        public static ICollection<FontFamily> SystemFontFamilies
        {
            // A new list is built on every get, so callers may change the returned collection
            // without affecting later calls. The names go to FontFamily as written, and nothing
            // here checks that each family is installed.
            get
            {
                // Return a set of fonts similar to the desktop versions
                // Hard coding them for now since there doesn't seem to be an API to retrieve all fonts in Silverlight
                return new List<FontFamily>()
                {
                    new FontFamily("Arial"),
                    new FontFamily("Arial Black"),
                    new FontFamily("Century Gothic"),
                    new FontFamily("Comic Sans MS"),
                    new FontFamily("Courier New"),
                    new FontFamily("Lucinda Sans Unicode"),
                    new FontFamily("Times New Roman"),
                    new FontFamily("Trebuchet MS"),
                    new FontFamily("Verdana"),
                    new FontFamily("Portable User Interface"),
                };
            }
        }
    }
}
