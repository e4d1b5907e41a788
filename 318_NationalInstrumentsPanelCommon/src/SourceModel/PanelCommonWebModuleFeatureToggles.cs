namespace NationalInstruments.Restricted.FeatureToggles
{
    /// <summary>
    /// The web module's toggles of the panel common model (the "Web Module" toggle of the part's composition cache).
    /// </summary>
    public static class PanelCommonWebModuleFeatureToggles
    {
        /// <summary>Determines if control definitions are HTML documents, served from the program's web server.</summary>
        public static bool IsHtmlControlDefinitionDocumentEnabled =>
            NationalInstruments.FeatureToggles.FeatureToggleSupport.IsFeatureEnabled("PanelCommon.FeatureToggle.HtmlControlDefinitionDocument");
    }
}
