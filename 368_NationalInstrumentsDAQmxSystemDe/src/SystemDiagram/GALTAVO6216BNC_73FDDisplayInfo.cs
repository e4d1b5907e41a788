/*
 * Declares, purely through attributes, how GALTAVO6216BNC_73FDCatalogItem is shown in the palette,
 * the diagram views, search and context help. The empty class implements ICatalogMetadataAddendum
 * over that item type, which binds the metadata to it. Its own type is passed to
 * AddMetadataToCatalog and to the palette attribute, whose second argument is the palette name
 * string "GALTAVO6216BNC_73FD". Adjusting the item's appearance means editing these arguments.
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
    /// The LicenseIdentifier GUID is attached with MEF's PartMetadata. The entry lives in
    /// DesktopMultifunctionIOPaletteCategory with Weight 0.059. Its search, palette and parts-view
    /// icons are the USB-device images, and its icon-view image is the BNC 160x160 resource.
    /// Context help uses "USB-6216", "Model" and "BNC", and the example identifier is set with
    /// WithExampleIdentifierMetadata.
    /// </summary>
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [AddMetadataToCatalog(typeof(GALTAVO6216BNC_73FDDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO6216BNC_73FDDisplayInfo),
        "GALTAVO6216BNC_73FD",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_USBDevices_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml",
        ParentCategory = typeof(DesktopMultifunctionIOPaletteCategory),
        Weight = 0.059)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml",
                              PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_USBDevices_40x40.xml",
                              IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_USBDevicesBNC_160x160.xml")]
    [WithContextHelpMetadata("USB-6216", "Model", "", "BNC")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]

    public class GALTAVO6216BNC_73FDDisplayInfo : ICatalogMetadataAddendum<GALTAVO6216BNC_73FDCatalogItem>
    {
    }
}
