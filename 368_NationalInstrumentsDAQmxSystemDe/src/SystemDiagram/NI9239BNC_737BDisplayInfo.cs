/*
 * Declares the license, palette, icon, help and example metadata for NI9239BNC_737BCatalogItem,
 * using attributes on an empty class that implements ICatalogMetadataAddendum of that type. No
 * code runs in the class itself. This entry and NI9239_72CB share the model string "9239" and
 * differ in their display name, their weight and the last context-help argument.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Design;
using NationalInstruments.DAQmx.SystemDesigner;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram;
using NationalInstruments.SourceModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// Weight 0.339 puts this entry one step after NI9239_72CB, which has 0.338, even though this
    /// file lists the BNC variant first. The context help takes four arguments and ends with "BNC".
    /// The icon paths are WPF pack URIs to the Voltage resources. The two license identifiers are
    /// the ones that every sibling class repeats.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9239BNC_737BDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9239BNC_737BDisplayInfo),"NI9239BNC_737B", ParentCategory = typeof(CSeriesVoltagePaletteCategory), Weight = 0.339, SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_Voltage_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml")]
    [WithDiagramIconsMetadata(PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_Voltage_24x24.xml", SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml")]
    [WithContextHelpMetadata("9239","Model","","BNC")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9239BNC_737BDisplayInfo : ICatalogMetadataAddendum<NI9239BNC_737BCatalogItem>
    {
    }
}
