/*
 * Declares the license, palette, icon, help and example metadata for NI9252DSUB_79CBCatalogItem,
 * through attributes on an empty class that implements ICatalogMetadataAddendum of that type. This
 * entry and NI9252_79C9 share the "9252" help model string. They differ in display name, weight
 * and the presence of a fourth context-help argument.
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
    /// Weight 0.343 puts this entry right after NI9252_79C9 at 0.342, although this file is listed
    /// first. The context help passes four arguments, and the last is "DSUB". Its sibling passes
    /// only two. The icons are the Voltage set, given as WPF pack URIs, with the 40x40 image also
    /// used for search and icon view.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9252DSUB_79CBDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9252DSUB_79CBDisplayInfo),"NI9252DSUB_79CB", ParentCategory = typeof(CSeriesVoltagePaletteCategory), Weight = 0.343, SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_Voltage_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml")]
    [WithDiagramIconsMetadata(PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_Voltage_24x24.xml", SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml")]
    [WithContextHelpMetadata("9252","Model","","DSUB")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9252DSUB_79CBDisplayInfo : ICatalogMetadataAddendum<NI9252DSUB_79CBCatalogItem>
    {
    }
}
