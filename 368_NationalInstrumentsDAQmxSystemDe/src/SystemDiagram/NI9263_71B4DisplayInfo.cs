/*
 * Declares the license, palette, icon, help and example metadata for NI9263_71B4CatalogItem, using
 * attributes on a member-less class that implements ICatalogMetadataAddendum of that type. Of the
 * display-info classes shown, this one carries the highest weight. Like the other SignalGeneration
 * entries, it keeps the voltage palette category as its parent and uses the shared license and
 * example identifiers.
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
    /// Weight 0.347 is the largest value in the run of sibling weights from 0.336 to 0.347. Each
    /// weight in that run is distinct and one step of 0.001 from its neighbours. The context help
    /// passes two arguments, "9263" and "Model". The icons are the SignalGeneration set, given as
    /// WPF pack URIs, with the 40x40 image reused for search and icon view.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9263_71B4DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9263_71B4DisplayInfo),"NI9263_71B4", ParentCategory = typeof(CSeriesVoltagePaletteCategory), Weight = 0.347, SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_SignalGeneration_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_SignalGeneration_40x40.xml")]
    [WithDiagramIconsMetadata(PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_SignalGeneration_24x24.xml", SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_SignalGeneration_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_SignalGeneration_40x40.xml")]
    [WithContextHelpMetadata("9263","Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9263_71B4DisplayInfo : ICatalogMetadataAddendum<NI9263_71B4CatalogItem>
    {
    }
}
