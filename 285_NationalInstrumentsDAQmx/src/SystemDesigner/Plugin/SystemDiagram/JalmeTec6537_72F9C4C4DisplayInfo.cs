namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    // The weight 0.257 places this entry between 0.256 and 0.258, and the palette lists siblings
    // in that order. It shares the digital I/O icons, category and license pair with its
    // neighbours. The help key "OEM" is used as it stands. The palette name "JalmeTec6537_72F9C4C4"
    // matches the class name and the suffix of the catalog item named in the generic interface.
    // Keep these three names in step when renaming.
    [System.ComponentModel.Composition.PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [NationalInstruments.SourceModel.AddMetadataToCatalog(typeof(NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram.JalmeTec6537_72F9C4C4DisplayInfo))]
    [NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadata(typeof(NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram.JalmeTec6537_72F9C4C4DisplayInfo), "JalmeTec6537_72F9C4C4", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_DigitalIO_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalIO_40x40.xml", ParentCategory = typeof(NationalInstruments.SystemDiagram.Design.PxiDigitalIOPaletteCategory), Weight = 0.257)]
    [NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalIO_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_DigitalIO_24x24.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalIO_40x40.xml")]
    [NationalInstruments.MetaDiagram.SourceModel.WithContextHelpMetadata("OEM", "Model")]
    [NationalInstruments.SystemDiagram.SourceModel.WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class JalmeTec6537_72F9C4C4DisplayInfo : NationalInstruments.SourceModel.ICatalogMetadataAddendum<NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.JalmeTec6537_72F9C4C4CatalogItem>, NationalInstruments.SourceModel.ICatalogMetadataAddendum
    {
        // This constructor is empty and must stay public and parameterless so composition can
        // build the part. All display data lives in the attributes.
        public JalmeTec6537_72F9C4C4DisplayInfo()
        {
        }
    }
}
