/*
 * Describes how the NIPCI6624_1E30 catalog item appears in the palette and on diagrams, using only
 * attributes because the class declares no members. The generic ICatalogMetadataAddendum interface
 * ties the class to that item type.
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
    /// The weight 0.155 follows the PCI-6602 entry (0.154) and comes before the PCIe-6612 entry
    /// (0.156) among the desktop counter entries. Both license identifiers are listed, as on the
    /// other PCI entries. The counter-and-timer images serve every view, and search shares the
    /// 40x40 palette image.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NIPCI6624_1E30DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
         typeof(NIPCI6624_1E30DisplayInfo),
        "NIPCI6624_1E30",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_CounterAndTimer_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_CounterAndTimer_40x40.xml",
        ParentCategory = typeof(DesktopCounterIOPaletteCategory),
        Weight = 0.155)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_CounterAndTimer_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_CounterAndTimer_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_CounterAndTimer_40x40.xml")]
    [WithContextHelpMetadata("PCI-6624", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NIPCI6624_1E30DisplayInfo : ICatalogMetadataAddendum<NIPCI6624_1E30CatalogItem>
    {
    }
}
