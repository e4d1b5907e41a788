using NationalInstruments.Core;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Represents all of the feature toggles present in this assembly
    /// </summary>
    public static partial class PanelCommonFeatureToggles
    {
        /// <summary>
        /// Determines if user configurable theme colors are supported
        /// in LinearNumeric and LinearNumericPointer
        /// </summary>
        public static bool AllowLinearNumericUserConfigurableThemeColors =>
            CodeReadinessSupport.AllowReadiness(CodeReadiness.RC1);

        /// <summary>
        /// Determines if control definitions are supported on native HTML panels (the "Enable control definition
        /// support for Native HTML panels" toggle, off unless the user turns it on).
        /// </summary>
        public static bool IsNativeHtmlPanelControlDefinitionsEnabled =>
            NationalInstruments.FeatureToggles.FeatureToggleSupport.IsFeatureEnabled("PanelCommon.FeatureToggle.NativeHtmlPanelControlDefinitions");
    }
}
