/*
 * Exports display information that ties MatlabCatalogItem to the Matlab definition type and places
 * it in the NotInPaletteCategory.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDesigner;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.Restricted.Matlab.SystemModel;
using NationalInstruments.Restricted.Matlab.SourceModel;
using NationalInstruments.ExternalCode.SourceModel;

#region ObjectGraphGenPf_Import_Directives
#endregion ObjectGraphGenPf_Import_Directives

namespace NationalInstruments.Restricted.Matlab.SystemDiagram.Design
{
    /// <summary>
    /// This key is the same definition type local name that MatlabCatalogItem declares in its
    /// software metadata.
    /// </summary>
    [ExportSoftwareDisplayInfo(typeof(MatlabDisplayInfoExport), typeof(MatlabCatalogItem), MatlabDefinition.ModelDefinitionTypeLocalName)]
    internal class MatlabDisplayInfoExport
    : DisplayInfoExport<NotInPaletteCategory>
    {
    }
}
