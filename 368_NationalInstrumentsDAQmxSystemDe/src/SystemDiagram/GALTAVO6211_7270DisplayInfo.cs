/*
 * Registers USB-6211 display metadata with the catalog through attributes.
 * AddMetadataToCatalogAttribute and the palette attribute both take typeof of this class, so those
 * references follow a rename automatically. The string GALTAVO6211_7270 does not follow a rename.
 */
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    // Weight 0.053 puts this entry one step after USB-6210 (0.052) and one step before the
    // screw-terminal USB-6212 (0.054). It shares the one-sided white icon view image with
    // USB-6210. Its context help attribute passes only the model string and "Model", without the
    // two extra arguments the USB-6212 variants add.
    [global::System.ComponentModel.Composition.PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [global::NationalInstruments.SourceModel.AddMetadataToCatalogAttribute(typeof(GALTAVO6211_7270DisplayInfo))]
    [global::NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadata(typeof(GALTAVO6211_7270DisplayInfo), "GALTAVO6211_7270",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_USBDevices_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml",
        ParentCategory = typeof(global::NationalInstruments.SystemDiagram.Design.DesktopMultifunctionIOPaletteCategory),
        Weight = 0.053)]
    [global::NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_USBDevices_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_USBDevices1SidedWhite_160x160.xml")]
    [global::NationalInstruments.MetaDiagram.SourceModel.WithContextHelpMetadata("USB-6211", "Model")]
    [global::NationalInstruments.SystemDiagram.SourceModel.WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6211_7270DisplayInfo : global::NationalInstruments.SourceModel.ICatalogMetadataAddendum<global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.GALTAVO6211_7270CatalogItem>
    {
        
    }
}
