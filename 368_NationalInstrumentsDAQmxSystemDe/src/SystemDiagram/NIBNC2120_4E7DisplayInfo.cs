/*
 * Gives the NIBNC2120_4E7 catalog item its designer display metadata purely through attributes,
 * leaving the class body empty. The type argument NIBNC2120_4E7CatalogItem in
 * ICatalogMetadataAddendum is what connects these attributes to the item. Icon paths, weight, help
 * category and license identifiers are all adjusted here by changing attribute values rather than
 * by adding members.
 */
using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// The license array holds the same two GUIDs as its siblings, in the order also used by
    /// NIBNC2110_4D8. The palette name "NIBNC2120_4E7" mirrors the class name. Weight 0.396 sits
    /// between NIBNC2110_4D8 (0.395) and NIBNC2121_4E9 (0.397). The search, palette and icon-view
    /// paths share one 40x40 resource, and the table and parts views each use a 16x16 resource. The
    /// help key is "Accessory".
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NIBNC2120_4E7DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIBNC2120_4E7DisplayInfo), "NIBNC2120_4E7",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_Accessory_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory = typeof(NotInPaletteCategory),
        Weight = 0.396)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml")]
    [WithContextHelpMetadata("Accessory", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NIBNC2120_4E7DisplayInfo : ICatalogMetadataAddendum<NIBNC2120_4E7CatalogItem>
    {
    }

}
