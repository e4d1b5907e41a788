/*
 * Supplies display metadata for the GALTAVO6212MassTermination_7389CatalogItem catalog item. The
 * class body is empty, so every value lives in the attributes below. Implementing
 * ICatalogMetadataAddendum with that item type as the generic argument ties this addendum to that
 * one item. Both typeof arguments in the attributes name this class itself. To change how the item
 * appears, edit the attribute arguments; adding members is not needed.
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
    /// PartMetadata, the MEF attribute from System.ComponentModel.Composition, tags the part with a
    /// LicenseIdentifier GUID. The palette entry sits under DesktopMultifunctionIOPaletteCategory
    /// at Weight 0.056. All icons are WPF pack URIs into the plugin assembly's NineGridImages
    /// resources, and the icon-view image is the MassTermWhite 160x160 one. Context help is keyed
    /// on "USB-6212" and "MassTerm".
    /// </summary>
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [AddMetadataToCatalog(typeof(GALTAVO6212MassTermination_7389DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO6212MassTermination_7389DisplayInfo),
        "GALTAVO6212MassTermination_7389",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_USBDevices_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml",
        ParentCategory = typeof(DesktopMultifunctionIOPaletteCategory),
        Weight = 0.056)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml",
                              PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_USBDevices_40x40.xml",
                              IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_USBDevicesMassTermWhite_160x160.xml")]
    [WithContextHelpMetadata("USB-6212", "Model", "", "MassTerm")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]

    public class GALTAVO6212MassTermination_7389DisplayInfo : ICatalogMetadataAddendum<GALTAVO6212MassTermination_7389CatalogItem>
    {
    }
}
