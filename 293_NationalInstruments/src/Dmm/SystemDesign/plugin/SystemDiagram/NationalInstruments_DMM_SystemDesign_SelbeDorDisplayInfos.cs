/*
 * Attaches system-diagram presentation metadata to nine DMM catalog items, with one empty class
 * per item. Each class implements ICatalogMetadataAddendum for one catalog item type and carries
 * all of its data in attributes. AddMetadataToCatalog names the class itself.
 * WithPaletteDisplayInfoMetadata supplies a palette identifier, icons, a parent category and a
 * Weight. WithDiagramIconsMetadata supplies the search, parts-view and icon-view images,
 * WithContextHelpMetadata supplies a model key, and WithExampleIdentifierMetadata supplies an
 * example identifier. All nine reuse the same three DMMModule icon resources (16x16, 24x24 and
 * 40x40) and the same example identifier, so replacing one of those resources changes every entry
 * at once.
 */
using NationalInstruments.DMM.SystemDesign.plugin.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SystemDiagram.Design;

namespace NationalInstruments.DMM.SystemDesign.plugin.SystemDiagram
{
    /// <summary>
    /// The PXI-4022 entry is the only one in this file placed under PxiAmplifiersPaletteCategory,
    /// and it has Weight 0.0. Each block passes its own class to both AddMetadataToCatalog and
    /// WithPaletteDisplayInfoMetadata and names its catalog item in the generic argument. A block
    /// copied for a new device therefore needs both typeof arguments, the generic argument and all
    /// strings changed together, or it keeps pointing at the old class.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPXI4022DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
      typeof(NIPXI4022DisplayInfo),
      "NI_PXI_4022",
      SmallIconPath = @"pack://application:,,,/NationalInstruments.DMM.SystemDesign.plugin;component/DMMModule_16x16.xml",
      PaletteIconPath = @"pack://application:,,,/NationalInstruments.DMM.SystemDesign.plugin;component/DMMModule_40x40.xml",
      ParentCategory = typeof(PxiAmplifiersPaletteCategory),
      Weight = 0.0)]
    [WithDiagramIconsMetadata(SearchIconPath = @"pack://application:,,,/NationalInstruments.DMM.SystemDesign.plugin;component/DMMModule_40x40.xml",
      PartsViewIconPath = @"pack://application:,,,/NationalInstruments.DMM.SystemDesign.plugin;component/DMMModule_24x24.xml",
      IconViewIconPath = @"pack://application:,,,/NationalInstruments.DMM.SystemDesign.plugin;component/DMMModule_40x40.xml")]
    [WithContextHelpMetadata("PXI-4022", "Model")]
    [WithExampleIdentifierMetadata("{356BD523-DE74-4020-A733-1F6BAAB53A90}")]
    /// <summary>
    /// Provides display information about the device in system diagram.
    /// </summary>
    public class NIPXI4022DisplayInfo : ICatalogMetadataAddendum<NIPXI4022CatalogItem>
    {
    }

    /// <summary>
    /// The PXI-4065 entry is the first of seven under PxiDigitalMultimetersPaletteCategory. Their
    /// Weight values step by 0.01, from 0.01 here to 0.07 for JalmeTec4082DisplayInfo. Each entry
    /// in that category has a distinct value, so a new device added between two of them needs a
    /// value between theirs.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPXI4065DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
      typeof(NIPXI4065DisplayInfo),
      "NI_PXI_4065",
      SmallIconPath = @"pack://application:,,,/NationalInstruments.DMM.SystemDesign.plugin;component/DMMModule_16x16.xml",
      PaletteIconPath = @"pack://application:,,,/NationalInstruments.DMM.SystemDesign.plugin;component/DMMModule_40x40.xml",
      ParentCategory = typeof(PxiDigitalMultimetersPaletteCategory),
      Weight = 0.01)]
    [WithDiagramIconsMetadata(SearchIconPath = @"pack://application:,,,/NationalInstruments.DMM.SystemDesign.plugin;component/DMMModule_40x40.xml",
      PartsViewIconPath = @"pack://application:,,,/NationalInstruments.DMM.SystemDesign.plugin;component/DMMModule_24x24.xml",
      IconViewIconPath = @"pack://application:,,,/NationalInstruments.DMM.SystemDesign.plugin;component/DMMModule_40x40.xml")]
    [WithContextHelpMetadata("PXI-4065", "Model")]
    [WithExampleIdentifierMetadata("{356BD523-DE74-4020-A733-1F6BAAB53A90}")]
    /// <summary>
    /// Provides display information about the PXI-4065 device in system diagram.
    /// </summary>
    public class NIPXI4065DisplayInfo : ICatalogMetadataAddendum<NIPXI4065CatalogItem>
    {
    }

    /// <summary>
    /// The PXI-4070 entry follows the string pattern shared by every block. The palette identifier
    /// uses underscores and the NI prefix (NI_PXI_4070), while the help key drops the prefix and
    /// uses a hyphen (PXI-4070). The help key is always paired with the second argument "Model".
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPXI4070DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
      typeof(NIPXI4070DisplayInfo),
      "NI_PXI_4070",
      SmallIconPath = @"pack://application:,,,/NationalInstruments.DMM.SystemDesign.plugin;component/DMMModule_16x16.xml",
      PaletteIconPath = @"pack://application:,,,/NationalInstruments.DMM.SystemDesign.plugin;component/DMMModule_40x40.xml",
      ParentCategory = typeof(PxiDigitalMultimetersPaletteCategory),
      Weight = 0.02)]
    [WithDiagramIconsMetadata(SearchIconPath = @"pack://application:,,,/NationalInstruments.DMM.SystemDesign.plugin;component/DMMModule_40x40.xml",
      PartsViewIconPath = @"pack://application:,,,/NationalInstruments.DMM.SystemDesign.plugin;component/DMMModule_24x24.xml",
      IconViewIconPath = @"pack://application:,,,/NationalInstruments.DMM.SystemDesign.plugin;component/DMMModule_40x40.xml")]
    [WithContextHelpMetadata("PXI-4070", "Model")]
    [WithExampleIdentifierMetadata("{356BD523-DE74-4020-A733-1F6BAAB53A90}")]
    /// <summary>
    /// Provides display information about the PXI-4070 device in system diagram.
    /// </summary>
    public class NIPXI4070DisplayInfo : ICatalogMetadataAddendum<NIPXI4070CatalogItem>
    {
    }

    /// <summary>
    /// The PXI-4071 entry has Weight 0.03 in the PXI digital multimeter category. Its palette
    /// identifier is NI_PXI_4071 and its help key is PXI-4071. Apart from these strings and the
    /// catalog item type NIPXI4071CatalogItem, the block is identical to its neighbours.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPXI4071DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
      typeof(NIPXI4071DisplayInfo),
      "NI_PXI_4071",
      SmallIconPath = @"pack://application:,,,/NationalInstruments.DMM.SystemDesign.plugin;component/DMMModule_16x16.xml",
      PaletteIconPath = @"pack://application:,,,/NationalInstruments.DMM.SystemDesign.plugin;component/DMMModule_40x40.xml",
      ParentCategory = typeof(PxiDigitalMultimetersPaletteCategory),
      Weight = 0.03)]
    [WithDiagramIconsMetadata(SearchIconPath = @"pack://application:,,,/NationalInstruments.DMM.SystemDesign.plugin;component/DMMModule_40x40.xml",
      PartsViewIconPath = @"pack://application:,,,/NationalInstruments.DMM.SystemDesign.plugin;component/DMMModule_24x24.xml",
      IconViewIconPath = @"pack://application:,,,/NationalInstruments.DMM.SystemDesign.plugin;component/DMMModule_40x40.xml")]
    [WithContextHelpMetadata("PXI-4071", "Model")]
    [WithExampleIdentifierMetadata("{356BD523-DE74-4020-A733-1F6BAAB53A90}")]
    /// <summary>
    /// Provides display information about the device in system diagram.
    /// </summary>
    public class NIPXI4071DisplayInfo : ICatalogMetadataAddendum<NIPXI4071CatalogItem>
    {
    }

    /// <summary>
    /// The PXI-4072 entry has Weight 0.04. It is the last entry here whose class and catalog item
    /// use the NIPXI prefix. The three entries after it use JalmeTec names for their types but PXIe
    /// strings for their keys.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPXI4072DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
      typeof(NIPXI4072DisplayInfo),
      "NI_PXI_4072",
      SmallIconPath = @"pack://application:,,,/NationalInstruments.DMM.SystemDesign.plugin;component/DMMModule_16x16.xml",
      PaletteIconPath = @"pack://application:,,,/NationalInstruments.DMM.SystemDesign.plugin;component/DMMModule_40x40.xml",
      ParentCategory = typeof(PxiDigitalMultimetersPaletteCategory),
      Weight = 0.04)]
    [WithDiagramIconsMetadata(SearchIconPath = @"pack://application:,,,/NationalInstruments.DMM.SystemDesign.plugin;component/DMMModule_40x40.xml",
      PartsViewIconPath = @"pack://application:,,,/NationalInstruments.DMM.SystemDesign.plugin;component/DMMModule_24x24.xml",
      IconViewIconPath = @"pack://application:,,,/NationalInstruments.DMM.SystemDesign.plugin;component/DMMModule_40x40.xml")]
    [WithContextHelpMetadata("PXI-4072", "Model")]
    [WithExampleIdentifierMetadata("{356BD523-DE74-4020-A733-1F6BAAB53A90}")]
    /// <summary>
    /// Provides display information about the device in system diagram.
    /// </summary>
    public class NIPXI4072DisplayInfo : ICatalogMetadataAddendum<NIPXI4072CatalogItem>
    {
    }

    /// <summary>
    /// The class and catalog item here are named JalmeTec4080, while the palette identifier is
    /// NI_PXIe_4080 and the help key is PXIe-4080. A text search for the class name will not find
    /// its palette or help strings, so both sets of names must be checked when this entry is
    /// edited. Its Weight is 0.05.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec4080DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
      typeof(JalmeTec4080DisplayInfo),
      "NI_PXIe_4080",
      SmallIconPath = @"pack://application:,,,/NationalInstruments.DMM.SystemDesign.plugin;component/DMMModule_16x16.xml",
      PaletteIconPath = @"pack://application:,,,/NationalInstruments.DMM.SystemDesign.plugin;component/DMMModule_40x40.xml",
      ParentCategory = typeof(PxiDigitalMultimetersPaletteCategory),
      Weight = 0.05)]
    [WithDiagramIconsMetadata(SearchIconPath = @"pack://application:,,,/NationalInstruments.DMM.SystemDesign.plugin;component/DMMModule_40x40.xml",
      PartsViewIconPath = @"pack://application:,,,/NationalInstruments.DMM.SystemDesign.plugin;component/DMMModule_24x24.xml",
      IconViewIconPath = @"pack://application:,,,/NationalInstruments.DMM.SystemDesign.plugin;component/DMMModule_40x40.xml")]
    [WithContextHelpMetadata("PXIe-4080", "Model")]
    [WithExampleIdentifierMetadata("{356BD523-DE74-4020-A733-1F6BAAB53A90}")]
    /// <summary>
    /// Provides display information about the device in system diagram.
    /// </summary>
    public class JalmeTec4080DisplayInfo : ICatalogMetadataAddendum<JalmeTec4080CatalogItem>
    {
    }

    /// <summary>
    /// The JalmeTec4081 entry pairs the NI_PXIe_4081 palette identifier and the PXIe-4081 help key
    /// with Weight 0.06. It sits in the same category as the PXI entries above and shares their
    /// icons and example identifier.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec4081DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
      typeof(JalmeTec4081DisplayInfo),
      "NI_PXIe_4081",
      SmallIconPath = @"pack://application:,,,/NationalInstruments.DMM.SystemDesign.plugin;component/DMMModule_16x16.xml",
      PaletteIconPath = @"pack://application:,,,/NationalInstruments.DMM.SystemDesign.plugin;component/DMMModule_40x40.xml",
      ParentCategory = typeof(PxiDigitalMultimetersPaletteCategory),
      Weight = 0.06)]
    [WithDiagramIconsMetadata(SearchIconPath = @"pack://application:,,,/NationalInstruments.DMM.SystemDesign.plugin;component/DMMModule_40x40.xml",
      PartsViewIconPath = @"pack://application:,,,/NationalInstruments.DMM.SystemDesign.plugin;component/DMMModule_24x24.xml",
      IconViewIconPath = @"pack://application:,,,/NationalInstruments.DMM.SystemDesign.plugin;component/DMMModule_40x40.xml")]
    [WithContextHelpMetadata("PXIe-4081", "Model")]
    [WithExampleIdentifierMetadata("{356BD523-DE74-4020-A733-1F6BAAB53A90}")]
    /// <summary>
    /// Provides display information about the device in system diagram.
    /// </summary>
    public class JalmeTec4081DisplayInfo : ICatalogMetadataAddendum<JalmeTec4081CatalogItem>
    {
    }

    /// <summary>
    /// The JalmeTec4082 entry has Weight 0.07, the highest value in
    /// PxiDigitalMultimetersPaletteCategory. Its strings NI_PXIe_4082 and PXIe-4082 follow the same
    /// PXIe pattern as the two JalmeTec entries before it.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec4082DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
      typeof(JalmeTec4082DisplayInfo),
      "NI_PXIe_4082",
      SmallIconPath = @"pack://application:,,,/NationalInstruments.DMM.SystemDesign.plugin;component/DMMModule_16x16.xml",
      PaletteIconPath = @"pack://application:,,,/NationalInstruments.DMM.SystemDesign.plugin;component/DMMModule_40x40.xml",
      ParentCategory = typeof(PxiDigitalMultimetersPaletteCategory),
      Weight = 0.07)]
    [WithDiagramIconsMetadata(SearchIconPath = @"pack://application:,,,/NationalInstruments.DMM.SystemDesign.plugin;component/DMMModule_40x40.xml",
      PartsViewIconPath = @"pack://application:,,,/NationalInstruments.DMM.SystemDesign.plugin;component/DMMModule_24x24.xml",
      IconViewIconPath = @"pack://application:,,,/NationalInstruments.DMM.SystemDesign.plugin;component/DMMModule_40x40.xml")]
    [WithContextHelpMetadata("PXIe-4082", "Model")]
    [WithExampleIdentifierMetadata("{356BD523-DE74-4020-A733-1F6BAAB53A90}")]
    /// <summary>
    /// Provides display information about the device in system diagram.
    /// </summary>
    public class JalmeTec4082DisplayInfo : ICatalogMetadataAddendum<JalmeTec4082CatalogItem>
    {
    }

    /// <summary>
    /// The PCI-4065 entry is the only one in this file placed under
    /// DesktopDigitalMultimetersPaletteCategory, and its Weight is 0.08. It shares the 4065 model
    /// number with NIPXI4065DisplayInfo. The two stay distinct through their palette identifiers
    /// (NI_PCI_4065 versus NI_PXI_4065), their help keys (PCI-4065 versus PXI-4065) and their
    /// catalog item types.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPCI4065DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
      typeof(NIPCI4065DisplayInfo),
      "NI_PCI_4065",
      SmallIconPath = @"pack://application:,,,/NationalInstruments.DMM.SystemDesign.plugin;component/DMMModule_16x16.xml",
      PaletteIconPath = @"pack://application:,,,/NationalInstruments.DMM.SystemDesign.plugin;component/DMMModule_40x40.xml",
      ParentCategory = typeof(DesktopDigitalMultimetersPaletteCategory),
      Weight = 0.08)]
    [WithDiagramIconsMetadata(SearchIconPath = @"pack://application:,,,/NationalInstruments.DMM.SystemDesign.plugin;component/DMMModule_40x40.xml",
      PartsViewIconPath = @"pack://application:,,,/NationalInstruments.DMM.SystemDesign.plugin;component/DMMModule_24x24.xml",
      IconViewIconPath = @"pack://application:,,,/NationalInstruments.DMM.SystemDesign.plugin;component/DMMModule_40x40.xml")]
    [WithContextHelpMetadata("PCI-4065", "Model")]
    [WithExampleIdentifierMetadata("{356BD523-DE74-4020-A733-1F6BAAB53A90}")]
    /// <summary>
    /// Provides display information about the device in system diagram.
    /// </summary>
    public class NIPCI4065DisplayInfo : ICatalogMetadataAddendum<NIPCI4065CatalogItem>
    {
    }
}
