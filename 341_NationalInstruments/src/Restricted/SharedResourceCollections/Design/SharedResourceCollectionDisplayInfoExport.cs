using NationalInstruments.SharedResourceCollections.SystemModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Restricted.SharedResourceCollections.Design
{
    /// <summary>
    /// Export for the display info for the SharedResourceCollection
    /// </summary>
    [ExportSoftwareDisplayInfo(typeof(SharedResourceCollectionDisplayInfoExport), typeof(SharedResourceCollectionCatalogItem), "SharedResourceCollection")]
    public class SharedResourceCollectionDisplayInfoExport : DisplayInfoExport<NotInPaletteCategory>
    {
    }
}
