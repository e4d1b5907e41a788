/*
 * Provides the palette, diagram icon and context help metadata for USB-6210 as attribute arguments
 * on a class with no members. Its generic interface argument binds the class to
 * GALTAVO6210_726FCatalogItem.
 */
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    // Weight 0.052 follows USB-6009 at 0.051. USB-6210 and USB-6211 are the two entries that use
    // the one-sided white icon view image. The parts view, palette and small table-view icons are
    // the same USB resources as in the other USB entries. Only the icon view image, the weight and
    // the help model string set this entry apart.
    [global::System.ComponentModel.Composition.PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [global::NationalInstruments.SourceModel.AddMetadataToCatalogAttribute(typeof(GALTAVO6210_726FDisplayInfo))]
    [global::NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadata(typeof(GALTAVO6210_726FDisplayInfo), "GALTAVO6210_726F",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_USBDevices_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml",
        ParentCategory = typeof(global::NationalInstruments.SystemDiagram.Design.DesktopMultifunctionIOPaletteCategory),
        Weight = 0.052)]
    [global::NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_USBDevices_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_USBDevices1SidedWhite_160x160.xml")]
    [global::NationalInstruments.MetaDiagram.SourceModel.WithContextHelpMetadata("USB-6210", "Model")]
    [global::NationalInstruments.SystemDiagram.SourceModel.WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6210_726FDisplayInfo : global::NationalInstruments.SourceModel.ICatalogMetadataAddendum<global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.GALTAVO6210_726FCatalogItem>
    {
        
    }
}
