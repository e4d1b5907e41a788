/*
 * Registers a second screw-terminal entry with USB-6356 help in the system diagram catalog and
 * palette, using attributes on an empty class. The ICatalogMetadataAddendum type argument ties it
 * to GALTAVO635664MS_7563CatalogItem, and AddMetadataToCatalog names this class as the metadata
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
    /// Weight 0.046 follows the GALTAVO635632MS pair (0.044 and 0.045) and precedes the
    /// screw-terminal USB-6361 entry (0.047). Its help arguments and icon paths match
    /// GALTAVO635632MS_7561 exactly, so the palette name, weight and catalog item type are what set
    /// it apart from that entry. The palette name string must be edited by hand on a rename.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] {"{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(GALTAVO635664MS_7563DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO635664MS_7563DisplayInfo), "GALTAVO635664MS_7563", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_USBDevices_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_USBDevices_40x40.xml", ParentCategory = typeof(DesktopMultifunctionIOPaletteCategory), Weight = 0.046)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_USBDevices_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_USBDevices_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_USBDevicesScrewTerm_160x160.xml")] 
    [WithContextHelpMetadata("USB-6356", "Model", "", "ScrewTerm")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO635664MS_7563DisplayInfo : ICatalogMetadataAddendum<GALTAVO635664MS_7563CatalogItem>
    {
        // DisplayInfo files are used to provide detailed information to plugins that add their devices to System Diagram.
    }
}
