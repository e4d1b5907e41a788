/*
 * Follows the same attribute-only pattern for NITB2631CatalogItem, with weight 0.096, one step of
 * 0.001 above the 0.095 that 2630 uses.
 */
namespace NationalInstruments.Switch.SystemDesign.SystemDiagram
{
    /// <summary>
    /// All five icon properties (SmallIconPath, PaletteIconPath, PartsViewIconPath, SearchIconPath
    /// and IconViewIconPath) hold one WPF pack URI to SwitchAccessory.xml. Changing this model's
    /// look therefore means editing each of the five.
    /// </summary>
    [NationalInstruments.SourceModel.AddMetadataToCatalogAttribute(typeof(global::NationalInstruments.Switch.SystemDesign.SystemDiagram.NITB2631DisplayInfo))]
    [NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadataAttribute(typeof(global::NationalInstruments.Switch.SystemDesign.SystemDiagram.NITB2631DisplayInfo), "NI_TB_2631", SmallIconPath="pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml", PaletteIconPath="pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml", ParentCategory=typeof(NationalInstruments.SystemDiagram.SourceModel.NotInPaletteCategory), Weight=0.096F)]
    [NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadataAttribute(PartsViewIconPath="pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml", SearchIconPath="pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml", IconViewIconPath="pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml")]
    [NationalInstruments.MetaDiagram.SourceModel.WithContextHelpMetadataAttribute("TB-2631", "Model")]
    public class NITB2631DisplayInfo : NationalInstruments.SourceModel.ICatalogMetadataAddendum<global::NationalInstruments.Switch.SystemDesign.SystemModel.NITB2631CatalogItem>
    {
        // The class holds no state, so the constructor only needs to be public and parameterless.
        public NITB2631DisplayInfo() : 
                base()
        {
        }
    }
}
