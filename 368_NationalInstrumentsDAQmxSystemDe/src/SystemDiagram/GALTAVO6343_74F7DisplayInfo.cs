/*
 * Configures the screw-terminal USB-6343 catalog entry only through attributes on an empty class
 * that implements ICatalogMetadataAddendum for GALTAVO6343_74F7CatalogItem. The palette key
 * "GALTAVO6343_74F7" and both typeof arguments carry the same stem as the generic argument, so any
 * rename has to be applied to all of them at once.
 */
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using System.ComponentModel.Composition;
using NationalInstruments.MetaDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// A two-element license identifier array is attached to the part. Weight 0.083 lies between
    /// the 6341 BNC entry at 0.082 and the 6343 BNC entry at 0.084. The "ScrewTerm" help variant
    /// pairs with the screw-terminal icon-view image, while the small, palette, search and
    /// parts-view icons are the shared USB device images.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
    [AddMetadataToCatalog(typeof(GALTAVO6343_74F7DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO6343_74F7DisplayInfo), "GALTAVO6343_74F7",
        SmallIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_USBDevices_16x16.xml",
        PaletteIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml",
        ParentCategory = typeof(DesktopMultifunctionIOPaletteCategory), Weight = 0.083)]
    [WithDiagramIconsMetadata(
        SearchIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml",
        PartsViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_USBDevices_40x40.xml",
        IconViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_USBDevicesScrewTerm_160x160.xml"
        )]
    [WithContextHelpMetadata("USB-6343", "Model", "", "ScrewTerm")]
    [WithExampleIdentifierMetadataAttribute("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6343_74F7DisplayInfo : ICatalogMetadataAddendum<GALTAVO6343_74F7CatalogItem>
    {
    }
}
