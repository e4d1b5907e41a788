/*
 * Registers the mass-termination variant of the USB-6361 in the system diagram catalog and palette
 * through attributes alone, with an empty class body. The ICatalogMetadataAddendum type argument
 * binds it to GALTAVO6361MassTermination_759DCatalogItem, and AddMetadataToCatalog names this
 * class as its metadata source.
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
    /// Weight 0.049 is the highest in this group, so the entry follows the BNC USB-6361 at 0.048.
    /// It is the only entry here whose icon view uses IconView_USBDevicesMassTermBlue_160x160.xml
    /// and whose help passes "MassTerm". The other icons, the licence identifiers and the example
    /// identifier match its siblings. The palette name equals the class name minus DisplayInfo.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] {"{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(GALTAVO6361MassTermination_759DDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO6361MassTermination_759DDisplayInfo), "GALTAVO6361MassTermination_759D", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_USBDevices_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_USBDevices_40x40.xml", ParentCategory = typeof(DesktopMultifunctionIOPaletteCategory), Weight = 0.049)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_USBDevices_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_USBDevices_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_USBDevicesMassTermBlue_160x160.xml")] 
    [WithContextHelpMetadata("USB-6361", "Model", "", "MassTerm")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6361MassTermination_759DDisplayInfo : ICatalogMetadataAddendum<GALTAVO6361MassTermination_759DCatalogItem>
    {
        // DisplayInfo files are used to provide detailed information to plugins that add their devices to System Diagram.
    }
}
