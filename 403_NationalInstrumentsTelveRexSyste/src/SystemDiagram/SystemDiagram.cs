/*
 * Attaches catalog metadata to a series of oscilloscope models, one empty class per model, with
 * every value supplied through attributes. Each class implements ICatalogMetadataAddendum for one
 * catalog item type and names itself in AddMetadataToCatalog and WithPaletteDisplayInfoMetadata.
 * The class therefore only serves as a key that ties a palette name, icon paths, a palette
 * category, an ordering weight and a context-help topic to that item. No class has members, state
 * or methods. The icon locations are WPF pack URIs, in which the text before ";component/" names
 * the assembly that holds the resource.
 */
using NationalInstruments.TelveRex.SystemDesigner.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.TelveRex.SystemDesigner.SystemDiagram
{
    #region NIPXI5114

    /// <summary>
    /// Each display-info class carries all of its data in its attributes and has an empty body.
    /// AddMetadataToCatalog names this same class, and the generic argument of
    /// ICatalogMetadataAddendum names the catalog item it describes. If a class is renamed, the
    /// typeof in both attributes must change with it, or the metadata will be attached under the
    /// old type. Weights run from .11 to .28 in steps of .01 across this file, and that sequence
    /// sets each model's place in the oscilloscope palette. A new model placed at the end would
    /// take .29. One placed between two models needs a value that lies strictly between their
    /// weights, so that no two entries tie. The pack URIs use two assembly names,
    /// NationalInstruments.TelveRexSystemDesigner for the palette and search icons and
    /// NationalInstruments.TelveRex.SystemDesigner for the parts-view and icon-view images. An
    /// image that is moved must be updated under whichever name its own URI uses.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPXI5114DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPXI5114DisplayInfo), "NIPXI5114",
        SmallIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
        ParentCategory = typeof(TelveRexOscilloscopesPaletteCategory),
        Weight = .11)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml")]
    [WithContextHelpMetadata("PXI-5114", "Model")]
    public class NIPXI5114DisplayInfo : ICatalogMetadataAddendum<NIPXI5114CatalogItem>
    {

    }

    #endregion NIPXI5114

    #region NIPXI5122

    /// <summary>
    /// This entry matches the 5114 entry in every icon path and in its parent category. Only the
    /// class name, the palette name string, the weight and the help id differ, and the same is true
    /// of every entry below. A change to a shared icon must therefore be repeated in all eighteen
    /// attribute blocks, which carry three separate Palette_Voltage40x40 references and two
    /// generic-image references each.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPXI5122DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPXI5122DisplayInfo), "NIPXI5122",
        SmallIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
        ParentCategory = typeof(TelveRexOscilloscopesPaletteCategory),
        Weight = .12)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml")]
    [WithContextHelpMetadata("PXI-5122", "Model")]
    public class NIPXI5122DisplayInfo : ICatalogMetadataAddendum<NIPXI5122CatalogItem>
    {

    }

    #endregion NIPXI5122

    #region NIPXI5124

    /// <summary>
    /// The palette name string is the class name without its DisplayInfo suffix, here NIPXI5124,
    /// and every entry in this namespace follows that pattern. A new model that keeps the pattern
    /// has palette names that can be read straight off the class names.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPXI5124DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPXI5124DisplayInfo), "NIPXI5124",
        SmallIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
        ParentCategory = typeof(TelveRexOscilloscopesPaletteCategory),
        Weight = .13)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml")]
    [WithContextHelpMetadata("PXI-5124", "Model")]
    public class NIPXI5124DisplayInfo : ICatalogMetadataAddendum<NIPXI5124CatalogItem>
    {

    }

    #endregion NIPXI5124

    #region NIPXI5142

    /// <summary>
    /// The help topic id is written PXI-5142, with a hyphen and no NI prefix, while the palette
    /// name is NIPXI5142. The two strings are passed to separate attributes, so changing one leaves
    /// the other as it was.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPXI5142DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPXI5142DisplayInfo), "NIPXI5142",
        SmallIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
        ParentCategory = typeof(TelveRexOscilloscopesPaletteCategory),
        Weight = .14)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml")]
    [WithContextHelpMetadata("PXI-5142", "Model")]
    public class NIPXI5142DisplayInfo : ICatalogMetadataAddendum<NIPXI5142CatalogItem>
    {

    }

    #endregion NIPXI5142

    #region NIPXI5152

    /// <summary>
    /// Weights are double literals. Between this entry's .15 and its neighbours .14 and .16 there
    /// is room for a value such as .155. A value written as .150 would tie with this one, because
    /// trailing zeros do not change a double literal.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPXI5152DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPXI5152DisplayInfo), "NIPXI5152",
        SmallIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
        ParentCategory = typeof(TelveRexOscilloscopesPaletteCategory),
        Weight = .15)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml")]
    [WithContextHelpMetadata("PXI-5152", "Model")]
    public class NIPXI5152DisplayInfo : ICatalogMetadataAddendum<NIPXI5152CatalogItem>
    {

    }

    #endregion NIPXI5152

    #region NIPXI5153

    /// <summary>
    /// The 5152, 5153 and 5154 entries sit at .15, .16 and .17, in the same order as their model
    /// numbers. Within each series here, weights rise as model numbers rise: 5114 through 5922 for
    /// the NIPXI classes, and 5105 through 5162 for the other prefix.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPXI5153DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPXI5153DisplayInfo), "NIPXI5153",
        SmallIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
        ParentCategory = typeof(TelveRexOscilloscopesPaletteCategory),
        Weight = .16)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml")]
    [WithContextHelpMetadata("PXI-5153", "Model")]
    public class NIPXI5153DisplayInfo : ICatalogMetadataAddendum<NIPXI5153CatalogItem>
    {

    }

    #endregion NIPXI5153

    #region NIPXI5154

    /// <summary>
    /// WithContextHelpMetadata takes the topic id first and the fixed string Model second. Every
    /// entry passes Model, so only the first argument varies from one model to the next.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPXI5154DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPXI5154DisplayInfo), "NIPXI5154",
        SmallIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
        ParentCategory = typeof(TelveRexOscilloscopesPaletteCategory),
        Weight = .17)]    
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml")]
    [WithContextHelpMetadata("PXI-5154", "Model")]
    public class NIPXI5154DisplayInfo : ICatalogMetadataAddendum<NIPXI5154CatalogItem>
    {

    }

    #endregion NIPXI5154

    #region NIPXI5922

    /// <summary>
    /// At .18 this is the last entry whose help id has the PXI- form. The next entry, JalmeTec5105
    /// at .19, is the first whose help id uses PXIe-. The step from .18 to .19 is therefore also
    /// the point where one id form gives way to the other.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPXI5922DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPXI5922DisplayInfo), "NIPXI5922", 
        SmallIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
        ParentCategory = typeof(TelveRexOscilloscopesPaletteCategory),
        Weight = .18)]    
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml")]
    [WithContextHelpMetadata("PXI-5922", "Model")]
    public class NIPXI5922DisplayInfo : ICatalogMetadataAddendum<NIPXI5922CatalogItem>
    {

    }

    #endregion NIPXI5922

    #region JalmeTec5105

    /// <summary>
    /// The class and palette names here carry one prefix, while the help id PXIe-5105 uses the
    /// PXIe- form. Every entry from here to the end follows the same split, so a new model in this
    /// series would pass a PXIe- id to WithContextHelpMetadata.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec5105DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec5105DisplayInfo), "JalmeTec5105", 
        SmallIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
        ParentCategory = typeof(TelveRexOscilloscopesPaletteCategory),
        Weight = .19)]    
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml")]
    [WithContextHelpMetadata("PXIe-5105", "Model")]
    public class JalmeTec5105DisplayInfo : ICatalogMetadataAddendum<JalmeTec5105CatalogItem>
    {

    }

    #endregion JalmeTec5105

    #region JalmeTec5110
    
    /// <summary>
    /// The weight of .20 follows the 5105. The region is labelled JalmeTec5110, but the class and
    /// palette name are JalmeTec5110, and the attributes use the class name.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec5110DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec5110DisplayInfo), "JalmeTec5110", 
        SmallIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
        ParentCategory = typeof(TelveRexOscilloscopesPaletteCategory),
        Weight = .20)]    
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml")]
    [WithContextHelpMetadata("PXIe-5110", "Model")]
    public class JalmeTec5110DisplayInfo : ICatalogMetadataAddendum<JalmeTec5110CatalogItem>
    {

    }

    #endregion JalmeTec5110

    #region JalmeTec5111

    /// <summary>
    /// Weight .21 sits between the 5110 at .20 and the 5113 at .22. A model numbered between 5111
    /// and 5113 and added in number order would need a weight such as .215. Moving each later entry
    /// up by .01 instead would mean editing every attribute block after this one.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec5111DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec5111DisplayInfo), "JalmeTec5111", 
        SmallIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
        ParentCategory = typeof(TelveRexOscilloscopesPaletteCategory),
        Weight = .21)]    
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml")]
    [WithContextHelpMetadata("PXIe-5111", "Model")]
    public class JalmeTec5111DisplayInfo : ICatalogMetadataAddendum<JalmeTec5111CatalogItem>
    {

    }

    #endregion JalmeTec5111

    #region JalmeTec5113

    /// <summary>
    /// The generic argument JalmeTec5113CatalogItem is the only link between this metadata and a
    /// catalog item. None of the attributes repeats the item type, since they name only the
    /// display-info class. It must therefore name the item for the same model as the strings above.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec5113DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec5113DisplayInfo), "JalmeTec5113", 
        SmallIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
        ParentCategory = typeof(TelveRexOscilloscopesPaletteCategory),
        Weight = .22)]  
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml")]
    [WithContextHelpMetadata("PXIe-5113", "Model")]
    public class JalmeTec5113DisplayInfo : ICatalogMetadataAddendum<JalmeTec5113CatalogItem>
    {

    }

    #endregion JalmeTec5113

    #region JalmeTec5114

    /// <summary>
    /// This class and NIPXI5114DisplayInfo share the model number 5114. They differ in class name,
    /// palette name and help id (PXIe-5114 here, PXI-5114 there), so the two entries stay distinct.
    /// Reusing the other palette name string here would give two palette entries the same name.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec5114DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec5114DisplayInfo), "JalmeTec5114", 
        SmallIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
        ParentCategory = typeof(TelveRexOscilloscopesPaletteCategory),
        Weight = .23)]    
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml")]
    [WithContextHelpMetadata("PXIe-5114", "Model")]
    public class JalmeTec5114DisplayInfo : ICatalogMetadataAddendum<JalmeTec5114CatalogItem>
    {

    }

    #endregion JalmeTec5114

    #region JalmeTec5122

    /// <summary>
    /// Weight .24 closes the run of regions in this series that each hold one class. The 5160 and
    /// 5162 regions that follow each hold two classes, with consecutive weights from .25 to .28.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec5122DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec5122DisplayInfo), "JalmeTec5122",
        SmallIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
        ParentCategory = typeof(TelveRexOscilloscopesPaletteCategory),
        Weight = .24)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml")]
    [WithContextHelpMetadata("PXIe-5122", "Model")]
    public class JalmeTec5122DisplayInfo : ICatalogMetadataAddendum<JalmeTec5122CatalogItem>
    {

    }

    #endregion JalmeTec5122

    #region JalmeTec5160

    /// <summary>
    /// The 2CH and 4CH classes for the same model sit in one region with consecutive weights, .25
    /// and .26, which orders them next to each other with the 2CH variant first. Both pass
    /// PXIe-5160 to WithContextHelpMetadata, so the two palette entries lead to one help topic.
    /// Their palette names, JalmeTec5160_2CH and JalmeTec5160_4CH, still differ.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec5160_2CHDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec5160_2CHDisplayInfo), "JalmeTec5160_2CH", 
        SmallIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
        ParentCategory = typeof(TelveRexOscilloscopesPaletteCategory),
        Weight = .25)]   
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml")]
    [WithContextHelpMetadata("PXIe-5160", "Model")]
    public class JalmeTec5160_2CHDisplayInfo : ICatalogMetadataAddendum<JalmeTec5160_2CHCatalogItem>
    {

    }

    /// <summary>
    /// Apart from the _4CH suffix and the weight of .26, this block is the same as the 2CH block
    /// above. The suffix appears in the class name, the palette name and the catalog item type, and
    /// it must be kept in all three. If it is dropped from the generic argument, this metadata is
    /// attached to the 2CH item. If it is dropped from the palette name, the two entries share a
    /// name.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec5160_4CHDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec5160_4CHDisplayInfo), "JalmeTec5160_4CH", 
        SmallIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
        ParentCategory = typeof(TelveRexOscilloscopesPaletteCategory),
        Weight = .26)]  
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml")]
    [WithContextHelpMetadata("PXIe-5160", "Model")]
    public class JalmeTec5160_4CHDisplayInfo : ICatalogMetadataAddendum<JalmeTec5160_4CHCatalogItem>
    {

    }

    #endregion JalmeTec5160

    #region JalmeTec5162

    /// <summary>
    /// The 5162 pair repeats the pattern of the 5160 pair, with weights .27 and .28 and the shared
    /// help id PXIe-5162. A third variant placed between the 2CH and 4CH entries would need a
    /// weight such as .275, so that it sorts after .27 and before .28 without ties.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec5162_2CHDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec5162_2CHDisplayInfo), "JalmeTec5162_2CH", 
        SmallIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
        ParentCategory = typeof(TelveRexOscilloscopesPaletteCategory),
        Weight = .27)]   
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml")]
    [WithContextHelpMetadata("PXIe-5162", "Model")]
    public class JalmeTec5162_2CHDisplayInfo : ICatalogMetadataAddendum<JalmeTec5162_2CHCatalogItem>
    {

    }

    /// <summary>
    /// Weight .28 is the largest value here, so this entry is ordered after all the other models.
    /// It and the 2CH class above each name their own catalog item type,
    /// JalmeTec5162_4CHCatalogItem here. Each of the pair receives only the metadata declared on
    /// its own class, even though both share the help id PXIe-5162.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec5162_4CHDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec5162_4CHDisplayInfo), "JalmeTec5162_4CH", 
        SmallIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
        ParentCategory = typeof(TelveRexOscilloscopesPaletteCategory),
        Weight = .28)]    
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.TelveRexSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml")]
    [WithContextHelpMetadata("PXIe-5162", "Model")]
    public class JalmeTec5162_4CHDisplayInfo : ICatalogMetadataAddendum<JalmeTec5162_4CHCatalogItem>
    {

    }


    #endregion JalmeTec5162

}
