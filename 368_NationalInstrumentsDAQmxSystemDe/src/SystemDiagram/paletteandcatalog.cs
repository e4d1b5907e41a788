#pragma warning disable 436

using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// This entry goes under CSeriesCounterIOPaletteCategory with weight 0.37, uses
    /// counter-and-timer icons, and shares its two license identifiers and its example identifier
    /// with the next entry.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9326_7A5FDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9326_7A5FDisplayInfo), "NI9326_7A5F",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_CounterAndTimer_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_CounterAndTimer_40x40.xml",
        ParentCategory = typeof(CSeriesCounterIOPaletteCategory),
        Weight = 0.37)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_CounterAndTimer_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_CounterAndTimer_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_CounterAndTimer_40x40.xml")]
    [WithContextHelpMetadata("9326", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9326_7A5FDisplayInfo :
        ICatalogMetadataAddendum<NI9326_7A5FCatalogItem>
    {
    }

    /// <summary>
    /// This entry has the same license and example identifiers as the previous one, but goes under
    /// PxiDigitalIOPaletteCategory with weight 0.2521 and uses digital I/O icons.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(JalmeTec6509_7A77C4C4DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec6509_7A77C4C4DisplayInfo), "JalmeTec6509_7A77C4C4",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_DigitalIO_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_DigitalIO_40x40.xml",
        ParentCategory = typeof(PxiDigitalIOPaletteCategory),
        Weight = 0.2521)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_DigitalIO_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_DigitalIO_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_DigitalIO_40x40.xml")]
    [WithContextHelpMetadata("PXIe-6509", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class JalmeTec6509_7A77C4C4DisplayInfo :
        ICatalogMetadataAddendum<JalmeTec6509_7A77C4C4CatalogItem>
    {
    }

    /// <summary>
    /// Unlike the other two entries, this one carries RequiredFeatureToggle metadata instead of
    /// license identifiers and goes under DesktopPCPaletteCategory with weight 0.5. Its display
    /// name string is not its class name, and it declares no context help or example metadata.
    /// </summary>
    [PartMetadata("RequiredFeatureToggle", "SystemDesigner.FeatureToggle.ConfigureRtsiCables")]
    [AddMetadataToCatalog(typeof(RtsiDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(RtsiDisplayInfo), "RtsiCableDisplayName",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_RTSI_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_RTSI_40x40.xml",
        ParentCategory = typeof(DesktopPCPaletteCategory),
        Weight = 0.5)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_RTSI_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_RTSI_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_RTSI_40x40.xml")]
    public class RtsiDisplayInfo :
        ICatalogMetadataAddendum<RtsiCatalogItem>
    {
    }
}
