/*
 * Supplies designer display metadata for the NIBNC2110_4D8 catalog item through attributes alone,
 * on a class that declares no members. The generic argument of ICatalogMetadataAddendum links
 * these attributes to NIBNC2110_4D8CatalogItem. Edits to icons, palette weight, help category or
 * licensing belong in the attribute list, not in the class body.
 */
using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// The two license GUIDs appear in the reverse order of the NIBNC2090_45F file but are the same
    /// pair. The palette name "NIBNC2110_4D8" matches the class name minus "DisplayInfo". Weight
    /// 0.395 falls between NIBNC2111_4D7 (0.394) and NIBNC2120_4E7 (0.396). Search and icon views
    /// point at the same 40x40 palette resource. The help key is "Accessory", and the example
    /// identifier GUID is shared by every file here.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NIBNC2110_4D8DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIBNC2110_4D8DisplayInfo), "NIBNC2110_4D8",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_Accessory_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory = typeof(NotInPaletteCategory),
        Weight = 0.395)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml")]
    [WithContextHelpMetadata("Accessory", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NIBNC2110_4D8DisplayInfo : ICatalogMetadataAddendum<NIBNC2110_4D8CatalogItem>
    {
    }

}
