namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// The toggles of the control definition documents and the native HTML panels (the "Enable desktop control
    /// definition documents" and "Enable Native HTML Panel Support" toggles of the part's composition cache).
    /// </summary>
    public static partial class PanelCommonFeatureToggles
    {
        /// <summary>Determines if control definition documents are desktop (WPF) panels.</summary>
        public static bool IsDesktopControlDefinitionDocumentEnabled =>
            NationalInstruments.FeatureToggles.FeatureToggleSupport.IsFeatureEnabled("PanelCommon.FeatureToggle.DesktopControlDefinitionDocument");

        /// <summary>Determines if native HTML panels are supported.</summary>
        public static bool IsNativeHtmlPanelEnabled =>
            NationalInstruments.FeatureToggles.FeatureToggleSupport.IsFeatureEnabled("PanelCommon.FeatureToggle.NativeHtmlPanel");

        /// <summary>
        /// Determines if new documents get a native HTML panel (the cache's "NativeHtmlPanelForNewDocuments" toggle,
        /// which requires the native HTML panel toggle).
        /// </summary>
        public static bool IsNativeHtmlPanelForNewDocumentsEnabled =>
            IsNativeHtmlPanelEnabled
            && NationalInstruments.FeatureToggles.FeatureToggleSupport.IsFeatureEnabled("PanelCommon.FeatureToggle.NativeHtmlPanelForNewDocuments");
    }
}
