/*
 * Supplies palette, icon and example metadata for JalmeTec8522CatalogItem through attributes on an
 * empty class.
 */
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel;

namespace NationalInstruments.XNET.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// This entry shares XNETXNETPXIPalettePaletteCategory with the 8521 and 8523 entries, and its
    /// weight of 0.11 falls between their 0.1 and 0.12. Every icon path uses the same module
    /// resource, and the example identifier is the same value used by both sibling entries.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec8522DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec8522DisplayInfo), "JalmeTec8522_ModelName", SmallIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_16x16.xml", ParentCategory = typeof(XNETXNETPXIPalettePaletteCategory), Weight = 0.11)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_16x16.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_16x16.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_16x16.xml")]
    [WithExampleIdentifierMetadata("{CC0FDDFD-9B57-4A44-858B-5EE56BA67AEF}")]
    public class JalmeTec8522DisplayInfo :
        ICatalogMetadataAddendum<JalmeTec8522CatalogItem>
    {
    }
}
