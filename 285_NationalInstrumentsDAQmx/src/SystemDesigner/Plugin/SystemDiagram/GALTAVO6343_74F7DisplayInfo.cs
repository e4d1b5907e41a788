/*
 * Registers the screw-terminal variant of the USB-6343 in the system diagram catalog and palette
 * through attributes only, with an empty class body.
 * ICatalogMetadataAddendum<GALTAVO6343_74F7CatalogItem> binds the metadata to that catalog item,
 * and AddMetadataToCatalog names this class as its source.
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
    /// Weight 0.037 is the lowest in this group, so the entry comes before its BNC sibling at
    /// 0.038. Help passes "ScrewTerm" as the fourth argument and the icon view uses the
    /// screw-terminal image, and both differ from the BNC entry. The licence identifiers, the
    /// example identifier and the other icons are the same in both entries. The palette name stays
    /// equal to the class name minus DisplayInfo.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] {"{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(GALTAVO6343_74F7DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO6343_74F7DisplayInfo), "GALTAVO6343_74F7", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_USBDevices_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_USBDevices_40x40.xml", ParentCategory = typeof(DesktopMultifunctionIOPaletteCategory), Weight = 0.037)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_USBDevices_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_USBDevices_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_USBDevicesScrewTerm_160x160.xml")] 
    [WithContextHelpMetadata("USB-6343", "Model", "", "ScrewTerm")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6343_74F7DisplayInfo : ICatalogMetadataAddendum<GALTAVO6343_74F7CatalogItem>
    {
        // DisplayInfo files are used to provide detailed information to plugins that add their devices to System Diagram.
    }
}
