/*
 * Attaches catalog display metadata to NI9982L_7796CatalogItem without any members. The generic
 * ICatalogMetadataAddendum interface names the target item, and the attributes stacked on the
 * class carry every value. One of those attributes is the MEF part metadata listing license
 * identifiers. To change how this item is shown, edit these attribute arguments.
 */
using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// Weight 0.49 is the lowest value among the three-license entries in this group. The D/L pairs
    /// then climb by 0.001 each, up to 0.501 for NI9987D_77A1. ParentCategory is
    /// NotInPaletteCategory, as on every class shown. The small and parts-view icons point to
    /// separate 16x16 resources, while the search, palette and icon views all share
    /// Palette_Accessory_40x40.xml.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9982L_7796DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9982L_7796DisplayInfo), "NI9982L_7796",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_Accessory_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory = typeof(NotInPaletteCategory),
        Weight = 0.49)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml")]
    [WithContextHelpMetadata("Accessory", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9982L_7796DisplayInfo : ICatalogMetadataAddendum<NI9982L_7796CatalogItem>
    {
    }
}
