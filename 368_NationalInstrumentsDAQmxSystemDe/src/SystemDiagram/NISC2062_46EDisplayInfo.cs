/*
 * Provides attribute-only designer display metadata for the NISC2062_46E catalog item. The class
 * declares no members, and its ICatalogMetadataAddendum type argument NISC2062_46ECatalogItem
 * binds the metadata to that item type. Icon paths, palette weight, help category and license
 * identifiers are changed solely through these attributes.
 */
using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// License metadata is the two-GUID array shared by the NISC entries. The palette name
    /// "NISC2062_46E" mirrors the class name. Weight 0.391 sits between NISC2061_46D (0.390) and
    /// NISC2075_474 (0.392). The help key is "OEM". ParentCategory is NotInPaletteCategory, the
    /// same value every file in this set uses.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
    [AddMetadataToCatalog(typeof(NISC2062_46EDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NISC2062_46EDisplayInfo), "NISC2062_46E",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_Accessory_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory = typeof(NotInPaletteCategory),
        Weight = 0.391)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml")]
    [WithContextHelpMetadata("OEM", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NISC2062_46EDisplayInfo : ICatalogMetadataAddendum<NISC2062_46ECatalogItem>
    {
    }
}
