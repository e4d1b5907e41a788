/*
 * Describes NIRM24999C_7994CatalogItem for the catalog through attributes on a memberless class.
 * It is the last of the three RM entries, which share accessory icons, a common help topic and
 * placement outside the palette.
 */
using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// AddMetadataToCatalog refers back to this class, so its own attributes form the metadata. The
    /// entry keeps the two licence identifiers, NotInPaletteCategory, the accessory icons with the
    /// 40x40 image in the icon view, and the "Accessory" help topic. Weight 0.531 is the highest of
    /// the RM entries and sits just below NIFD11614_79FE at 0.532. The example identifier matches
    /// the one that every other display-info class passes.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", 
        "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NIRM24999C_7994DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIRM24999C_7994DisplayInfo), "NIRM24999C_7994",
                                    ParentCategory = typeof(NotInPaletteCategory),
                                    SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_Accessory_16x16.xml",
                                    PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml",
                                    Weight = 0.531
                                     )]
    [WithDiagramIconsMetadata(IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml",
                      PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_Accessory_16x16.xml",
                      SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml")]
	[WithContextHelpMetadata("Accessory", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NIRM24999C_7994DisplayInfo : ICatalogMetadataAddendum<NIRM24999C_7994CatalogItem>
    {
    }
}
