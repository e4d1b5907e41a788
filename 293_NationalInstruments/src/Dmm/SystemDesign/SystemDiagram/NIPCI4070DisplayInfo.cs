using NationalInstruments.Dmm.SystemDesign.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Dmm.SystemDesign.SystemDiagram
{
    /// <summary>
    /// Extension of the default display metadata
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPCI4070DisplayInfo))]

    [WithPaletteDisplayInfoMetadata(typeof(NIPCI4070DisplayInfo),
                                "NI_PCI_4070",
                                SmallIconPath = "pack://application:,,,/NationalInstruments.Dmm.SystemDesign.Plugin;component/Resources/NineGridImages/DmmModule_16x16.xml",
                                PaletteIconPath = "pack://application:,,,/NationalInstruments.Dmm.SystemDesign.Plugin;component/Resources/NineGridImages/DmmModule_40x40.xml",
                                ParentCategory = typeof(DesktopDigitalMultimetersPaletteCategory),
                                Weight = .09)]

    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.Dmm.SystemDesign.Plugin;component/Resources/NineGridImages/DmmModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Dmm.SystemDesign.Plugin;component/Resources/NineGridImages/DmmModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Dmm.SystemDesign.Plugin;component/Resources/NineGridImages/DmmModule_40x40.xml")]

    [WithContextHelpMetadata("PCI-4070", "Model")]
    public class NIPCI4070DisplayInfo : ICatalogMetadataAddendum<NIPCI4070CatalogItem>
    {
    }
}
