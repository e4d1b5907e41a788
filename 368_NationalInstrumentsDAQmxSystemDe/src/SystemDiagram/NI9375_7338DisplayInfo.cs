using AttributeModel = NationalInstruments.MetaDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// Provide catalog metadata addendum for NI 9375.
    /// </summary>
    [System.ComponentModel.Composition.PartMetadata(
        AttributeModel.CatalogMetadataIds.LicenseIdentifier,
        new[] {
            "{D040593E-F184-4AE5-9FEF-C98560B096D8}", // DaqMx-Upper
            "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"  // DaqMx-Light
        })]
    [NationalInstruments.SourceModel.AddMetadataToCatalog(typeof(NI9375_7338DisplayInfo))]
    [NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadata(
        typeof(NI9375_7338DisplayInfo),
        "NI9375_7338",
        SmallIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_DigitalIO_16x16.xml",
        PaletteIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_DigitalIO_40x40.xml",
        ParentCategory = typeof(NationalInstruments.SystemDiagram.Design.CSeriesDigitalIOPaletteCategory),
        Weight = 0.353)]
    [NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadata(
        SearchIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_DigitalIO_40x40.xml",
        PartsViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_DigitalIO_24x24.xml",
        IconViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_DigitalIO_40x40.xml")]
    [NationalInstruments.MetaDiagram.SourceModel.WithContextHelpMetadata("9375", "Model", "", "SpringTerm")]
    [NationalInstruments.SystemDiagram.SourceModel.WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9375_7338DisplayInfo : NationalInstruments.SourceModel.ICatalogMetadataAddendum<SystemModel.NI9375_7338CatalogItem>
    {
    }
}
