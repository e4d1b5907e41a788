/*
 * Attaches palette entries, diagram icons and context help keys to five scope catalog item types,
 * using classes that carry only attributes. Each empty class implements
 * ICatalogMetadataAddendum<T> for exactly one catalog item type and names itself in
 * AddMetadataToCatalog, so all of its content lives in the attribute arguments. All five share the
 * same parent palette category, the same 16x16 small icon, the same 40x40 palette and search icons
 * and the same 24x24 parts-view icon. They differ only in their string identifier, palette weight
 * and context help key, and the two entries whose identifiers contain USB also use a different
 * icon-view image.
 */
using System.ComponentModel.Composition;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Scope.SystemDesign.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Scope.SystemDesign.SystemDiagram
{
    /// <summary>
    /// Binds palette, icon and help metadata to NIPCI5154CatalogItem through the generic argument.
    /// The class needs no members because every value is in these attributes, and
    /// AddMetadataToCatalog takes the class's own type so that the addendum registers the metadata
    /// it declares. Weight 0.4 is the lowest of the five weights in this file.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPCI5154DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPCI5154DisplayInfo),
        "NI_PCI_5154",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml",
        ParentCategory = typeof(DesktopOscilloscopesPaletteCategory),
        Weight = 0.4)]
    [WithDiagramIconsMetadata(
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_24x24.xml",
        SearchIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml")]
    [WithContextHelpMetadata("PCI-5154", "Model")]
    public class NIPCI5154DisplayInfo : ICatalogMetadataAddendum<NIPCI5154CatalogItem>
    {
    }

    /// <summary>
    /// Same layout as the 5154 entry, but for NIPCIe5155CatalogItem. Its weight, 0.45, is the
    /// highest in this file even though the class is declared second, so declaration order and
    /// weight order differ here.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPCIe5155DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPCIe5155DisplayInfo),
        "NI_PCI_5155",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml",
        ParentCategory = typeof(DesktopOscilloscopesPaletteCategory),
        Weight = 0.45)]
    [WithDiagramIconsMetadata(
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_24x24.xml",
        SearchIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml")]
    [WithContextHelpMetadata("PCI-5155", "Model")]
    public class NIPCIe5155DisplayInfo : ICatalogMetadataAddendum<NIPCIe5155CatalogItem>
    {
    }

    /// <summary>
    /// Metadata for NIPCI5922CatalogItem. Its weight of 0.41 sits numerically between the 5154
    /// entry (0.4) and the USB 5132 entry (0.42). It uses the same module icon set as the two
    /// entries above.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPCI5922DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPCI5922DisplayInfo),
        "NI_PCI_5922",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml",
        ParentCategory = typeof(DesktopOscilloscopesPaletteCategory),
        Weight = 0.41)]
    [WithDiagramIconsMetadata(
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_24x24.xml",
        SearchIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml")]
    [WithContextHelpMetadata("PCI-5922", "Model")]
    public class NIPCI5922DisplayInfo : ICatalogMetadataAddendum<NIPCI5922CatalogItem>
    {
    }

    /// <summary>
    /// Metadata for GALTAVO5132CatalogItem. Unlike the three entries above, its icon view uses the
    /// ScopeUSB_40x40 image, while the palette, parts-view and search icons stay on the shared
    /// module images.
    /// </summary>
    [AddMetadataToCatalog(typeof(GALTAVO5132DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO5132DisplayInfo),
        "NI_USB_5132",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml",
        ParentCategory = typeof(DesktopOscilloscopesPaletteCategory),
        Weight = 0.42)]
    [WithDiagramIconsMetadata(
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeUSB_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_24x24.xml",
        SearchIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml")]
    [WithContextHelpMetadata("USB-5132", "Model")]
    public class GALTAVO5132DisplayInfo : ICatalogMetadataAddendum<GALTAVO5132CatalogItem>
    {
    }

    /// <summary>
    /// Metadata for GALTAVO5133CatalogItem, with the same icons and category as the 5132 entry and
    /// weight 0.43. Because each addendum binds to one catalog item type through its generic
    /// argument, a new model needs its own class and its own weight rather than a change to an
    /// existing one.
    /// </summary>
    [AddMetadataToCatalog(typeof(GALTAVO5133DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO5133DisplayInfo),
        "NI_USB_5133",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml",
        ParentCategory = typeof(DesktopOscilloscopesPaletteCategory),
        Weight = 0.43)]
    [WithDiagramIconsMetadata(
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeUSB_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_24x24.xml",
        SearchIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/NineGridImages/ScopeModule_40x40.xml")]
    [WithContextHelpMetadata("USB-5133", "Model")]
    public class GALTAVO5133DisplayInfo : ICatalogMetadataAddendum<GALTAVO5133CatalogItem>
    {
    }
}
