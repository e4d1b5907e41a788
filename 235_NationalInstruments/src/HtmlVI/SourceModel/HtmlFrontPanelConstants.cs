namespace NationalInstruments.HtmlVI.SourceModel
{
    /// <summary>
    /// The HTML front panel's binding keyword, held apart from the panel class as the native panel's is
    /// (NativeFrontPanelConstants), so that a target's envoy creation can name it. Moved here from HtmlFrontPanel.
    /// </summary>
    public static class HtmlFrontPanelConstants
    {
        /// <summary>
        /// Gets the binding keyword that can be used to bind to this panel.
        /// </summary>
        public static string PanelBindingKeywordString => "HtmlPanel";
    }
}
