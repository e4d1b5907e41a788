/*
 * Attaches palette, icon and context help metadata to DC power module catalog items using
 * attributes alone. Each class is an empty marker that implements ICatalogMetadataAddendum for one
 * catalog item type, and both AddMetadataToCatalog and WithPaletteDisplayInfoMetadata name that
 * same marker so the metadata reaches the matching item. All ten entries share one set of pack URI
 * icon resources at 16, 24 and 40 pixel sizes. They differ only in palette id string, parent
 * category, Weight and help key. Each is placed under either the source measurement units category
 * or the power supplies and loads category.
 */
using NationalInstruments.DCPower.SystemDesign.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SourceModel.UserInterface;

namespace NationalInstruments.DCPower.SystemDesign.SystemDiagram
{
    /// <summary>
    /// Adds palette, icon and context help metadata to the JalmeTec4145 catalog item. The type passed
    /// to AddMetadataToCatalog and WithPaletteDisplayInfoMetadata must be this class, or the
    /// metadata lands on another item.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec4145DisplayInfo))]  // Must be paired with JalmeTec4145DisplayInfo as a pair.
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec4145DisplayInfo), "NI_PXIe_4145",
        SmallIconPath = @"pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_16x16.xml",
        PaletteIconPath = @"pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml",
        ParentCategory = typeof(PxiSourceMeasurementUnitsPaletteCategory),
        Weight = 0.16
    )]
    [WithDiagramIconsMetadata(
        SearchIconPath = @"pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml",
        PartsViewIconPath = @"pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_24x24.xml",
        IconViewIconPath = @"pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml")]
    [WithContextHelpMetadata("PXIe-4145", "Model")]
    public class JalmeTec4145DisplayInfo : ICatalogMetadataAddendum<JalmeTec4145CatalogItem>
    {
    }

    /// <summary>
    /// This is the first of two entries under the power supplies and loads category, the other
    /// being 4154. Its Weight of 0.165 sits between the 0.16 of the 4145 entry and the 0.17 of the
    /// 4154 entry, so the weights stay distinct and rise in declaration order through the file.
    /// Copying this block for a new model means changing the type in three places: both attribute
    /// type arguments and the class name. The generic catalog item argument, the palette id, the
    /// help key and the Weight must change as well.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec4151DisplayInfo))]  // Must be paired with JalmeTec4151DisplayInfo as a pair.
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec4151DisplayInfo), "NI_PXIe_4151",
        SmallIconPath = @"pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_16x16.xml",
        PaletteIconPath = @"pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml",
        ParentCategory = typeof(PxiPowerSuppliesAndLoadsPaletteCategory),
        Weight = 0.165
    )]
    [WithDiagramIconsMetadata(
        SearchIconPath = @"pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml",
        PartsViewIconPath = @"pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_24x24.xml",
        IconViewIconPath = @"pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml")]
    [WithContextHelpMetadata("PXIe-4151", "Model")]
    public class JalmeTec4151DisplayInfo : ICatalogMetadataAddendum<JalmeTec4151CatalogItem>
    {
    }

    /// <summary>
    /// This is the second entry under the power supplies and loads category, with a Weight of 0.17
    /// just above the 4151 entry's 0.165. The small icon uses the 16x16 resource, the parts view
    /// uses 24x24, and the palette, search and icon views use 40x40. Every pack URI names the
    /// Plugin assembly and a path under Resources/NineGridImages. Renaming that assembly or moving
    /// those files therefore breaks every entry in this file at once.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec4154DisplayInfo))]  // Must be paired with JalmeTec4154DisplayInfo as a pair.
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec4154DisplayInfo), "NI_PXIe_4154",
        SmallIconPath = @"pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_16x16.xml",
        PaletteIconPath = @"pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml",
        ParentCategory = typeof(PxiPowerSuppliesAndLoadsPaletteCategory),
        Weight = 0.17
    )]
    [WithDiagramIconsMetadata(
        SearchIconPath = @"pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml",
        PartsViewIconPath = @"pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_24x24.xml",
        IconViewIconPath = @"pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml")]
    [WithContextHelpMetadata("PXIe-4154", "Model")]
    public class JalmeTec4154DisplayInfo : ICatalogMetadataAddendum<JalmeTec4154CatalogItem>
    {
    }

    /// <summary>
    /// This entry returns to the source measurement units category with a Weight of 0.18. Its
    /// palette id and help key carry the plain 4162 model. The 10pA variant further down has its
    /// own class, catalog item, id suffix and parenthesised help key, so the two are separate
    /// catalog entries rather than one entry with an option.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec4162DisplayInfo))]  // Must be paired with JalmeTec4162DisplayInfo as a pair.
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec4162DisplayInfo), "NI_PXIe_4162",
        SmallIconPath = @"pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_16x16.xml",
        PaletteIconPath = @"pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml",
        ParentCategory = typeof(PxiSourceMeasurementUnitsPaletteCategory),
        Weight = 0.18
    )]
    [WithDiagramIconsMetadata(
        SearchIconPath = @"pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml",
        PartsViewIconPath = @"pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_24x24.xml",
        IconViewIconPath = @"pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml")]
    [WithContextHelpMetadata("PXIe-4162", "Model")]
    public class JalmeTec4162DisplayInfo : ICatalogMetadataAddendum<JalmeTec4162CatalogItem>
    {
    }

    /// <summary>
    /// This source measurement units entry has a Weight of 0.19. The first argument to
    /// WithContextHelpMetadata is the model string written with a dash. The second argument, Model,
    /// is the same for every entry in this file.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec4163DisplayInfo))]  // Must be paired with JalmeTec4163DisplayInfo as a pair.
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec4163DisplayInfo), "NI_PXIe_4163",
        SmallIconPath = @"pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_16x16.xml",
        PaletteIconPath = @"pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml",
        ParentCategory = typeof(PxiSourceMeasurementUnitsPaletteCategory),
        Weight = 0.19
    )]
    [WithDiagramIconsMetadata(
        SearchIconPath = @"pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml",
        PartsViewIconPath = @"pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_24x24.xml",
        IconViewIconPath = @"pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml")]
    [WithContextHelpMetadata("PXIe-4163", "Model")]
    public class JalmeTec4163DisplayInfo : ICatalogMetadataAddendum<JalmeTec4163CatalogItem>
    {
    }

    /// <summary>
    /// A Weight of 0.195 leaves room below the 500kHz variant's 0.197, so the base model and its
    /// variant get adjacent but distinct weights. A new entry placed between them would need a
    /// value strictly inside that 0.002 gap to keep the weights rising in declaration order.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec4190DisplayInfo))]  // Must be paired with JalmeTec4190DisplayInfo as a pair.
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec4190DisplayInfo), "NI_PXIe_4190",
        SmallIconPath = @"pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_16x16.xml",
        PaletteIconPath = @"pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml",
        ParentCategory = typeof(PxiSourceMeasurementUnitsPaletteCategory),
        Weight = 0.195
    )]
    [WithDiagramIconsMetadata(
        SearchIconPath = @"pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml",
        PartsViewIconPath = @"pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_24x24.xml",
        IconViewIconPath = @"pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml")]
    [WithContextHelpMetadata("PXIe-4190", "Model")]
    public class JalmeTec4190DisplayInfo : ICatalogMetadataAddendum<JalmeTec4190CatalogItem>
    {
    }

    /// <summary>
    /// This is the 500kHz variant of the 4190 entry, with its own catalog item type. The palette id
    /// adds the suffix after an underscore, while the help key adds it in parentheses. Because the
    /// two strings are built differently, each must be edited by hand.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec4190500kHzDisplayInfo))]  // Must be paired with JalmeTec4190500kHzDisplayInfo as a pair.
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec4190500kHzDisplayInfo), "NI_PXIe_4190_500kHz",
        SmallIconPath = @"pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_16x16.xml",
        PaletteIconPath = @"pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml",
        ParentCategory = typeof(PxiSourceMeasurementUnitsPaletteCategory),
        Weight = 0.197
    )]
    [WithDiagramIconsMetadata(
        SearchIconPath = @"pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml",
        PartsViewIconPath = @"pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_24x24.xml",
        IconViewIconPath = @"pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml")]
    [WithContextHelpMetadata("PXIe-4190 (500kHz)", "Model")]
    public class JalmeTec4190500kHzDisplayInfo : ICatalogMetadataAddendum<JalmeTec4190500kHzCatalogItem>
    {
    }

    /// <summary>
    /// A Weight of 0.2 places this entry after both 4190 entries even though its model number is
    /// lower. The weights in this file therefore follow declaration order, not model number. A new
    /// model inserted by number would still need a Weight chosen against its neighbours here.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec4147DisplayInfo))]  // Must be paired with JalmeTec4147DisplayInfo as a pair.
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec4147DisplayInfo), "NI_PXIe_4147",
        SmallIconPath = @"pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_16x16.xml",
        PaletteIconPath = @"pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml",
        ParentCategory = typeof(PxiSourceMeasurementUnitsPaletteCategory),
        Weight = 0.2
    )]
    [WithDiagramIconsMetadata(
        SearchIconPath = @"pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml",
        PartsViewIconPath = @"pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_24x24.xml",
        IconViewIconPath = @"pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml")]
    [WithContextHelpMetadata("PXIe-4147", "Model")]
    public class JalmeTec4147DisplayInfo : ICatalogMetadataAddendum<JalmeTec4147CatalogItem>
    {
    }

    /// <summary>
    /// This is the 10pA variant of the 4162 entry, with a Weight of 0.21, above every base model in
    /// the source measurement units category. Its icons and category match the base 4162 entry.
    /// Only the type names, palette id, help key and Weight tell the two apart.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec416210pADisplayInfo))]  // Must be paired with JalmeTec416210pADisplayInfo as a pair.
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec416210pADisplayInfo), "NI_PXIe_4162_10pA",
        SmallIconPath = @"pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_16x16.xml",
        PaletteIconPath = @"pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml",
        ParentCategory = typeof(PxiSourceMeasurementUnitsPaletteCategory),
        Weight = 0.21
    )]
    [WithDiagramIconsMetadata(
        SearchIconPath = @"pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml",
        PartsViewIconPath = @"pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_24x24.xml",
        IconViewIconPath = @"pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml")]
    [WithContextHelpMetadata("PXIe-4162 (10pA)", "Model")]
    public class JalmeTec416210pADisplayInfo : ICatalogMetadataAddendum<JalmeTec416210pACatalogItem>
    {
    }


    /// <summary>
    /// This last entry carries the highest Weight in the file, 0.22. Like every class here it has
    /// no members, so everything the catalog receives for this item is in its attributes.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec416310pADisplayInfo))]  // Must be paired with JalmeTec416310pADisplayInfo as a pair.
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec416310pADisplayInfo), "NI_PXIe_4163_10pA",
        SmallIconPath = @"pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_16x16.xml",
        PaletteIconPath = @"pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml",
        ParentCategory = typeof(PxiSourceMeasurementUnitsPaletteCategory),
        Weight = 0.22
    )]
    [WithDiagramIconsMetadata(
        SearchIconPath = @"pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml",
        PartsViewIconPath = @"pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_24x24.xml",
        IconViewIconPath = @"pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml")]
    [WithContextHelpMetadata("PXIe-4163 (10pA)", "Model")]
    public class JalmeTec416310pADisplayInfo : ICatalogMetadataAddendum<JalmeTec416310pACatalogItem>
    {
    }
}
