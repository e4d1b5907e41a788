/*
 * Supplies palette, icon and example metadata for JalmeTec8523CatalogItem through attributes on an
 * empty class.
 */
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel;

namespace NationalInstruments.XNET.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// Weight 0.12 is the highest of the three module entries sharing
    /// XNETXNETPXIPalettePaletteCategory, the others using 0.1 and 0.11. Every icon path uses the
    /// same XNETModule resource, and the example identifier is shared with the 8521 and 8522
    /// entries.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec8523DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec8523DisplayInfo), "JalmeTec8523_ModelName", SmallIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_16x16.xml", ParentCategory = typeof(XNETXNETPXIPalettePaletteCategory), Weight = 0.12)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_16x16.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_16x16.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_16x16.xml")]
    [WithExampleIdentifierMetadata("{CC0FDDFD-9B57-4A44-858B-5EE56BA67AEF}")]
    public class JalmeTec8523DisplayInfo :
        ICatalogMetadataAddendum<JalmeTec8523CatalogItem>
    {
    }
}
