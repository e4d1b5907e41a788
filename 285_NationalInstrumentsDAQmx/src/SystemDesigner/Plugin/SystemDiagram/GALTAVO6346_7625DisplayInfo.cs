/*
 * Registers the screw-terminal variant of the USB-6346 in the system diagram catalog and palette,
 * with every value held in attributes and nothing in the class body. The ICatalogMetadataAddendum
 * type argument links it to GALTAVO6346_7625CatalogItem, and AddMetadataToCatalog names this class
 * as the metadata source.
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
    /// Weight 0.039 falls between the BNC USB-6343 (0.038) and the BNC USB-6346 (0.040), so this
    /// entry leads its own BNC sibling. It differs from that sibling in palette name, weight, the
    /// "ScrewTerm" help argument and the screw-terminal icon-view image. Its licence and example
    /// identifiers match every entry in this group.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] {"{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(GALTAVO6346_7625DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO6346_7625DisplayInfo), "GALTAVO6346_7625", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_USBDevices_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_USBDevices_40x40.xml", ParentCategory = typeof(DesktopMultifunctionIOPaletteCategory), Weight = 0.039)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_USBDevices_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_USBDevices_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_USBDevicesScrewTerm_160x160.xml")] 
    [WithContextHelpMetadata("USB-6346", "Model", "", "ScrewTerm")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6346_7625DisplayInfo : ICatalogMetadataAddendum<GALTAVO6346_7625CatalogItem>
    {
        // DisplayInfo files are used to provide detailed information to plugins that add their devices to System Diagram.
    }
}
