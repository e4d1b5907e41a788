/*
 * Supplies palette, icon and example metadata for JalmeTec8521CatalogItem through attributes on an
 * empty class.
 */
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel;

namespace NationalInstruments.XNET.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// Every icon path points to the same XNETModule pack resource. Weight 0.1 sits just below the
    /// 0.11 and 0.12 used by the 8522 and 8523 entries in the same category, and the example
    /// identifier matches theirs.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec8521DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec8521DisplayInfo), "JalmeTec8521_ModelName", SmallIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_16x16.xml", ParentCategory = typeof(XNETXNETPXIPalettePaletteCategory), Weight = 0.1)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_16x16.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_16x16.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_16x16.xml")]
    [WithExampleIdentifierMetadata("{CC0FDDFD-9B57-4A44-858B-5EE56BA67AEF}")]
    public class JalmeTec8521DisplayInfo :
        ICatalogMetadataAddendum<JalmeTec8521CatalogItem>
    {
    }
}
