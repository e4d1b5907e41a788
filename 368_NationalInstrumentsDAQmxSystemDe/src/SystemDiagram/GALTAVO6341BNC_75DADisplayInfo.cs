/*
 * Describes how the BNC form of the USB-6341 catalog entry is shown, entirely through attributes
 * on a memberless class. The class implements ICatalogMetadataAddendum for
 * GALTAVO6341BNC_75DACatalogItem. The stem GALTAVO6341BNC_75DA appears in the generic argument, in
 * both typeof arguments and in the palette key string, and these must stay identical for the
 * addendum to match its catalog item.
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
    /// The LicenseIdentifier metadata is an array of two identifiers. Weight 0.082 sits just after
    /// the screw-terminal 6341 entry at 0.081 and before the 6343 screw-terminal entry at 0.083.
    /// The "BNC" help variant goes with the BNC icon-view image, and the search icon reuses the
    /// palette icon path.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
    [AddMetadataToCatalog(typeof(GALTAVO6341BNC_75DADisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO6341BNC_75DADisplayInfo), "GALTAVO6341BNC_75DA",
        SmallIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_USBDevices_16x16.xml",
        PaletteIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml",
        ParentCategory = typeof(DesktopMultifunctionIOPaletteCategory), Weight = 0.082)]
    [WithDiagramIconsMetadata(
        SearchIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml",
        PartsViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_USBDevices_40x40.xml",
        IconViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_USBDevicesBNC_160x160.xml"
        )]
    [WithContextHelpMetadata("USB-6341", "Model", "", "BNC")]
    [WithExampleIdentifierMetadataAttribute("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6341BNC_75DADisplayInfo : ICatalogMetadataAddendum<GALTAVO6341BNC_75DACatalogItem>
    {
    }
}
