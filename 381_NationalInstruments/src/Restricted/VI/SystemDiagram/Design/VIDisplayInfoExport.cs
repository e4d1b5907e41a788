using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.VI.SystemModel;

namespace NationalInstruments.Restricted.VI.SystemDiagram.Design
{
    /// <summary>
    /// The LabVIEW VI display information exporter for the custom SD. 
    /// Since LabVIEW is already composited before SD is launched we don't
    /// have a VI in the context menu.
    /// </summary>
    [ExportSoftwareDisplayInfo(typeof(VIDisplayInfoExport), typeof(VICatalogItem),
        "NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument")]
    public class VIDisplayInfoExport : DisplayInfoExport<NotInPaletteCategory>
    {
    }
}
