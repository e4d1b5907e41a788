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
    [AddMetadataToCatalog(typeof(JalmeTec4080DisplayInfo))]

    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec4080DisplayInfo),
                                "NI_PXIe_4080",
                                SmallIconPath = "pack://application:,,,/NationalInstruments.Dmm.SystemDesign.Plugin;component/Resources/NineGridImages/DmmModule_16x16.xml",
                                PaletteIconPath = "pack://application:,,,/NationalInstruments.Dmm.SystemDesign.Plugin;component/Resources/NineGridImages/DmmModule_40x40.xml",
                                ParentCategory = typeof(PxiDigitalMultimetersPaletteCategory),
                                Weight = .05)]

    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.Dmm.SystemDesign.Plugin;component/Resources/NineGridImages/DmmModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Dmm.SystemDesign.Plugin;component/Resources/NineGridImages/DmmModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Dmm.SystemDesign.Plugin;component/Resources/NineGridImages/DmmModule_40x40.xml")]

    [WithContextHelpMetadata("PXIe-4080", "Model")]
    public class JalmeTec4080DisplayInfo : ICatalogMetadataAddendum<JalmeTec4080CatalogItem>
    {
    }
}
