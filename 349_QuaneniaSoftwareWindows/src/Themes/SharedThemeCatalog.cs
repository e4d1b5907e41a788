/*
 * Lazily builds one list of thirteen theme dictionary references, each pointing at a XAML file in
 * a Themes/Includes/ folder under the executing assembly's location base and tagged with one theme
 * name. The list is stored in a static field on the first read of DictionaryReferences and
 * returned unchanged afterwards. Theme selection is done by the filtering in ThemeCatalogBase,
 * which walks this list in order.
 */
using System;
using System.Collections.Generic;
using System.Windows;

namespace QuaneniaSoftware.Windows.Themes
{
	// Specifies a core inbox theme catalog.
    public class SharedThemeCatalog : SystemThemeCatalogBase
	{
		/// <summary>
		/// Shared by every instance of the catalog, and null until DictionaryReferences is first
		/// read.
		/// </summary>
		private static IEnumerable<ThemedResourceDictionaryReference> dictionaryReferences;

        #region Overriden Properties

        /// <summary>
        /// Gets a collection of <see cref="ThemedResourceDictionaryReference" /> instances that indirectly specify the <see cref="ResourceDictionary" /> instances to load for the theme in priority order.
        /// </summary>
        /// <value>A collection of <see cref="ThemedResourceDictionaryReference" /> instances that indirectly specify the <see cref="ResourceDictionary" /> instances to load for the theme in priority order.</value>
        public override IEnumerable<ThemedResourceDictionaryReference> DictionaryReferences {
			get {
				// Only the first read builds the array; later reads skip straight to the return.
				if (dictionaryReferences == null) {
					// The assembly's location string is the prefix for every file path below.
					var assemblyPath = ResourceHelper.GetLocationUriStringBase(System.Reflection.Assembly.GetExecutingAssembly());
					// Paths are joined by plain string concatenation, so the prefix is used
					// exactly as ResourceHelper returns it.
					var resourcesFolder = assemblyPath + "Themes/Includes/";
					// Each entry names exactly one theme and leaves AreThemesExclusive at its
					// default of false. GetDictionaryReferencesForTheme therefore yields an entry
					// only when a requested theme equals its name, ignoring case, or when no theme
					// is given. For example, asking for "classic" yields only the Classic.xaml
					// entry.
					dictionaryReferences = new[] {
						new ThemedResourceDictionaryReference() {
							// RelativeOrAbsolute accepts the combined string whether or not the
							// prefix makes it an absolute URI.
							LocationUri = new Uri(resourcesFolder + "AeroNormalColor.xaml", UriKind.RelativeOrAbsolute),
							Themes = new string[] { ThemeName.AeroNormalColor.ToString() },
						},
						new ThemedResourceDictionaryReference() {
							LocationUri = new Uri(resourcesFolder + "Classic.xaml", UriKind.RelativeOrAbsolute),
							Themes = new string[] { ThemeName.Classic.ToString() },
						},
						new ThemedResourceDictionaryReference() {
							LocationUri = new Uri(resourcesFolder + "HighContrast.xaml", UriKind.RelativeOrAbsolute),
							Themes = new string[] { ThemeName.HighContrast.ToString() },
						},
						new ThemedResourceDictionaryReference() {
							LocationUri = new Uri(resourcesFolder + "LunaHomestead.xaml", UriKind.RelativeOrAbsolute),
							Themes = new string[] { ThemeName.LunaHomestead.ToString() },
						},
						new ThemedResourceDictionaryReference() {
							LocationUri = new Uri(resourcesFolder + "LunaMetallic.xaml", UriKind.RelativeOrAbsolute),
							Themes = new string[] { ThemeName.LunaMetallic.ToString() },
						},
						new ThemedResourceDictionaryReference() {
							LocationUri = new Uri(resourcesFolder + "LunaNormalColor.xaml", UriKind.RelativeOrAbsolute),
							Themes = new string[] { ThemeName.LunaNormalColor.ToString() },
						},
						new ThemedResourceDictionaryReference() {
							LocationUri = new Uri(resourcesFolder + "MetroDark.xaml", UriKind.RelativeOrAbsolute),
							Themes = new string[] { ThemeName.MetroDark.ToString() },
						},
                        new ThemedResourceDictionaryReference() {
							LocationUri = new Uri(resourcesFolder + "MetroLight.xaml", UriKind.RelativeOrAbsolute),
							Themes = new string[] { ThemeName.MetroLight.ToString() },
						},
						new ThemedResourceDictionaryReference() {
							LocationUri = new Uri(resourcesFolder + "MetroWhite.xaml", UriKind.RelativeOrAbsolute),
							Themes = new string[] { ThemeName.MetroWhite.ToString() },
						},
						new ThemedResourceDictionaryReference() {
							LocationUri = new Uri(resourcesFolder + "OfficeBlack.xaml", UriKind.RelativeOrAbsolute),
							Themes = new string[] { ThemeName.OfficeBlack.ToString() },
						},
						new ThemedResourceDictionaryReference() {
							LocationUri = new Uri(resourcesFolder + "OfficeBlue.xaml", UriKind.RelativeOrAbsolute),
							Themes = new string[] { ThemeName.OfficeBlue.ToString() },
						},
						new ThemedResourceDictionaryReference() {
							LocationUri = new Uri(resourcesFolder + "OfficeSilver.xaml", UriKind.RelativeOrAbsolute),
							Themes = new string[] { ThemeName.OfficeSilver.ToString() },
						},
						new ThemedResourceDictionaryReference() {
							LocationUri = new Uri(resourcesFolder + "RoyaleNormalColor.xaml", UriKind.RelativeOrAbsolute),
							Themes = new string[] { ThemeName.RoyaleNormalColor.ToString() },
						},
					};
				}
				// After the first call, this returns the same array instance on every call and
				// from every instance.
				return dictionaryReferences;
			}
		}

        #endregion

    }
}
