/*
 * Holds display metadata for NI9985L_779CCatalogItem, all of it in attributes on a class with no
 * body. ICatalogMetadataAddendum<NI9985L_779CCatalogItem> identifies which item the metadata
 * extends. The license identifiers reach MEF through PartMetadata.
 */
using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// Weight 0.496 sits one thousandth below NI9985D_779D (0.497) and one above NI9984D_779B
    /// (0.495). The palette key "NI9985L_779C" repeats the class name without its DisplayInfo
    /// suffix. All the icon arguments point at the same accessory images used by the other classes
    /// here. Of those, the 40x40 palette image serves the search, palette and icon views.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9985L_779CDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9985L_779CDisplayInfo), "NI9985L_779C", 
    SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_Accessory_16x16.xml", 
    PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml", 
    ParentCategory = typeof(NotInPaletteCategory), 
    Weight = 0.496)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml")]
    [WithContextHelpMetadata("Accessory", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9985L_779CDisplayInfo : ICatalogMetadataAddendum<NI9985L_779CCatalogItem>
    {
    }
}
