namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    // The weight 0.256 sits one thousandth below the next entry, 0.257, so the three digital I/O
    // entries keep a fixed order in the palette category. Changing it can reorder them or tie with
    // a sibling. The help key here is "OEM" rather than a model name, unlike the counter and
    // chassis entries. The generic interface ties this entry to JalmeTec6536B_76A4CatalogItem. The
    // palette name string must match that class name.
    [System.ComponentModel.Composition.PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [NationalInstruments.SourceModel.AddMetadataToCatalog(typeof(NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram.JalmeTec6536B_76A4DisplayInfo))]
    [NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadata(typeof(NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram.JalmeTec6536B_76A4DisplayInfo), "JalmeTec6536B_76A4", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_DigitalIO_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalIO_40x40.xml", ParentCategory = typeof(NationalInstruments.SystemDiagram.Design.PxiDigitalIOPaletteCategory), Weight = 0.256)]
    [NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalIO_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_DigitalIO_24x24.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalIO_40x40.xml")]
    [NationalInstruments.MetaDiagram.SourceModel.WithContextHelpMetadata("OEM", "Model")]
    [NationalInstruments.SystemDiagram.SourceModel.WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class JalmeTec6536B_76A4DisplayInfo : NationalInstruments.SourceModel.ICatalogMetadataAddendum<NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.JalmeTec6536B_76A4CatalogItem>, NationalInstruments.SourceModel.ICatalogMetadataAddendum
    {
        // The body is empty on purpose. The attributes carry all the data. A public parameterless
        // constructor lets composition create the part by reflection.
        public JalmeTec6536B_76A4DisplayInfo()
        {
        }
    }
}
