/*
 * Groups a package's name and version with a product name and a display name as an immutable
 * value. Equals matches all four fields, comparing the three strings ordinally and
 * case-sensitively. GetHashCode folds the same fields together with XOR.
 */
namespace NationalInstruments.LicenseManagement
{
	public struct PackageInfo
	{
		private string packageName;

		private Version packageVersion;

		private string productName;

		private string displayName;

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

		public string ProductName
		{
			get
			{
				return productName;
			}
			private set
			{
				productName = value;
			}
		}

		public string DisplayName
		{
			get
			{
				return displayName;
			}
			private set
			{
				displayName = value;
			}
		}

		public PackageInfo(string packageName, Version packageVersion, string productName, string displayName)
		{
			this = default(PackageInfo);
			PackageName = packageName;
			PackageVersion = packageVersion;
			ProductName = productName;
			DisplayName = displayName;
		}

		public static bool operator ==(PackageInfo lhs, PackageInfo rhs)
		{
			return lhs.Equals((object)rhs);
		}

		public static bool operator !=(PackageInfo lhs, PackageInfo rhs)
		{
			return !lhs.Equals((object)rhs);
		}

		public override bool Equals(object obj)
		{
			if (obj is PackageInfo)
			{
				PackageInfo other = (PackageInfo)obj;
				return PackageName == other.PackageName && PackageVersion == other.PackageVersion && ProductName == other.ProductName && DisplayName == other.DisplayName;
			}
			return false;
		}

		public override int GetHashCode()
		{
			// The version always contributes and null strings are skipped. Because the strings are
			// XORed, a package whose ProductName and DisplayName are the same string gets the same
			// hash as one where both are null.
			int hash = PackageVersion.GetHashCode();
			if (PackageName != null)
			{
				hash ^= PackageName.GetHashCode();
			}
			if (ProductName != null)
			{
				hash ^= ProductName.GetHashCode();
			}
			if (DisplayName != null)
			{
				hash ^= DisplayName.GetHashCode();
			}
			return hash;
		}
	}
}
