namespace QuaneniaSoftware.Windows.Themes
{
	// Registers the <see cref="SharedThemeCatalog" />.
	public class SharedThemeCatalogRegistrar : ThemeCatalogRegistrarBase<SharedThemeCatalog>
	{
		/// <summary>
		/// Gets or sets the system theme.
		/// </summary>
		/// <value>The system theme.</value>
		public string SystemTheme {
			// Forwards to ThemeManager, so this instance holds no state and every registrar reads
			// and writes the same value.
			get { return ThemeManager.SystemTheme; }
			set { ThemeManager.SystemTheme = value; }
		}
	}
}
