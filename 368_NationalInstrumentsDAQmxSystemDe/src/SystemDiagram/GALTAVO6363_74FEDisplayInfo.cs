/*
 * Gives the screw-terminal variant of a USB device its palette, icon, help and example metadata
 * through attributes, and the class body stays empty. AddMetadataToCatalog points at this type so
 * the catalog reads the attributes. ICatalogMetadataAddendum<GALTAVO6363_74FECatalogItem> chooses
 * the catalog item that receives them.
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
    /// Weight 0.096 means the same as .096, because the leading zero does not change the double
    /// value. It opens the three-entry group for this help key, ahead of BNC at .097 and mass
    /// termination at .098, and shares the screw-terminal icon-view image with the other
    /// "ScrewTerm" entries.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
    [AddMetadataToCatalog(typeof(GALTAVO6363_74FEDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO6363_74FEDisplayInfo), "GALTAVO6363_74FE", SmallIconPath=  "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_USBDevices_16x16.xml", PaletteIconPath=  "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml"  , ParentCategory = typeof(DesktopMultifunctionIOPaletteCategory), Weight = 0.096)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_USBDevices_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_USBDevicesScrewTerm_160x160.xml")]
    [WithContextHelpMetadata("USB-6363", "Model", "", "ScrewTerm")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6363_74FEDisplayInfo : ICatalogMetadataAddendum<GALTAVO6363_74FECatalogItem>
    {
    }
}
