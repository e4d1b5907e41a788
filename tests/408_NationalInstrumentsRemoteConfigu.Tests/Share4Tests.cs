using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.RemoteConfiguration.Software;
using NationalInstruments.SystemConfiguration;
using Xunit;

namespace NationalInstruments.RemoteConfiguration.Tests
{
    public class Share4Tests
    {
        private static SoftwareComponent Component(string id, string version = "1.0") =>
            new SoftwareComponent(id, version, id, ComponentType.Standard, null);

        [Fact]
        public async Task ThePreviewStopsOnceRemovingTheDependersAddsNothingNew()
        {
            using (var rig = new Rig())
            {
                var driver = Component("driver", "2.0");
                var old = Component("old-tool");
                rig.Target.Installed.Add(old);
                // old-tool stays broken even when removed; a third identical query would repeat forever.
                rig.Target.Preview = (install, remove) =>
                {
                    if (rig.Target.Calls.Count > 3)
                    {
                        throw new InvalidOperationException("the same preview is asked again and again");
                    }
                    return new SoftwareOperationResult(false, new List<SoftwareComponent>(install), new SoftwareComponent[0], new[] { new Dependency(old, driver) });
                };

                var result = await rig.Model.QueryCanInstallWithDependenciesAsync(new[] { driver }, new SoftwareComponent[0], true);

                Assert.False(result.CanInstallUninstall);
                Assert.Equal(new[] { "Preview +driver -", "Preview +driver -old-tool" }, rig.Target.Calls);
            }
        }

        [Fact]
        public async Task ARecommendedPackageAfterAVersionWithAnEpochIsKept()
        {
            using (var rig = new Rig())
            {
                rig.Shell.Answer = command => new SshCommandResult(0, "Package: packagegroup-ni-recommended\nDepends: ni-visa (>= 1:20.0), ni-sync\nRecommends: ni-serial\n", string.Empty);

                Assert.Equal(new[] { "ni-visa", "ni-sync", "ni-serial" }, await rig.Model.GetInitialRecommendedPackagesAsync());
            }
        }
    }
}
