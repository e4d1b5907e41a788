/*
 * Attaches catalog, palette, icon, help and example metadata to NI9223BNC_773DCatalogItem through
 * attributes on an empty class that implements ICatalogMetadataAddendum for that item type.
 * Because the class is empty, every contributed value comes from the attributes.
 */
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// Weight 0.331 follows NI9223_7531 at 0.330 and precedes NI9224_780F at 0.332 under
    /// CSeriesVoltagePaletteCategory. Context help receives "9223", "Model", an empty string and
    /// "BNC", mirroring the pattern of the 9222 BNC class. The LicenseIdentifier GUID pair and
    /// example identifier repeat the shared values. The 40x40 Palette_Voltage resource is reused
    /// for the search and icon views.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9223BNC_773DDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(NI9223BNC_773DDisplayInfo),
        "NI9223BNC_773D",
        SmallIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_Voltage_16x16.xml",
        PaletteIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml",
        ParentCategory = typeof(CSeriesVoltagePaletteCategory),
        Weight = 0.331)]
    [WithDiagramIconsMetadata(SearchIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml",
        PartsViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_Voltage_24x24.xml",
        IconViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml")]
    [WithContextHelpMetadata("9223", "Model", "", "BNC")]
    [WithExampleIdentifierMetadata(@"{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9223BNC_773DDisplayInfo :
        ICatalogMetadataAddendum<NI9223BNC_773DCatalogItem>
    {
    }
}
