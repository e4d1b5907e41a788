/*
 * Wraps an engine license with the name data and main-license associations that subclasses expose.
 * The constructor stores the license first because both the assertion and the lazy query read it
 * back through GetEngineLicense. The association list is built on the first read of
 * AssociatedMainLicenses and reused after that.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Licensing;
using NationalInstruments.LicenseManagement.Engine;
using NationalInstruments.LicenseManagement.EngineInterface;

namespace App.Activation
{
	internal abstract class LicenseBase
	{
		private readonly LicensingName name;

		private readonly Lazy<List<LicenseAssociation>> associations;

		private EngineLicense engineLicense;

		protected LicenseBase(EngineLicense license, LicensingName licensingName, LicenseMatch mainLicense)
		{
			this.SetEngineLicense(license);
			this.name = licensingName;
			Logger.AssertTrue(this.GetEngineLicense().e(), po.ResourceStrings.e(), new object[]
			{
				this.GetEngineLicense()
			});
			this.associations = new Lazy<List<LicenseAssociation>>(delegate
			{
				// Leaves out the constructor's own license by reference and makes one
				// LicenseAssociation per entry and match, each tied to mainLicense. It then
				// removes duplicates with the supplied comparer.
				return (from entry in LicenseQueries.B(this.GetEngineLicense())
				where !object.ReferenceEquals(entry, license)
				select entry).SelectMany((LicenseEntry entry) => LicenseQueries.A(entry), (LicenseEntry entry, LicenseMatch match) => new LicenseAssociation(entry, match, mainLicense)).Distinct(LicenseAssociation.ps.PM).ToList<LicenseAssociation>();
			});
		}

		public string DisplayString
		{
			get
			{
				return this.name.DisplayString;
			}
		}

		public LicenseCategory Category
		{
			get
			{
				// This is read from the engine license on every access and is not cached.
				return this.GetEngineLicense().J().Pv;
			}
		}

		public IEnumerable<IMainLicense> AssociatedMainLicenses
		{
			get
			{
				return this.associations.Value;
			}
		}

		public string SortableName
		{
			get
			{
				return this.name.SortableName;
			}
		}

		public long SortableVersion
		{
			get
			{
				return this.name.SortableVersion;
			}
		}

		protected EngineLicense GetEngineLicense()
		{
			return this.engineLicense;
		}

		private void SetEngineLicense(EngineLicense license)
		{
			this.engineLicense = license;
		}
	}
}
