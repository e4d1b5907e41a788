/*
 * Registers thirteen entries for one palette category, each as an empty class whose only content
 * is its attributes. Every class implements ICatalogMetadataAddendum<T> for the catalog item type
 * named in its generic argument. It uses typeof to point AddMetadataToCatalog and
 * WithPaletteDisplayInfoMetadata back at itself, so the attributes on the class become that item's
 * display data. All entries share the same license identifiers, icon files, parent category,
 * example identifier and the "Model" help context. They differ only in class name, palette name,
 * weight and help key. No entry has code or state, so call order does not matter here.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.MetaDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// PartMetadata is the System.ComponentModel.Composition attribute that attaches a named
    /// metadata value to a part. Here the key is "LicenseIdentifier" and the value is an array of
    /// two GUID strings. The compiler checks typeof(NIPXI4461_7342DisplayInfo) in the next two
    /// attributes against the class name. The palette name string "NIPXI4461_7342" is not checked,
    /// so renaming the class means editing that string by hand to keep it equal to the class name
    /// without the DisplayInfo suffix.
    /// </summary>
    [PartMetadata("LicenseIdentifier",
        new string[]
        {
            "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
            "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
        })]
    [AddMetadataToCatalog(typeof(NIPXI4461_7342DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(NIPXI4461_7342DisplayInfo),
        "NIPXI4461_7342",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_SoundAndVibration_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SoundAndVibration_40x40.xml",
        ParentCategory = typeof(PxiSoundAndVibrationPaletteCategory),
        Weight = 0.204)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SoundAndVibration_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_SoundAndVibration_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SoundAndVibration_40x40.xml")]
    [WithContextHelpMetadata("PXI-4461", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NIPXI4461_7342DisplayInfo : ICatalogMetadataAddendum<NIPXI4461_7342CatalogItem>
    {
    }
    
    /// <summary>
    /// This entry follows the same layout as its neighbours, with weight 0.205. Its help key is
    /// "OEM" rather than a model string like the others, while the second help argument stays
    /// "Model". Changing the help key changes only what WithContextHelpMetadata receives for this
    /// entry. Nothing else in the file reads that value.
    /// </summary>
    [PartMetadata("LicenseIdentifier",
        new string[]
        {
            "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
            "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
        })]
    [AddMetadataToCatalog(typeof(NIPXI4465_763CDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(NIPXI4465_763CDisplayInfo),
        "NIPXI4465_763C",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_SoundAndVibration_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SoundAndVibration_40x40.xml",
        ParentCategory = typeof(PxiSoundAndVibrationPaletteCategory),
        Weight = 0.205)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SoundAndVibration_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_SoundAndVibration_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SoundAndVibration_40x40.xml")]
    [WithContextHelpMetadata("OEM", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NIPXI4465_763CDisplayInfo : ICatalogMetadataAddendum<NIPXI4465_763CCatalogItem>
    {
    }

    /// <summary>
    /// The weights run from 0.204 on the first entry to 0.216 on the last, rising by 0.001 in
    /// declaration order, so no two entries in this file share a value. This one takes 0.206. A new
    /// entry placed between two existing ones needs a weight strictly between theirs, such as
    /// 0.2065 here, or the following weights must be shifted to keep the values distinct.
    /// </summary>
    [PartMetadata("LicenseIdentifier",
        new string[]
        {
            "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
            "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
        })]
    [AddMetadataToCatalog(typeof(NIPXI4495_7359DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(NIPXI4495_7359DisplayInfo),
        "NIPXI4495_7359",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_SoundAndVibration_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SoundAndVibration_40x40.xml",
        ParentCategory = typeof(PxiSoundAndVibrationPaletteCategory),
        Weight = 0.206)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SoundAndVibration_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_SoundAndVibration_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SoundAndVibration_40x40.xml")]
    [WithContextHelpMetadata("PXI-4495", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NIPXI4495_7359DisplayInfo : ICatalogMetadataAddendum<NIPXI4495_7359CatalogItem>
    {
    }

    /// <summary>
    /// The four icon paths are WPF pack URIs. The "application:,,," authority plus
    /// "/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/" selects a resource compiled
    /// into that plugin assembly. Every entry points at the same files: SearchIconPath and
    /// IconViewIconPath both reuse the palette image named for 40x40, alongside separate table-view
    /// and parts-view images named for 16x16 and 24x24. Renaming or moving any of these resources
    /// means editing all thirteen copies in this file.
    /// </summary>
    [PartMetadata("LicenseIdentifier",
        new string[]
        {
            "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
            "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
        })]
    [AddMetadataToCatalog(typeof(NIPXI4496_72F0DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(NIPXI4496_72F0DisplayInfo),
        "NIPXI4496_72F0",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_SoundAndVibration_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SoundAndVibration_40x40.xml",
        ParentCategory = typeof(PxiSoundAndVibrationPaletteCategory),
        Weight = 0.207)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SoundAndVibration_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_SoundAndVibration_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SoundAndVibration_40x40.xml")]
    [WithContextHelpMetadata("PXI-4496", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NIPXI4496_72F0DisplayInfo : ICatalogMetadataAddendum<NIPXI4496_72F0CatalogItem>
    {
    }

    /// <summary>
    /// A second entry, JalmeTec4498_73A1, also carries a 4498 model number, with help key
    /// "PXIe-4498" and weight 0.216 against this entry's "PXI-4498" and 0.208. The two are
    /// independent classes with distinct catalog item types, so editing one attribute set leaves
    /// the other untouched. Keeping both in step has to be done manually.
    /// </summary>
    [PartMetadata("LicenseIdentifier",
        new string[]
        {
            "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
            "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
        })]
    [AddMetadataToCatalog(typeof(NIPXI4498_72EFDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(NIPXI4498_72EFDisplayInfo),
        "NIPXI4498_72EF",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_SoundAndVibration_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SoundAndVibration_40x40.xml",
        ParentCategory = typeof(PxiSoundAndVibrationPaletteCategory),
        Weight = 0.208)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SoundAndVibration_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_SoundAndVibration_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SoundAndVibration_40x40.xml")]
    [WithContextHelpMetadata("PXI-4498", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NIPXI4498_72EFDisplayInfo : ICatalogMetadataAddendum<NIPXI4498_72EFCatalogItem>
    {
    }

    /// <summary>
    /// From this entry on, the "new string[]" line inside PartMetadata sits one indent level
    /// shallower than in the first five entries. That is layout only: the attribute arguments and
    /// the two license GUID strings are identical to every other entry. A change to the license
    /// list has to be applied to each entry separately, since no shared constant holds it.
    /// </summary>
    [PartMetadata("LicenseIdentifier",
    new string[]
        {
            "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
            "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
        })]
    [AddMetadataToCatalog(typeof(JalmeTec4463_7712C4C4DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(JalmeTec4463_7712C4C4DisplayInfo),
        "JalmeTec4463_7712C4C4",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_SoundAndVibration_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SoundAndVibration_40x40.xml",
        ParentCategory = typeof(PxiSoundAndVibrationPaletteCategory),
        Weight = 0.209)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SoundAndVibration_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_SoundAndVibration_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SoundAndVibration_40x40.xml")]
    [WithContextHelpMetadata("PXIe-4463", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class JalmeTec4463_7712C4C4DisplayInfo : ICatalogMetadataAddendum<JalmeTec4463_7712C4C4CatalogItem>
    {
    }
    
    /// <summary>
    /// The class name, the typeof arguments and the palette name "DorlaNo" all match each other, as
    /// in every other entry. Unlike its neighbours, the name carries no model number. The help key
    /// "PXIe-4464" is therefore the only value in this entry that gives one. Its weight of 0.210
    /// keeps it in the declaration-order run between 0.209 and 0.211.
    /// </summary>
    [PartMetadata("LicenseIdentifier",
    new string[]
        {
            "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
            "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
        })]
    [AddMetadataToCatalog(typeof(DorlaNoDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(DorlaNoDisplayInfo),
        "DorlaNo",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_SoundAndVibration_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SoundAndVibration_40x40.xml",
        ParentCategory = typeof(PxiSoundAndVibrationPaletteCategory),
        Weight = 0.210)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SoundAndVibration_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_SoundAndVibration_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SoundAndVibration_40x40.xml")]
    [WithContextHelpMetadata("PXIe-4464", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class DorlaNoDisplayInfo : ICatalogMetadataAddendum<DorlaNoCatalogItem>
    {
    }
    
    /// <summary>
    /// Here the license array braces are indented one level deeper than in the neighbouring
    /// entries, again with no effect on the values. The WithExampleIdentifierMetadata GUID is the
    /// same string in every entry, so each of the thirteen classes points at one example
    /// identifier. Giving this model its own example would mean changing only this attribute's
    /// argument.
    /// </summary>
    [PartMetadata("LicenseIdentifier",
        new string[]
            {
                "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
                "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
            })]
    [AddMetadataToCatalog(typeof(JalmeTec4480_7844C4C4DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(JalmeTec4480_7844C4C4DisplayInfo),
        "JalmeTec4480_7844C4C4",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_SoundAndVibration_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SoundAndVibration_40x40.xml",
        ParentCategory = typeof(PxiSoundAndVibrationPaletteCategory),
        Weight = 0.211)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SoundAndVibration_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_SoundAndVibration_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SoundAndVibration_40x40.xml")]
    [WithContextHelpMetadata("PXIe-4480", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class JalmeTec4480_7844C4C4DisplayInfo : ICatalogMetadataAddendum<JalmeTec4480_7844C4C4CatalogItem>
    {
    }

    /// <summary>
    /// Every entry names PxiSoundAndVibrationPaletteCategory as ParentCategory, so all thirteen are
    /// placed under the same category type. Moving this entry elsewhere means changing only this
    /// ParentCategory argument. Its weight of 0.212 would then be compared against the entries of
    /// the new category rather than the run kept in this file.
    /// </summary>
    [PartMetadata("LicenseIdentifier",
    new string[]
        {
            "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
            "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
        })]
    [AddMetadataToCatalog(typeof(JalmeTec4481_7845C4C4DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(JalmeTec4481_7845C4C4DisplayInfo),
        "JalmeTec4481_7845C4C4",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_SoundAndVibration_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SoundAndVibration_40x40.xml",
        ParentCategory = typeof(PxiSoundAndVibrationPaletteCategory),
        Weight = 0.212)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SoundAndVibration_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_SoundAndVibration_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SoundAndVibration_40x40.xml")]
    [WithContextHelpMetadata("PXIe-4481", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class JalmeTec4481_7845C4C4DisplayInfo : ICatalogMetadataAddendum<JalmeTec4481_7845C4C4CatalogItem>
    {
    }
    
    /// <summary>
    /// The catalog item type named in the generic argument must exist with exactly this name,
    /// JalmeTec4492_752ACatalogItem. Otherwise the class fails to compile, which is the only check
    /// linking the two halves of an entry.
    /// </summary>
    [PartMetadata("LicenseIdentifier",
    new string[]
        {
            "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
            "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
        })]
    [AddMetadataToCatalog(typeof(JalmeTec4492_752ADisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(JalmeTec4492_752ADisplayInfo),
        "JalmeTec4492_752A",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_SoundAndVibration_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SoundAndVibration_40x40.xml",
        ParentCategory = typeof(PxiSoundAndVibrationPaletteCategory),
        Weight = 0.213)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SoundAndVibration_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_SoundAndVibration_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SoundAndVibration_40x40.xml")]
    [WithContextHelpMetadata("PXIe-4492", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class JalmeTec4492_752ADisplayInfo : ICatalogMetadataAddendum<JalmeTec4492_752ACatalogItem>
    {
    }
    
    /// <summary>
    /// There are two entries for a 4496 module: NIPXI4496_72F0 and this JalmeTec4496_73A2. They are
    /// separate classes with separate catalog items, weights and help keys, so changes to one do
    /// not carry over to the other.
    /// </summary>
    [PartMetadata("LicenseIdentifier",
    new string[]
        {
            "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
            "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
        })]
    [AddMetadataToCatalog(typeof(JalmeTec4496_73A2DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(JalmeTec4496_73A2DisplayInfo),
        "JalmeTec4496_73A2",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_SoundAndVibration_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SoundAndVibration_40x40.xml",
        ParentCategory = typeof(PxiSoundAndVibrationPaletteCategory),
        Weight = 0.214)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SoundAndVibration_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_SoundAndVibration_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SoundAndVibration_40x40.xml")]
    [WithContextHelpMetadata("PXIe-4496", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class JalmeTec4496_73A2DisplayInfo : ICatalogMetadataAddendum<JalmeTec4496_73A2CatalogItem>
    {
    }
    
    /// <summary>
    /// This entry has no counterpart among the entries whose names start with NIPXI; only the help
    /// key "PXIe-4497" carries its model number. Its weight is 0.215, between the 4496 entry at
    /// 0.214 and the 4498 entry at 0.216. As elsewhere, the empty class body means all of its data
    /// lives in the attributes above it.
    /// </summary>
    [PartMetadata("LicenseIdentifier",
    new string[]
        {
            "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
            "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
        })]
    [AddMetadataToCatalog(typeof(JalmeTec4497_7528DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(JalmeTec4497_7528DisplayInfo),
        "JalmeTec4497_7528",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_SoundAndVibration_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SoundAndVibration_40x40.xml",
        ParentCategory = typeof(PxiSoundAndVibrationPaletteCategory),
        Weight = 0.215)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SoundAndVibration_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_SoundAndVibration_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SoundAndVibration_40x40.xml")]
    [WithContextHelpMetadata("PXIe-4497", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class JalmeTec4497_7528DisplayInfo : ICatalogMetadataAddendum<JalmeTec4497_7528CatalogItem>
    {
    }
    
    /// <summary>
    /// Last entry in the file, holding the highest weight, 0.216. An entry appended after it would
    /// take 0.217 to continue the 0.001 steps. Besides the attribute values, the new entry needs
    /// its own class implementing ICatalogMetadataAddendum&lt;T&gt; for its own catalog item type,
    /// with typeof in both catalog attributes naming that new class.
    /// </summary>
    [PartMetadata("LicenseIdentifier",
    new string[]
        {
            "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
            "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
        })]
    [AddMetadataToCatalog(typeof(JalmeTec4498_73A1DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(JalmeTec4498_73A1DisplayInfo),
        "JalmeTec4498_73A1",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_SoundAndVibration_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SoundAndVibration_40x40.xml",
        ParentCategory = typeof(PxiSoundAndVibrationPaletteCategory),
        Weight = 0.216)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SoundAndVibration_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_SoundAndVibration_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SoundAndVibration_40x40.xml")]
    [WithContextHelpMetadata("PXIe-4498", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class JalmeTec4498_73A1DisplayInfo : ICatalogMetadataAddendum<JalmeTec4498_73A1CatalogItem>
    {
    }

}
