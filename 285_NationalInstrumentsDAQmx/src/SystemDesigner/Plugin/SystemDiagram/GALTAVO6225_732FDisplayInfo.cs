/*
 * Declares palette, icon, license, help and example metadata for GALTAVO6225_732FCatalogItem
 * through attributes on a memberless class. The item is chosen by the ICatalogMetadataAddendum
 * type argument, and the palette name string mirrors that item type without its CatalogItem
 * suffix. No code here executes or holds state.
 */
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{ 
    /// <summary>
    /// Weight 0.019 places this screw-terminal entry just below 0.020 for the 6225 mass-termination
    /// entry. The icon view uses the Legacy image. The help keys end in "ScrewTerm". The example
    /// identifier GUID is the same one given by every class in this set, so all of them refer to
    /// one shared example.
    /// </summary>
    [AddMetadataToCatalog(typeof(GALTAVO6225_732FDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(GALTAVO6225_732FDisplayInfo), "GALTAVO6225_732F",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_USBDevices_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_USBDevices_40x40.xml",
        ParentCategory = typeof(DesktopMultifunctionIOPaletteCategory), Weight = 0.019)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_USBDevices_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_USBDevices_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_USBDevicesLegacy_160x160.xml")]
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [WithContextHelpMetadata(
        "USB-6225",
        "Model",
        "", "ScrewTerm")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6225_732FDisplayInfo : ICatalogMetadataAddendum<GALTAVO6225_732FCatalogItem>
    {
    }
}
