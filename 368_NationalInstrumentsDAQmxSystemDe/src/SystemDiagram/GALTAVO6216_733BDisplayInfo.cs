/*
 * Attaches display metadata to GALTAVO6216_733BCatalogItem: palette placement, icons for search,
 * parts and icon views, context help and an example identifier. The class has no members;
 * implementing ICatalogMetadataAddendum with the item type as its argument is what associates the
 * attributes with that item. Both attributes that take a type pass this class itself, so the two
 * must stay in step with the class name.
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
    /// Along with the MEF LicenseIdentifier metadata, the palette entry is placed in
    /// DesktopMultifunctionIOPaletteCategory at Weight 0.058. The icon-view image is the
    /// 2SidedWhite 160x160 resource, while the small, palette, search and parts-view icons are the
    /// shared USB-device images. WithContextHelpMetadata receives "USB-6216" and "ScrewTerm".
    /// </summary>
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [AddMetadataToCatalog(typeof(GALTAVO6216_733BDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO6216_733BDisplayInfo),
        "GALTAVO6216_733B",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_USBDevices_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml",
        ParentCategory = typeof(DesktopMultifunctionIOPaletteCategory),
        Weight = 0.058)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml",
                              PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_USBDevices_40x40.xml",
                              IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_USBDevices2SidedWhite_160x160.xml")]
    [WithContextHelpMetadata("USB-6216", "Model", "", "ScrewTerm")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]

    public class GALTAVO6216_733BDisplayInfo : ICatalogMetadataAddendum<GALTAVO6216_733BCatalogItem>
    {
    }
}
