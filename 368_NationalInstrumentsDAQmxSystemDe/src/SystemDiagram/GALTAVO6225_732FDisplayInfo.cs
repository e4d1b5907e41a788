/*
 * Attaches palette, diagram-icon, context-help and example metadata to GALTAVO6225_732FCatalogItem
 * through attributes on a class with no members. The ICatalogMetadataAddendum generic argument is
 * what selects the catalog item. This class is passed by typeof to AddMetadataToCatalog and to the
 * palette attribute, so those arguments must follow any rename. The palette name is
 * "GALTAVO6225_732F".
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
    /// The LicenseIdentifier GUID is attached with MEF's PartMetadata. The item is listed in
    /// DesktopMultifunctionIOPaletteCategory with Weight 0.065. All icons are pack URIs into the
    /// plugin assembly's NineGridImages folder, and the icon-view image is the Legacy 160x160 one.
    /// Context help is keyed on "USB-6225", "Model" and "ScrewTerm".
    /// </summary>
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [AddMetadataToCatalog(typeof(GALTAVO6225_732FDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO6225_732FDisplayInfo),
        "GALTAVO6225_732F",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_USBDevices_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml",
        ParentCategory = typeof(DesktopMultifunctionIOPaletteCategory),
        Weight = 0.065)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml",
                              PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_USBDevices_40x40.xml",
                              IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_USBDevicesLegacy_160x160.xml")]
    [WithContextHelpMetadata("USB-6225", "Model", "", "ScrewTerm")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]

    public class GALTAVO6225_732FDisplayInfo : ICatalogMetadataAddendum<GALTAVO6225_732FCatalogItem>
    {
    }
}
