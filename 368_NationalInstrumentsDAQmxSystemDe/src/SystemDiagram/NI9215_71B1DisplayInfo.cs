/*
 * Attaches catalog metadata to NI9215_71B1CatalogItem solely through attributes. This empty class
 * implements ICatalogMetadataAddendum<NI9215_71B1CatalogItem> to name its item type, and
 * AddMetadataToCatalog refers to the class's own type. It holds no state and needs no call order,
 * so any change in presentation is made in the attribute arguments.
 */
using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemDiagram.Design;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// Weight 0.322 is the highest among the voltage entries shown, one step above NI9209DSUB_77F1
    /// at 0.321. Help names model "9215" with "ScrewTerm", and the palette name repeats the class
    /// name minus DisplayInfo. The license GUIDs, example GUID and Voltage icon pack URIs are the
    /// same as in every sibling class.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9215_71B1DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9215_71B1DisplayInfo), "NI9215_71B1",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_Voltage_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml",
        ParentCategory = typeof(CSeriesVoltagePaletteCategory), Weight = 0.322)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_Voltage_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml")]
    [WithContextHelpMetadata("9215", "Model", "", "ScrewTerm")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9215_71B1DisplayInfo : ICatalogMetadataAddendum<NI9215_71B1CatalogItem>
    {

    }
}
