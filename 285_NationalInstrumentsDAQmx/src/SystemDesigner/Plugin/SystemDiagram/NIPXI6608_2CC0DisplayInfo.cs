/*
 * Describes a second counter entry in the same counter category, using only attributes on an empty
 * class. Its palette name, its class name and the catalog item named in the generic interface,
 * NIPXI6608_2CC0CatalogItem, share one stem and should be renamed together.
 */
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    // Weight 0.26 is the same double as 0.260 and sits between 0.259 and 0.261, the neighbouring
    // counter entries. The parts view takes the 24x24 counter image, while the search and icon
    // views reuse the 40x40 palette image.
    [System.ComponentModel.Composition.PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [NationalInstruments.SourceModel.AddMetadataToCatalog(typeof(NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram.NIPXI6608_2CC0DisplayInfo))]
    [NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadata(typeof(NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram.NIPXI6608_2CC0DisplayInfo), "NIPXI6608_2CC0", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_CounterAndTimer_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_CounterAndTimer_40x40.xml", ParentCategory = typeof(NationalInstruments.SystemDiagram.Design.PxiCounterIOPaletteCategory), Weight = 0.26)]
    [NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_CounterAndTimer_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_CounterAndTimer_24x24.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_CounterAndTimer_40x40.xml")]
    [NationalInstruments.MetaDiagram.SourceModel.WithContextHelpMetadata("PXI-6608", "Model")]
    [NationalInstruments.SystemDiagram.SourceModel.WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NIPXI6608_2CC0DisplayInfo : NationalInstruments.SourceModel.ICatalogMetadataAddendum<NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.NIPXI6608_2CC0CatalogItem>, NationalInstruments.SourceModel.ICatalogMetadataAddendum
    {
        // No state is kept here; every value for this entry comes from the attributes above.
        public NIPXI6608_2CC0DisplayInfo()
        {
        }
    }
}
