namespace QuaneniaSoftware.Products {

	/// <summary>
	/// Specifies the type of license an assembly is built for.
	/// </summary>
	public enum AssemblyLicenseType {
		/// <summary>
		/// The assembly needs a license key.
		/// </summary>
		Licensed,

		/// <summary>
		/// The assembly is fully licensed.
		/// </summary>
		Full,
	}
}
