/*
 * Attaches catalog display metadata to the NI9982D_7797CatalogItem type through attributes alone.
 * The class is empty, and its only tie to that item is the
 * ICatalogMetadataAddendum<NI9982D_7797CatalogItem> type argument. The MEF PartMetadata attribute
 * tags it with a list of license identifiers. All behaviour lives in whatever code reads these
 * attributes.
 */
using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// The license list, the "Accessory"/"Model" help keys and the example identifier are identical
    /// to those on the other display-info classes here. Only the type argument, the "NI9982D_7797"
    /// key and Weight 0.491 set this entry apart. That weight is one thousandth above the
    /// NI9982L_7796 entry. The icons are WPF pack URIs into the plugin assembly's NineGridImages
    /// resources, and the search and icon views reuse the 40x40 palette image. Renaming any of
    /// those resources leaves the URIs unresolved.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9982D_7797DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9982D_7797DisplayInfo), "NI9982D_7797", 
    SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_Accessory_16x16.xml", 
    PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml", 
    ParentCategory = typeof(NotInPaletteCategory), 
    Weight = 0.491)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml")]
    [WithContextHelpMetadata("Accessory", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9982D_7797DisplayInfo : ICatalogMetadataAddendum<NI9982D_7797CatalogItem>
    {
    }
}
