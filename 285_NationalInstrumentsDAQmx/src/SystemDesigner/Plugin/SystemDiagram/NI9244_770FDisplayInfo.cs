using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// Provides metadata for the device to appear on the System Diagram
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] {"{9C23D3B6-4526-4651-9815-13ED5BB616EB}",
        "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    [AddMetadataToCatalog(typeof(NI9244_770FDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9244_770FDisplayInfo), "NI9244_770F",
         SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_Voltage_16x16.xml",
         PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Voltage_40x40.xml",
         ParentCategory = typeof(CSeriesVoltagePaletteCategory),
         Weight = .341)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Voltage_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_Voltage_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Voltage_40x40.xml")]
    [WithContextHelpMetadata("9244", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9244_770FDisplayInfo : ICatalogMetadataAddendum<NI9244_770FCatalogItem>
    {
    }
}
