/*
 * Attaches palette, icon, help and example metadata to GALTAVO6221BNC_7345CatalogItem using
 * attributes only, leaving the class body empty. The ICatalogMetadataAddendum generic argument
 * names the catalog item the metadata extends. Because AddMetadataToCatalog and the palette
 * attribute both take typeof this class, renaming the class requires updating those arguments. The
 * palette attribute's name argument is "GALTAVO6221BNC_7345".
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
    /// PartMetadata stores the LicenseIdentifier GUID on the part. The entry is grouped under
    /// DesktopMultifunctionIOPaletteCategory with Weight 0.064. Icons resolve as WPF pack URIs into
    /// the plugin assembly, with the BNC 160x160 image in icon view. WithContextHelpMetadata gets
    /// "USB-6221", "Model" and "BNC".
    /// </summary>
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [AddMetadataToCatalog(typeof(GALTAVO6221BNC_7345DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO6221BNC_7345DisplayInfo),
        "GALTAVO6221BNC_7345",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_USBDevices_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml",
        ParentCategory = typeof(DesktopMultifunctionIOPaletteCategory),
        Weight = 0.064)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml",
                              PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_USBDevices_40x40.xml",
                              IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_USBDevicesBNC_160x160.xml")]
    [WithContextHelpMetadata("USB-6221", "Model", "", "BNC")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]

    public class GALTAVO6221BNC_7345DisplayInfo : ICatalogMetadataAddendum<GALTAVO6221BNC_7345CatalogItem>
    {
    }
}
