namespace QuaneniaSoftware.Products {

	/// <summary>
	/// Specifies the user interface platform an assembly is built for.
	/// </summary>
	public enum AssemblyPlatform {
		/// <summary>
		/// Windows Presentation Foundation.
		/// </summary>
		WPF,
	}
}
