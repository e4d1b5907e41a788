/*
 * Declares four attribute-only metadata classes, for the 2642 through 2645 catalog items, with
 * weights from 0.105 to 0.108. Each class combines a catalog addendum marker, a palette entry,
 * icon paths and a help key in its attributes, and its body is an empty constructor. To add a
 * model, copy one block, change every copy of its number, and give it a weight that is not already
 * in use.
 */
namespace NationalInstruments.Switch.SystemDesign.SystemDiagram
{
    /// <summary>
    /// 0.105F continues the run from 0.104 in the previous file. The value is a float literal, so
    /// it is stored as the nearest float, not as an exact decimal.
    /// </summary>
    [NationalInstruments.SourceModel.AddMetadataToCatalogAttribute(typeof(global::NationalInstruments.Switch.SystemDesign.SystemDiagram.NITB2642DisplayInfo))]
    [NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadataAttribute(typeof(global::NationalInstruments.Switch.SystemDesign.SystemDiagram.NITB2642DisplayInfo), "NI_TB_2642", SmallIconPath="pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml", PaletteIconPath="pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml", ParentCategory=typeof(NationalInstruments.SystemDiagram.SourceModel.NotInPaletteCategory), Weight=0.105F)]
    [NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadataAttribute(PartsViewIconPath="pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml", SearchIconPath="pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml", IconViewIconPath="pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml")]
    [NationalInstruments.MetaDiagram.SourceModel.WithContextHelpMetadataAttribute("TB-2642", "Model")]
    public class NITB2642DisplayInfo : NationalInstruments.SourceModel.ICatalogMetadataAddendum<global::NationalInstruments.Switch.SystemDesign.SystemModel.NITB2642CatalogItem>
    {
        // The constructor takes no parameters and performs no work.
        public NITB2642DisplayInfo() : 
                base()
        {
        }
    }
    /// <summary>
    /// This class adds only the 0.106 weight and the TB-2643 keys to the shared pattern. The icon
    /// and category arguments are identical to those of its neighbours.
    /// </summary>
    [NationalInstruments.SourceModel.AddMetadataToCatalogAttribute(typeof(global::NationalInstruments.Switch.SystemDesign.SystemDiagram.NITB2643DisplayInfo))]
    [NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadataAttribute(typeof(global::NationalInstruments.Switch.SystemDesign.SystemDiagram.NITB2643DisplayInfo), "NI_TB_2643", SmallIconPath="pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml", PaletteIconPath="pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml", ParentCategory=typeof(NationalInstruments.SystemDiagram.SourceModel.NotInPaletteCategory), Weight=0.106F)]
    [NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadataAttribute(PartsViewIconPath="pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml", SearchIconPath="pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml", IconViewIconPath="pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml")]
    [NationalInstruments.MetaDiagram.SourceModel.WithContextHelpMetadataAttribute("TB-2643", "Model")]
    public class NITB2643DisplayInfo : NationalInstruments.SourceModel.ICatalogMetadataAddendum<global::NationalInstruments.Switch.SystemDesign.SystemModel.NITB2643CatalogItem>
    {
        // Empty public constructor; base() calls object's constructor.
        public NITB2643DisplayInfo() : 
                base()
        {
        }
    }
    /// <summary>
    /// The search, parts-view and icon-view paths in the second attribute below are separate from
    /// the palette and small icon paths in this one. Both sets point at the same
    /// SwitchAccessory.xml resource.
    /// </summary>
    [NationalInstruments.SourceModel.AddMetadataToCatalogAttribute(typeof(global::NationalInstruments.Switch.SystemDesign.SystemDiagram.NITB2644DisplayInfo))]
    [NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadataAttribute(typeof(global::NationalInstruments.Switch.SystemDesign.SystemDiagram.NITB2644DisplayInfo), "NI_TB_2644", SmallIconPath="pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml", PaletteIconPath="pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml", ParentCategory=typeof(NationalInstruments.SystemDiagram.SourceModel.NotInPaletteCategory), Weight=0.107F)]
    [NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadataAttribute(PartsViewIconPath="pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml", SearchIconPath="pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml", IconViewIconPath="pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml")]
    [NationalInstruments.MetaDiagram.SourceModel.WithContextHelpMetadataAttribute("TB-2644", "Model")]
    public class NITB2644DisplayInfo : NationalInstruments.SourceModel.ICatalogMetadataAddendum<global::NationalInstruments.Switch.SystemDesign.SystemModel.NITB2644CatalogItem>
    {
        // Nothing to initialise; the class has no fields.
        public NITB2644DisplayInfo() : 
                base()
        {
        }
    }
    /// <summary>
    /// Weight 0.108 is the last value in this file; the next file continues at 0.109 with 2646.
    /// </summary>
    [NationalInstruments.SourceModel.AddMetadataToCatalogAttribute(typeof(global::NationalInstruments.Switch.SystemDesign.SystemDiagram.NITB2645DisplayInfo))]
    [NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadataAttribute(typeof(global::NationalInstruments.Switch.SystemDesign.SystemDiagram.NITB2645DisplayInfo), "NI_TB_2645", SmallIconPath="pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml", PaletteIconPath="pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml", ParentCategory=typeof(NationalInstruments.SystemDiagram.SourceModel.NotInPaletteCategory), Weight=0.108F)]
    [NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadataAttribute(PartsViewIconPath="pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml", SearchIconPath="pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml", IconViewIconPath="pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml")]
    [NationalInstruments.MetaDiagram.SourceModel.WithContextHelpMetadataAttribute("TB-2645", "Model")]
    public class NITB2645DisplayInfo : NationalInstruments.SourceModel.ICatalogMetadataAddendum<global::NationalInstruments.Switch.SystemDesign.SystemModel.NITB2645CatalogItem>
    {
        // Public and parameterless, with an empty body.
        public NITB2645DisplayInfo() : 
                base()
        {
        }
    }
}
