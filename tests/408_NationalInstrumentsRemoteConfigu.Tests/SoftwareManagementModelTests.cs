/*
 * Tests of the software management model, each run on a fresh Rig whose in-memory target is filled
 * before the model is asked anything. The model's answers are then checked both through its
 * properties and through the string log of calls on the target and commands on the shell. The
 * tests cover how installed software is classed as a system image, legacy software or a custom
 * install, and how programming-environment feeds are recognised and switched. They also cover how
 * a dependency preview is repeated while it grows the removal list, how recommended packages are
 * read from the package index, formatting and runtime removal, the boot-flow migration rule, and
 * caching of repository software.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.RemoteConfiguration.Software;
using NationalInstruments.SystemConfiguration;
using Xunit;

namespace NationalInstruments.RemoteConfiguration.Tests
{
    public class SoftwareManagementModelTests
    {
        /// <summary>
        /// Builds a test component with a default version of 1.0 and the Standard type; the id is
        /// passed in both the first and third positions of the constructor.
        /// </summary>
        private static SoftwareComponent Component(string id, string version = "1.0", ComponentType type = ComponentType.Standard) =>
            new SoftwareComponent(id, version, id, type, null);

        [Fact]
        public async Task TheInstalledSoftwareDecidesTheImageTheLegacySoftwareOrACustomInstall()
        {
            using (var rig = new Rig())
            {
                // A base system image reported by the target becomes InstalledSystemImage, and its
                // version is passed on to the feed host as LocalFeedsVersion.
                rig.Target.SystemImage = Component("image", "2024.1", ComponentType.BaseSystemImage);
                await rig.Model.InitializeAsync();
                Assert.Equal("image", rig.Model.InstalledSystemImage.Id);
                Assert.Equal("2024.1", rig.FeedHost.LocalFeedsVersion);

                // Formatting clears LocalFeedsVersion, so a later image cannot leave a stale
                // version behind.
                await rig.Model.FormatAsync();
                Assert.Null(rig.FeedHost.LocalFeedsVersion);
                // A firmware component reported in the system-image slot is taken as legacy
                // software, not as a system image.
                rig.Target.SystemImage = Component("firmware", "3.0", ComponentType.Firmware);
                await rig.Model.InitializeAsync();
                Assert.Null(rig.Model.InstalledSystemImage);
                Assert.Equal("firmware", rig.Model.InstalledLegacySoftware.Id);

                rig.Target.SystemImage = null;
                // With no image and only a standard component installed, the model reports a
                // custom install.
                rig.Target.Installed.Add(Component("daq"));
                await rig.Model.InitializeAsync();
                Assert.Null(rig.Model.InstalledLegacySoftware);
                Assert.True(rig.Model.HasCustomInstall);

                // Once a software set is installed, it becomes the legacy software, and the
                // install is no longer custom.
                rig.Target.Installed.Add(Component("set", "1.0", ComponentType.SoftwareSet));
                await rig.Model.InitializeAsync();
                Assert.Equal("set", rig.Model.InstalledLegacySoftware.Id);
                Assert.False(rig.Model.HasCustomInstall);

                // With nothing installed at all, the install is not custom either.
                rig.Target.Installed.Clear();
                await rig.Model.InitializeAsync();
                Assert.False(rig.Model.HasCustomInstall);
            }
        }

        [Fact]
        public async Task TheEnabledEnvironmentFeedIsTheCurrentEnvironmentAndChangingItSwapsTheFeeds()
        {
            using (var rig = new Rig())
            {
                await rig.Model.InitializeAsync();
                // A target without feeds offers no programming environments and has no current
                // one.
                Assert.Empty(rig.Model.SupportedProgrammingEnvironments);
                Assert.Null(rig.Model.CurrentProgrammingEnvironment);

                // The third SoftwareFeed argument is the enabled flag, matching how
                // SetFeedEnabledAsync rebuilds a feed, so both environment feeds start out
                // disabled.
                rig.Target.Feeds.Add(new SoftwareFeed("ni-labview-2023", "http://feeds/2023", false, true));
                rig.Target.Feeds.Add(new SoftwareFeed("ni-labview-nxg-5.0", "http://feeds/nxg5", false, true));
                // The enabled drivers feed is not an environment feed and plays no part in the
                // choice.
                rig.Target.Feeds.Add(new SoftwareFeed("drivers", "http://feeds/drivers", true, true));
                await rig.Model.UpdateProgrammingEnvironmentAsync();
                // Environment feeds exist but none is enabled, so the current environment is the
                // shared OtherProgrammingEnvironment instance.
                Assert.Same(ProgrammingEnvironment.OtherProgrammingEnvironment, rig.Model.CurrentProgrammingEnvironment);
                // The feed whose name carries "nxg" is NextGen and the other is CurrentGen; each
                // version is taken from the end of the feed name.
                Assert.Equal(new[] { ProgrammingEnvironmentType.CurrentGen, ProgrammingEnvironmentType.NextGen },
                    rig.Model.SupportedProgrammingEnvironments.Select(e => e.ProgrammingEnvironmentType).ToArray());

                var nxg = rig.Model.SupportedProgrammingEnvironments.Single(e => e.Version == "5.0");
                // Changing the environment enables the chosen feed and records its name on the
                // feed host.
                await rig.Model.ChangeProgrammingEnvironmentFeedAsync(nxg);
                Assert.Same(nxg, rig.Model.CurrentProgrammingEnvironment);
                Assert.Equal("ni-labview-nxg-5.0", rig.FeedHost.CurrentProgrammingEnvironmentFeedName);

                var current = rig.Model.SupportedProgrammingEnvironments.Single(e => e.Version == "2023");
                await rig.Model.ChangeProgrammingEnvironmentFeedAsync(current);
                // The call log shows the order of a switch: the current environment's feed is
                // disabled before the new one is enabled.
                Assert.Equal(new[] { "Enable ni-labview-nxg-5.0 True", "Enable ni-labview-nxg-5.0 False", "Enable ni-labview-2023 True" },
                    rig.Target.Calls.Where(c => c.StartsWith("Enable")));
                // UpdateProgrammingEnvironmentAsync reads the feeds again and finds the 2023 feed
                // enabled.
                await rig.Model.UpdateProgrammingEnvironmentAsync();
                Assert.Equal("2023", rig.Model.CurrentProgrammingEnvironment.Version);
            }
        }

        [Fact]
        public async Task ThePreviewRemovesInstalledDependersOfBrokenDependenciesButNeverRequiredOnes()
        {
            using (var rig = new Rig())
            {
                var driver = Component("driver", "2.0");
                var old = Component("old-tool");
                // The core component is Essential, which the model treats as required and never
                // removes.
                var core = Component("core", "1.0", ComponentType.Essential);
                rig.Target.Installed.AddRange(new[] { old, core });
                // old-tool and core break with the new driver; removing old-tool is enough for the rest.
                rig.Target.Preview = (install, remove) =>
                {
                    var broken = new List<Dependency>();
                    // Dependencies stay broken until old-tool is in the removal list; only then
                    // does the preview report no broken dependencies.
                    if (!remove.Contains("old-tool"))
                    {
                        broken.Add(new Dependency(old, driver));
                        broken.Add(new Dependency(core, driver));
                    }
                    // The preview succeeds only when the broken list is empty, and it echoes the
                    // requested installs and removals.
                    return new SoftwareOperationResult(broken.Count == 0, install.ToList(), remove.Select(id => Component(id)).ToList(), broken);
                };

                // Trace: the first preview, with nothing removed, reports old-tool and core as
                // broken. The model adds only old-tool to the removals, since core is Essential,
                // and the second preview succeeds.
                var result = await rig.Model.QueryCanInstallWithDependenciesAsync(new[] { driver }, new SoftwareComponent[0], true);
                Assert.True(result.CanInstallUninstall);
                // Exactly two previews are made, each logged as the installed ids after "+" and
                // the removed ids after "-".
                Assert.Equal(new[] { "Preview +driver -", "Preview +driver -old-tool" }, rig.Target.Calls);

                // When only a required component breaks, nothing can be added to resolve it: one query, a failing result.
                rig.Target.Calls.Clear();
                // Only the Essential core breaks, so there is no depender the model may remove,
                // and it stops after one failing preview.
                rig.Target.Preview = (install, remove) => new SoftwareOperationResult(false, install.ToList(), new SoftwareComponent[0], new[] { new Dependency(core, driver) });
                result = await rig.Model.QueryCanInstallWithDependenciesAsync(new[] { driver }, new SoftwareComponent[0], true);
                Assert.False(result.CanInstallUninstall);
                Assert.Single(rig.Target.Calls);

                // old-tool stays broken even when removed: the preview stops once removing the dependers adds nothing new,
                // where a third identical query would repeat forever.
                rig.Target.Calls.Clear();
                // Here old-tool is reported broken even after it is removed. The second preview
                // adds nothing new to remove, so the model stops there.
                rig.Target.Preview = (install, remove) =>
                {
                    // The target logs each preview before running this delegate, so a fourth
                    // preview throws and turns an endless loop into a test failure.
                    if (rig.Target.Calls.Count > 3)
                    {
                        throw new InvalidOperationException("the same preview is asked again and again");
                    }
                    return new SoftwareOperationResult(false, install.ToList(), new SoftwareComponent[0], new[] { new Dependency(old, driver) });
                };
                result = await rig.Model.QueryCanInstallWithDependenciesAsync(new[] { driver }, new SoftwareComponent[0], true);
                Assert.False(result.CanInstallUninstall);
                Assert.Equal(new[] { "Preview +driver -", "Preview +driver -old-tool" }, rig.Target.Calls);
            }
        }

        [Fact]
        public async Task TheRecommendedPackagesAreReadFromTheTargetsPackageIndex()
        {
            using (var rig = new Rig())
            {
                // Only "opkg info" commands get a package record; every other command gets exit
                // code 127.
                rig.Shell.Answer = command => command.StartsWith("opkg info")
                    ? new SshCommandResult(0, "Package: packagegroup-ni-recommended\nDepends: ni-daqmx (>= 20.0), ni-visa\nRecommends: ni-serial\nVersion: 1.0\n", string.Empty)
                    : new SshCommandResult(127, string.Empty, string.Empty);
                // Packages are collected from Depends and then Recommends, in order, with their
                // version constraints removed.
                Assert.Equal(new[] { "ni-daqmx", "ni-visa", "ni-serial" }, await rig.Model.GetInitialRecommendedPackagesAsync());
                // One call of the method logs in to the shell once.
                Assert.Equal(1, rig.Shell.Logins);

                // A package listed after a version with an epoch ("1:20.0") is kept.
                rig.Shell.Answer = command => new SshCommandResult(0, "Package: packagegroup-ni-recommended\nDepends: ni-visa (>= 1:20.0), ni-sync\nRecommends: ni-serial\n", string.Empty);
                // A constraint with a colon inside it does not hide the next entry in the list.
                Assert.Equal(new[] { "ni-visa", "ni-sync", "ni-serial" }, await rig.Model.GetInitialRecommendedPackagesAsync());

                // A nonzero exit code from the shell raises an exception whose message includes
                // that exit code.
                rig.Shell.Answer = command => new SshCommandResult(1, string.Empty, "no match");
                var e = await Assert.ThrowsAsync<SystemConfigurationException>(() => rig.Model.GetInitialRecommendedPackagesAsync());
                Assert.Contains("exit code 1", e.Message);
            }
        }

        [Fact]
        public async Task FormattingRecordsItsOutcomeAndStartsTheImagedTargetAfresh()
        {
            using (var rig = new Rig())
            {
                rig.Target.Installed.Add(Component("daq"));
                // The next target call fails, so formatting throws, and the error code is recorded
                // as HResult.
                rig.Target.FailWith = new SystemConfigurationException("refused", ErrorCode.HDFormatFailed);
                await Assert.ThrowsAsync<SystemConfigurationException>(() => rig.Model.FormatAsync());
                Assert.Equal((int)ErrorCode.HDFormatFailed, rig.Model.HResult);

                // FailWith was used up by the failed call, so this format succeeds; after a format
                // without an image the test expects HResult 1.
                await rig.Model.FormatAsync();
                Assert.Equal(1, rig.Model.HResult);

                var image = Component("image", "2024.1", ComponentType.BaseSystemImage);
                // Formatting with an image gives HResult 0 and makes the image the installed one.
                // It also resets the shell to factory-default credentials.
                await rig.Model.FormatAsync(image);
                Assert.Equal(0, rig.Model.HResult);
                Assert.Same(image, rig.Model.InstalledSystemImage);
                Assert.Equal("factory", rig.Shell.Credentials);
                // The format call passes the network settings followed by the image id and
                // version.
                Assert.Equal("Format IPv4StaticSupportIPv6Automatic image 2024.1", rig.Target.Calls.Last());
            }
        }

        [Fact]
        public async Task TheRuntimeIsRemovedOnlyWhenInstalledAndBootFlowMigrationFollowsTheImageKind()
        {
            using (var rig = new Rig())
            {
                rig.Target.Installed.Add(Component("daq"));
                // With no runtime installed, removal skips UninstallAll.
                await rig.Model.RemoveInstalledRuntimeAsync();
                Assert.DoesNotContain("UninstallAll", rig.Target.Calls);

                // A component with this id counts as the installed runtime.
                rig.Target.Installed.Add(Component("ni-labview-realtime"));
                Assert.True(await rig.Model.IsRuntimeInstalledAsync());
                await rig.Model.RemoveInstalledRuntimeAsync();
                Assert.Contains("UninstallAll", rig.Target.Calls);
                // Removing the runtime reinitializes the shell session afterwards.
                Assert.Contains("(reinitialize)", rig.Shell.Commands);

                var crio = Component("crio", "1.0", ComponentType.CRioImage);
                var baseImage = Component("base", "1.0", ComponentType.BaseSystemImage);
                // On a target that does not use the RAUC boot flow and has no image installed, a
                // cRIO image needs migration.
                Assert.True(rig.Model.FormatRequiresBootFlowMigration(crio));
                rig.Target.SystemImage = baseImage;
                await rig.Model.InitializeAsync();
                // Cases checked: base image on a non-RAUC target, no migration; base image on a
                // RAUC target, migration; cRIO image on a RAUC target, no migration.
                Assert.False(rig.Model.FormatRequiresBootFlowMigration(baseImage));
                rig.Target.IsTargetBootFlowRauc = true;
                Assert.True(rig.Model.FormatRequiresBootFlowMigration(baseImage));
                Assert.False(rig.Model.FormatRequiresBootFlowMigration(crio));
            }
        }

        [Fact]
        public async Task TheRepositorySoftwareIsFetchedOnceUntilTheOfflineFeedsChange()
        {
            using (var rig = new Rig())
            {
                // With legacy installation supported, software sets are fetched together with the
                // images.
                rig.Target.SupportsLegacyInstallation = true;
                rig.Target.Available.Add(Component("image", "1.0", ComponentType.BaseSystemImage));
                rig.Target.Available.Add(Component("set", "1.0", ComponentType.SoftwareSet));
                await rig.Model.InitializeRepositorySoftwareAsync();
                rig.Target.Available.Add(Component("image", "2.0", ComponentType.BaseSystemImage));
                await rig.Model.InitializeRepositorySoftwareAsync();
                // The second initialization uses its cache, so the image added in between is not
                // seen.
                Assert.Single(rig.Model.CachedAvailableSystemImages);
                Assert.Single(rig.Model.CachedAvailableLegacySoftwareSets);

                // Initializing the offline feed model drops the cache, so the next fetch returns
                // both images.
                await rig.Model.InitializeOfflineFeedModelAsync();
                await rig.Model.InitializeRepositorySoftwareAsync();
                Assert.Equal(2, rig.Model.CachedAvailableSystemImages.Count());
            }
        }
    }
}
