/*
 * Builds display and sort keys from a name and a version.
 */
using App.Activation;
using NationalInstruments.LicenseManagement.Engine;
using NationalInstruments.LicenseManagement.EngineInterface;
using LicensingEngine = NationalInstruments.LicenseManagement.Engine.LicensingEngine;

namespace Licensing
{
	internal class LicensingName : ILicensingName
	{
		public string DisplayString { get; private set; }

		public string SortableName { get; private set; }

		public long SortableVersion { get; private set; }

		public LicensingName(string name, VersionLabel version, bool showVersion)
		{
			// When showVersion is false, the version only affects SortableVersion.
			this.DisplayString = ((!showVersion) ? name : StringUtils.A(po.ResourceStrings.Eg(), new object[]
			{
				name,
				version
			}));
			// Uppercasing with the engine culture makes sorting ignore case.
			this.SortableName = name.ToUpper(LicensingEngine.GetCulture());
			// Packs the version into one number, so 2.1.3 gives (2<<32)+(1<<16)+3 = 8590000131.
			// Order holds while minor and tiny stay below 65536.
			this.SortableVersion = ((long)version.GetVersion().Major << 32) + (version.GetVersion().Minor << 16) + version.GetVersion().Tiny;
		}
	}
}
