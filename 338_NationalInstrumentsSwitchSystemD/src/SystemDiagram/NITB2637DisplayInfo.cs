/*
 * Declares three attribute-only metadata classes, for the 2637, 2640 and 2641 catalog items. The
 * model numbers jump from 2637 to 2640, but the weights do not: they run 0.102, 0.103 and 0.104.
 * Weight order therefore follows the order of the declarations, not the gaps between model
 * numbers.
 */
namespace NationalInstruments.Switch.SystemDesign.SystemDiagram
{
    /// <summary>
    /// Each pack URI has the form /assembly;component/path. It names the
    /// NationalInstruments.Switch.SystemDesign.Plugin assembly and a path under
    /// Resources/NineGridImages, and the URI resolves only if that resource is built into that
    /// assembly.
    /// </summary>
    [NationalInstruments.SourceModel.AddMetadataToCatalogAttribute(typeof(global::NationalInstruments.Switch.SystemDesign.SystemDiagram.NITB2637DisplayInfo))]
    [NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadataAttribute(typeof(global::NationalInstruments.Switch.SystemDesign.SystemDiagram.NITB2637DisplayInfo), "NI_TB_2637", SmallIconPath="pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml", PaletteIconPath="pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml", ParentCategory=typeof(NationalInstruments.SystemDiagram.SourceModel.NotInPaletteCategory), Weight=0.102F)]
    [NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadataAttribute(PartsViewIconPath="pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml", SearchIconPath="pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml", IconViewIconPath="pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml")]
    [NationalInstruments.MetaDiagram.SourceModel.WithContextHelpMetadataAttribute("TB-2637", "Model")]
    public class NITB2637DisplayInfo : NationalInstruments.SourceModel.ICatalogMetadataAddendum<global::NationalInstruments.Switch.SystemDesign.SystemModel.NITB2637CatalogItem>
    {
        // Empty constructor; the class sets no values at run time.
        public NITB2637DisplayInfo() : 
                base()
        {
        }
    }
    /// <summary>
    /// Weight 0.103 follows 2637's 0.102 directly, even though no 2638 or 2639 class appears
    /// between them.
    /// </summary>
    [NationalInstruments.SourceModel.AddMetadataToCatalogAttribute(typeof(global::NationalInstruments.Switch.SystemDesign.SystemDiagram.NITB2640DisplayInfo))]
    [NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadataAttribute(typeof(global::NationalInstruments.Switch.SystemDesign.SystemDiagram.NITB2640DisplayInfo), "NI_TB_2640", SmallIconPath="pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml", PaletteIconPath="pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml", ParentCategory=typeof(NationalInstruments.SystemDiagram.SourceModel.NotInPaletteCategory), Weight=0.103F)]
    [NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadataAttribute(PartsViewIconPath="pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml", SearchIconPath="pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml", IconViewIconPath="pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml")]
    [NationalInstruments.MetaDiagram.SourceModel.WithContextHelpMetadataAttribute("TB-2640", "Model")]
    public class NITB2640DisplayInfo : NationalInstruments.SourceModel.ICatalogMetadataAddendum<global::NationalInstruments.Switch.SystemDesign.SystemModel.NITB2640CatalogItem>
    {
        // Public and parameterless, with nothing in the body.
        public NITB2640DisplayInfo() : 
                base()
        {
        }
    }
    /// <summary>
    /// The model number appears six times here: the two typeof arguments, the NI_TB key, the TB
    /// help key, the class name and the generic argument. Together with the weight 0.104, these are
    /// the only parts that differ from the block above.
    /// </summary>
    [NationalInstruments.SourceModel.AddMetadataToCatalogAttribute(typeof(global::NationalInstruments.Switch.SystemDesign.SystemDiagram.NITB2641DisplayInfo))]
    [NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadataAttribute(typeof(global::NationalInstruments.Switch.SystemDesign.SystemDiagram.NITB2641DisplayInfo), "NI_TB_2641", SmallIconPath="pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml", PaletteIconPath="pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml", ParentCategory=typeof(NationalInstruments.SystemDiagram.SourceModel.NotInPaletteCategory), Weight=0.104F)]
    [NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadataAttribute(PartsViewIconPath="pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml", SearchIconPath="pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml", IconViewIconPath="pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml")]
    [NationalInstruments.MetaDiagram.SourceModel.WithContextHelpMetadataAttribute("TB-2641", "Model")]
    public class NITB2641DisplayInfo : NationalInstruments.SourceModel.ICatalogMetadataAddendum<global::NationalInstruments.Switch.SystemDesign.SystemModel.NITB2641CatalogItem>
    {
        // No fields, so there is nothing to assign.
        public NITB2641DisplayInfo() : 
                base()
        {
        }
    }
}
