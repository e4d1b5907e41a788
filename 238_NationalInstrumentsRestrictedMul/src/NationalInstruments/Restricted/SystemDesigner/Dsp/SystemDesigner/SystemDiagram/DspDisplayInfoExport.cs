using NationalInstruments.Restricted.SystemDesigner.Dsp.SystemDesigner.SystemModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Restricted.SystemDesigner.Dsp.SystemDesigner.SystemDiagram
{
    /// <summary>
    /// Describes the location and display details of the DSP diagram palette item.
    /// </summary>
    [ExportSoftwareDisplayInfo(typeof(DspDisplayInfoExport), typeof(DspdCatalogItem), "NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core.DspDiagramModel")]
    public class DspDisplayInfoExport : DisplayInfoExport<NotInPaletteCategory>
    {
    }
}
