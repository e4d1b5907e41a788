/*
 * Gives NIRM24999A_7992CatalogItem its display metadata through attributes on an empty class.
 * Unlike the FD entries, it uses the accessory icon set and is placed outside the palette. The
 * ICatalogMetadataAddendum type argument names the item this metadata belongs to.
 */
using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// The parent category is NotInPaletteCategory rather than DAQmxHiddenPaletteCategory. The
    /// icon-view path reuses the 40x40 palette image instead of a 160x160 image, and the parts-view
    /// image is 16x16 rather than 24x24. The help topic is "Accessory", which is shared with the
    /// two other RM entries. Weight 0.529 sits just above NIFD11603_7944 at 0.528. The licence pair
    /// is the same one the FD entries carry.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", 
        "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NIRM24999A_7992DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIRM24999A_7992DisplayInfo), "NIRM24999A_7992",
                                    ParentCategory = typeof(NotInPaletteCategory),
                                    SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_Accessory_16x16.xml",
                                    PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml",
                                    Weight = 0.529
                                     )]
    [WithDiagramIconsMetadata(IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml",
                      PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_Accessory_16x16.xml",
                      SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml")]
	[WithContextHelpMetadata("Accessory", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NIRM24999A_7992DisplayInfo : ICatalogMetadataAddendum<NIRM24999A_7992CatalogItem>
    {
    }
}
