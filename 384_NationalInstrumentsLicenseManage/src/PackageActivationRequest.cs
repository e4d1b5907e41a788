/*
 * Bundles the package name, package version and serial number that an activation request carries,
 * as a value compared field by field. Strings compare ordinally and case-sensitively, and the
 * version uses Version's own component-wise equality.
 */
namespace NationalInstruments.LicenseManagement
{
	public struct PackageActivationRequest
	{
		private string packageName;

		private Version packageVersion;

		private string serialNumber;

		public string PackageName
		{
			get
			{
				return packageName;
			}
			private set
			{
				packageName = value;
			}
		}

		public Version PackageVersion
		{
			get
			{
				return packageVersion;
			}
			private set
			{
				packageVersion = value;
			}
		}

		public string SerialNumber
		{
			get
			{
				return serialNumber;
			}
			private set
			{
				serialNumber = value;
			}
		}

		public PackageActivationRequest(string packageName, Version packageVersion, string serialNumber)
		{
			// Zeroed first so the private setters can be called; any argument passed as null stays
			// null.
			this = default(PackageActivationRequest);
			PackageName = packageName;
			PackageVersion = packageVersion;
			SerialNumber = serialNumber;
		}

		public static bool operator ==(PackageActivationRequest lhs, PackageActivationRequest rhs)
		{
			return lhs.Equals((object)rhs);
		}

		public static bool operator !=(PackageActivationRequest lhs, PackageActivationRequest rhs)
		{
			return !lhs.Equals((object)rhs);
		}

		public override bool Equals(object obj)
		{
			if (obj is PackageActivationRequest)
			{
				PackageActivationRequest other = (PackageActivationRequest)obj;
				return PackageName == other.PackageName && PackageVersion == other.PackageVersion && SerialNumber == other.SerialNumber;
			}
			return false;
		}

		public override int GetHashCode()
		{
			// Null strings are skipped, so a default request hashes to 0, the hash of version
			// 0.0.0.
			int hash = PackageVersion.GetHashCode();
			if (PackageName != null)
			{
				hash ^= PackageName.GetHashCode();
			}
			if (SerialNumber != null)
			{
				hash ^= SerialNumber.GetHashCode();
			}
			return hash;
		}
	}
}
