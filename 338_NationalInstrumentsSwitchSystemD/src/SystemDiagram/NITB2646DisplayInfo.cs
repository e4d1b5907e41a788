/*
 * Declares three attribute-only metadata classes, for the 2646, 2648 and 2649 catalog items, with
 * weights 0.109, 0.11 and 0.111. The last of these is the highest weight among all the classes
 * here, which start at 0.095 for 2630. No 2647 class appears, yet the weights stay consecutive.
 * Each class pairs itself with its catalog item through the typeof arguments and the generic
 * interface argument.
 */
namespace NationalInstruments.Switch.SystemDesign.SystemDiagram
{
    /// <summary>
    /// The key NI_TB_2646 and the help key TB-2646 follow the same underscore and hyphen forms as
    /// every other class. Changing either form would break that match.
    /// </summary>
    [NationalInstruments.SourceModel.AddMetadataToCatalogAttribute(typeof(global::NationalInstruments.Switch.SystemDesign.SystemDiagram.NITB2646DisplayInfo))]
    [NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadataAttribute(typeof(global::NationalInstruments.Switch.SystemDesign.SystemDiagram.NITB2646DisplayInfo), "NI_TB_2646", SmallIconPath="pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml", PaletteIconPath="pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml", ParentCategory=typeof(NationalInstruments.SystemDiagram.SourceModel.NotInPaletteCategory), Weight=0.109F)]
    [NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadataAttribute(PartsViewIconPath="pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml", SearchIconPath="pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml", IconViewIconPath="pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml")]
    [NationalInstruments.MetaDiagram.SourceModel.WithContextHelpMetadataAttribute("TB-2646", "Model")]
    public class NITB2646DisplayInfo : NationalInstruments.SourceModel.ICatalogMetadataAddendum<global::NationalInstruments.Switch.SystemDesign.SystemModel.NITB2646CatalogItem>
    {
        // Empty constructor; the class holds no state.
        public NITB2646DisplayInfo() : 
                base()
        {
        }
    }
    /// <summary>
    /// Weight 0.11F is the same value as 0.110F. It sits one step above 2646's 0.109, even though
    /// the model number skips 2647.
    /// </summary>
    [NationalInstruments.SourceModel.AddMetadataToCatalogAttribute(typeof(global::NationalInstruments.Switch.SystemDesign.SystemDiagram.NITB2648DisplayInfo))]
    [NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadataAttribute(typeof(global::NationalInstruments.Switch.SystemDesign.SystemDiagram.NITB2648DisplayInfo), "NI_TB_2648", SmallIconPath="pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml", PaletteIconPath="pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml", ParentCategory=typeof(NationalInstruments.SystemDiagram.SourceModel.NotInPaletteCategory), Weight=0.11F)]
    [NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadataAttribute(PartsViewIconPath="pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml", SearchIconPath="pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml", IconViewIconPath="pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml")]
    [NationalInstruments.MetaDiagram.SourceModel.WithContextHelpMetadataAttribute("TB-2648", "Model")]
    public class NITB2648DisplayInfo : NationalInstruments.SourceModel.ICatalogMetadataAddendum<global::NationalInstruments.Switch.SystemDesign.SystemModel.NITB2648CatalogItem>
    {
        // Public and parameterless, with nothing to set.
        public NITB2648DisplayInfo() : 
                base()
        {
        }
    }
    /// <summary>
    /// This is the last class, with weight 0.111. A model added after it would continue at 0.112 to
    /// keep the step of 0.001.
    /// </summary>
    [NationalInstruments.SourceModel.AddMetadataToCatalogAttribute(typeof(global::NationalInstruments.Switch.SystemDesign.SystemDiagram.NITB2649DisplayInfo))]
    [NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadataAttribute(typeof(global::NationalInstruments.Switch.SystemDesign.SystemDiagram.NITB2649DisplayInfo), "NI_TB_2649", SmallIconPath="pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml", PaletteIconPath="pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml", ParentCategory=typeof(NationalInstruments.SystemDiagram.SourceModel.NotInPaletteCategory), Weight=0.111F)]
    [NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadataAttribute(PartsViewIconPath="pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml", SearchIconPath="pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml", IconViewIconPath="pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml")]
    [NationalInstruments.MetaDiagram.SourceModel.WithContextHelpMetadataAttribute("TB-2649", "Model")]
    public class NITB2649DisplayInfo : NationalInstruments.SourceModel.ICatalogMetadataAddendum<global::NationalInstruments.Switch.SystemDesign.SystemModel.NITB2649CatalogItem>
    {
        // The constructor has an empty body; base() is object's constructor.
        public NITB2649DisplayInfo() : 
                base()
        {
        }
    }
}
