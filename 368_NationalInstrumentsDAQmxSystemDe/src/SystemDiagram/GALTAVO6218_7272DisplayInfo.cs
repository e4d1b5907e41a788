/*
 * Supplies catalog metadata for GALTAVO6218_7272CatalogItem; the empty class carries it only as
 * attributes. Implementing ICatalogMetadataAddendum with that item type is what makes these
 * attributes apply to the item. This class is the typeof argument both to AddMetadataToCatalog and
 * to WithPaletteDisplayInfoMetadata. The palette name passed is "GALTAVO6218_7272". Adding members
 * would have no effect on what these attributes declare.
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
    /// The MEF PartMetadata attribute attaches the LicenseIdentifier GUID. The palette entry
    /// belongs to DesktopMultifunctionIOPaletteCategory at Weight 0.061. The icon-view image is the
    /// 2SidedWhite resource, and the remaining icons are the common USB-device images. Context help
    /// is keyed on "USB-6218", "Model" and "ScrewTerm".
    /// </summary>
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [AddMetadataToCatalog(typeof(GALTAVO6218_7272DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO6218_7272DisplayInfo),
        "GALTAVO6218_7272",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_USBDevices_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml",
        ParentCategory = typeof(DesktopMultifunctionIOPaletteCategory),
        Weight = 0.061)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml",
                              PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_USBDevices_40x40.xml",
                              IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_USBDevices2SidedWhite_160x160.xml")]
    [WithContextHelpMetadata("USB-6218", "Model", "", "ScrewTerm")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]

    public class GALTAVO6218_7272DisplayInfo : ICatalogMetadataAddendum<GALTAVO6218_7272CatalogItem>
    {
    }
}
