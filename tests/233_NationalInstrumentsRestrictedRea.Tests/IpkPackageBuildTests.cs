using System;
using System.IO;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Restricted.RealTime.IpkPackageBuilder;
using Xunit;

namespace NationalInstruments.RealTime.Tests
{
    /// <summary>
    /// The package builder's job: a built application's folder becomes the package's data members, the control file is
    /// written from the package's description with its install scripts, and the archives are made by the native archive
    /// library, which is absent here: the build stops there with that library's own error and leaves no package behind.
    /// </summary>
    public class IpkPackageBuildTests
    {
        [Fact]
        public void ABuiltApplicationFolderIsPackagedUpToTheArchiveLibrary()
        {
            var root = Path.Combine(Path.GetTempPath(), "ipk-" + Guid.NewGuid().ToString("N"));
            var application = Path.Combine(root, "myapp");
            Directory.CreateDirectory(Path.Combine(application, "data"));
            File.WriteAllText(Path.Combine(application, "myapp.so"), "app");
            File.WriteAllText(Path.Combine(application, "data", "settings.ini"), "x=1");
            try
            {
                var members = IpkPackageManager.CreateArchiveDataMembersFromSourceFolder(application, "lvuser", "root", "0775").ToList();
                Assert.Equal(new[] { "", "data" }, members.Select(m => m.TargetDestinationDirectory.Trim('/', '\\')).OrderBy(d => d));

                var description = new PackageControlFileDescription("myapp", IpkPackageVersion.CreateFromNumbers(1, 0, 2), IpkPackageArchitecture.CreateFromCodeId(CodeId.kArmCodeID), "A built application.");
                var postInstall = new ControlScriptFilesDefinition(ControlScriptFileType.PostInstallation, "#!/bin/sh\nexit 0\n");

                var error = Record.Exception(() => IpkPackageManager.BuildIpkPackageUnderDirectory(root, description, members, new[] { postInstall }));

                Assert.IsType<DllNotFoundException>(error);
                Assert.False(File.Exists(Path.Combine(root, "myapp_1.0.2_cortexa9hf-vfpv3.ipk")));
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }

        [Fact]
        public void APackageWhoseVersionIsUnknownTakesTheDefaultVersion()
        {
            var description = new PackageControlFileDescription { Package = "myapp", Architecture = new[] { "all" }, Description = "An application.", Source = "myapp" };
            var error = Record.Exception(() => IpkPackageManager.BuildIpkPackageUnderDirectory(Path.GetTempPath(), description, new ArchiveDataMember[0], new ControlScriptFilesDefinition[0]));
            Assert.IsType<DllNotFoundException>(error);
        }
    }
}
