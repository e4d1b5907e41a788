/*
 * Describes how a wizard runs for one product: the wizard mode, product name, product version and
 * demo start mode. Equality requires all four to match, comparing the name ordinally and the
 * version through Version's component comparison.
 */
namespace NationalInstruments.LicenseManagement
{
	public struct CustomWizardInfo
	{
		private WizardMode wizardMode;

		private string productName;

		private Version productVersion;

		private DemoStartMode demoStartMode;

		public WizardMode WizardMode
		{
			get
			{
				return wizardMode;
			}
			private set
			{
				wizardMode = value;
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

		public Version ProductVersion
		{
			get
			{
				return productVersion;
			}
			private set
			{
				productVersion = value;
			}
		}

		public DemoStartMode DemoStartMode
		{
			get
			{
				return demoStartMode;
			}
			private set
			{
				demoStartMode = value;
			}
		}

		public CustomWizardInfo(WizardMode wizardMode, string productName, Version productVersion, DemoStartMode demoStartMode)
		{
			this = default(CustomWizardInfo);
			WizardMode = wizardMode;
			ProductName = productName;
			ProductVersion = productVersion;
			DemoStartMode = demoStartMode;
		}

		public static bool operator ==(CustomWizardInfo lhs, CustomWizardInfo rhs)
		{
			return lhs.Equals((object)rhs);
		}

		public static bool operator !=(CustomWizardInfo lhs, CustomWizardInfo rhs)
		{
			return !lhs.Equals((object)rhs);
		}

		public override bool Equals(object obj)
		{
			if (obj is CustomWizardInfo)
			{
				CustomWizardInfo other = (CustomWizardInfo)obj;
				return WizardMode == other.WizardMode && ProductName == other.ProductName && ProductVersion == other.ProductVersion && DemoStartMode == other.DemoStartMode;
			}
			return false;
		}

		public override int GetHashCode()
		{
			// The two enum fields and the version are always present, so they seed the hash
			// directly. Only the product name can be null, and it is skipped in that case.
			int hash = WizardMode.GetHashCode() ^ ProductVersion.GetHashCode() ^ DemoStartMode.GetHashCode();
			if (ProductName != null)
			{
				hash ^= ProductName.GetHashCode();
			}
			return hash;
		}
	}
}
