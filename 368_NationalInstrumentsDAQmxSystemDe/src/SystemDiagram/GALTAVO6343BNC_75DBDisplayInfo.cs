/*
 * Supplies the display metadata for the BNC form of the USB-6343 catalog entry, without any
 * members, through the attributes on the class. Implementing ICatalogMetadataAddendum for
 * GALTAVO6343BNC_75DBCatalogItem binds these attributes to that item. The same stem must appear in
 * the typeof arguments and the palette key string, or the entry and its display information no
 * longer line up.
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
    /// The license metadata lists two identifiers. Weight 0.084 follows the 6343 screw-terminal
    /// entry at 0.083 and precedes the 6346 screw-terminal entry at 0.085. The help arguments end
    /// in the "BNC" variant, matching the BNC icon-view image, and the example identifier is the
    /// same one every entry here uses.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
    [AddMetadataToCatalog(typeof(GALTAVO6343BNC_75DBDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO6343BNC_75DBDisplayInfo), "GALTAVO6343BNC_75DB",
        SmallIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_USBDevices_16x16.xml",
        PaletteIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml",
        ParentCategory = typeof(DesktopMultifunctionIOPaletteCategory), Weight = 0.084)]
    [WithDiagramIconsMetadata(
        SearchIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml",
        PartsViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_USBDevices_40x40.xml",
        IconViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_USBDevicesBNC_160x160.xml"
        )]
    [WithContextHelpMetadata("USB-6343", "Model", "", "BNC")]
    [WithExampleIdentifierMetadataAttribute("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6343BNC_75DBDisplayInfo : ICatalogMetadataAddendum<GALTAVO6343BNC_75DBCatalogItem>
    {
    }
}
