using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Restricted.Builders.SystemDiagram.SourceModel
{
    /// <summary>
    /// Metadata for the building application type
    /// </summary>
    [ExportSoftwareDisplayInfo(
    typeof(ApplicationDisplayInfoExport),
    typeof(NationalInstruments.Builders.SystemModel.ApplicationCatalogItem),
    "ComponentDefinition",
    SmallIconPath = "pack://application:,,,/NationalInstruments.Builders;component/SystemDiagram/Design/Images/PartsView_Application16x16.xml")]
    public class ApplicationDisplayInfoExport : DisplayInfoExport<NotInPaletteCategory>
    {
    }
}
