using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.Security;
using System.Security.Cryptography;
using System.Security.Permissions;

namespace NationalInstruments.MeasurementStudio
{
	/// <summary>
	/// Specifies the types of licenses for Measurement Studio.
	/// </summary>
	public enum LicenseType
	{
		/// <summary>
		/// A license that was licensed by the publicly accessible .NET
		/// Measurement Studio product.
		/// </summary>
		Release,
		/// <summary>
		/// An evaluation license that was licensed by the publicly
		/// accessible .NET Measurement Studio product.
		/// </summary>
		Eval,
		/// <summary>
		/// An evaluation license that was licensed by any version of
		/// Measurement Studio Beta version.
		/// </summary>
		Beta,
		/// <summary>
		/// A license that was licensed from the publicly accessible .NET
		/// Measurement Studio product without updating a license key
		/// containing your beta serial number.
		/// </summary>
		BetaRelease,
		/// <summary>
		/// Identifies that the license type could not be determined.
		/// </summary>
		Invalid,
	}
}
