using AttributeModel = NationalInstruments.MetaDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// Provide catalog metadata addendum for NI 9421.
    /// </summary>
    [System.ComponentModel.Composition.PartMetadata(
        AttributeModel.CatalogMetadataIds.LicenseIdentifier,
        new[] {
            "{D040593E-F184-4AE5-9FEF-C98560B096D8}", // DaqMx-Upper
            "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"  // DaqMx-Light
        })]
    [NationalInstruments.SourceModel.AddMetadataToCatalog(typeof(NI9421_7160DisplayInfo))]
    [NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadata(
        typeof(NI9421_7160DisplayInfo),
        "NI9421_7160",
        SmallIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_DigitalInput_16x16.xml",
        PaletteIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_DigitalInput_40x40.xml",
        ParentCategory = typeof(NationalInstruments.SystemDiagram.Design.CSeriesDigitalIOPaletteCategory),
        Weight = 0.359)]
    [NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadata(
        SearchIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_DigitalInput_40x40.xml",
        PartsViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_DigitalInput_24x24.xml",
        IconViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_DigitalInput_40x40.xml")]
    [NationalInstruments.MetaDiagram.SourceModel.WithContextHelpMetadata("9421", "Model", "", "ScrewSpringTerm")]
    [NationalInstruments.SystemDiagram.SourceModel.WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9421_7160DisplayInfo : NationalInstruments.SourceModel.ICatalogMetadataAddendum<SystemModel.NI9421_7160CatalogItem>
    {
    }
}
