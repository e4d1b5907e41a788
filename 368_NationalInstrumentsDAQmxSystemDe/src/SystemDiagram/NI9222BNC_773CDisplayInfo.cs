/*
 * Attaches catalog, palette, icon, help and example metadata to NI9222BNC_773CCatalogItem through
 * attributes on an empty class that implements ICatalogMetadataAddendum for that item type. The
 * class body is empty on purpose of carrying only attributes.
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
    /// Weight 0.329 puts this entry right after NI9222_7530 at 0.328 and before NI9223_7531 at
    /// 0.330 in CSeriesVoltagePaletteCategory. Context help receives "9222", "Model", an empty
    /// string and "BNC"; the screw-terminal variant passes "ScrewTerm". The shared
    /// LicenseIdentifier GUID pair and example identifier are repeated unchanged. The pack URIs
    /// point into the plugin assembly, so a renamed resource breaks the icon.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9222BNC_773CDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(NI9222BNC_773CDisplayInfo),
        "NI9222BNC_773C",
        SmallIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_Voltage_16x16.xml",
        PaletteIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml",
        ParentCategory = typeof(CSeriesVoltagePaletteCategory),
        Weight = 0.329)]
    [WithDiagramIconsMetadata(SearchIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml",
        PartsViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_Voltage_24x24.xml",
        IconViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml")]
    [WithContextHelpMetadata("9222", "Model", "", "BNC")]
    [WithExampleIdentifierMetadata(@"{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9222BNC_773CDisplayInfo :
        ICatalogMetadataAddendum<NI9222BNC_773CCatalogItem>
    {
    }
}
