using System.ComponentModel.Composition;

using NationalInstruments;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// Provides catalog metadata regarding the display of the PCI-6624.
    /// </summary>
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [AddMetadataToCatalog(typeof(NIPCI6624_1E30DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(NIPCI6624_1E30DisplayInfo),
        "NIPCI6624_1E30",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_CounterAndTimer_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_CounterAndTimer_40x40.xml",
        ParentCategory = typeof(DesktopCounterIOPaletteCategory),
        Weight = 0.155
        )]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_CounterAndTimer_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_CounterAndTimer_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_CounterAndTimer_40x40.xml"
        )]
    [WithContextHelpMetadata("PCI-6624", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NIPCI6624_1E30DisplayInfo :
        ICatalogMetadataAddendum<NIPCI6624_1E30CatalogItem>
    {
    }
}
