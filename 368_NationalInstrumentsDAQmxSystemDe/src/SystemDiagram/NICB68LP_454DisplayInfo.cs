/*
 * Provides attribute-only display metadata for the NICB68LP_454 catalog item in the designer. The
 * class declares no members, and its ICatalogMetadataAddendum<NICB68LP_454CatalogItem>
 * implementation ties the attributes to that item type. Adjust the icon paths, weight, help
 * category or license identifiers by editing the attribute values.
 */
using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// The two license GUIDs are in the order also used by NIBNC2110_4D8 and NITBX68_492. The
    /// palette name "NICB68LP_454" mirrors the class name. Weight 0.385 is the lowest value in this
    /// set, just below NIBNC2090_45F (0.386). Search and icon views reuse the 40x40 palette image.
    /// The help key is "Accessory".
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NICB68LP_454DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NICB68LP_454DisplayInfo), "NICB68LP_454",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_Accessory_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory = typeof(NotInPaletteCategory),
        Weight = 0.385)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml")]
    [WithContextHelpMetadata("Accessory", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NICB68LP_454DisplayInfo : ICatalogMetadataAddendum<NICB68LP_454CatalogItem>
    {
    }
}
