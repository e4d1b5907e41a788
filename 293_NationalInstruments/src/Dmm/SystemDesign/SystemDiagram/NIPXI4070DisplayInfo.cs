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
    [AddMetadataToCatalog(typeof(NIPXI4070DisplayInfo))]

    [WithPaletteDisplayInfoMetadata(typeof(NIPXI4070DisplayInfo),
                                "NI_PXI_4070",
                                SmallIconPath = "pack://application:,,,/NationalInstruments.Dmm.SystemDesign.Plugin;component/Resources/NineGridImages/DmmModule_16x16.xml",
                                PaletteIconPath = "pack://application:,,,/NationalInstruments.Dmm.SystemDesign.Plugin;component/Resources/NineGridImages/DmmModule_40x40.xml",
                                ParentCategory = typeof(PxiDigitalMultimetersPaletteCategory),
                                Weight = .02)]

    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.Dmm.SystemDesign.Plugin;component/Resources/NineGridImages/DmmModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Dmm.SystemDesign.Plugin;component/Resources/NineGridImages/DmmModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Dmm.SystemDesign.Plugin;component/Resources/NineGridImages/DmmModule_40x40.xml")]

    [WithContextHelpMetadata("PXI-4070", "Model")]
    public class NIPXI4070DisplayInfo : ICatalogMetadataAddendum<NIPXI4070CatalogItem>
    {
    }
}
