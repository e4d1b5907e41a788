/*
 * Registers the BNC variant of the USB-6343 in the system diagram catalog and palette through
 * attributes alone, and the empty class exists only to carry them. Its ICatalogMetadataAddendum
 * type argument binds the metadata to GALTAVO6343BNC_75DBCatalogItem, and AddMetadataToCatalog
 * names this class itself as the metadata source.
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
    /// The palette name must equal the class name minus DisplayInfo, and it is a plain string, so a
    /// rename needs a matching edit by hand. Weight 0.038 places the entry right after the
    /// screw-terminal USB-6343 (0.037) and before the screw-terminal USB-6346 (0.039). The fourth
    /// help argument "BNC" and the BNC icon-view image set it apart from that sibling. Each pack
    /// URI points into the resources of the NationalInstruments.DAQmx.SystemDesigner.Plugin
    /// assembly.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] {"{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(GALTAVO6343BNC_75DBDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO6343BNC_75DBDisplayInfo), "GALTAVO6343BNC_75DB", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_USBDevices_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_USBDevices_40x40.xml", ParentCategory = typeof(DesktopMultifunctionIOPaletteCategory), Weight = 0.038)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_USBDevices_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_USBDevices_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_USBDevicesBNC_160x160.xml")] 
    [WithContextHelpMetadata("USB-6343", "Model", "", "BNC")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6343BNC_75DBDisplayInfo : ICatalogMetadataAddendum<GALTAVO6343BNC_75DBCatalogItem>
    {
        // DisplayInfo files are used to provide detailed information to plugins that add their devices to System Diagram.
    }
}
