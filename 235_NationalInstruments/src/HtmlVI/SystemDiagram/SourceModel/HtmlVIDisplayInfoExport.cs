using NationalInstruments.HtmlVI.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.HtmlVI.SystemDiagram.SourceModel
{
    /// <summary>
    /// Provides display info for an Html VI, which should not show up in system shelves.
    /// </summary>
    [ExportSoftwareDisplayInfo(typeof(HtmlVIDisplayInfoExport), typeof(HtmlVICatalogItem), "NationalInstruments.LabVIEW.VI.Modeling.HTMLVirtualInstrument")]
    public class HtmlVIDisplayInfoExport : DisplayInfoExport<NotInPaletteCategory>
    {
    }
}
