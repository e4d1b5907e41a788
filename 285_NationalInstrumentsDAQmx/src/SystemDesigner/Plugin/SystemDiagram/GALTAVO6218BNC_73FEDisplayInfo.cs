/*
 * Attaches display and catalog metadata to GALTAVO6218BNC_73FECatalogItem by decorating an empty
 * class. The interface ICatalogMetadataAddendum, closed over that item type, names the target. The
 * attributes carry the palette name and category, five icon paths, license identifiers, help keys
 * and an example identifier. The class has no state of its own.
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
    /// Weight 0.016 follows 0.015 used by GALTAVO6218_7272, the same pattern as for the 6216, where
    /// the screw-terminal entry gets the lower value and the BNC entry the next one. Help keys are
    /// "USB-6218", "Model", an empty value and "BNC". The icon-view image is the BNC variant.
    /// </summary>
    [AddMetadataToCatalog(typeof(GALTAVO6218BNC_73FEDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(GALTAVO6218BNC_73FEDisplayInfo), "GALTAVO6218BNC_73FE",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_USBDevices_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_USBDevices_40x40.xml",
        ParentCategory = typeof(DesktopMultifunctionIOPaletteCategory), Weight = 0.016)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_USBDevices_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_USBDevices_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_USBDevicesBNC_160x160.xml")]
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [WithContextHelpMetadata(
        "USB-6218",
        "Model",
        "", "BNC")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6218BNC_73FEDisplayInfo : ICatalogMetadataAddendum<GALTAVO6218BNC_73FECatalogItem>
    {
    }
}
