/*
 * Checks the linear numeric theme colors toggle two ways: its enabled state, off until temporarily
 * enabled and off again once the scope ends, and the Allow property, which follows the code
 * readiness level.
 */
using NationalInstruments.FeatureToggles;
using NationalInstruments.Restricted.FeatureToggles;
using Xunit;

namespace NationalInstruments.PanelCommon.Tests
{
    // The panel common toggle, read through its provider as the callers read it.
    public class FeatureToggleTests
    {
        [Fact]
        public void InactiveThemeColorsToggleIsOffUntilEnabled()
        {
            Assert.False(PanelCommonFeatureToggles.IsLinearNumericUserConfigurableThemeColorsEnabled);
            // Disposing the returned scope turns the feature off again, as the assertion after the
            // block checks.
            using (FeatureToggleSupport.TemporarilyEnableFeature(PanelCommonFeatureToggles.LinearNumericUserConfigurableThemeColors))
            {
                Assert.True(PanelCommonFeatureToggles.IsLinearNumericUserConfigurableThemeColorsEnabled);
            }
            Assert.False(PanelCommonFeatureToggles.IsLinearNumericUserConfigurableThemeColorsEnabled);
        }

        [Fact]
        public void ThemeColorsOfLinearNumericsAreAllowedFromReleaseCandidateReadinessOn()
        {
            // The readiness level is global, so it is saved here and restored in finally for the
            // tests that run later.
            var level = Core.CodeReadinessSupport.ReadinessLevel;
            try
            {
                // Release doesn't allow the colors; RC1 and PreRelease both do.
                Core.CodeReadinessSupport.ReadinessLevel = Core.CodeReadiness.Release;
                Assert.False(PanelCommon.SourceModel.PanelCommonFeatureToggles.AllowLinearNumericUserConfigurableThemeColors);
                Core.CodeReadinessSupport.ReadinessLevel = Core.CodeReadiness.RC1;
                Assert.True(PanelCommon.SourceModel.PanelCommonFeatureToggles.AllowLinearNumericUserConfigurableThemeColors);
                Core.CodeReadinessSupport.ReadinessLevel = Core.CodeReadiness.PreRelease;
                Assert.True(PanelCommon.SourceModel.PanelCommonFeatureToggles.AllowLinearNumericUserConfigurableThemeColors);
            }
            finally
            {
                Core.CodeReadinessSupport.ReadinessLevel = level;
            }
        }
    }
}
