namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// The HTML generator of a panel: its element is the page's ni-front-panel. Written new (declared in no part) from
    /// its derived panel generators.
    /// </summary>
    public abstract class PanelHtmlGenerator : PanelControlHtmlGenerator
    {
        /// <inheritdoc />
        public override string JsonModelKind => "niFrontPanel";

        /// <inheritdoc />
        public override string HtmlElementName => "ni-front-panel";
    }
}
