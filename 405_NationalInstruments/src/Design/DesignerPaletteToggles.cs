namespace NationalInstruments.Design
{
    /// <summary>
    /// Toggles hosting points for controlling whether the user sees the new context palette / right-click (escape mode) 
    /// </summary>
    public static class DesignerPaletteToggles
    {
        /// <summary>
        /// Feature toggle name for enabling the new context palette feature
        /// </summary>
        public const string EnableUseNewDesignerPaletteFeatureName = "PlatformFramework.FeatureToggle.EnableUseNewDesignerPaletteFeature";

        /// <summary>
        /// Determine if the incomplete feature toggle for the new context palette feature is enabled
        /// </summary>
        public static bool EnableUseNewDesignerPaletteFeature 
        {
            // Read on every access, so a change to the preference takes effect without restarting
            // this class.
            get { return Core.PreferencesHelper.Instance.IsIncompleteFeatureEnabled(EnableUseNewDesignerPaletteFeatureName); }
        }
    }
}
