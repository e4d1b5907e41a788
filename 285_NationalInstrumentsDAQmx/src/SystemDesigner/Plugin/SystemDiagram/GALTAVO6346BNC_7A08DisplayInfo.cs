/*
 * Registers the BNC variant of the USB-6346 as a system diagram catalog and palette entry. The
 * attributes carry all the data, and the class body is empty. The binding to
 * GALTAVO6346BNC_7A08CatalogItem comes from the ICatalogMetadataAddendum type argument, and
 * AddMetadataToCatalog points back at this class.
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
    /// Weight 0.04 equals 0.040. It is one step above the screw-terminal USB-6346 at 0.039 and
    /// below USB-6349 at 0.041, keeping each BNC entry here right after its screw-terminal twin.
    /// The "BNC" fourth help argument and the BNC icon-view image distinguish it from that twin.
    /// The palette name must stay the class name minus DisplayInfo.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] {"{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(GALTAVO6346BNC_7A08DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO6346BNC_7A08DisplayInfo), "GALTAVO6346BNC_7A08", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_USBDevices_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_USBDevices_40x40.xml", ParentCategory = typeof(DesktopMultifunctionIOPaletteCategory), Weight = 0.04)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_USBDevices_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_USBDevices_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_USBDevicesBNC_160x160.xml")] 
    [WithContextHelpMetadata("USB-6346", "Model", "", "BNC")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6346BNC_7A08DisplayInfo : ICatalogMetadataAddendum<GALTAVO6346BNC_7A08CatalogItem>
    {
        // DisplayInfo files are used to provide detailed information to plugins that add their devices to System Diagram.
    }
}
