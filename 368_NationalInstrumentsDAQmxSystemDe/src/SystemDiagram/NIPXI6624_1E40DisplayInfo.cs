using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// Like the other counter cards, this one uses the CounterAndTimer images: 40x40 for the
    /// palette, search and icon views, 16x16 for the small table view and 24x24 for the parts view.
    /// Weight .261 sits between NIPXI6608_2CC0 at .260 and IxriTor at .262.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [WithPaletteDisplayInfoMetadata(typeof(NIPXI6624_1E40DisplayInfo), "NIPXI6624_1E40", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_CounterAndTimer_40x40.xml", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_CounterAndTimer_16x16.xml", ParentCategory = typeof(PxiCounterIOPaletteCategory), Weight = .261)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_CounterAndTimer_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_CounterAndTimer_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_CounterAndTimer_24x24.xml")]
    [WithContextHelpMetadata("PXI-6624","Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    [AddMetadataToCatalog(typeof(NIPXI6624_1E40DisplayInfo))]
    public class NIPXI6624_1E40DisplayInfo : ICatalogMetadataAddendum<NIPXI6624_1E40CatalogItem>
    {
    }
}
