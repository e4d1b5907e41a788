/*
 * Attaches metadata to GALTAVO6212_7339CatalogItem through attributes on an empty class that
 * implements ICatalogMetadataAddendum for that item. They give MEF license metadata, the palette
 * name, pack-URI icons, the DesktopMultifunctionIOPaletteCategory parent, a Weight of 0.008, the
 * 2SidedWhite icon-view image shared with GALTAVO6008 and GALTAVO6009, an example identifier and
 * four context-help arguments. It is the lowest-weighted of the three GALTAVO6212 classes, and its
 * help arguments end with ScrewTerm where the others end with BNC or MassTerm.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.MetaDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    // The license pair and the example identifier match every other display-info class. The
    // palette name literal repeats the class name without DisplayInfo and does not follow a
    // rename.
    [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(GALTAVO6212_7339DisplayInfo))]
    //! UI information displayed in the System Diagram Palette
    [WithPaletteDisplayInfoMetadata(
        typeof(GALTAVO6212_7339DisplayInfo),
        "GALTAVO6212_7339",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_USBDevices_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_USBDevices_40x40.xml",
        ParentCategory = typeof(DesktopMultifunctionIOPaletteCategory),
        Weight = 0.008)]
    //! UI information displayed in the System Diagram
    [WithDiagramIconsMetadata(
        SearchIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_USBDevices_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_USBDevices_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_USBDevices2SidedWhite_160x160.xml")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
	[WithContextHelpMetadata("USB-6212", "Model", "", "ScrewTerm")]
    public class GALTAVO6212_7339DisplayInfo : ICatalogMetadataAddendum<GALTAVO6212_7339CatalogItem>
    {
    }
}
