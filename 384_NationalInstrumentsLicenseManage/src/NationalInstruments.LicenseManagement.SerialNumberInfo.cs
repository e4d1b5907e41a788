/*
 * Carries a serial number together with its license name, license version and an optional product
 * display name, compared as a value. The display name is the only field compared
 * case-insensitively. The hash uses the matching ordinal ignore-case comparer for it, so values
 * that are equal also hash equal.
 */
namespace NationalInstruments.LicenseManagement
{
	public struct SerialNumberInfo
	{
		private readonly string licenseName;

		private readonly Version licenseVersion;

		private readonly string serialNumber;

		private readonly string productDisplayName;

		public string LicenseName
		{
			get
			{
				return licenseName;
			}
		}

		public Version LicenseVersion
		{
			get
			{
				return licenseVersion;
			}
		}

		public string SerialNumber
		{
			get
			{
				return serialNumber;
			}
		}

		public string ProductDisplayName
		{
			get
			{
				return productDisplayName;
			}
		}

		/// <summary>
		/// Leaves productDisplayName null. A null display name equals only another null, not an
		/// empty string.
		/// </summary>
		public SerialNumberInfo(string licenseName, Version version, string serialNumber)
		{
			this = default(SerialNumberInfo);
			this.licenseName = licenseName;
			licenseVersion = version;
			this.serialNumber = serialNumber;
		}

		/// <summary>
		/// Runs the three-argument constructor first, then adds the display name.
		/// </summary>
		public SerialNumberInfo(string licenseName, Version version, string serialNumber, string productDisplayName)
			: this(licenseName, version, serialNumber)
		{
			this.productDisplayName = productDisplayName;
		}

		public static bool operator ==(SerialNumberInfo lhs, SerialNumberInfo rhs)
		{
			return lhs.Equals((object)rhs);
		}

		public static bool operator !=(SerialNumberInfo lhs, SerialNumberInfo rhs)
		{
			return !lhs.Equals((object)rhs);
		}

		public override bool Equals(object obj)
		{
			if (obj is SerialNumberInfo)
			{
				SerialNumberInfo other = (SerialNumberInfo)obj;
				// For example, display names "Pro" and "PRO" compare equal, while license names
				// "Pro" and "PRO" do not.
				return LicenseName == other.LicenseName && LicenseVersion == other.LicenseVersion && SerialNumber == other.SerialNumber && string.Equals(ProductDisplayName, other.ProductDisplayName, System.StringComparison.OrdinalIgnoreCase);
			}
			return false;
		}

		public override int GetHashCode()
		{
			// Starts from the version's hash, which always exists because Version is a struct;
			// only the string fields need null checks.
			int hash = LicenseVersion.GetHashCode();
			if (LicenseName != null)
			{
				hash ^= LicenseName.GetHashCode();
			}
			if (SerialNumber != null)
			{
				hash ^= SerialNumber.GetHashCode();
			}
			if (ProductDisplayName != null)
			{
				hash ^= System.StringComparer.OrdinalIgnoreCase.GetHashCode(ProductDisplayName);
			}
			return hash;
		}
	}
}
