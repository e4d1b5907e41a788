/*
 * Checks the package-management feature toggles through the same properties their callers read.
 * Each using scope forces one toggle on or off while the test runs. The nested scopes show that
 * FixUpAddonOutputType reads as enabled only while RelativeFilePackage is also enabled.
 * IncludePackageManagerAsPartial lists no required toggles and reads as enabled even with
 * RelativeFilePackage off.
 */
using NationalInstruments.FeatureToggles;
using NationalInstruments.Restricted.FeatureToggles;
using Xunit;

namespace NationalInstruments.PackageManagement.Tests
{
    /// <summary>
    /// The package-management toggles, read through the provider as the callers read them.
    /// </summary>
    public class FeatureToggleTests
    {
        [Fact]
        public void EnablingRelativeFilePackageTurnsItOn()
        {
            // The test disables the toggle and then enables it, checking both directions, so a
            // property stuck at one value fails one of the two assertions.
            using (FeatureToggleSupport.TemporarilyDisableFeature(PackageManagementFeatureToggles.RelativeFilePackage))
            {
                Assert.False(PackageManagementFeatureToggles.IsRelativeFilePackageEnabled);
            }
            using (FeatureToggleSupport.TemporarilyEnableFeature(PackageManagementFeatureToggles.RelativeFilePackage))
            {
                Assert.True(PackageManagementFeatureToggles.IsRelativeFilePackageEnabled);
            }
        }

        [Fact]
        public void FixUpAddonOutputTypeNeedsRelativeFilePackage()
        {
            using (FeatureToggleSupport.TemporarilyEnableFeature(PackageManagementFeatureToggles.FixUpAddonOutputType))
            {
                // The outer scope keeps FixUpAddonOutputType on, so this false result can only
                // come from RelativeFilePackage being off inside it.
                using (FeatureToggleSupport.TemporarilyDisableFeature(PackageManagementFeatureToggles.RelativeFilePackage))
                {
                    Assert.False(PackageManagementFeatureToggles.IsFixUpAddonOutputTypeEnabled);
                }
                using (FeatureToggleSupport.TemporarilyEnableFeature(PackageManagementFeatureToggles.RelativeFilePackage))
                {
                    Assert.True(PackageManagementFeatureToggles.IsFixUpAddonOutputTypeEnabled);
                }
            }
        }

        [Fact]
        public void IncludePackageManagerAsPartialStandsAlone()
        {
            using (FeatureToggleSupport.TemporarilyDisableFeature(PackageManagementFeatureToggles.RelativeFilePackage))
            using (FeatureToggleSupport.TemporarilyEnableFeature(PackageManagementFeatureToggles.IncludePackageManagerAsPartial))
            {
                Assert.True(PackageManagementFeatureToggles.IsIncludePackageManagerAsPartialEnabled);
                // An empty requirement list is why the toggle reads true above even though the
                // outer using has disabled RelativeFilePackage.
                Assert.Empty(FeatureToggleSupport.GetRequiredFeatureToggles(PackageManagementFeatureToggles.IncludePackageManagerAsPartial));
            }
        }
    }
}
