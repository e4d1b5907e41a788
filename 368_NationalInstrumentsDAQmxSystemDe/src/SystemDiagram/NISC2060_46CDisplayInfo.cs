/*
 * Gives the NISC2060_46C catalog item its designer display metadata purely through attributes,
 * leaving the class body empty. The type argument NISC2060_46CCatalogItem in
 * ICatalogMetadataAddendum links the metadata to that item. To change icons, weight, help category
 * or licensing, edit the attributes instead of adding members.
 */
using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// License metadata lists the two shared GUIDs as an array. The palette name "NISC2060_46C"
    /// mirrors the class name. Weight 0.389 sits between NISC2043SG_463 (0.388) and NISC2061_46D
    /// (0.390). The help key is "OEM". The 16x16 table and parts-view images and the 40x40 palette
    /// image are the same resources the other entries use.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
    [AddMetadataToCatalog(typeof(NISC2060_46CDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NISC2060_46CDisplayInfo), "NISC2060_46C",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_Accessory_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory = typeof(NotInPaletteCategory),
        Weight = 0.389)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml")]
    [WithContextHelpMetadata("OEM", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NISC2060_46CDisplayInfo : ICatalogMetadataAddendum<NISC2060_46CCatalogItem>
    {
    }
}
