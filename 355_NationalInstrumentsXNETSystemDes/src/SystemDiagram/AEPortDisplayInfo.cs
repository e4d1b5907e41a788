/*
 * Attaches display metadata to AEPortCatalogItem through attributes alone, so the class itself
 * needs no members.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel;

namespace NationalInstruments.XNET.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// The port is filed under NotInPaletteCategory and has only a parts-view icon, with search and
    /// icon-view icons left null, so it appears in the parts view but not as a palette entry.
    /// </summary>
    [AddMetadataToCatalog(typeof(AEPortDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(AEPortDisplayInfo), "AEPort", SmallIconPath = null, PaletteIconPath = null, ParentCategory = typeof(NotInPaletteCategory), Weight = 0.1)]
    [WithDiagramIconsMetadata(SearchIconPath = null, PartsViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETEthernet_16x16.xml", IconViewIconPath = null)]
    public class AEPortDisplayInfo : ICatalogMetadataAddendum<AEPortCatalogItem>
    {
    }
}
