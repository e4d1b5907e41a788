/*
 * Declares the license, palette, icon, help and example metadata for NI9244_770FCatalogItem, using
 * attributes on a member-less class that implements ICatalogMetadataAddendum of that type. No
 * logic or state lives here. The license and example identifiers are identical across all the
 * sibling display-info classes shown, and so is the voltage palette parent.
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
    /// Weight 0.341 follows NI9242 at 0.340. The context help has two arguments, "9244" and
    /// "Model". The icon paths are WPF pack URIs to the Voltage images in the plugin assembly. This
    /// is the last entry before the two 9252 entries, and like the ones before it, it keeps the
    /// Voltage icon set.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9244_770FDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9244_770FDisplayInfo),"NI9244_770F", ParentCategory = typeof(CSeriesVoltagePaletteCategory), Weight = 0.341, SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_Voltage_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml")]
    [WithDiagramIconsMetadata(PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_Voltage_24x24.xml", SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml")]
    [WithContextHelpMetadata("9244","Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9244_770FDisplayInfo : ICatalogMetadataAddendum<NI9244_770FCatalogItem>
    {
    }
}
