/*
 * Describes another chassis entry under the CompactDAQ chassis category using attributes only,
 * tied to NIcDAQ9178_74A4CatalogItem. Its icon paths, category, license list and example
 * identifier match the entry at weight 0.265, so only its names, help key and weight set it apart.
 */
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    // Weight 0.266 is the middle of the five chassis weights, which run from 0.264 to 0.268. The
    // search and palette views use the 40x40 CDAQ image, the parts view a separate 40x40 parts
    // image, and the small icon the 16x16 table image.
    [System.ComponentModel.Composition.PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [NationalInstruments.SourceModel.AddMetadataToCatalog(typeof(NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram.NIcDAQ9178_74A4DisplayInfo))]
    [NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadata(typeof(NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram.NIcDAQ9178_74A4DisplayInfo), "NIcDAQ9178_74A4", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_CDAQ_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_CDAQ_40x40.xml", ParentCategory = typeof(NationalInstruments.SystemDiagram.Design.CompactDAQChassisPaletteCategory), Weight = 0.266)]
    [NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_CDAQ_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_CDAQ_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_CDAQ_160x160.xml")]
    [NationalInstruments.MetaDiagram.SourceModel.WithContextHelpMetadata("cDAQ-9178", "Model")]
    [NationalInstruments.SystemDiagram.SourceModel.WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NIcDAQ9178_74A4DisplayInfo : NationalInstruments.SourceModel.ICatalogMetadataAddendum<NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.NIcDAQ9178_74A4CatalogItem>, NationalInstruments.SourceModel.ICatalogMetadataAddendum
    {
        // The class has no fields, so construction does no work.
        public NIcDAQ9178_74A4DisplayInfo()
        {
        }
    }
}
