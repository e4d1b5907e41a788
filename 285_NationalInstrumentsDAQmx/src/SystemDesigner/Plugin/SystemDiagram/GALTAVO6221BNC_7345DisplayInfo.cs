/*
 * Provides attribute-only display metadata for GALTAVO6221BNC_7345CatalogItem. The class body is
 * empty and serves solely as the attribute carrier. Its ICatalogMetadataAddendum type argument
 * points the attributes at the item. The palette name string, icons, licensing, help and example
 * values are all literals fixed at compile time.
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
    /// Weight 0.018 comes one step after 0.017 for GALTAVO6221_72DC, keeping the screw-terminal
    /// entry before the BNC entry. The help attribute passes "USB-6221", "Model", an empty value
    /// and "BNC". The icon view uses the BNC image. The deeper indentation of the palette arguments
    /// has no effect on their values.
    /// </summary>
    [AddMetadataToCatalog(typeof(GALTAVO6221BNC_7345DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
       typeof(GALTAVO6221BNC_7345DisplayInfo), "GALTAVO6221BNC_7345",
       SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_USBDevices_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_USBDevices_40x40.xml",
       ParentCategory = typeof(DesktopMultifunctionIOPaletteCategory), Weight = 0.018)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_USBDevices_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_USBDevices_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_USBDevicesBNC_160x160.xml")]
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [WithContextHelpMetadata(
        "USB-6221",
        "Model",
        "", "BNC")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6221BNC_7345DisplayInfo : ICatalogMetadataAddendum<GALTAVO6221BNC_7345CatalogItem>
    {
    }
}
