/*
 * Attaches palette, icon, help, example and license metadata for the NIBNC2111_4D7 catalog item by
 * attributes on a class that declares no members. Implementing
 * ICatalogMetadataAddendum<NIBNC2111_4D7CatalogItem> is the only code that names the item type
 * this metadata belongs to. Any change to how this item is displayed is made by editing these
 * attribute arguments.
 */
using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// License metadata lists two GUIDs as an array, in the same order as the NIBNC2090_45F file.
    /// The palette name "NIBNC2111_4D7" mirrors the class name. Weight 0.394 sits just below
    /// NIBNC2110_4D8 (0.395) and above NITBX68_492 (0.393). ParentCategory names
    /// NotInPaletteCategory, like every file in this set. The 16x16 and 40x40 XML images are the
    /// same resources the other accessory entries use.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
    [AddMetadataToCatalog(typeof(NIBNC2111_4D7DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIBNC2111_4D7DisplayInfo), "NIBNC2111_4D7",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_Accessory_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory = typeof(NotInPaletteCategory),
        Weight = 0.394)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml")]
    [WithContextHelpMetadata("Accessory", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NIBNC2111_4D7DisplayInfo : ICatalogMetadataAddendum<NIBNC2111_4D7CatalogItem>
    {
    }
}
