/*
 * Attaches palette, icon, help and example metadata to GALTAVO6361BNC_75DCCatalogItem through
 * attributes alone, and the class body is empty. AddMetadataToCatalog names this same type so the
 * catalog picks the attributes up. The ICatalogMetadataAddendum type argument decides which
 * catalog item receives them, so it must stay in step with the class name.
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
    /// Weight .094 sits between the screw-terminal entry for the same help key at .093 and the
    /// mass-termination entry at .095. The BNC icon-view image goes with the "BNC" help argument,
    /// while the 16x16 and 40x40 images are the shared USB ones that every GALTAVO entry uses.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
    [AddMetadataToCatalog(typeof(GALTAVO6361BNC_75DCDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO6361BNC_75DCDisplayInfo), "GALTAVO6361BNC_75DC", SmallIconPath=  "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_USBDevices_16x16.xml", PaletteIconPath=  "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml"  , ParentCategory = typeof(DesktopMultifunctionIOPaletteCategory), Weight = .094)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_USBDevices_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_USBDevicesBNC_160x160.xml")]
    [WithContextHelpMetadata("USB-6361", "Model", "", "BNC")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6361BNC_75DCDisplayInfo : ICatalogMetadataAddendum<GALTAVO6361BNC_75DCCatalogItem>
    {
    }
}
