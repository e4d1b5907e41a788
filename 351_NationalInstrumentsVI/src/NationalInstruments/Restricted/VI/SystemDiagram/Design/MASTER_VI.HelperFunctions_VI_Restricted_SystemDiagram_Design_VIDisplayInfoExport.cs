using System.Runtime.Versioning;
using NationalInstruments.Core;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.VI.SystemModel;

namespace NationalInstruments.Restricted.VI.SystemDiagram.Design
{
    /// <summary>
    /// Export attribute that provides the display info for the Methodcall
    /// </summary>
    [ExportSoftwareDisplayInfo(typeof(VIDisplayInfoExport), typeof(VICatalogItem), "NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument")]
    public class VIDisplayInfoExport : DisplayInfoExport<NotInPaletteCategory>
    {
    }
}
