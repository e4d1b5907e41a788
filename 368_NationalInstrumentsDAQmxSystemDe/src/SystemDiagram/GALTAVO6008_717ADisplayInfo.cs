/*
 * Declares the USB-6008 palette entry through attribute metadata on an otherwise empty class,
 * which implements the catalog metadata addendum interface for GALTAVO6008_717ACatalogItem. The
 * MEF PartMetadata attribute adds a LicenseIdentifier name/value pair to the part's metadata, and
 * its GUID is the same in every class in this set.
 */
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    // Weight 0.05 is written with two decimals but equals 0.050, so it sits between USB-6003 at
    // 0.049 and USB-6009 at 0.051. By weight, this is the first USB entry with the two-sided white
    // icon view image. USB-6009 and the screw-terminal USB-6212 share that image.
    [global::System.ComponentModel.Composition.PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [global::NationalInstruments.SourceModel.AddMetadataToCatalogAttribute(typeof(GALTAVO6008_717ADisplayInfo))]
    [global::NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadata(typeof(GALTAVO6008_717ADisplayInfo), "GALTAVO6008_717A",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_USBDevices_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml",
        ParentCategory = typeof(global::NationalInstruments.SystemDiagram.Design.DesktopMultifunctionIOPaletteCategory),
        Weight = 0.05)]
    [global::NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_USBDevices_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_USBDevices2SidedWhite_160x160.xml")]
    [global::NationalInstruments.MetaDiagram.SourceModel.WithContextHelpMetadata("USB-6008", "Model")]
    [global::NationalInstruments.SystemDiagram.SourceModel.WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6008_717ADisplayInfo : global::NationalInstruments.SourceModel.ICatalogMetadataAddendum<global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.GALTAVO6008_717ACatalogItem>
    {
        
    }
}
