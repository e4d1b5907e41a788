namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    // The weight 0.258 is the last of the digital I/O run (0.256 to 0.258). The next value, 0.259,
    // belongs to the first counter entry in a different category. This entry lists the same two
    // license identifiers as the other PXIe digital entries. The palette name and the catalog item
    // type in the generic interface must both follow "JalmeTec6537B_76A5".
    [System.ComponentModel.Composition.PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [NationalInstruments.SourceModel.AddMetadataToCatalog(typeof(NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram.JalmeTec6537B_76A5DisplayInfo))]
    [NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadata(typeof(NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram.JalmeTec6537B_76A5DisplayInfo), "JalmeTec6537B_76A5", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_DigitalIO_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalIO_40x40.xml", ParentCategory = typeof(NationalInstruments.SystemDiagram.Design.PxiDigitalIOPaletteCategory), Weight = 0.258)]
    [NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalIO_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_DigitalIO_24x24.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalIO_40x40.xml")]
    [NationalInstruments.MetaDiagram.SourceModel.WithContextHelpMetadata("OEM", "Model")]
    [NationalInstruments.SystemDiagram.SourceModel.WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class JalmeTec6537B_76A5DisplayInfo : NationalInstruments.SourceModel.ICatalogMetadataAddendum<NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.JalmeTec6537B_76A5CatalogItem>, NationalInstruments.SourceModel.ICatalogMetadataAddendum
    {
        // This constructor is kept public and empty so composition can create the part by
        // reflection. The attributes hold all the data.
        public JalmeTec6537B_76A5DisplayInfo()
        {
        }
    }
}
