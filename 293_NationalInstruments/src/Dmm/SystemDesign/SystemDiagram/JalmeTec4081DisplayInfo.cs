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
    [AddMetadataToCatalog(typeof(JalmeTec4081DisplayInfo))]

    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec4081DisplayInfo),
                                "NI_PXIe_4081",
                                SmallIconPath = "pack://application:,,,/NationalInstruments.Dmm.SystemDesign.Plugin;component/Resources/NineGridImages/DmmModule_16x16.xml",
                                PaletteIconPath = "pack://application:,,,/NationalInstruments.Dmm.SystemDesign.Plugin;component/Resources/NineGridImages/DmmModule_40x40.xml",
                                ParentCategory = typeof(PxiDigitalMultimetersPaletteCategory),
                                Weight = .06)]

    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.Dmm.SystemDesign.Plugin;component/Resources/NineGridImages/DmmModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Dmm.SystemDesign.Plugin;component/Resources/NineGridImages/DmmModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Dmm.SystemDesign.Plugin;component/Resources/NineGridImages/DmmModule_40x40.xml")]

    [WithContextHelpMetadata("PXIe-4081", "Model")]
    public class JalmeTec4081DisplayInfo : ICatalogMetadataAddendum<JalmeTec4081CatalogItem>
    {
    }
}
