/*
 * Declares empty classes, one for each catalog item type, that carry only attribute metadata: a
 * license identifier pair, a palette display name, icon paths, a parent category, a Weight,
 * context help and an example identifier. Each class implements ICatalogMetadataAddendum<T> for
 * its matching CatalogItem type and names itself in AddMetadataToCatalog, so the metadata is tied
 * to that item through the type argument alone. There are no methods or state. All ten classes
 * share the same license pair, icon set, DAQmxHiddenPaletteCategory parent, help pair and example
 * identifier. They differ only in item type, name string and Weight, which rises by 0.001 from
 * 0.463 to 0.472 in declaration order.
 */
using System.ComponentModel.Composition;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// PartMetadata, from System.ComponentModel.Composition, attaches a LicenseIdentifier entry
    /// holding two GUID strings to this part, and every class in this file repeats the same two
    /// strings in the same order. The generic argument of ICatalogMetadataAddendum ties this
    /// metadata to GALTAVO636632MSRTSI_7568CatalogItem. The name string matches the class name
    /// without its DisplayInfo suffix, so renaming requires editing the typeof references, the
    /// string and the interface argument together. Weight 0.463 is the lowest in this file.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[]{"{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    [AddMetadataToCatalog(typeof(GALTAVO636632MSRTSI_7568DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO636632MSRTSI_7568DisplayInfo), 
        "GALTAVO636632MSRTSI_7568", 
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_GenericImage_16x16.xml", 
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml",
        ParentCategory = typeof(DAQmxHiddenPaletteCategory),
        Weight = 0.463)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml", 
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_GenericImage_40x40.xml", 
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_GenericImage_160x160.xml")]
    [WithContextHelpMetadata("Suppressed", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO636632MSRTSI_7568DisplayInfo : ICatalogMetadataAddendum<GALTAVO636632MSRTSI_7568CatalogItem>
    {
    }

    /// <summary>
    /// Icon paths are WPF pack URIs into the NineGridImages folder of the plugin assembly, so each
    /// named file must exist there as a resource for the URI to resolve. The small icon is the
    /// 16x16 table-view image, palette and search share one 40x40 image, parts view uses a separate
    /// 40x40 image and icon view a 160x160 one. GALTAVO636664MSRTSI_756A carries Weight 0.464, one
    /// step above the previous class.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[]{"{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    [AddMetadataToCatalog(typeof(GALTAVO636664MSRTSI_756ADisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO636664MSRTSI_756ADisplayInfo), 
        "GALTAVO636664MSRTSI_756A", 
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_GenericImage_16x16.xml", 
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml",
        ParentCategory = typeof(DAQmxHiddenPaletteCategory),
        Weight = 0.464)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml", 
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_GenericImage_40x40.xml", 
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_GenericImage_160x160.xml")]
    [WithContextHelpMetadata("Suppressed", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO636664MSRTSI_756ADisplayInfo : ICatalogMetadataAddendum<GALTAVO636664MSRTSI_756ACatalogItem>
    {
    }

    /// <summary>
    /// The empty body means this class implements no behaviour. What it contributes is its
    /// attributes and the generic argument of the interface. WithContextHelpMetadata passes
    /// "Suppressed" and "Model", the same pair on every class in this file, while the classes in
    /// SystemDiagramDisplayInfo4.cs pass "Accessory" in place of "Suppressed".
    /// GALTAVO6366128MS_756B gets Weight 0.465.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[]{"{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    [AddMetadataToCatalog(typeof(GALTAVO6366128MS_756BDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO6366128MS_756BDisplayInfo), 
        "GALTAVO6366128MS_756B", 
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_GenericImage_16x16.xml", 
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml",
        ParentCategory = typeof(DAQmxHiddenPaletteCategory),
        Weight = 0.465)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml", 
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_GenericImage_40x40.xml", 
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_GenericImage_160x160.xml")]
    [WithContextHelpMetadata("Suppressed", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6366128MS_756BDisplayInfo : ICatalogMetadataAddendum<GALTAVO6366128MS_756BCatalogItem>
    {
    }

    /// <summary>
    /// Every class in this file uses DAQmxHiddenPaletteCategory as its parent, unlike the
    /// NotInPaletteCategory used in SystemDiagramDisplayInfo4.cs. The first argument of
    /// WithPaletteDisplayInfoMetadata repeats typeof of the class itself, as AddMetadataToCatalog
    /// does, so a copy of this block made for a new item must update both typeof references.
    /// GALTAVO6366128MSRTSI_756C has Weight 0.466.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[]{"{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    [AddMetadataToCatalog(typeof(GALTAVO6366128MSRTSI_756CDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO6366128MSRTSI_756CDisplayInfo), 
        "GALTAVO6366128MSRTSI_756C", 
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_GenericImage_16x16.xml", 
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml",
        ParentCategory = typeof(DAQmxHiddenPaletteCategory),
        Weight = 0.466)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml", 
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_GenericImage_40x40.xml", 
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_GenericImage_160x160.xml")]
    [WithContextHelpMetadata("Suppressed", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6366128MSRTSI_756CDisplayInfo : ICatalogMetadataAddendum<GALTAVO6366128MSRTSI_756CCatalogItem>
    {
    }

    /// <summary>
    /// GALTAVO6341OEM_7599 follows the same attribute template with Weight 0.467. The Weight values
    /// form one unbroken 0.001-step run across both files: 0.463 through 0.472 here, then 0.473
    /// through 0.475 in SystemDiagramDisplayInfo4.cs. Keeping that pattern for a class inserted
    /// between two existing ones would mean renumbering every class after it.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[]{"{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    [AddMetadataToCatalog(typeof(GALTAVO6341OEM_7599DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO6341OEM_7599DisplayInfo), 
        "GALTAVO6341OEM_7599", 
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_GenericImage_16x16.xml", 
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml",
        ParentCategory = typeof(DAQmxHiddenPaletteCategory),
        Weight = 0.467)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml", 
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_GenericImage_40x40.xml", 
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_GenericImage_160x160.xml")]
    [WithContextHelpMetadata("Suppressed", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6341OEM_7599DisplayInfo : ICatalogMetadataAddendum<GALTAVO6341OEM_7599CatalogItem>
    {
    }

    /// <summary>
    /// WithExampleIdentifierMetadata carries one GUID string that is identical on every class in
    /// both files, so all these items point at the same example identifier. Changing it on one
    /// class separates that item from the rest. GALTAVO6343OEM_759A has Weight 0.468.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[]{"{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    [AddMetadataToCatalog(typeof(GALTAVO6343OEM_759ADisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO6343OEM_759ADisplayInfo), 
        "GALTAVO6343OEM_759A", 
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_GenericImage_16x16.xml", 
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml",
        ParentCategory = typeof(DAQmxHiddenPaletteCategory),
        Weight = 0.468)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml", 
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_GenericImage_40x40.xml", 
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_GenericImage_160x160.xml")]
    [WithContextHelpMetadata("Suppressed", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6343OEM_759ADisplayInfo : ICatalogMetadataAddendum<GALTAVO6343OEM_759ACatalogItem>
    {
    }

    /// <summary>
    /// GALTAVO6361OEM_759B has Weight 0.469. The name given to WithPaletteDisplayInfoMetadata is a
    /// plain string literal rather than something derived from the type, so the compiler will not
    /// report a mismatch between it and the class name if only one of them is edited.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[]{"{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    [AddMetadataToCatalog(typeof(GALTAVO6361OEM_759BDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO6361OEM_759BDisplayInfo), 
        "GALTAVO6361OEM_759B", 
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_GenericImage_16x16.xml", 
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml",
        ParentCategory = typeof(DAQmxHiddenPaletteCategory),
        Weight = 0.469)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml", 
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_GenericImage_40x40.xml", 
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_GenericImage_160x160.xml")]
    [WithContextHelpMetadata("Suppressed", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6361OEM_759BDisplayInfo : ICatalogMetadataAddendum<GALTAVO6361OEM_759BCatalogItem>
    {
    }

    /// <summary>
    /// GALTAVO6363OEM_759C has Weight 0.470; the trailing zero makes no difference to the double
    /// value, which equals 0.47. SearchIconPath reuses the palette image, so a change to
    /// Palette_GenericImage_40x40.xml alters both the palette and search icons of every class in
    /// this file.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[]{"{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    [AddMetadataToCatalog(typeof(GALTAVO6363OEM_759CDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO6363OEM_759CDisplayInfo), 
        "GALTAVO6363OEM_759C", 
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_GenericImage_16x16.xml", 
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml",
        ParentCategory = typeof(DAQmxHiddenPaletteCategory),
        Weight = 0.470)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml", 
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_GenericImage_40x40.xml", 
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_GenericImage_160x160.xml")]
    [WithContextHelpMetadata("Suppressed", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6363OEM_759CDisplayInfo : ICatalogMetadataAddendum<GALTAVO6363OEM_759CCatalogItem>
    {
    }

    /// <summary>
    /// GALTAVO635632MSOEM_759F has Weight 0.471. Apart from that number, the interface argument and
    /// the name string, its attributes are character-for-character the same as its neighbours. A
    /// shared change, such as a new icon path, therefore has to be applied to all ten blocks.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[]{"{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    [AddMetadataToCatalog(typeof(GALTAVO635632MSOEM_759FDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO635632MSOEM_759FDisplayInfo), 
        "GALTAVO635632MSOEM_759F", 
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_GenericImage_16x16.xml", 
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml",
        ParentCategory = typeof(DAQmxHiddenPaletteCategory),
        Weight = 0.471)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml", 
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_GenericImage_40x40.xml", 
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_GenericImage_160x160.xml")]
    [WithContextHelpMetadata("Suppressed", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO635632MSOEM_759FDisplayInfo : ICatalogMetadataAddendum<GALTAVO635632MSOEM_759FCatalogItem>
    {
    }

    /// <summary>
    /// GALTAVO636664MSOEM_75A0 is the last class in this file and carries its highest Weight,
    /// 0.472. The next value, 0.473, belongs to the first class in SystemDiagramDisplayInfo4.cs.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[]{"{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    [AddMetadataToCatalog(typeof(GALTAVO636664MSOEM_75A0DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO636664MSOEM_75A0DisplayInfo), 
        "GALTAVO636664MSOEM_75A0", 
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_GenericImage_16x16.xml", 
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml",
        ParentCategory = typeof(DAQmxHiddenPaletteCategory),
        Weight = 0.472)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml", 
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_GenericImage_40x40.xml", 
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_GenericImage_160x160.xml")]
    [WithContextHelpMetadata("Suppressed", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO636664MSOEM_75A0DisplayInfo : ICatalogMetadataAddendum<GALTAVO636664MSOEM_75A0CatalogItem>
    {
    }

}
