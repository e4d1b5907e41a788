/*
 * Defines catalog display attributes for NI9986D_779FCatalogItem on an empty class. The
 * ICatalogMetadataAddendum type argument picks the item. MEF PartMetadata carries the license
 * identifiers, and the remaining attributes set the palette key, weight, icons, help keys and
 * example identifier.
 */
using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// Weight 0.499 follows NI9986L_779E at 0.498, keeping the D entry directly after its L
    /// partner. Beyond the type argument, the key and the weight, every argument is identical to
    /// the neighbouring accessory entries. Those shared arguments include ParentCategory
    /// NotInPaletteCategory and the pack URIs into NineGridImages.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9986D_779FDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9986D_779FDisplayInfo), "NI9986D_779F", 
    SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_Accessory_16x16.xml", 
    PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml", 
    ParentCategory = typeof(NotInPaletteCategory), 
    Weight = 0.499)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml")]
    [WithContextHelpMetadata("Accessory", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9986D_779FDisplayInfo : ICatalogMetadataAddendum<NI9986D_779FCatalogItem>
    {
    }
}
