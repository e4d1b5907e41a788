namespace QuaneniaSoftware.Products {

	/// <summary>
	/// Specifies where a license key was found.
	/// </summary>
	public enum QuaneniaLicenseSourceLocation {
		/// <summary>
		/// No license key was found.
		/// </summary>
		None,

		/// <summary>
		/// The key was saved in an assembly's license context (its licenses resource or the design-time context).
		/// </summary>
		AssemblySavedContext,

		/// <summary>
		/// The key was read from the Windows Registry.
		/// </summary>
		Registry,
	}
}
