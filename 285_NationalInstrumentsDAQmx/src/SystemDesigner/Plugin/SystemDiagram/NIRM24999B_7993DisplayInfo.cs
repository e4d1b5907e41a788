/*
 * Supplies the attribute-only catalog metadata for NIRM24999B_7993CatalogItem. It is the middle of
 * three RM entries, and apart from the key, the catalog item and the weight its settings are
 * identical to the others.
 */
using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// NotInPaletteCategory keeps this item apart from the hidden palette category that the FD
    /// entries use. The accessory images come from the same NineGridImages folder through pack
    /// URIs. The icon view uses the 40x40 palette image, and the help topic is "Accessory". Weight
    /// 0.53 follows NIRM24999A_7992 at 0.529 and precedes NIRM24999C_7994 at 0.531, so the three RM
    /// entries take consecutive weights in A, B, C order.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", 
        "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NIRM24999B_7993DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIRM24999B_7993DisplayInfo), "NIRM24999B_7993",
                                    ParentCategory = typeof(NotInPaletteCategory),
                                    SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_Accessory_16x16.xml",
                                    PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml",
                                    Weight = 0.53
                                     )]
    [WithDiagramIconsMetadata(IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml",
                      PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_Accessory_16x16.xml",
                      SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml")]
	[WithContextHelpMetadata("Accessory", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NIRM24999B_7993DisplayInfo : ICatalogMetadataAddendum<NIRM24999B_7993CatalogItem>
    {
    }
}
