/*
 * Supplies catalog display metadata for NI9983L_7798CatalogItem, expressed entirely as attributes
 * on an empty class. The ICatalogMetadataAddendum<NI9983L_7798CatalogItem> base interface is the
 * only link between this class and the item it describes. The AddMetadataToCatalog attribute names
 * this same class again.
 */
using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// Weight 0.492 places this entry between NI9982D_7797 (0.491) and NI9983D_7799 (0.493). Apart
    /// from that value, the type argument and the "NI9983L_7798" key, every argument matches the
    /// other accessory entries. Those shared arguments are the three license GUIDs, the
    /// "Accessory"/"Model" help keys, the example identifier and the icon URIs. Keep them in step
    /// with the others if any of them changes.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9983L_7798DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9983L_7798DisplayInfo), "NI9983L_7798", 
    SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_Accessory_16x16.xml", 
    PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml", 
    ParentCategory = typeof(NotInPaletteCategory), 
    Weight = 0.492)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml")]
    [WithContextHelpMetadata("Accessory", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9983L_7798DisplayInfo : ICatalogMetadataAddendum<NI9983L_7798CatalogItem>
    {
    }
}
