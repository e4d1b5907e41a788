using System.ComponentModel.Composition;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// This class holds metadata that augments the metadata on the NI9216DSUB_77F9CatalogItem. This
    /// data will be exported by name to the SourceModel.Catalog and be available at design time as part
    /// of the design catalog
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9216DSUB_77F9DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9216DSUB_77F9DisplayInfo),
        "NI9216DSUB_77F9",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_Temperature_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Temperature_40x40.xml",
        ParentCategory = typeof(NationalInstruments.SystemDiagram.Design.CSeriesTemperaturePaletteCategory),
        Weight = .307)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Temperature_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_Temperature_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Temperature_40x40.xml")]

    [WithContextHelpMetadata("9216", "Model", "", "DSUB")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9216DSUB_77F9DisplayInfo : ICatalogMetadataAddendum<Plugin.SystemModel.NI9216DSUB_77F9CatalogItem>
    {
    }
}
