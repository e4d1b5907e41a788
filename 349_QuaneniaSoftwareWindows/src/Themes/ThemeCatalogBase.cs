using System;
using System.Collections.Generic;
using System.Linq;

namespace QuaneniaSoftware.Windows.Themes
{
    // Specifies the base class for a theme catalog.
    public abstract class ThemeCatalogBase
    {
		/// <summary>
		/// Gets a collection of <see cref="ThemedResourceDictionaryReference" /> instances that indirectly specify the <see cref="ResourceDictionary" /> instances to load for the theme in priority order.
		/// </summary>
		/// <value>A collection of <see cref="ThemedResourceDictionaryReference" /> instances that indirectly specify the <see cref="ResourceDictionary" /> instances to load for the theme in priority order.</value>
		public abstract IEnumerable<ThemedResourceDictionaryReference> DictionaryReferences { get; }

        /// <summary>
        /// Provides an enumerator that iterates through the <see cref="ResourceDictionary" /> instances for the specified theme.
        /// </summary>
        /// <param name="theme">The theme name.</param>
        /// <returns>An enumerator that iterates through the <see cref="ResourceDictionary" /> instances for the specified theme.</returns>
        /// <remarks>The returned value can be either <c>null</c> or an empty <see cref="IEnumerable{T}" />.</remarks>
        internal IEnumerable<ThemedResourceDictionaryReference> GetDictionaryReferencesForTheme(string theme) {
            // Because this method is an iterator, the property is read only when the result is
            // first enumerated. A null collection yields nothing.
            var dictionaryReferences = this.DictionaryReferences;
            if (dictionaryReferences != null) {
                foreach (var dictionaryReference in dictionaryReferences) {
                    var themes = dictionaryReference.Themes;
                    // A null theme, or a reference with null Themes, is yielded without filtering.
                    if ((themes != null) && (theme != null)) {
                        // Names are compared ignoring case. A reference is skipped when its match
                        // result equals AreThemesExclusive, so a normal reference loads only on a
                        // match and an exclusive one only when the theme is not listed. E.g. an
                        // exclusive reference listing "Classic" is yielded for "MetroDark" but not
                        // for "classic".
                        if (themes.Any(t => string.Equals(t, theme, StringComparison.OrdinalIgnoreCase)) ==
                            dictionaryReference.AreThemesExclusive)
                            continue;
                    }

                    yield return dictionaryReference;
                }
            }
        }

        /// <summary>
        /// Provides an enumerator that iterates through the <see cref="ResourceDictionary" /> instances for the specified themes.
        /// </summary>
        /// <param name="themes">The themes.</param>
        /// <returns>An enumerator that iterates through the <see cref="ResourceDictionary" /> instances for the specified theme.</returns>
        /// <remarks>The returned value can be either <c>null</c> or an empty <see cref="IEnumerable{T}" />.</remarks>
        internal IEnumerable<ThemedResourceDictionaryReference> GetDictionaryReferencesForTheme(IList<string> themes) {
            var dictionaryReferences = this.DictionaryReferences;
            if (dictionaryReferences != null) {
                foreach (var dictionaryReference in dictionaryReferences) {
                    var referenceThemes = dictionaryReference.Themes;
                    // A null or empty request list yields every reference without filtering.
                    if ((referenceThemes != null) && (themes != null) && (themes.Count > 0)) {
                        // A reference matches when any of its names equals any requested name,
                        // ignoring case. E.g. requesting "MetroLight" and "Classic" yields both
                        // the MetroLight and Classic files from the shared catalog.
                        if (referenceThemes.Any(t1 => themes.Any(t2 => string.Equals(t1, t2, StringComparison.OrdinalIgnoreCase))) ==
                            dictionaryReference.AreThemesExclusive)
                            continue;
                    }

                    yield return dictionaryReference;
                }
            }
        }

		/// <summary>
		/// Gets the priority in which to load the theme.
		/// </summary>
		/// <value>The priority in which to load the theme.</value>
		public virtual int Priority {
			// Every catalog has priority 0 unless a subclass overrides this.
			get { return 0; }
		}    

        #region Constructor

        // Initializes a new instance.
        protected ThemeCatalogBase() { }

        #endregion

    }
}
