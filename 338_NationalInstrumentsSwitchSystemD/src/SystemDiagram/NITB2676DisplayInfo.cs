using NationalInstruments.SourceModel;
using NationalInstruments.Switch.SystemDesign.SystemModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.MetaDiagram.SourceModel;

namespace NationalInstruments.Switch.SystemDesign.SystemDiagram
{
    /// <summary>
    /// DisplayInfo class for 'TB 2676' used in Palette.
    /// </summary>
    [AddMetadataToCatalog(typeof(NITB2676DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(NITB2676DisplayInfo),
        "NI_TB_2676",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml",
        ParentCategory = typeof(NotInPaletteCategory),
        Weight = 0.115)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml")]
    [WithContextHelpMetadata("TB-2676", "Model")]
    public class NITB2676DisplayInfo : ICatalogMetadataAddendum<NITB2676CatalogItem>
    {
    }
}
