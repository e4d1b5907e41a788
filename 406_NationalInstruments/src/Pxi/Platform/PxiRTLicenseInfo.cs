namespace NationalInstruments.Pxi.Platform
{
	/// <summary>
	/// Holds the license identifier for PXI real-time targets.
	/// </summary>
	static class PxiRTLicenseInfo
	{
		/// <summary>
		/// The identifier for the PXI real-time license.
		/// </summary>
		public const string PxiRTLicenseId = "{0e3666ed-550b-485c-8647-9ac223cd8a9d}";
	}
}
