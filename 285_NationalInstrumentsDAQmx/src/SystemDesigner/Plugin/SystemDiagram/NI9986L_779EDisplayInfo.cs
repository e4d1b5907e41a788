/*
 * Attaches display metadata to NI9986L_779ECatalogItem. An empty class implements
 * ICatalogMetadataAddendum<NI9986L_779ECatalogItem> and carries the attributes. That interface is
 * the only link between the class and its item, and the attribute arguments are the only data.
 */
using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// Weight 0.498 lies between NI9985D_779D (0.497) and NI9986D_779F (0.499). The "NI9986L_779E"
    /// key is the class name minus DisplayInfo. The three license GUIDs, the two help keys and the
    /// example identifier are shared with the other three-license classes. The 40x40 palette
    /// resource backs the search, palette and icon-view paths alike.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9986L_779EDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9986L_779EDisplayInfo), "NI9986L_779E", 
    SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_Accessory_16x16.xml", 
    PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml", 
    ParentCategory = typeof(NotInPaletteCategory), 
    Weight = 0.498)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml")]
    [WithContextHelpMetadata("Accessory", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9986L_779EDisplayInfo : ICatalogMetadataAddendum<NI9986L_779ECatalogItem>
    {
    }
}
