using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// The HTML generator of a panel's controls: each names its HTML element and JSON model kind and writes the
    /// properties it handles itself, the others through their symbols' generators.
    /// </summary>
    public abstract class PanelControlHtmlGenerator : HtmlGenerator
    {
    }
}
