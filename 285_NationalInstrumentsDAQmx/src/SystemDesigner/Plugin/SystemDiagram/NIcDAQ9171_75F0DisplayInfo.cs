/*
 * Describes a chassis entry for the CompactDAQ chassis category through attributes on an empty
 * class, bound by the generic interface to NIcDAQ9171_75F0CatalogItem. Unlike the counter entries,
 * it uses the CDAQ icon set, a 40x40 parts view image and a 160x160 icon view image.
 */
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    // Three license identifiers are listed, one more than the digital I/O entries carry. Weight
    // 0.264 opens the chassis run, which climbs by 0.001 up to 0.268. Its icon view image is the
    // sleeve variant, while the next three chassis entries use the plain CDAQ 160x160 image.
    [System.ComponentModel.Composition.PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [NationalInstruments.SourceModel.AddMetadataToCatalog(typeof(NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram.NIcDAQ9171_75F0DisplayInfo))]
    [NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadata(typeof(NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram.NIcDAQ9171_75F0DisplayInfo), "NIcDAQ9171_75F0", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_CDAQ_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_CDAQ_40x40.xml", ParentCategory = typeof(NationalInstruments.SystemDiagram.Design.CompactDAQChassisPaletteCategory), Weight = 0.264)]
    [NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_CDAQ_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_CDAQ_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_CDAQSleeve_160x160.xml")]
    [NationalInstruments.MetaDiagram.SourceModel.WithContextHelpMetadata("cDAQ-9171", "Model")]
    [NationalInstruments.SystemDiagram.SourceModel.WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NIcDAQ9171_75F0DisplayInfo : NationalInstruments.SourceModel.ICatalogMetadataAddendum<NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.NIcDAQ9171_75F0CatalogItem>, NationalInstruments.SourceModel.ICatalogMetadataAddendum
    {
        // The type keeps no state, so this constructor is empty.
        public NIcDAQ9171_75F0DisplayInfo()
        {
        }
    }
}
