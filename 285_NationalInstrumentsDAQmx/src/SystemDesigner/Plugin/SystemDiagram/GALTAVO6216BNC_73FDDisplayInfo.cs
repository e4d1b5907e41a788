/*
 * Supplies display metadata for GALTAVO6216BNC_73FDCatalogItem through attributes alone; the empty
 * class exists only to carry them. The ICatalogMetadataAddendum generic argument selects which
 * catalog item receives the palette entry, icons, license identifiers, help keys and example
 * identifier. Nothing here runs at runtime, so changes take effect only through the consumers of
 * these attributes.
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
    /// Weight 0.013 falls between 0.012 for GALTAVO6216_733B and 0.014 for
    /// GALTAVO6216MassTermination_738A. The help attribute adds an empty value and then "BNC" after
    /// "USB-6216" and "Model". The icon-view path uses the BNC image, shared with the 6218, 6221
    /// and 6229 BNC entries.
    /// </summary>
    [AddMetadataToCatalog(typeof(GALTAVO6216BNC_73FDDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(GALTAVO6216BNC_73FDDisplayInfo), "GALTAVO6216BNC_73FD",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_USBDevices_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_USBDevices_40x40.xml",
        ParentCategory = typeof(DesktopMultifunctionIOPaletteCategory), Weight = 0.013)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_USBDevices_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_USBDevices_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_USBDevicesBNC_160x160.xml")]
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [WithContextHelpMetadata(
        "USB-6216",
        "Model",
        "", "BNC")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6216BNC_73FDDisplayInfo : ICatalogMetadataAddendum<GALTAVO6216BNC_73FDCatalogItem>
    {
    }
}
