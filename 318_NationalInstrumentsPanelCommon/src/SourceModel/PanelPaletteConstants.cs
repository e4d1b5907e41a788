namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// List of Panel Palette Constants.
    /// </summary>
    public static class PanelPaletteConstants
    {
        /// <summary>
        /// Panel palette identifier.
        /// </summary>
        public const string PanelPaletteIdentifier = "Panel";

        /// <summary>
        /// Html panel palette identifier.
        /// </summary>
        public const string HtmlPanelPaletteIdentifier = "HtmlPanel";

        /// <summary>
        /// Panel palette type identifier.
        /// </summary>
        public const string PanelPaletteTypeIdentifier = "PanelPaletteType";

        /// <summary>
        /// Html panel palette type identifier.
        /// </summary>
        public const string HtmlPanelPaletteTypeIdentifier = "HtmlPanelPaletteType";

        /// <summary>
        /// Text identifier.
        /// </summary>
        public const string TextIdentifier = "TextLabel";
    }
}
