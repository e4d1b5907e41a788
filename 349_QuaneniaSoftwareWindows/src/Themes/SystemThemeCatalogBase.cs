using System.Windows.Resources;

namespace QuaneniaSoftware.Windows.Themes
{
	/// <summary>
	/// Provides a base class for a catalog of themes on the framework
	/// </summary>
	public abstract class SystemThemeCatalogBase : ThemeCatalogBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="SystemThemeCatalogBase"/> class
		/// </summary>
		protected SystemThemeCatalogBase() : base()
		{ }
	}
}
