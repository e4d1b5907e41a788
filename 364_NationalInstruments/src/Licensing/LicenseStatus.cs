namespace NationalInstruments.Licensing
{
	/// <summary>
	/// Describes the types of licensing requirements an application may have.
	/// </summary>
	public enum LicenseStatus
	{
		/// <summary>
		/// Specifies that the product requires a license, and one is neither currently installed nor available for evaluation.
		/// Hence, a license must be purchased before this product/application can be used.
		/// </summary>
		NotLicensed = 0,
		/// <summary>
		/// Specifies that the product does not have a full version license installed but requires a license to run, 
		/// and it is possible to grant a trial license for this application.
		/// Hence a license may be purchased, or evaluation may be granted, to use this product/application.
		/// </summary>
		Evaluation = 1,
		/// <summary>
		/// Specifies that the product requires a license to run, and a full version license is currently installed. 
		/// </summary>
		Licensed = 2,		
		// The names 390's licence definitions use: a licence that is not installed is not licensed; a component with no
		// licence definition is allowed (nothing to check).
		NotInstalled = NotLicensed,
		Allow = Licensed,
	}
}
