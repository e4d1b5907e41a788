/*
 * Carries palette, icon, license, help and example metadata for GALTAVO6221_72DCCatalogItem in
 * attributes on an empty class. The generic argument of ICatalogMetadataAddendum identifies the
 * item, so these attributes apply to nothing else. The class itself defines no members or
 * behaviour.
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
    /// The icon-view path uses the Legacy image even though the help suffix is "ScrewTerm". The
    /// 6216 and 6218 screw-terminal entries use 2SidedWhite instead, so the terminal type does not
    /// determine the image. The Legacy image also appears for 6225, the 6229 screw-terminal entry
    /// and 6251. Weight is 0.017.
    /// </summary>
    [AddMetadataToCatalog(typeof(GALTAVO6221_72DCDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(GALTAVO6221_72DCDisplayInfo), "GALTAVO6221_72DC",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_USBDevices_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_USBDevices_40x40.xml",
        ParentCategory = typeof(DesktopMultifunctionIOPaletteCategory), Weight = 0.017)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_USBDevices_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_USBDevices_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_USBDevicesLegacy_160x160.xml")]
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [WithContextHelpMetadata(
        "USB-6221",
        "Model",
        "", "ScrewTerm")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6221_72DCDisplayInfo : ICatalogMetadataAddendum<GALTAVO6221_72DCCatalogItem>
    {
    }
}
