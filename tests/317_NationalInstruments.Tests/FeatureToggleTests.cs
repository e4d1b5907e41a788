/*
 * Checks the toggles the WellaVan feature toggle provider lists and the static flags that report
 * them. The list is empty before the readiness level is raised. At PreRelease it holds two Web
 * Browser toggles, and a finally block sets the level back to Release because the level is shared
 * static state. Temporarily enabling the GPU toggle turns on only its flag, and disposing the
 * scope turns it off again.
 */
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.FeatureToggles;
using NationalInstruments.Restricted.FeatureToggles;
using Xunit;

namespace NationalInstruments.NorteTix.Tests
{
    /// <summary>The browser's feature toggles: their names, who sees them, and what turns them on.</summary>
    public class FeatureToggleTests
    {
        [Fact]
        public void TheTogglesAreListedUnderWebBrowserOnlyAtPreReleaseReadiness()
        {
            var provider = new WellaVanFeatureToggles();
            Assert.Empty(provider.FeatureToggles);

            CodeReadinessSupport.ReadinessLevel = CodeReadiness.PreRelease;
            try
            {
                var items = provider.FeatureToggles.ToList();

                // The names are sorted longest first so the comparison does not depend on the
                // order the provider lists them in.
                Assert.All(items, item => Assert.Equal("Web Browser", item.FeatureCategory));
                // The preferences page of the platform offers the renderer toggle under this name.
                Assert.Equal(
                    new[] { "WellaVan.FeatureToggle.ChromiumFxInteropBitmapRenderer", "WellaVan.FeatureToggle.ChromiumFxEnableGpu" },
                    items.Select(item => item.PreferenceName).OrderByDescending(name => name.Length));
            }
            finally
            {
                // The level is set to Release, not to whatever value it held before the test.
                CodeReadinessSupport.ReadinessLevel = CodeReadiness.Release;
            }
        }

        [Fact]
        public void EnablingAToggleTurnsOnlyThatFeatureOn()
        {
            Assert.False(WellaVanFeatureToggles.IsChromiumFxEnableGpuEnabled);

            // TemporarilyEnableFeature returns a disposable, so the toggle is on only inside this
            // using block.
            using (FeatureToggleSupport.TemporarilyEnableFeature(WellaVanFeatureToggles.ChromiumFxEnableGpu))
            {
                Assert.True(WellaVanFeatureToggles.IsChromiumFxEnableGpuEnabled);
                Assert.False(WellaVanFeatureToggles.IsChromiumFxInteropBitmapRendererEnabled);
            }

            // Disposing the scope turns the flag back off.
            Assert.False(WellaVanFeatureToggles.IsChromiumFxEnableGpuEnabled);
        }
    }
}
