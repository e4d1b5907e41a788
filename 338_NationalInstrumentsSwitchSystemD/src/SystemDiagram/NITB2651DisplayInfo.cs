using NationalInstruments.SourceModel;
using NationalInstruments.Switch.SystemDesign.SystemModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.MetaDiagram.SourceModel;

namespace NationalInstruments.Switch.SystemDesign.SystemDiagram
{
    /// <summary>
    /// DisplayInfo class for 'TB 2651' used in Palette.
    /// </summary>
    [AddMetadataToCatalog(typeof(NITB2651DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(NITB2651DisplayInfo),
        "NI_TB_2651",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml",
        ParentCategory = typeof(NotInPaletteCategory),
        Weight = 0.113)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml")]
    [WithContextHelpMetadata("TB-2651", "Model")]
    public class NITB2651DisplayInfo : ICatalogMetadataAddendum<NITB2651CatalogItem>
    {
    }
}
