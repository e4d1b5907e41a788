/*
 * Attaches the BNC variant's palette, icon, help and example metadata to
 * GALTAVO636664MSBNC_75DFCatalogItem using attributes only. AddMetadataToCatalog names this same
 * type so the catalog gathers them. The ICatalogMetadataAddendum type argument fixes which catalog
 * item they decorate, so it must match the item this display info is meant for.
 */
using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// Weight .101 sits between the screw-terminal entry for this help key at 0.100 and the
    /// mass-termination entry at 0.102. The BNC icon-view image pairs with the "BNC" help argument,
    /// and the small and palette icons are the shared USB images.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
    [AddMetadataToCatalog(typeof(GALTAVO636664MSBNC_75DFDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO636664MSBNC_75DFDisplayInfo), "GALTAVO636664MSBNC_75DF", SmallIconPath=  "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_USBDevices_16x16.xml", PaletteIconPath=  "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml"  , ParentCategory = typeof(DesktopMultifunctionIOPaletteCategory), Weight = .101)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_USBDevices_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_USBDevicesBNC_160x160.xml")]
    [WithContextHelpMetadata("USB-6366", "Model", "", "BNC")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO636664MSBNC_75DFDisplayInfo : ICatalogMetadataAddendum<GALTAVO636664MSBNC_75DFCatalogItem>
    {
    }
}
