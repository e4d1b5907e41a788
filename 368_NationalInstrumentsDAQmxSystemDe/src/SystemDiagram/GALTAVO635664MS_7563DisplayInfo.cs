/*
 * Registers palette, icon, help and example metadata for one USB device variant using only
 * attributes, so the empty class body holds no logic. AddMetadataToCatalog names this same type so
 * the catalog collects the attributes. The generic argument of ICatalogMetadataAddendum binds them
 * to GALTAVO635664MS_7563CatalogItem, so pointing it at another catalog item would move every
 * icon, help key and palette position to that item.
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
    /// Weight .092 is the lowest of the desktop multifunction I/O entries here, so the siblings at
    /// .093 through .102 follow it. The screw-terminal icon-view image matches the "ScrewTerm" help
    /// argument, and the search icon reuses the 40x40 palette image.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
    [AddMetadataToCatalog(typeof(GALTAVO635664MS_7563DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO635664MS_7563DisplayInfo), "GALTAVO635664MS_7563", SmallIconPath=  "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_USBDevices_16x16.xml", PaletteIconPath=  "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml"  , ParentCategory = typeof(DesktopMultifunctionIOPaletteCategory), Weight = .092)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_USBDevices_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_USBDevicesScrewTerm_160x160.xml")]
    [WithContextHelpMetadata("USB-6356", "Model", "", "ScrewTerm")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO635664MS_7563DisplayInfo : ICatalogMetadataAddendum<GALTAVO635664MS_7563CatalogItem>
    {
    }
}
