/*
 * Supplies designer display metadata for the NISC2075_474 catalog item through attributes on a
 * class that declares no members. The ICatalogMetadataAddendum<NISC2075_474CatalogItem>
 * implementation is what associates these attributes with the item type. Edits to this item's
 * icons, weight, help category or licensing belong in the attribute arguments.
 */
using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// The license array carries the same two GUIDs, in the same order, as the other NISC entries.
    /// The palette name "NISC2075_474" mirrors the class name. Weight 0.392 follows NISC2062_46E
    /// (0.391) and precedes NITBX68_492 (0.393). It is the last entry with the "OEM" help key. The
    /// icon resources match the rest of the set.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
    [AddMetadataToCatalog(typeof(NISC2075_474DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NISC2075_474DisplayInfo), "NISC2075_474",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_Accessory_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory = typeof(NotInPaletteCategory),
        Weight = 0.392)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml")]
    [WithContextHelpMetadata("OEM", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NISC2075_474DisplayInfo : ICatalogMetadataAddendum<NISC2075_474CatalogItem>
    {
    }
}
