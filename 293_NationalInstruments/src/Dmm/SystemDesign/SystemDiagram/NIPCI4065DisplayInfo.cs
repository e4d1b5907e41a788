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
    [AddMetadataToCatalog(typeof(NIPCI4065DisplayInfo))]

    [WithPaletteDisplayInfoMetadata(typeof(NIPCI4065DisplayInfo),
                                "NI_PCI_4065",
                                SmallIconPath = "pack://application:,,,/NationalInstruments.Dmm.SystemDesign.Plugin;component/Resources/NineGridImages/DmmModule_16x16.xml",
                                PaletteIconPath = "pack://application:,,,/NationalInstruments.Dmm.SystemDesign.Plugin;component/Resources/NineGridImages/DmmModule_40x40.xml",
                                ParentCategory = typeof(DesktopDigitalMultimetersPaletteCategory),
                                Weight = .08)]

    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.Dmm.SystemDesign.Plugin;component/Resources/NineGridImages/DmmModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Dmm.SystemDesign.Plugin;component/Resources/NineGridImages/DmmModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Dmm.SystemDesign.Plugin;component/Resources/NineGridImages/DmmModule_40x40.xml")]

    [WithContextHelpMetadata("PCI-4065", "Model")]
    public class NIPCI4065DisplayInfo : ICatalogMetadataAddendum<NIPCI4065CatalogItem>
    {
    }
}
