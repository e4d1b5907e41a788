namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// UI elements specific to the Document Edit feature set
    /// </summary>
    public static class HtmlPanelDocumentEditControlSupprt
    {
        /// <summary>
        /// Indicates the user edit control for panels that can be edited using Panel Document Edit
        /// </summary>
        public const string HtmlPanelBindingKeyword = "NationalInstruments.Restricted.HtmlVI.Design.HtmlVIPanelControl";
    }
}
