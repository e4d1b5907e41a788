using System;
using System.Collections.Generic;
using System.Windows;

namespace QuaneniaSoftware.Windows.Themes
{
    // Represents a reference to a themed resource dictionary.
    public class ThemedResourceDictionaryReference {

        /// <summary>
        /// Gets the <see cref="ResourceDictionary" /> referenced by this instance.
        /// </summary>
        /// <returns>The <see cref="ResourceDictionary" /> referenced by this instance.</returns>
        internal virtual ResourceDictionary GetResourceDictionary() {
            // Each call creates and loads a new dictionary from LocationUri, and nothing is cached
            // here.
            return new ResourceDictionary() { Source = this.LocationUri };
        }

		/// <summary>
		/// Gets or sets whether all of the specified themes are required to match to load this dictionary.
		/// </summary>
		/// <value><c>true</c> to require all of the specified themes to match; otherwise, <c>false</c>.</value>
		public bool AreThemesExclusive { get; set; }

		/// <summary>
		/// Gets or sets the location of the resource (Uri) dictionary.
		/// </summary>
		/// <value>The location of the resource (Uri) dictionary.</value>
		public Uri LocationUri { get; set; }
        
		/// <summary>
		/// Gets or the themes, a null or empty collection means that this dictionary applies to all themes.
		/// </summary>
		/// <value>The themes, a null or empty collection means that this dictionary applies to all themes.</value>
		public IEnumerable<string> Themes { get; set; }
	}
}
