/*
 * Supplies attribute metadata for GALTAVO6229BNC_7346CatalogItem on an empty class. The class
 * implements ICatalogMetadataAddendum with that item type, which directs the palette entry,
 * diagram icons, license identifiers, help keys and example identifier to it. All values are
 * compile-time literals read by the consumers of the attributes.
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
    /// Weight 0.022 follows 0.021 for GALTAVO6229_72DE and comes before 0.023 for GALTAVO6251_7252.
    /// No two of these classes share a weight. The help attribute passes "USB-6229", "Model", an
    /// empty value and "BNC". The icon view uses the BNC image, as every BNC entry does.
    /// </summary>
    [AddMetadataToCatalog(typeof(GALTAVO6229BNC_7346DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(GALTAVO6229BNC_7346DisplayInfo), "GALTAVO6229BNC_7346",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_USBDevices_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_USBDevices_40x40.xml",
        ParentCategory = typeof(DesktopMultifunctionIOPaletteCategory), Weight = 0.022)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_USBDevices_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_USBDevices_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_USBDevicesBNC_160x160.xml")]
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [WithContextHelpMetadata(
        "USB-6229",
        "Model",
        "", "BNC")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6229BNC_7346DisplayInfo : ICatalogMetadataAddendum<GALTAVO6229BNC_7346CatalogItem>
    {
    }
}
