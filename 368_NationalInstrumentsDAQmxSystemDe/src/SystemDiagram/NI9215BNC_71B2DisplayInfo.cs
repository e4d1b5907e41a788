/*
 * Attaches catalog, palette, icon, help and example metadata to NI9215BNC_71B2CatalogItem through
 * attributes on an empty class that implements ICatalogMetadataAddendum for that item type. The
 * class has no members, so every value it contributes lives in the attribute arguments.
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
    /// PartMetadata, from MEF, tags the part with a LicenseIdentifier made of two GUID strings, the
    /// same pair every display-info class here uses. The palette name "NI9215BNC_71B2" is the class
    /// name without its DisplayInfo suffix. Weight 0.323 is the lowest among the
    /// CSeriesVoltagePaletteCategory entries shown; NI9220_7606 follows at 0.324. The pack URIs
    /// name XML resources inside the plugin assembly, so moving or renaming those resources breaks
    /// every path that uses them. Context help receives "9215", "Model", an empty string and "BNC".
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9215BNC_71B2DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(NI9215BNC_71B2DisplayInfo),
        "NI9215BNC_71B2",
        SmallIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_Voltage_16x16.xml",
        PaletteIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml",
        ParentCategory = typeof(CSeriesVoltagePaletteCategory),
        Weight = 0.323)]
    [WithDiagramIconsMetadata(SearchIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml",
        PartsViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_Voltage_24x24.xml",
        IconViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml")]
    [WithContextHelpMetadata("9215", "Model", "", "BNC")]
    [WithExampleIdentifierMetadata(@"{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9215BNC_71B2DisplayInfo :
        ICatalogMetadataAddendum<NI9215BNC_71B2CatalogItem>
    {
    }
}
