/*
 * Supplies PCIe-6376 palette and diagram icon metadata, along with its context help model, through
 * attributes. No code runs in the class, which serves only as the attribute carrier bound to
 * NIPCIe6376_7999C4C4CatalogItem.
 */
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    // Weight 0.045 is the last PCIe value and one step below USB-6000 at 0.046. A new PCIe entry
    // weighted above 0.045 would therefore land among the USB weights; for example, 0.0455 falls
    // between this entry and USB-6000. Its image resources are the MultifunctionIO set shared with
    // PCIe-6363 and PCIe-6374, including the 24x24 parts view image.
    [global::System.ComponentModel.Composition.PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [global::NationalInstruments.SourceModel.AddMetadataToCatalogAttribute(typeof(NIPCIe6376_7999C4C4DisplayInfo))]
    [global::NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadata(typeof(NIPCIe6376_7999C4C4DisplayInfo), "NIPCIe6376_7999C4C4",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_MultifunctionIO_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_MultifunctionIO_40x40.xml",
        ParentCategory = typeof(global::NationalInstruments.SystemDiagram.Design.DesktopMultifunctionIOPaletteCategory),
        Weight = 0.045)]
    [global::NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_MultifunctionIO_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_MultifunctionIO_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_MultifunctionIO_40x40.xml")]
    [global::NationalInstruments.MetaDiagram.SourceModel.WithContextHelpMetadata("PCIe-6376", "Model")]
    [global::NationalInstruments.SystemDiagram.SourceModel.WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NIPCIe6376_7999C4C4DisplayInfo : global::NationalInstruments.SourceModel.ICatalogMetadataAddendum<global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.NIPCIe6376_7999C4C4CatalogItem>
    {
        
    }
}
