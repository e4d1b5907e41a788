/*
 * Holds the palette, icon, help and example metadata for the BNC form of the USB-6346 catalog
 * entry, expressed only as attributes on a memberless class. The class implements
 * ICatalogMetadataAddendum for GALTAVO6346BNC_7A08CatalogItem. The generic argument, both typeof
 * arguments and the palette key string must all keep the GALTAVO6346BNC_7A08 stem together.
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
    /// The license metadata carries two identifiers in an array. Weight 0.086 places this between
    /// the 6346 screw-terminal entry at 0.085 and the 6349 entry at 0.087. The "BNC" help variant
    /// and the BNC icon-view image belong together, and the search icon uses the palette image
    /// path.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
    [AddMetadataToCatalog(typeof(GALTAVO6346BNC_7A08DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO6346BNC_7A08DisplayInfo), "GALTAVO6346BNC_7A08",
        SmallIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_USBDevices_16x16.xml",
        PaletteIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml",
        ParentCategory = typeof(DesktopMultifunctionIOPaletteCategory), Weight = 0.086)]
    [WithDiagramIconsMetadata(
        SearchIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml",
        PartsViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_USBDevices_40x40.xml",
        IconViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_USBDevicesBNC_160x160.xml"
        )]
    [WithContextHelpMetadata("USB-6346", "Model", "", "BNC")]
    [WithExampleIdentifierMetadataAttribute("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6346BNC_7A08DisplayInfo : ICatalogMetadataAddendum<GALTAVO6346BNC_7A08CatalogItem>
    {
    }
}
