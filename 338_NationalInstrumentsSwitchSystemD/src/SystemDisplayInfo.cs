/*
 * Registers catalog display metadata for ten switch block models, 2810A through 2815A, with one
 * empty class per model. All of the data lives in attributes, and each class implements
 * ICatalogMetadataAddendum for its matching catalog item type, which ties the metadata to that
 * item. All ten share the same three switch-module icon resources and the same palette parent
 * category. They differ only in the model name strings and the palette Weight, which rises in
 * steps of 0.001 from 0 to 0.01 in declaration order.
 */
namespace NationalInstruments.Switch.SystemDesign
{
    using NationalInstruments.Controls.Shell;
    using NationalInstruments.Core;
    using NationalInstruments.SourceModel;
    using NationalInstruments.Switch.SystemDesign.SystemModel;
    using NationalInstruments.SystemDiagram.Design;
    using NationalInstruments.SystemDiagram.SourceModel;
    using NationalInstruments.Restricted.Switch.SystemDesign.Resources;
    using NationalInstruments.MetaDiagram.SourceModel;

    /// <summary>
    /// AddMetadataToCatalog and WithPaletteDisplayInfoMetadata both take this class's own type, and
    /// the generic argument names the 2810A catalog item. All three must agree, or the metadata
    /// lands on another entry. Weight 0 is the lowest value in the set.
    /// </summary>
    [AddMetadataToCatalog(typeof(NISWB2810ADisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NISWB2810ADisplayInfo), "NI_2810A",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_16x16.xml",
        ParentCategory = typeof(PxiSwitchesPaletteCategory),
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
        Weight = 0)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml")]
    [WithContextHelpMetadata("NI 2810A", "Model")]
    public class NISWB2810ADisplayInfo : ICatalogMetadataAddendum<NISWB2810ACatalogItem>
    {
    }
    
    /// <summary>
    /// The palette name uses an underscore ("NI_2810B"), while the help name uses a space ("NI
    /// 2810B"). Keep both forms when editing. The weight here is 0.001.
    /// </summary>
    [AddMetadataToCatalog(typeof(NISWB2810BDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NISWB2810BDisplayInfo), "NI_2810B",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_16x16.xml",
        ParentCategory = typeof(PxiSwitchesPaletteCategory),
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
        Weight = .001)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml")]
    [WithContextHelpMetadata("NI 2810B", "Model")]
    public class NISWB2810BDisplayInfo : ICatalogMetadataAddendum<NISWB2810BCatalogItem>
    {
    }
    
    [AddMetadataToCatalog(typeof(NISWB2811ADisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NISWB2811ADisplayInfo), "NI_2811A",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_16x16.xml",
        ParentCategory = typeof(PxiSwitchesPaletteCategory),
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
        Weight = .002)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml")]
    [WithContextHelpMetadata("NI 2811A", "Model")]
    public class NISWB2811ADisplayInfo : ICatalogMetadataAddendum<NISWB2811ACatalogItem>
    {
    }
    
    
    /// <summary>
    /// The file names carry the icon size. The 16x16 file is the small icon, the 24x24 file is used
    /// for the parts view, and the same 40x40 file serves the palette, search and icon view. This
    /// entry uses weight 0.003.
    /// </summary>
    [AddMetadataToCatalog(typeof(NISWB2811BDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NISWB2811BDisplayInfo), "NI_2811B",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_16x16.xml",
        ParentCategory = typeof(PxiSwitchesPaletteCategory),
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
        Weight = .003)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml")]
    [WithContextHelpMetadata("NI 2811B", "Model")]
    public class NISWB2811BDisplayInfo : ICatalogMetadataAddendum<NISWB2811BCatalogItem>
    {
    }
    
    /// <summary>
    /// The help metadata pairs the model's display name with the string "Model", and that second
    /// argument is the same for every class here. This entry's weight is 0.004.
    /// </summary>
    [AddMetadataToCatalog(typeof(NISWB2812ADisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NISWB2812ADisplayInfo), "NI_2812A",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_16x16.xml",
        ParentCategory = typeof(PxiSwitchesPaletteCategory),
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
        Weight = .004)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml")]
    [WithContextHelpMetadata("NI 2812A", "Model")]
    public class NISWB2812ADisplayInfo : ICatalogMetadataAddendum<NISWB2812ACatalogItem>
    {
    }
    
    /// <summary>
    /// The class body is empty. Changing what this model shows means editing its attributes, not
    /// adding members. This entry's weight is 0.005.
    /// </summary>
    [AddMetadataToCatalog(typeof(NISWB2812BDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NISWB2812BDisplayInfo), "NI_2812B",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_16x16.xml",
        ParentCategory = typeof(PxiSwitchesPaletteCategory),
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
        Weight = .005)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml")]
    [WithContextHelpMetadata("NI 2812B", "Model")]
    public class NISWB2812BDisplayInfo : ICatalogMetadataAddendum<NISWB2812BCatalogItem>
    {
    }
    
    /// <summary>
    /// Adding a model means copying a block and changing seven values: the two typeof arguments,
    /// the palette name, the help name, the catalog item generic argument, the class name and the
    /// weight. This block uses weight 0.006.
    /// </summary>
    [AddMetadataToCatalog(typeof(NISWB2813ADisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NISWB2813ADisplayInfo), "NI_2813A",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_16x16.xml",
        ParentCategory = typeof(PxiSwitchesPaletteCategory),
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
        Weight = .006)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml")]
    [WithContextHelpMetadata("NI 2813A", "Model")]
    public class NISWB2813ADisplayInfo : ICatalogMetadataAddendum<NISWB2813ACatalogItem>
    {
    }
    
    
    /// <summary>
    /// The typeof arguments must name this class itself. A block copied without updating them would
    /// attach this metadata a second time to the model it was copied from. This entry's weight is
    /// 0.007.
    /// </summary>
    [AddMetadataToCatalog(typeof(NISWB2813BDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NISWB2813BDisplayInfo), "NI_2813B",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_16x16.xml",
        ParentCategory = typeof(PxiSwitchesPaletteCategory),
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
        Weight = .007)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml")]
    [WithContextHelpMetadata("NI 2813B", "Model")]
    public class NISWB2813BDisplayInfo : ICatalogMetadataAddendum<NISWB2813BCatalogItem>
    {
    }
    
    /// <summary>
    /// Every model points at the same SwitchModule images, so giving one model its own icon means
    /// changing only that block's three attributes. This entry's weight is 0.008.
    /// </summary>
    [AddMetadataToCatalog(typeof(NISWB2814ADisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NISWB2814ADisplayInfo), "NI_2814A",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_16x16.xml",
        ParentCategory = typeof(PxiSwitchesPaletteCategory),
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
        Weight = .008)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml")]
    [WithContextHelpMetadata("NI 2814A", "Model")]
    public class NISWB2814ADisplayInfo : ICatalogMetadataAddendum<NISWB2814ACatalogItem>
    {
    }
    
    
    /// <summary>
    /// This is the 2814B entry, bound to NISWB2814BCatalogItem with weight 0.009, the next step
    /// after 2814A's 0.008.
    /// </summary>
    [AddMetadataToCatalog(typeof(NISWB2814BDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NISWB2814BDisplayInfo), "NI_2814B",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_16x16.xml",
        ParentCategory = typeof(PxiSwitchesPaletteCategory),
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
        Weight = .009)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml")]
    [WithContextHelpMetadata("NI 2814B", "Model")]
    public class NISWB2814BDisplayInfo : ICatalogMetadataAddendum<NISWB2814BCatalogItem>
    {
    }
    
    
    /// <summary>
    /// The last entry in the sequence. Its weight 0.01 is written with two decimals but equals ten
    /// steps of 0.001, so it continues the series. A further model appended after it would take
    /// 0.011 to keep the weights distinct.
    /// </summary>
    [AddMetadataToCatalog(typeof(NISWB2815ADisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NISWB2815ADisplayInfo), "NI_2815A",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_16x16.xml",
        ParentCategory = typeof(PxiSwitchesPaletteCategory),
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
        Weight = .01)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml")]
    [WithContextHelpMetadata("NI 2815A", "Model")]
    public class NISWB2815ADisplayInfo : ICatalogMetadataAddendum<NISWB2815ACatalogItem>
    {
    }
}
