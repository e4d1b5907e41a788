// Stand-in for the product's license: the maker's key validation is not in the tree, so no key can be checked here and
// every license this class makes is invalid (refused), whatever key, licensee or source it is given.
using System;

namespace QuaneniaSoftware.Products {

	/// <summary>
	/// Represents the license of a Quanenia product, as found by a <see cref="QuaneniaLicenseProvider"/>.
	/// </summary>
	public class QuaneniaLicense : System.ComponentModel.License {

		/// <summary>
		/// Initializes a new instance of the <see cref="QuaneniaLicense"/> class.
		/// </summary>
		/// <param name="assemblyInfo">The <see cref="AssemblyInfo"/> of the licensed assembly.</param>
		/// <param name="licensee">The name of the entity to which this product copy has been licensed.</param>
		/// <param name="licenseKey">The license key.</param>
		/// <param name="sourceLocation">Where the license key was found.</param>
		/// <param name="exceptionType">What license exceptions should be thrown.</param>
		public QuaneniaLicense(AssemblyInfo assemblyInfo, string licensee, string licenseKey, QuaneniaLicenseSourceLocation sourceLocation, int exceptionType) {
			if (assemblyInfo == null)
				throw new ArgumentNullException(nameof(assemblyInfo));

			this.AssemblyInfo = assemblyInfo;
			this.Licensee = licensee;
			this.LicenseKey = licenseKey;
			this.SourceLocation = sourceLocation;
			this.LicenseType = assemblyInfo.LicenseType;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="QuaneniaLicense"/> class with the values a license key holds.
		/// </summary>
		public QuaneniaLicense(AssemblyInfo assemblyInfo, string licensee, string licenseKey, QuaneniaLicenseSourceLocation sourceLocation, int exceptionType,
			uint productCodes, byte majorVersion, byte minorVersion, AssemblyLicenseType licenseType, byte licenseCount, AssemblyPlatform platform, ushort organizationId, DateTime date)
			: this(assemblyInfo, licensee, licenseKey, sourceLocation, exceptionType) {
			this.LicenseType = licenseType;
		}

		/// <summary>
		/// Gets the <see cref="AssemblyInfo"/> of the licensed assembly.
		/// </summary>
		public AssemblyInfo AssemblyInfo { get; private set; }

		/// <summary>
		/// Gets whether this license is for an unlicensed product; never, since no key is read here.
		/// </summary>
		public bool IsUnlicensedProduct {
			get { return false; }
		}

		/// <summary>
		/// Gets whether this license is valid; never, since the key check is not in the tree.
		/// </summary>
		public bool IsValid {
			get { return false; }
		}

		/// <summary>
		/// Gets the license key.
		/// </summary>
		public override string LicenseKey { get; }

		/// <summary>
		/// Gets the name of the entity to which this product copy has been licensed.
		/// </summary>
		public string Licensee { get; private set; }

		/// <summary>
		/// Gets the type of license.
		/// </summary>
		public AssemblyLicenseType LicenseType { get; private set; }

		/// <summary>
		/// Gets where the license key was found.
		/// </summary>
		public QuaneniaLicenseSourceLocation SourceLocation { get; private set; }

		/// <summary>
		/// Releases the license; it holds no resources.
		/// </summary>
		public override void Dispose() {
		}
	}
}
