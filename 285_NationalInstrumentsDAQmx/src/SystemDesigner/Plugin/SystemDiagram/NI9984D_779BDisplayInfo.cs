/*
 * Describes how NI9984D_779BCatalogItem is shown, using only attributes on an empty addendum
 * class. The generic interface argument selects the catalog item, and the attributes provide the
 * palette key, the icons, the help keys and the example identifier. MEF PartMetadata attaches the
 * license identifiers to the part.
 */
using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// Weight 0.495 keeps this D entry one thousandth above its L partner NI9984L_779A (0.494). The
    /// same D-above-L step holds for each pair in this group. Three URIs point at one resource,
    /// Palette_Accessory_40x40.xml: PaletteIconPath, SearchIconPath and IconViewIconPath. The 16x16
    /// TableView and PartsView images are referenced once each.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9984D_779BDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9984D_779BDisplayInfo), "NI9984D_779B", 
    SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_Accessory_16x16.xml", 
    PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml", 
    ParentCategory = typeof(NotInPaletteCategory), 
    Weight = 0.495)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml")]
    [WithContextHelpMetadata("Accessory", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9984D_779BDisplayInfo : ICatalogMetadataAddendum<NI9984D_779BCatalogItem>
    {
    }
}
