/*
 * Registers one palette category and thirteen catalog display entries, all written as attributes
 * on classes that have no members of their own apart from the category's Name. The category class
 * is the parent that every entry names through ParentCategory. Each entry class is tied to exactly
 * one catalog item type through the generic argument of ICatalogMetadataAddendum. Every entry uses
 * the same three image files and differs from the others only in its class name, its palette text
 * key, its weight and its context-help key, so changes here mean editing attribute arguments.
 */
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.DrateMex.SystemDesigner.SystemDiagram
{
    /// <summary>
    /// The category passes its own type to WithPaletteDisplayInfoMetadata, and its text key "FGens"
    /// matches the local part of Name below. It sets only a PaletteIconPath, not the SmallIconPath
    /// that each entry sets. Its Weight of 0.0 sits on the category itself, while the entries that
    /// name it as parent carry their own weights, from 0.0 up to 0.12.
    /// </summary>
    [ExportPaletteCategory(typeof(DrateMexFGensPaletteCategory))]
    [WithPaletteDisplayInfoMetadata(
        typeof(DrateMexFGensPaletteCategory), "FGens",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml",
        Weight = 0.0)]
    public class DrateMexFGensPaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// Name is static readonly rather than const because XName is a reference type built at
        /// type initialization. XName.Get atomizes names, so any other XName with the same local
        /// name "FGens" and the same namespace string is the same instance. That lets code compare
        /// against Name with == without matching the strings by hand.
        /// </summary>
        public static readonly XName Name = XName.Get("FGens", "http://www.ni.com/DrateMex.SystemDesigner/SystemModel");
    }

    /// <summary>
    /// Each entry must pass its own class to both AddMetadataToCatalog and
    /// WithPaletteDisplayInfoMetadata. A block copied without renaming those typeof arguments
    /// attaches its attributes to the wrong class. Here the small, palette and search icons all use
    /// the 40x40 palette image, the parts view uses the 32x32 image and the icon view uses the
    /// generic icon-view image. These are the same file names that NineGridImages holds as relative
    /// constants, written here as full pack URIs. Weight 0.0 is the lowest among the entries.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPXI5402DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(NIPXI5402DisplayInfo), "NIPXI5402", 
        SmallIconPath = "pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml", 
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml", 
        ParentCategory = typeof(DrateMexFGensPaletteCategory), 
        Weight = 0.0)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml")]
    [MetaDiagram.SourceModel.WithContextHelpMetadata("PXI-5402", "Model")]
    public class NIPXI5402DisplayInfo : ICatalogMetadataAddendum<SystemModel.NIPXI5402CatalogItem>
    {
    }

    /// <summary>
    /// This block matches the one above except for five things: the class name, the text key
    /// "NIPXI5406", the catalog item type, Weight 0.01 and the help key "PXI-5406". Adding a model
    /// by copying a block means changing all five together. The compiler checks only the type
    /// names, not whether the strings match them.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPXI5406DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(NIPXI5406DisplayInfo), "NIPXI5406", 
        SmallIconPath = "pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml", 
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml", 
        ParentCategory = typeof(DrateMexFGensPaletteCategory), 
        Weight = 0.01)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml")]
    [MetaDiagram.SourceModel.WithContextHelpMetadata("PXI-5406", "Model")]
    public class NIPXI5406DisplayInfo : ICatalogMetadataAddendum<SystemModel.NIPXI5406CatalogItem>
    {
    }

    /// <summary>
    /// Weight is 0.02, one step of 0.01 after NIPXI5406. The help key is a separate literal,
    /// "PXI-5412", and is not derived from the class name. The five NIPXI entries use the "PXI-"
    /// prefix, while every JalmeTec entry uses "PXIe-", so a new entry's prefix has to be chosen by
    /// hand.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPXI5412DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(NIPXI5412DisplayInfo), "NIPXI5412", 
        SmallIconPath = "pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml", 
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml", 
        ParentCategory = typeof(DrateMexFGensPaletteCategory), 
        Weight = 0.02)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml")]
    [MetaDiagram.SourceModel.WithContextHelpMetadata("PXI-5412", "Model")]
    public class NIPXI5412DisplayInfo : ICatalogMetadataAddendum<SystemModel.NIPXI5412CatalogItem>
    {
    }

    /// <summary>
    /// Weights follow the order of the blocks in this file, not the model numbers. NIPXI5441 takes
    /// 0.03, and NIPXI5404, declared next, takes 0.04, even though 5404 is the lower number. Moving
    /// a block without changing its Weight leaves its value where it was.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPXI5441DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(NIPXI5441DisplayInfo), "NIPXI5441", 
        SmallIconPath = "pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml", 
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml", 
        ParentCategory = typeof(DrateMexFGensPaletteCategory), 
        Weight = 0.03)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml")]
    [MetaDiagram.SourceModel.WithContextHelpMetadata("PXI-5441", "Model")]
    public class NIPXI5441DisplayInfo : ICatalogMetadataAddendum<SystemModel.NIPXI5441CatalogItem>
    {
    }

    /// <summary>
    /// This is the last NIPXI entry, at Weight 0.04. The JalmeTec5450 block that follows continues
    /// at 0.05 with no gap, so the weights stay one unbroken run of 0.01 steps across both groups
    /// of models.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPXI5404DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(NIPXI5404DisplayInfo), "NIPXI5404", 
        SmallIconPath = "pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml", 
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml", 
        ParentCategory = typeof(DrateMexFGensPaletteCategory), 
        Weight = 0.04)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml")]
    [MetaDiagram.SourceModel.WithContextHelpMetadata("PXI-5404", "Model")]
    public class NIPXI5404DisplayInfo : ICatalogMetadataAddendum<SystemModel.NIPXI5404CatalogItem>
    {
    }

    /// <summary>
    /// The pack URI names the component assembly NationalInstruments.DrateMex.SystemDesigner.
    /// Renaming that assembly breaks every icon path in this file.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec5450DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(JalmeTec5450DisplayInfo), "JalmeTec5450", 
        SmallIconPath = "pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml", 
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml", 
        ParentCategory = typeof(DrateMexFGensPaletteCategory), 
        Weight = 0.05)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml")]
    [MetaDiagram.SourceModel.WithContextHelpMetadata("PXIe-5450", "Model")]
    public class JalmeTec5450DisplayInfo : ICatalogMetadataAddendum<SystemModel.JalmeTec5450CatalogItem>
    {
    }

    /// <summary>
    /// The text key "JalmeTec5451" keeps the same form as the class name minus "DisplayInfo", and
    /// the catalog item name minus "CatalogItem". The help key "PXIe-5451" is instead the model
    /// number with the PXIe prefix. Weight is 0.06.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec5451DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(JalmeTec5451DisplayInfo), "JalmeTec5451", 
        SmallIconPath = "pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml", 
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml", 
        ParentCategory = typeof(DrateMexFGensPaletteCategory), 
        Weight = 0.06)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml")]
    [MetaDiagram.SourceModel.WithContextHelpMetadata("PXIe-5451", "Model")]
    public class JalmeTec5451DisplayInfo : ICatalogMetadataAddendum<SystemModel.JalmeTec5451CatalogItem>
    {
    }

    /// <summary>
    /// The _1CH and _2CH variants have separate classes, text keys and catalog item types. Both
    /// carry the same help key, "PXIe-5433", because that string has no channel suffix. Weight is
    /// 0.07, one step below the _2CH variant.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec5433_1CHDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(JalmeTec5433_1CHDisplayInfo), "JalmeTec5433_1CH", 
        SmallIconPath = "pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml", 
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml", 
        ParentCategory = typeof(DrateMexFGensPaletteCategory), 
        Weight = 0.07)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml")]
    [MetaDiagram.SourceModel.WithContextHelpMetadata("PXIe-5433", "Model")]
    public class JalmeTec5433_1CHDisplayInfo : ICatalogMetadataAddendum<SystemModel.JalmeTec5433_1CHCatalogItem>
    {
    }

    /// <summary>
    /// The "_2CH" suffix appears in four places: the class name, both typeof arguments, the text
    /// key and the catalog item type. All four must agree for this entry to line up with
    /// JalmeTec5433_2CHCatalogItem. Weight is 0.08.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec5433_2CHDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(JalmeTec5433_2CHDisplayInfo), "JalmeTec5433_2CH", 
        SmallIconPath = "pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml", 
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml", 
        ParentCategory = typeof(DrateMexFGensPaletteCategory), 
        Weight = 0.08)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml")]
    [MetaDiagram.SourceModel.WithContextHelpMetadata("PXIe-5433", "Model")]
    public class JalmeTec5433_2CHDisplayInfo : ICatalogMetadataAddendum<SystemModel.JalmeTec5433_2CHCatalogItem>
    {
    }

    /// <summary>
    /// This is the 1CH variant of the 5423 pair, at Weight 0.09. It shares the help key "PXIe-5423"
    /// with the 2CH block below, following the same pattern as the 5433 pair.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec5423_1CHDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(JalmeTec5423_1CHDisplayInfo), "JalmeTec5423_1CH", 
        SmallIconPath = "pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml", 
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml", 
        ParentCategory = typeof(DrateMexFGensPaletteCategory), 
        Weight = 0.09)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml")]
    [MetaDiagram.SourceModel.WithContextHelpMetadata("PXIe-5423", "Model")]
    public class JalmeTec5423_1CHDisplayInfo : ICatalogMetadataAddendum<SystemModel.JalmeTec5423_1CHCatalogItem>
    {
    }

    /// <summary>
    /// Weight is written 0.1 rather than 0.10; both are the same double, so the 0.01 step from 0.09
    /// holds. The help key "PXIe-5423" repeats the one on JalmeTec5423_1CHDisplayInfo.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec5423_2CHDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(JalmeTec5423_2CHDisplayInfo), "JalmeTec5423_2CH", 
        SmallIconPath = "pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml", 
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml", 
        ParentCategory = typeof(DrateMexFGensPaletteCategory), 
        Weight = 0.1)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml")]
    [MetaDiagram.SourceModel.WithContextHelpMetadata("PXIe-5423", "Model")]
    public class JalmeTec5423_2CHDisplayInfo : ICatalogMetadataAddendum<SystemModel.JalmeTec5423_2CHCatalogItem>
    {
    }

    /// <summary>
    /// The text key "JalmeTec5413_1CH" must match a property in LocalizedStrings, or the palette has
    /// no display name to show for this model.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec5413_1CHDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(JalmeTec5413_1CHDisplayInfo), "JalmeTec5413_1CH", 
        SmallIconPath = "pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml", 
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml", 
        ParentCategory = typeof(DrateMexFGensPaletteCategory), 
        Weight = 0.11)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml")]
    [MetaDiagram.SourceModel.WithContextHelpMetadata("PXIe-5413", "Model")]
    public class JalmeTec5413_1CHDisplayInfo : ICatalogMetadataAddendum<SystemModel.JalmeTec5413_1CHCatalogItem>
    {
    }

    /// <summary>
    /// Weight 0.12 is the highest in the file, so an entry appended after this block would take
    /// 0.13 to keep the step pattern. The help key "PXIe-5413" is shared with
    /// JalmeTec5413_1CHDisplayInfo, while the text key keeps the _2CH suffix.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec5413_2CHDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(JalmeTec5413_2CHDisplayInfo), "JalmeTec5413_2CH", 
        SmallIconPath = "pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml", 
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml", 
        ParentCategory = typeof(DrateMexFGensPaletteCategory), 
        Weight = 0.12)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DrateMex.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml")]
    [MetaDiagram.SourceModel.WithContextHelpMetadata("PXIe-5413", "Model")]
    public class JalmeTec5413_2CHDisplayInfo : ICatalogMetadataAddendum<SystemModel.JalmeTec5413_2CHCatalogItem>
    {
    }
}
