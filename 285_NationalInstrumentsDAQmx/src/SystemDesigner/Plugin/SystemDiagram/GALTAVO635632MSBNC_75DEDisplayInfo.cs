/*
 * Registers a BNC entry with USB-6356 help in the system diagram catalog and palette, entirely
 * through attributes on an empty class. The ICatalogMetadataAddendum type argument binds it to
 * GALTAVO635632MSBNC_75DECatalogItem, while AddMetadataToCatalog names this class as the metadata
 * source.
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
    /// Weight 0.045 sits right after GALTAVO635632MS_7561 at 0.044, the screw-terminal entry with
    /// the same help model, and before GALTAVO635664MS_7563 at 0.046. The "BNC" fourth help
    /// argument and the BNC icon-view image are what separate it from GALTAVO635632MS_7561 for help
    /// and display. The palette name must stay the class name minus DisplayInfo.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] {"{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(GALTAVO635632MSBNC_75DEDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO635632MSBNC_75DEDisplayInfo), "GALTAVO635632MSBNC_75DE", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_USBDevices_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_USBDevices_40x40.xml", ParentCategory = typeof(DesktopMultifunctionIOPaletteCategory), Weight = 0.045)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_USBDevices_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_USBDevices_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_USBDevicesBNC_160x160.xml")] 
    [WithContextHelpMetadata("USB-6356", "Model", "", "BNC")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO635632MSBNC_75DEDisplayInfo : ICatalogMetadataAddendum<GALTAVO635632MSBNC_75DECatalogItem>
    {
        // DisplayInfo files are used to provide detailed information to plugins that add their devices to System Diagram.
    }
}
