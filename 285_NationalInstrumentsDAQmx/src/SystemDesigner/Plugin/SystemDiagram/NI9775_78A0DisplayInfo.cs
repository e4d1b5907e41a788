/*
 * Attaches palette, diagram icon, context help, example and license metadata to
 * NI9775_78A0CatalogItem. It does so only through attributes, and the class itself declares no
 * members.
 */
using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.MetaDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// This entry sits under CSeriesVoltagePaletteCategory like the 926x entries. Unlike them, it
    /// uses the Voltage images rather than the SignalGeneration ones for every icon slot. Its
    /// weight of 0.35 is the largest in that category here, above NI9269_74E6's 0.349. Context help
    /// passes "9775" and "Model" with no suffix. The license and example GUIDs match all the
    /// sibling files.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[]
        {
            "{9C23D3B6-4526-4651-9815-13ED5BB616EB}",
            "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
            "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
        })]
    [AddMetadataToCatalog(typeof(NI9775_78A0DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9775_78A0DisplayInfo), "NI9775_78A0", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_Voltage_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Voltage_40x40.xml", ParentCategory = typeof(CSeriesVoltagePaletteCategory), Weight = 0.35)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Voltage_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_Voltage_24x24.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Voltage_40x40.xml")]
    [WithContextHelpMetadata("9775", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9775_78A0DisplayInfo : ICatalogMetadataAddendum<NI9775_78A0CatalogItem>
    {

    }
}
