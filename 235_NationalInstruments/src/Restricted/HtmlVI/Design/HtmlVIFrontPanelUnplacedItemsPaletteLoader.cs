using NationalInstruments.SourceModel;
using NationalInstruments.VI.Design;
using System.ComponentModel.Composition;


namespace NationalInstruments.Restricted.HtmlVI.Design
{
    /// <summary>
    /// VI Front Panel Unplaced Items Loader Class
    /// </summary>
    [ExportPaletteLoader("HtmlPanel")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [PartMetadata("ExportIdentifier", "ProductLevel:Base")]
    internal class HtmlVIFrontPanelUnplacedItemsPaletteLoader : FrontPanelUnplacedItemsPaletteLoader
    {
    }
}
