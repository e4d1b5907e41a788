/*
 * Checks how add-on licence files are read. Each test writes .ali files into a fresh temporary
 * folder, calls AddonLicenseHelper.GetAddonLicenseInformation on that folder, and compares the
 * package and component licences it returns with what the files say. The constructor creates the
 * folder and Dispose deletes it with its contents. xUnit makes a new instance for every test, so
 * each test starts with an empty folder of its own. The last test checks where the helper places
 * the add-on folder for a given application version.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace NationalInstruments.Licensing.Tests
{
    /// <summary>
    /// The add-on licence files (.ali) that add-on installers leave in the application's Addons folder, read as the
    /// licence manager's proxy reads them before it asks for the product's licences.
    /// </summary>
    public sealed class AddonLicenseFileTests : IDisposable
    {
        /// <summary>
        /// The GUID in "N" format gives 32 hex digits with no dashes, so the folder name is unique
        /// for every test instance.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "ali-" + Guid.NewGuid().ToString("N"));

        public AddonLicenseFileTests()
        {
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            // The delete is recursive because the tests leave files in the folder, and a plain
            // Directory.Delete throws on a directory that is not empty.
            Directory.Delete(_folder, true);
        }

        private void Write(string fileName, string text)
        {
            File.WriteAllText(Path.Combine(_folder, fileName), text);
        }

        [Fact]
        public void PackageAndComponentLicensesAreReadFromEveryAddonFile()
        {
            // The root here is Addon wrapping Licenses, while drivers.ali below has Licenses as
            // its root, and the test expects licences from both. The four packages cover a named
            // request type, a numeric one, a missing one and one that is no request type.
            Write("toolkit.ali", @"<Addon>
  <Licenses>
    <PackageLicenses>
      <PackageLicense><Name>ToolkitPkg</Name><Version>2.1.0</Version><RequestType>Family</RequestType></PackageLicense>
      <PackageLicense><Name>NumericPkg</Name><Version>2.0</Version><RequestType>0</RequestType></PackageLicense>
      <PackageLicense><Name>PlainPkg</Name><Version>1.0</Version></PackageLicense>
      <PackageLicense><Name>OddPkg</Name><Version>1.0</Version><RequestType>Bundle</RequestType></PackageLicense>
    </PackageLicenses>
    <ComponentLicenses>
      <ComponentLicense><Name>ToolkitCore</Name><Identifier>tk-core</Identifier><Version>2.1</Version></ComponentLicense>
    </ComponentLicenses>
  </Licenses>
</Addon>");
            // DriverA marks itself core and DriverB says nothing. DriverC has no Identifier and a
            // CoreLicense value that is not a boolean.
            Write("drivers.ali", @"<Licenses>
  <ComponentLicenses>
    <ComponentLicense><Name>DriverA</Name><Identifier>a</Identifier><Version>1.0</Version><CoreLicense>true</CoreLicense></ComponentLicense>
    <ComponentLicense><Name>DriverB</Name><Identifier>b</Identifier><Version>1.0</Version></ComponentLicense>
    <ComponentLicense><Name>DriverC</Name><Version>1.0</Version><CoreLicense>maybe</CoreLicense></ComponentLicense>
  </ComponentLicenses>
</Licenses>");
            // Not an add-on licence file: its extension is not .ali.
            Write("notes.xml", "<Licenses><PackageLicenses><PackageLicense><Name>Ignored</Name></PackageLicense></PackageLicenses></Licenses>");

            // The notes.xml file is not read, so "Ignored" must not appear among the package
            // names.
            var information = AddonLicenseHelper.GetAddonLicenseInformation(_folder);

            // ToDictionary throws on a duplicate name, so this line also checks that each package
            // comes back once.
            var packages = information.PackageLicenses.ToDictionary(p => p.Name);
            // The names are sorted so the assertion does not depend on the order of files or
            // entries.
            Assert.Equal(new[] { "NumericPkg", "OddPkg", "PlainPkg", "ToolkitPkg" }, packages.Keys.OrderBy(n => n));
            Assert.Equal(LicenseRequestType.Family, packages["ToolkitPkg"].RequestType);
            // The version text is kept as written, here "2.1.0"; compare "2.1" for the component
            // below.
            Assert.Equal("2.1.0", packages["ToolkitPkg"].Version);
            // The test expects the text "0" to give Component.
            Assert.Equal(LicenseRequestType.Component, packages["NumericPkg"].RequestType);
            // No request type, or one that names none, asks for the package.
            Assert.Equal(LicenseRequestType.Package, packages["PlainPkg"].RequestType);
            Assert.Equal(LicenseRequestType.Package, packages["OddPkg"].RequestType);

            var components = information.ComponentLicenses.ToDictionary(c => c.Name);
            // One component comes from toolkit.ali and three from drivers.ali, so entries from
            // different files are collected together.
            Assert.Equal(4, components.Count);
            // The sole component of its file is the add-on's core licence.
            Assert.True(components["ToolkitCore"].IsCoreLicense);
            Assert.Equal("tk-core", components["ToolkitCore"].Identifier);
            Assert.Equal("2.1", components["ToolkitCore"].Version);
            // Among several, only one that says so is core; a value that is no boolean counts as not said.
            Assert.True(components["DriverA"].IsCoreLicense);
            Assert.False(components["DriverB"].IsCoreLicense);
            Assert.False(components["DriverC"].IsCoreLicense);
            // A component without an identifier gets a new one.
            Assert.True(Guid.TryParse(components["DriverC"].Identifier, out _));
        }

        [Fact]
        public void AFileThatIsNoLicenceFileOrAMissingFolderGivesNoLicences()
        {
            // The XML is cut off with its elements unclosed; the test expects this file to give
            // nothing while good.ali beside it still counts.
            Write("broken.ali", "<Licenses><PackageLicenses><PackageLicense>");
            Write("good.ali", "<Licenses><PackageLicenses><PackageLicense><Name>Good</Name><Version>1.0</Version></PackageLicense></PackageLicenses></Licenses>");

            var information = AddonLicenseHelper.GetAddonLicenseInformation(_folder);
            Assert.Equal(new[] { "Good" }, information.PackageLicenses.Select(p => p.Name));
            // Neither file declares any component licences.
            Assert.Empty(information.ComponentLicenses);

            // This folder is never created; the helper is expected to return empty collections
            // rather than throw.
            var none = AddonLicenseHelper.GetAddonLicenseInformation(Path.Combine(_folder, "missing"));
            Assert.Empty(none.PackageLicenses);
            Assert.Empty(none.ComponentLicenses);
        }

        [Fact]
        public void EveryReleaseOfAMajorVersionSharesOneAddonFolder()
        {
            // For version 23.5.1 the expected folder is 23.0.0, with minor and patch set to zero,
            // so 23.0.1 and 23.9.0 would share it.
            var location = AddonLicenseHelper.GetAddonLicenseFolderLocation(new TestLicenseInfo("Designer", "23.5.1"));

            Assert.EndsWith(Path.Combine("Designer", "23.0.0", "Addons"), location);
            // The folder is machine-wide, under CommonApplicationData.
            Assert.StartsWith(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), location);
            // "x.y" holds no numbers, and the helper is expected to throw FormatException rather
            // than fall back to some folder.
            Assert.Throws<FormatException>(() => AddonLicenseHelper.GetAddonLicenseFolderLocation(new TestLicenseInfo("Designer", "x.y")));
        }
    }
}
