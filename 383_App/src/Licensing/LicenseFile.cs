/*
 * Wraps a LicenseSource for one license file. The file type and the user-installed flag are read
 * from the source on every access, while Filename and the SupplementalLicense list are fixed once
 * in the constructor.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.LicenseManagement.Engine;
using NationalInstruments.LicenseManagement.EngineInterface;

namespace Licensing
{
	internal class LicenseFile : ILicenseFile
	{
		private readonly LicenseSource source;

		public LicenseFileType LicenseFileType
		{
			get
			{
				return this.source.GetFileType();
			}
		}

		public bool IsInstalledByUser
		{
			get
			{
				return this.source.c();
			}
		}

		public string Filename { get; private set; }

		public IEnumerable<ISupplementalLicense> Licenses { get; private set; }

		public LicenseFile(LicenseSource licenseSource)
		{
			this.source = licenseSource;
			if (this.source is LicenseSource.FileSource)
			{
				this.Filename = System.IO.Path.GetFileName((this.source as LicenseSource.FileSource).B());
			}
			else
			{
				// A source other than FileSource only logs an assertion, and Filename stays null.
				Logger.AssertMessage(po.ResourceStrings.fZ(), new object[]
				{
					this.source
				});
			}
			// ToList runs the query here, so later reads return the same SupplementalLicense
			// objects.
			this.Licenses = (from entry in this.source.b()
			select new SupplementalLicense(entry)).ToList<SupplementalLicense>();
		}
	}
}
