/*
 * Declares PCIe-6374 display metadata on a class with no members that implements the catalog
 * metadata addendum interface for NIPCIe6374_799AC4C4CatalogItem. It uses the same license and
 * example identifier GUIDs as every other class in this set.
 */
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    // Weight 0.044 is the middle of the three PCIe entries, between PCIe-6363 (0.043) and
    // PCIe-6376 (0.045). Its icon paths are identical to those of the other two PCIe entries. Only
    // the context help model string, the weight, and the class and catalog item names tell them
    // apart. The palette name string must be kept matching the class name suffix by hand.
    [global::System.ComponentModel.Composition.PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [global::NationalInstruments.SourceModel.AddMetadataToCatalogAttribute(typeof(NIPCIe6374_799AC4C4DisplayInfo))]
    [global::NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadata(typeof(NIPCIe6374_799AC4C4DisplayInfo), "NIPCIe6374_799AC4C4",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_MultifunctionIO_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_MultifunctionIO_40x40.xml",
        ParentCategory = typeof(global::NationalInstruments.SystemDiagram.Design.DesktopMultifunctionIOPaletteCategory),
        Weight = 0.044)]
    [global::NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_MultifunctionIO_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_MultifunctionIO_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_MultifunctionIO_40x40.xml")]
    [global::NationalInstruments.MetaDiagram.SourceModel.WithContextHelpMetadata("PCIe-6374", "Model")]
    [global::NationalInstruments.SystemDiagram.SourceModel.WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NIPCIe6374_799AC4C4DisplayInfo : global::NationalInstruments.SourceModel.ICatalogMetadataAddendum<global::NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.NIPCIe6374_799AC4C4CatalogItem>
    {
        
    }
}
