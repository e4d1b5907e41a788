/*
 * Attaches palette and diagram display metadata to the NIPCI6601_2C60 catalog item through
 * attributes alone, and the class body is empty. Implementing ICatalogMetadataAddendum for that
 * item type binds these values to it. AddMetadataToCatalog names this class as their source.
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
    /// The MEF part metadata carries two license identifiers, the same pair that the other PCI and
    /// PCIe entries here use. In the desktop counter palette category the weight is 0.153, just
    /// under the 0.154 of the PCI-6602 entry. The search and icon views reuse the 40x40 palette
    /// image.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NIPCI6601_2C60DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
         typeof(NIPCI6601_2C60DisplayInfo),
        "NIPCI6601_2C60",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_CounterAndTimer_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_CounterAndTimer_40x40.xml",
        ParentCategory = typeof(DesktopCounterIOPaletteCategory),
        Weight = 0.153)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_CounterAndTimer_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_CounterAndTimer_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_CounterAndTimer_40x40.xml")]
    [WithContextHelpMetadata("PCI-6601", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NIPCI6601_2C60DisplayInfo : ICatalogMetadataAddendum<NIPCI6601_2C60CatalogItem>
    {
    }
}
