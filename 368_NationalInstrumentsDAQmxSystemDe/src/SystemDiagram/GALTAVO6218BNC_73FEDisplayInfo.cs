/*
 * Defines the palette and diagram presentation of GALTAVO6218BNC_73FECatalogItem entirely through
 * attributes on an empty class. ICatalogMetadataAddendum over that item type is the link between
 * this metadata and the item. AddMetadataToCatalog and WithPaletteDisplayInfoMetadata both take
 * typeof this class, and the palette attribute also carries the name string "GALTAVO6218BNC_73FE".
 * Editing the item's look means editing these values.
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
    /// PartMetadata adds the LicenseIdentifier GUID to the MEF part. The item is listed under
    /// DesktopMultifunctionIOPaletteCategory with Weight 0.062. Its icons are pack URIs into the
    /// plugin assembly, with the BNC 160x160 image for icon view. Context help is looked up with
    /// "USB-6218", "Model" and "BNC", and WithExampleIdentifierMetadata supplies the example GUID.
    /// </summary>
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [AddMetadataToCatalog(typeof(GALTAVO6218BNC_73FEDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO6218BNC_73FEDisplayInfo),
        "GALTAVO6218BNC_73FE",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_USBDevices_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml",
        ParentCategory = typeof(DesktopMultifunctionIOPaletteCategory),
        Weight = 0.062)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml",
                              PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_USBDevices_40x40.xml",
                              IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_USBDevicesBNC_160x160.xml")]
    [WithContextHelpMetadata("USB-6218", "Model", "", "BNC")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]

    public class GALTAVO6218BNC_73FEDisplayInfo : ICatalogMetadataAddendum<GALTAVO6218BNC_73FECatalogItem>
    {
    }
}
