/*
 * Registers the BNC variant of the USB-6361 in the system diagram catalog and palette. The
 * attributes hold every value, and the class body is empty. Its ICatalogMetadataAddendum type
 * argument binds it to GALTAVO6361BNC_75DCCatalogItem, and AddMetadataToCatalog names this class
 * as the source.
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
    /// Weight 0.048 puts this entry in the middle of the three USB-6361 entries: screw-terminal at
    /// 0.047, this one, then mass termination at 0.049. The fourth help argument "BNC" and the BNC
    /// icon-view image distinguish it from both siblings, which pass "ScrewTerm" and "MassTerm".
    /// The palette name string must track the class name by hand.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] {"{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(GALTAVO6361BNC_75DCDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO6361BNC_75DCDisplayInfo), "GALTAVO6361BNC_75DC", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_USBDevices_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_USBDevices_40x40.xml", ParentCategory = typeof(DesktopMultifunctionIOPaletteCategory), Weight = 0.048)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_USBDevices_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_USBDevices_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_USBDevicesBNC_160x160.xml")] 
    [WithContextHelpMetadata("USB-6361", "Model", "", "BNC")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6361BNC_75DCDisplayInfo : ICatalogMetadataAddendum<GALTAVO6361BNC_75DCCatalogItem>
    {
        // DisplayInfo files are used to provide detailed information to plugins that add their devices to System Diagram.
    }
}
