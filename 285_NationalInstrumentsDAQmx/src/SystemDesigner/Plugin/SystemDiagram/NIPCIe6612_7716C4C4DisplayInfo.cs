/*
 * Provides the palette and diagram appearance of the NIPCIe6612_7716C4C4 catalog item as attribute
 * metadata, and the class itself declares nothing. ICatalogMetadataAddendum with that item type as
 * its argument links the two.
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
    /// At 0.156, this weight is the highest of the desktop counter entries here, one step above the
    /// PCI-6624 entry at 0.155. Context help is keyed by "PCIe-6612". The two license identifiers
    /// and the example identifier match the PCI entries.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NIPCIe6612_7716C4C4DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
         typeof(NIPCIe6612_7716C4C4DisplayInfo),
        "NIPCIe6612_7716C4C4",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_CounterAndTimer_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_CounterAndTimer_40x40.xml",
        ParentCategory = typeof(DesktopCounterIOPaletteCategory),
        Weight = 0.156)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_CounterAndTimer_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_CounterAndTimer_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_CounterAndTimer_40x40.xml")]
    [WithContextHelpMetadata("PCIe-6612", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NIPCIe6612_7716C4C4DisplayInfo : ICatalogMetadataAddendum<NIPCIe6612_7716C4C4CatalogItem>
    {
    }
}
