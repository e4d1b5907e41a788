using System;
using System.Collections.Generic;
using System.Linq;

namespace QuaneniaSoftware.Windows.Themes {

	/// <summary>
	/// Keeps the registered theme catalogs and the system theme that theme-dependent resources are loaded for.
	/// </summary>
	public static class ThemeManager {

		private static readonly List<ThemeCatalogBase> registeredCatalogs = new List<ThemeCatalogBase>();
		private static string systemTheme;

		/// <summary>
		/// Gets the registered theme catalogs, highest <see cref="ThemeCatalogBase.Priority"/> first and, within a priority,
		/// in the order they were registered.
		/// </summary>
		public static IEnumerable<ThemeCatalogBase> RegisteredCatalogs {
			get {
				lock (registeredCatalogs)
					return registeredCatalogs.OrderByDescending(c => c.Priority).ToArray();
			}
		}

		/// <summary>
		/// Registers a theme catalog, unless a catalog of the same type is already registered.
		/// </summary>
		/// <param name="catalog">The catalog to register.</param>
		/// <returns><c>true</c> if the catalog was registered; <c>false</c> if one of its type already was.</returns>
		public static bool RegisterThemeCatalog(ThemeCatalogBase catalog) {
			if (catalog == null)
				throw new ArgumentNullException(nameof(catalog));

			lock (registeredCatalogs) {
				if (registeredCatalogs.Any(c => c.GetType() == catalog.GetType()))
					return false;
				registeredCatalogs.Add(catalog);
				return true;
			}
		}

		/// <summary>
		/// Gets or sets the name of the system theme; <see cref="ThemeName.AeroNormalColor"/>, the desktop's default theme,
		/// until one is set.
		/// </summary>
		public static string SystemTheme {
			get { return systemTheme ?? ThemeName.AeroNormalColor.ToString(); }
			set { systemTheme = value; }
		}
	}
}
