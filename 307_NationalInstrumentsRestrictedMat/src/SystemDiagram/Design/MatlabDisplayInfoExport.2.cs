/*
 * Registers display information for MATLAB catalog items of the MatlabDefinition software type,
 * placing them in a not-in-palette category.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Restricted.Matlab.SystemDiagram.Design
{
    [ExportSoftwareDisplayInfo(typeof(MatlabDisplayInfoExport), typeof(SystemModel.MatlabCatalogItem), "MatlabDefinition")]
    internal class MatlabDisplayInfoExport : DisplayInfoExport<NotInPaletteCategory>
    {
    }
}
