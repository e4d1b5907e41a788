using NationalInstruments.Core;

namespace NationalInstruments.FeatureToggles
{
    /// <summary>
    /// Panel Common feature toggles.
    /// </summary>
    [ExportFeatureToggles]
    [ExposeFeatureToggle(PanelCommonFeatureToggles.LinearNumericUserConfigurableThemeColors, CodeReadiness.Inactive)]
    public sealed class PanelCommonFeatureToggles : FeatureTogglesProvider<PanelCommonFeatureToggles>
    {
        /// <summary>
        /// All toggle names in this provider share this prefix; changing it renames every exposed
        /// toggle.
        /// </summary>
        private const string FeaturePrefix = "PanelCommon.FeatureToggle.";

        /// <summary>
        /// IsLinearNumericUserConfigurableThemeColors
        /// </summary>
        public const string LinearNumericUserConfigurableThemeColors = FeaturePrefix + "LinearNumericUserConfigurableThemeColors";
        /// <summary>
        /// The cache is created once per type load, so the toggle name must be defined above this
        /// field.
        /// </summary>
        private static readonly FeatureToggleValueCache _linearNumericUserConfigurableThemeColors = CreateFeatureToggleValueCache(LinearNumericUserConfigurableThemeColors);

        /// <summary>
        /// Gets a value indicating whether is linear numeric user configurable theme colors enabled.
        /// </summary>
        public static bool IsLinearNumericUserConfigurableThemeColorsEnabled => _linearNumericUserConfigurableThemeColors.IsEnabled;
    }
}
