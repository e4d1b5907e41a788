/*
 * Supplies fixed ILicenseInfo values for the licensing tests. The name and version come from the
 * constructor, the prefix is always "TST", and each auxiliary list holds one package or component.
 * All licences are at version 23.0.0.
 */
using System.Collections.Generic;

namespace NationalInstruments.Licensing.Tests
{
    /// <summary>
    /// An application's licence information, as the application that starts the licensing provider hands it in.
    /// </summary>
    internal sealed class TestLicenseInfo : ILicenseInfo
    {
        public TestLicenseInfo(string applicationName, string applicationVersion)
        {
            ApplicationName = applicationName;
            ApplicationVersion = applicationVersion;
        }

        public string ApplicationPrefix => "TST";

        public string ApplicationName { get; }

        public string ApplicationVersion { get; }

        /// <summary>
        /// The core licences are settable so a test can replace them; the auxiliary lists are
        /// get-only arrays.
        /// </summary>
        public PackageLicenseInformation CorePackageLicense { get; set; } = new PackageLicenseInformation("CorePkg", "23.0.0");

        public IEnumerable<PackageLicenseInformation> AuxiliaryPackageLicenses { get; } = new[] { new PackageLicenseInformation("AuxPkg", "23.0.0") };

        public ComponentLicenseInformation CoreComponentLicense { get; set; } = new ComponentLicenseInformation("CoreComponent", "core", "23.0.0");

        public IEnumerable<ComponentLicenseInformation> AuxiliaryComponentLicenses { get; } = new[] { new ComponentLicenseInformation("AuxComponent", "aux", "23.0.0") };
    }
}
