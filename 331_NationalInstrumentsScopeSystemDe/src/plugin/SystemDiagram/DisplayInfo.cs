/*
 * Attaches palette, diagram-icon, context-help and example metadata to sixteen catalog item types
 * using attributes alone, with one empty class per item type. Each class names its catalog item
 * type through the generic argument of ICatalogMetadataAddendum. Its AddMetadataToCatalog and
 * WithPaletteDisplayInfoMetadata attributes both name the class itself, so all of its data lives
 * in the attributes and none in members. Every class uses the same three icon resources, the same
 * PxiOscilloscopesPaletteCategory parent and the same example identifier string. The classes
 * differ only in their identifier string, help text, palette Weight and catalog item type. The
 * Weight values rise from 0.05 to 0.2 in steps of 0.01, in declaration order.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Scope.SystemDesign.plugin.SystemDiagram;
using NationalInstruments.Scope.SystemDesign.plugin.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.VectorGraphics;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Scope.SystemDesign.plugin.SystemDiagram
{
    #region SCOPE MODULES 

    /// <summary>
    /// Each block in this region follows the same shape, shown here for NIPXI5152CatalogItem. Both
    /// type arguments in the first two attributes are typeof(NIPXI5152DisplayInfo), which is the
    /// class being declared. The generic argument of ICatalogMetadataAddendum picks the catalog
    /// item this addendum belongs to. The identifier "NI_PXI_5152" is the help text "PXI-5152" with
    /// "NI_" prepended and the hyphen turned into an underscore. At 0.05, its Weight is the lowest
    /// in the file.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPXI5152DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPXI5152DisplayInfo),          
                      "NI_PXI_5152",
                      SmallIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_16x16.xml",
                      PaletteIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_40x40.xml",
                      ParentCategory = typeof(PxiOscilloscopesPaletteCategory),
                      Weight = 0.05
    )]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_40x40.xml"
    )]
    [WithContextHelpMetadata("PXI-5152", "Model")]
    [WithExampleIdentifierMetadata("{AA4CF9AB-1D4D-4CBF-BFF6-0209CFB58F02}")]
    public class NIPXI5152DisplayInfo : ICatalogMetadataAddendum<NIPXI5152CatalogItem>
    {

    }

    /// <summary>
    /// Weight 0.06 sits exactly 0.01 above NIPXI5152DisplayInfo and 0.01 below
    /// NIPXI5154DisplayInfo, and no two classes here share a value. To place a new module between
    /// this one and the previous one, either choose a value strictly between 0.05 and 0.06, such as
    /// 0.055, or raise this and every later Weight by 0.01.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPXI5153DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPXI5153DisplayInfo),          
                      "NI_PXI_5153",
                      SmallIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_16x16.xml",
                      PaletteIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_40x40.xml",
                      ParentCategory = typeof(PxiOscilloscopesPaletteCategory),
                      Weight = 0.06
    )]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_40x40.xml", 
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_24x24.xml", 
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_40x40.xml"
    )]
    [WithContextHelpMetadata("PXI-5153", "Model")]
    [WithExampleIdentifierMetadata("{AA4CF9AB-1D4D-4CBF-BFF6-0209CFB58F02}")]
    public class NIPXI5153DisplayInfo : ICatalogMetadataAddendum<NIPXI5153CatalogItem>
    {

    }

    /// <summary>
    /// The icon sizes are the same in every class. SmallIconPath uses the 16x16 resource,
    /// PartsViewIconPath uses the 24x24 one, and PaletteIconPath, SearchIconPath and
    /// IconViewIconPath all use the 40x40 one. These are WPF pack URIs that name the assembly
    /// NationalInstruments.Scope.SystemDesign.plugin and a component path inside it. Renaming that
    /// assembly or moving an icon file means editing the same literal in all sixteen blocks,
    /// because nothing shares it.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPXI5154DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPXI5154DisplayInfo),          
                      "NI_PXI_5154",
                      SmallIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_16x16.xml",
                      PaletteIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_40x40.xml",
                      ParentCategory = typeof(PxiOscilloscopesPaletteCategory),
                      Weight = 0.07
    )]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_40x40.xml"
    )]
    [WithContextHelpMetadata("PXI-5154", "Model")]
    [WithExampleIdentifierMetadata("{AA4CF9AB-1D4D-4CBF-BFF6-0209CFB58F02}")]
    public class NIPXI5154DisplayInfo : ICatalogMetadataAddendum<NIPXI5154CatalogItem>
    {
    }

    /// <summary>
    /// When this block is duplicated for another module, all three type references must change
    /// together. These are both typeof(NIPXI5900DisplayInfo) arguments and the generic
    /// NIPXI5900CatalogItem. If the new class kept typeof(NIPXI5900DisplayInfo), its attributes
    /// would describe this class instead of itself, giving this type a second set of palette
    /// metadata.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPXI5900DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPXI5900DisplayInfo),          
                      "NI_PXI_5900",
                      SmallIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_16x16.xml",
                      PaletteIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_40x40.xml",
                      ParentCategory = typeof(PxiOscilloscopesPaletteCategory),
                      Weight = 0.08
    )]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_40x40.xml"
    )]
    [WithContextHelpMetadata("PXI-5900", "Model")]
    [WithExampleIdentifierMetadata("{AA4CF9AB-1D4D-4CBF-BFF6-0209CFB58F02}")]
    public class NIPXI5900DisplayInfo : ICatalogMetadataAddendum<NIPXI5900CatalogItem>
    {

    }

    /// <summary>
    /// This is the last class with the NIPXI prefix. With Weight 0.09 it comes just before
    /// JalmeTec5105DisplayInfo at 0.1. WithContextHelpMetadata takes the model text "PXI-5922"
    /// first and the constant "Model" second, and every class here passes that same "Model" value.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPXI5922DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPXI5922DisplayInfo),          
                      "NI_PXI_5922",
                      SmallIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_16x16.xml",
                      PaletteIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_40x40.xml",
                      ParentCategory = typeof(PxiOscilloscopesPaletteCategory),
                      Weight = 0.09
    )]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_40x40.xml"
    )]
    [WithContextHelpMetadata("PXI-5922", "Model")]
    [WithExampleIdentifierMetadata("{AA4CF9AB-1D4D-4CBF-BFF6-0209CFB58F02}")]
    public class NIPXI5922DisplayInfo : ICatalogMetadataAddendum<NIPXI5922CatalogItem>
    {
    }

    /// <summary>
    /// The class prefix is JalmeTec, but the identifier "NI_PXIe_5105" and help text "PXIe-5105" do
    /// not follow the class name. None of the strings here derive from type names, so renaming a
    /// class leaves its identifier and help text unchanged, and changing those strings leaves the
    /// types untouched. The Weight is written as 0.1, which is the same value as 0.10 in the 0.01
    /// sequence.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec5105DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec5105DisplayInfo),          
                      "NI_PXIe_5105",
                      SmallIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_16x16.xml",
                      PaletteIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_40x40.xml",
                      ParentCategory = typeof(PxiOscilloscopesPaletteCategory),
                      Weight = 0.1
    )]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_40x40.xml"
    )]
    [WithContextHelpMetadata("PXIe-5105", "Model")]
    [WithExampleIdentifierMetadata("{AA4CF9AB-1D4D-4CBF-BFF6-0209CFB58F02}")]
    public class JalmeTec5105DisplayInfo : ICatalogMetadataAddendum<JalmeTec5105CatalogItem>
    {

    }

    /// <summary>
    /// This class differs from JalmeTec5105DisplayInfo in four places only. It has its own catalog
    /// item type, JalmeTec5105NoDriverCatalogItem. Its identifier carries the suffix "_No_Driver",
    /// its help text carries the suffix " No Driver", and its Weight is 0.11, directly after the
    /// base model's 0.1, so the pair stays adjacent in the Weight sequence.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec5105NoDriverDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec5105NoDriverDisplayInfo),          
                      "NI_PXIe_5105_No_Driver",
                      SmallIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_16x16.xml",
                      PaletteIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_40x40.xml",
                      ParentCategory = typeof(PxiOscilloscopesPaletteCategory),
                      Weight = 0.11
    )]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_40x40.xml"
    )]
    [WithContextHelpMetadata("PXIe-5105 No Driver", "Model")]
    [WithExampleIdentifierMetadata("{AA4CF9AB-1D4D-4CBF-BFF6-0209CFB58F02}")]
    public class JalmeTec5105NoDriverDisplayInfo : ICatalogMetadataAddendum<JalmeTec5105NoDriverCatalogItem>
    {

    }

    /// <summary>
    /// The example identifier string is written out separately in each class rather than shared.
    /// Giving one module a different example therefore means changing only that module's
    /// WithExampleIdentifierMetadata argument. Here the Weight is 0.12, following the no-driver
    /// entry at 0.11.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec5110DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec5110DisplayInfo),          
                      "NI_PXIe_5110",
                      SmallIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_16x16.xml",
                      PaletteIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_40x40.xml",
                      ParentCategory = typeof(PxiOscilloscopesPaletteCategory),
                      Weight = 0.12
    )]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_40x40.xml"
    )]
    [WithContextHelpMetadata("PXIe-5110", "Model")]
    [WithExampleIdentifierMetadata("{AA4CF9AB-1D4D-4CBF-BFF6-0209CFB58F02}")]
    public class JalmeTec5110DisplayInfo : ICatalogMetadataAddendum<JalmeTec5110CatalogItem>
    {
    }

    /// <summary>
    /// For the JalmeTec group the identifier maps from the help text the same way as for the NIPXI
    /// group. Taking "PXIe-5111", prepending "NI_" and replacing the hyphen gives "NI_PXIe_5111".
    /// The Weight is 0.13.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec5111DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec5111DisplayInfo),          
                      "NI_PXIe_5111",
                      SmallIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_16x16.xml",
                      PaletteIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_40x40.xml",
                      ParentCategory = typeof(PxiOscilloscopesPaletteCategory),
                      Weight = 0.13
    )]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_40x40.xml"
    )]
    [WithContextHelpMetadata("PXIe-5111", "Model")]
    [WithExampleIdentifierMetadata("{AA4CF9AB-1D4D-4CBF-BFF6-0209CFB58F02}")]
    public class JalmeTec5111DisplayInfo : ICatalogMetadataAddendum<JalmeTec5111CatalogItem>
    {

    }

    /// <summary>
    /// ParentCategory is written per class, so moving one module under a different palette category
    /// means changing only this argument, and the other fifteen stay under
    /// PxiOscilloscopesPaletteCategory. The Weight is 0.14.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec5113DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec5113DisplayInfo),          
                      "NI_PXIe_5113",
                      SmallIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_16x16.xml",
                      PaletteIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_40x40.xml",
                      ParentCategory = typeof(PxiOscilloscopesPaletteCategory),
                      Weight = 0.14
    )]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_40x40.xml"
    )]
    [WithContextHelpMetadata("PXIe-5113", "Model")]
    [WithExampleIdentifierMetadata("{AA4CF9AB-1D4D-4CBF-BFF6-0209CFB58F02}")]
    public class JalmeTec5113DisplayInfo : ICatalogMetadataAddendum<JalmeTec5113CatalogItem>
    {

    }

    /// <summary>
    /// The Weight is 0.15. The matching no-driver variant follows at 0.16, the same pattern as the
    /// 5105 pair at 0.1 and 0.11.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec5114DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec5114DisplayInfo),          
                      "NI_PXIe_5114",
                      SmallIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_16x16.xml",
                      PaletteIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_40x40.xml",
                      ParentCategory = typeof(PxiOscilloscopesPaletteCategory),
                      Weight = 0.15
    )]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_40x40.xml"
    )]
    [WithContextHelpMetadata("PXIe-5114", "Model")]
    [WithExampleIdentifierMetadata("{AA4CF9AB-1D4D-4CBF-BFF6-0209CFB58F02}")]
    public class JalmeTec5114DisplayInfo : ICatalogMetadataAddendum<JalmeTec5114CatalogItem>
    {

    }

    /// <summary>
    /// The identifier is the base class's "NI_PXIe_5114" plus "_No_Driver", and the help text is
    /// "PXIe-5114" plus " No Driver". The Weight is 0.16, one step after JalmeTec5114DisplayInfo.
    /// The class binds to its own JalmeTec5114NoDriverCatalogItem rather than sharing the base
    /// model's item type.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec5114NoDriverDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec5114NoDriverDisplayInfo),          
                      "NI_PXIe_5114_No_Driver",
                      SmallIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_16x16.xml",
                      PaletteIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_40x40.xml",
                      ParentCategory = typeof(PxiOscilloscopesPaletteCategory),
                      Weight = 0.16
    )]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_40x40.xml"
    )]
    [WithContextHelpMetadata("PXIe-5114 No Driver", "Model")]
    [WithExampleIdentifierMetadata("{AA4CF9AB-1D4D-4CBF-BFF6-0209CFB58F02}")]
    public class JalmeTec5114NoDriverDisplayInfo : ICatalogMetadataAddendum<JalmeTec5114NoDriverCatalogItem>
    {

    }

    /// <summary>
    /// The Weight is 0.17, with the no-driver variant following at 0.18. Like every other class
    /// here it uses the identical example identifier and the three identical icon paths.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec5122DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec5122DisplayInfo),          
                      "NI_PXIe_5122",
                      SmallIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_16x16.xml",
                      PaletteIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_40x40.xml",
                      ParentCategory = typeof(PxiOscilloscopesPaletteCategory),
                      Weight = 0.17
    )]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_40x40.xml"
    )]
    [WithContextHelpMetadata("PXIe-5122", "Model")]
    [WithExampleIdentifierMetadata("{AA4CF9AB-1D4D-4CBF-BFF6-0209CFB58F02}")]
    public class JalmeTec5122DisplayInfo : ICatalogMetadataAddendum<JalmeTec5122CatalogItem>
    {

    }

    /// <summary>
    /// This no-driver variant keeps the suffix rule, giving "NI_PXIe_5122_No_Driver" and "PXIe-5122
    /// No Driver". Its Weight is 0.18, placed directly after JalmeTec5122DisplayInfo at 0.17.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec5122NoDriverDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec5122NoDriverDisplayInfo),          
                      "NI_PXIe_5122_No_Driver",
                      SmallIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_16x16.xml",
                      PaletteIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_40x40.xml",
                      ParentCategory = typeof(PxiOscilloscopesPaletteCategory),
                      Weight = 0.18
    )]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_40x40.xml"
    )]
    [WithContextHelpMetadata("PXIe-5122 No Driver", "Model")]
    [WithExampleIdentifierMetadata("{AA4CF9AB-1D4D-4CBF-BFF6-0209CFB58F02}")]
    public class JalmeTec5122NoDriverDisplayInfo : ICatalogMetadataAddendum<JalmeTec5122NoDriverCatalogItem>
    {

    }

    /// <summary>
    /// The class and catalog item names join 5160 and 2CH with no separator, as JalmeTec51602CH.
    /// The strings keep them apart, as "NI_PXIe_5160_2CH" and "PXIe-5160 2CH". Searching for the
    /// type by its model number alone will therefore not match "5160_2CH". The Weight is 0.19.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec51602CHDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec51602CHDisplayInfo),          
                      "NI_PXIe_5160_2CH",
                      SmallIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_16x16.xml",
                      PaletteIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_40x40.xml",
                      ParentCategory = typeof(PxiOscilloscopesPaletteCategory),
                      Weight = 0.19
    )]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_40x40.xml"
    )]
    [WithContextHelpMetadata("PXIe-5160 2CH", "Model")]
    [WithExampleIdentifierMetadata("{AA4CF9AB-1D4D-4CBF-BFF6-0209CFB58F02}")]
    public class JalmeTec51602CHDisplayInfo : ICatalogMetadataAddendum<JalmeTec51602CHCatalogItem>
    {

    }

    /// <summary>
    /// At 0.2 this is the highest Weight in the file. A module appended after it would take 0.21 to
    /// continue the 0.01 sequence. Its strings combine both rules above: the "_2CH" part followed
    /// by the "_No_Driver" suffix, and " 2CH" followed by " No Driver" in the help text.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec51602CHNoDriverDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec51602CHNoDriverDisplayInfo),          
                      "NI_PXIe_5160_2CH_No_Driver",
                      SmallIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_16x16.xml",
                      PaletteIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_40x40.xml",
                      ParentCategory = typeof(PxiOscilloscopesPaletteCategory),
                      Weight = 0.2
    )]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_40x40.xml"
    )]
    [WithContextHelpMetadata("PXIe-5160 2CH No Driver", "Model")]
    [WithExampleIdentifierMetadata("{AA4CF9AB-1D4D-4CBF-BFF6-0209CFB58F02}")]
    public class JalmeTec51602CHNoDriverDisplayInfo : ICatalogMetadataAddendum<JalmeTec51602CHNoDriverCatalogItem>
    {

    }

    #endregion
}
