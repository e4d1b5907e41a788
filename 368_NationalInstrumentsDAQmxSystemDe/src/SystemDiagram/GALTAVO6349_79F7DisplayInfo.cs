/*
 * Provides the catalog display metadata for the USB-6349 entry through attributes only, on an
 * empty class that implements ICatalogMetadataAddendum for GALTAVO6349_79F7CatalogItem. The stem
 * GALTAVO6349_79F7 is repeated in the generic argument, both typeof arguments and the palette key,
 * and all of these have to agree.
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
    /// Two license identifiers are supplied as an array. Weight 0.087 falls between the 6346 BNC
    /// entry at 0.086 and the 6351 entry at 0.088. Context help takes only the model name and
    /// "Model", with no variant argument, although the icon view still uses the screw-terminal
    /// image.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
    [AddMetadataToCatalog(typeof(GALTAVO6349_79F7DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO6349_79F7DisplayInfo), "GALTAVO6349_79F7",
        SmallIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_USBDevices_16x16.xml",
        PaletteIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml",
        ParentCategory = typeof(DesktopMultifunctionIOPaletteCategory), Weight = 0.087)]
    [WithDiagramIconsMetadata(
        SearchIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml",
        PartsViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_USBDevices_40x40.xml",
        IconViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_USBDevicesScrewTerm_160x160.xml"
        )]
    [WithContextHelpMetadata("USB-6349", "Model")]
    [WithExampleIdentifierMetadataAttribute("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6349_79F7DisplayInfo : ICatalogMetadataAddendum<GALTAVO6349_79F7CatalogItem>
    {
    }
}
