/*
 * Declares how GALTAVO6221_72DCCatalogItem appears in the palette, search, parts view, icon view
 * and context help. Every value comes from attributes on this memberless class.
 * ICatalogMetadataAddendum, typed on that item, connects the two. Both type-taking attributes
 * refer back to this class, and the palette name passed is "GALTAVO6221_72DC". To alter the
 * presentation, change the attribute arguments.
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
    /// Alongside the MEF LicenseIdentifier metadata, the palette entry sits in
    /// DesktopMultifunctionIOPaletteCategory at Weight 0.063. The icon-view image is the Legacy
    /// 160x160 resource, and the other icons are the shared USB-device images. Context help is
    /// keyed on "USB-6221" with "ScrewTerm".
    /// </summary>
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [AddMetadataToCatalog(typeof(GALTAVO6221_72DCDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO6221_72DCDisplayInfo),
        "GALTAVO6221_72DC",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_USBDevices_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml",
        ParentCategory = typeof(DesktopMultifunctionIOPaletteCategory),
        Weight = 0.063)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml",
                              PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_USBDevices_40x40.xml",
                              IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_USBDevicesLegacy_160x160.xml")]
    [WithContextHelpMetadata("USB-6221", "Model", "", "ScrewTerm")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]

    public class GALTAVO6221_72DCDisplayInfo : ICatalogMetadataAddendum<GALTAVO6221_72DCCatalogItem>
    {
    }
}
