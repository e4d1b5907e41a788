/*
 * Declares, purely by attributes on an empty class, how the GALTAVO635632MSBNC_75DE catalog item
 * is shown in the palette, search, parts view, icon view and context help. The class implements
 * ICatalogMetadataAddendum for GALTAVO635632MSBNC_75DECatalogItem. That stem must match in the
 * generic argument, both typeof arguments and the palette key string.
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
    /// Two license identifiers are given as an array. Weight 0.091 is the largest weight among
    /// these entries and follows the screw-terminal entry at 0.090. Context help uses the
    /// "USB-6356" model key with the "BNC" variant, not a key derived from the class name, and
    /// matches the BNC icon-view image.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
    [AddMetadataToCatalog(typeof(GALTAVO635632MSBNC_75DEDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO635632MSBNC_75DEDisplayInfo), "GALTAVO635632MSBNC_75DE",
        SmallIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_USBDevices_16x16.xml",
        PaletteIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml",
        ParentCategory = typeof(DesktopMultifunctionIOPaletteCategory), Weight = 0.091)]
    [WithDiagramIconsMetadata(
        SearchIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml",
        PartsViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_USBDevices_40x40.xml",
        IconViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_USBDevicesBNC_160x160.xml"
        )]
    [WithContextHelpMetadata("USB-6356", "Model", "", "BNC")]
    [WithExampleIdentifierMetadataAttribute("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO635632MSBNC_75DEDisplayInfo : ICatalogMetadataAddendum<GALTAVO635632MSBNC_75DECatalogItem>
    {
    }
}
