/*
 * Registers display metadata for NI9984L_779ACatalogItem through attributes on a class with no
 * members. Implementing ICatalogMetadataAddendum<NI9984L_779ACatalogItem> ties the attribute set
 * to that item. The PartMetadata attribute from System.ComponentModel.Composition adds the license
 * identifier array as MEF metadata on the part.
 */
using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// Only three things separate this entry from its siblings: the "NI9984L_779A" key, Weight
    /// 0.494 and the generic type argument. The weight sits between NI9983D_7799 (0.493) and
    /// NI9984D_779B (0.495). Each icon path is a WPF pack URI into the plugin assembly's
    /// NineGridImages folder. A renamed or moved resource there leaves the matching URI unresolved.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9984L_779ADisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9984L_779ADisplayInfo), "NI9984L_779A", 
    SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_Accessory_16x16.xml", 
    PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml", 
    ParentCategory = typeof(NotInPaletteCategory), 
    Weight = 0.494)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml")]
    [WithContextHelpMetadata("Accessory", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9984L_779ADisplayInfo : ICatalogMetadataAddendum<NI9984L_779ACatalogItem>
    {
    }
}
