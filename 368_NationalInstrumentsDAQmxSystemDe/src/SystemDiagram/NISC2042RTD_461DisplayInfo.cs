/*
 * Supplies designer display metadata for the NISC2042RTD_461 catalog item through attributes on a
 * class that declares no members. The ICatalogMetadataAddendum type argument
 * NISC2042RTD_461CatalogItem binds this metadata to the item type. Icons, weight, help key and
 * license identifiers are maintained only in the attribute list.
 */
using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// The license array holds the two GUIDs shared across this set. The palette name
    /// "NISC2042RTD_461" mirrors the class name. Weight 0.387 places it after NIBNC2090_45F (0.386)
    /// and before NISC2043SG_463 (0.388). Its help key is "OEM" rather than "Accessory", a value
    /// shared with the other NISC entries. The icon resources match the accessory entries.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
    [AddMetadataToCatalog(typeof(NISC2042RTD_461DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NISC2042RTD_461DisplayInfo), "NISC2042RTD_461",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_Accessory_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory = typeof(NotInPaletteCategory),
        Weight = 0.387)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml")]
    [WithContextHelpMetadata("OEM", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NISC2042RTD_461DisplayInfo : ICatalogMetadataAddendum<NISC2042RTD_461CatalogItem>
    {
    }
}
