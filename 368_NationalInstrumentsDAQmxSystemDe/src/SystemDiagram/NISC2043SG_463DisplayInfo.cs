/*
 * Attaches palette, icon, help, example and license metadata for the NISC2043SG_463 catalog item
 * via attributes on a class that declares no members. Implementing
 * ICatalogMetadataAddendum<NISC2043SG_463CatalogItem> is the only code that names the item type.
 * Display changes for this item are made by editing these attribute arguments.
 */
using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// The license metadata is a two-GUID array, in the same order as NISC2042RTD_461. The palette
    /// name "NISC2043SG_463" mirrors the class name. Weight 0.388 follows NISC2042RTD_461 (0.387)
    /// and precedes NISC2060_46C (0.389). The help key is "OEM", matching the other NISC entries.
    /// Search and icon views reuse the 40x40 palette resource.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
    [AddMetadataToCatalog(typeof(NISC2043SG_463DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NISC2043SG_463DisplayInfo), "NISC2043SG_463",
      SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_Accessory_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory = typeof(NotInPaletteCategory),
        Weight = 0.388)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml")]
    [WithContextHelpMetadata("OEM", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NISC2043SG_463DisplayInfo : ICatalogMetadataAddendum<NISC2043SG_463CatalogItem>
    {
    }
}
