using System;

namespace QuaneniaSoftware.Products {

	/// <summary>
	/// Specifies the products a license key covers.
	/// </summary>
	[Flags]
	internal enum AlgorithmGLicenseProductCodes : uint {
		/// <summary>
		/// No product.
		/// </summary>
		None = 0,
	}
}
