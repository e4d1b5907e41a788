using System.Windows;

namespace QuaneniaSoftware.Windows.Themes
{
    // Represents the registrar base class for a catalog base.
    public abstract class ThemeCatalogRegistrarBase<T> : ResourceDictionary where T : ThemeCatalogBase, new() {

        #region Constructor
 
    	// Initializes a new instance.
     	protected ThemeCatalogRegistrarBase() {
			// Creating the registrar, for example as a merged dictionary in XAML, is enough to
			// register its catalog.
			ThemeCatalogRegistrarBase<T>.Register();
		}

        #endregion

		#region Operations

		/// <summary>
		/// Registers the theme catalog if it doesn't already exist.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
		public static void Register() {
			// Each call creates a new catalog instance, which the new() constraint on T permits.
			ThemeManager.RegisterThemeCatalog(new T());
		}

		#endregion
	}
}
