using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Restricted.Builders.SystemDiagram.SourceModel
{
    /// <summary>
    /// Metadata for the building library type
    /// </summary>
    [ExportSoftwareDisplayInfo(
    typeof(LibraryDisplayInfoExport),
    typeof(NationalInstruments.Builders.SystemModel.LibraryCatalogItem),
    "ComponentDefinition",
    SmallIconPath = "pack://application:,,,/NationalInstruments.Builders;component/SystemDiagram/Design/Images/PartsView_Library16x16.xml")]
    public class LibraryDisplayInfoExport : DisplayInfoExport<NotInPaletteCategory>
    {
    }
}
