/*
 * Declares thirteen empty classes whose only content is attribute metadata, each implementing
 * ICatalogMetadataAddendum for one matching catalog item type from the imported SystemModel
 * namespace. Every class names itself in AddMetadataToCatalog and in the palette display
 * attribute. Each also gives a palette key equal to its class name without the DisplayInfo suffix,
 * a license identifier list through the MEF PartMetadata attribute, context help keys, small,
 * palette, search, parts-view and icon-view images as WPF pack URIs, and one shared example
 * identifier. The classes follow two patterns: four use "Accessory" help, accessory images and
 * NotInPaletteCategory, while nine use "Suppressed" help, generic images and
 * DAQmxHiddenPaletteCategory. Palette weights run from .411 to .423 in declaration order, one
 * thousandth apart.
 */
using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// NICB68LPR_71F7DisplayInfo follows the accessory pattern, with three license identifiers,
    /// "Accessory"/"Model" context help, accessory images and NotInPaletteCategory as parent. Its
    /// weight of .411 is the first in this file's sequence. The same Palette_Accessory_40x40
    /// resource serves as the palette, search and icon-view image, so only the small table-view
    /// image and the 16x16 parts-view image differ from it. Replacing that one resource file
    /// therefore changes three views of this entry at once, and of every other accessory entry as
    /// well.
    /// </summary>
    [PartMetadata("LicenseIdentifier",
        new string[]
        {
            "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
            "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
        })]
    [WithContextHelpMetadata("Accessory", "Model")]
    [AddMetadataToCatalog(typeof (NICB68LPR_71F7DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof (NICB68LPR_71F7DisplayInfo), "NICB68LPR_71F7",
        SmallIconPath =
            "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_Accessory_16x16.xml",
        PaletteIconPath =
            "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory = typeof (NotInPaletteCategory), Weight = .411)]
    [WithDiagramIconsMetadata(
        SearchIconPath =
            "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml",
        PartsViewIconPath =
            "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath =
            "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml"
        )]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NICB68LPR_71F7DisplayInfo : ICatalogMetadataAddendum<NICB68LPR_71F7CatalogItem>
    {
    }

    /// <summary>
    /// NIPXI4461_7273DisplayInfo is the first of the nine classes in the "Suppressed" pattern. It
    /// is parented under DAQmxHiddenPaletteCategory rather than NotInPaletteCategory and drawn with
    /// the generic image set, and it lists two license identifiers. Unlike the eight GALTAVO
    /// classes further down, its parts-view image is PartsView_GenericImage_24x24 instead of the
    /// 40x40 variant. Copying this block as a template for another generic entry carries that size
    /// difference along. Its weight is .412.
    /// </summary>
    [PartMetadata("LicenseIdentifier",
        new string[]
        {
            "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
            "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
        })]
    [WithContextHelpMetadata("Suppressed", "Model")]
    [AddMetadataToCatalog(typeof (NIPXI4461_7273DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof (NIPXI4461_7273DisplayInfo), "NIPXI4461_7273",
        SmallIconPath =
            "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_GenericImage_16x16.xml",
        PaletteIconPath =
            "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml",
        ParentCategory = typeof (DAQmxHiddenPaletteCategory), Weight = .412)]
    [WithDiagramIconsMetadata(
        SearchIconPath =
            "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml",
        PartsViewIconPath =
            "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_GenericImage_24x24.xml",
        IconViewIconPath =
            "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_GenericImage_160x160.xml"
        )]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NIPXI4461_7273DisplayInfo : ICatalogMetadataAddendum<NIPXI4461_7273CatalogItem>
    {
    }

    /// <summary>
    /// NITB2708_7277DisplayInfo carries a single license identifier, the {CD798038-...} value that
    /// appears in every list in this file. Its array initializer ends with a trailing comma, which
    /// C# accepts without adding an element. Apart from its class name, palette key and weight of
    /// .413, its help keys, category and four image paths match the other accessory classes
    /// exactly.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[]
    {
        "{CD798038-1278-4673-8EB9-C9AF2BC8807B}",
    })]
    [WithContextHelpMetadata("Accessory", "Model")]
    [AddMetadataToCatalog(typeof (NITB2708_7277DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof (NITB2708_7277DisplayInfo), "NITB2708_7277",
        SmallIconPath =
            "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_Accessory_16x16.xml",
        PaletteIconPath =
            "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory = typeof (NotInPaletteCategory), Weight = .413)]
    [WithDiagramIconsMetadata(
        SearchIconPath =
            "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml",
        PartsViewIconPath =
            "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath =
            "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml"
        )]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NITB2708_7277DisplayInfo : ICatalogMetadataAddendum<NITB2708_7277CatalogItem>
    {
    }

    /// <summary>
    /// NITB2709_7278DisplayInfo is line for line the same as the NITB2708 block above except for
    /// its type names, its palette key NITB2709_7278 and its weight of .414, the next value after
    /// .413. The self-referencing typeof arguments in AddMetadataToCatalog and in the palette
    /// attribute name this class. A copy that left them naming the previous class would hand those
    /// attributes a different type than the one they decorate.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[]
    {
        "{CD798038-1278-4673-8EB9-C9AF2BC8807B}",
    })]
    [WithContextHelpMetadata("Accessory", "Model")]
    [AddMetadataToCatalog(typeof (NITB2709_7278DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof (NITB2709_7278DisplayInfo), "NITB2709_7278",
        SmallIconPath =
            "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_Accessory_16x16.xml",
        PaletteIconPath =
            "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory = typeof (NotInPaletteCategory), Weight = .414)]
    [WithDiagramIconsMetadata(
        SearchIconPath =
            "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml",
        PartsViewIconPath =
            "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath =
            "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml"
        )]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NITB2709_7278DisplayInfo : ICatalogMetadataAddendum<NITB2709_7278CatalogItem>
    {
    }

    /// <summary>
    /// NICB37FHVD_7286DisplayInfo closes the accessory group with weight .415. It has the same
    /// three license identifiers as NICB68LPR_71F7, here written with two on one line and a
    /// trailing comma; layout inside the initializer has no effect on the resulting array. Every
    /// class after this block uses the suppressed pattern.
    /// </summary>
    [PartMetadata("LicenseIdentifier",
        new string[]
        {
            "{9C23D3B6-4526-4651-9815-13ED5BB616EB}",
            "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}",
        })]
    [WithContextHelpMetadata("Accessory", "Model")]
    [AddMetadataToCatalog(typeof (NICB37FHVD_7286DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof (NICB37FHVD_7286DisplayInfo), "NICB37FHVD_7286",
        SmallIconPath =
            "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_Accessory_16x16.xml",
        PaletteIconPath =
            "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory = typeof (NotInPaletteCategory), Weight = .415)]
    [WithDiagramIconsMetadata(
        SearchIconPath =
            "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml",
        PartsViewIconPath =
            "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath =
            "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml"
        )]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NICB37FHVD_7286DisplayInfo : ICatalogMetadataAddendum<NICB37FHVD_7286CatalogItem>
    {
    }

    /// <summary>
    /// GALTAVO6259RTSI_7287DisplayInfo begins a run of eight GALTAVO classes that share identical
    /// metadata apart from names and weights. They all have the two license identifiers
    /// {9C23D3B6-...} and {CD798038-...}, "Suppressed"/"Model" help, the hidden palette category,
    /// and generic images using PartsView_GenericImage_40x40 and IconView_GenericImage_160x160. Its
    /// weight of .416 continues directly from the accessory group, so the weights do not mark where
    /// one pattern ends and the other begins; the ParentCategory type does.
    /// </summary>
    [PartMetadata("LicenseIdentifier",
        new[]
        {
            "{9C23D3B6-4526-4651-9815-13ED5BB616EB}",
            "{CD798038-1278-4673-8EB9-C9AF2BC8807B}",
        })]
    [WithContextHelpMetadata("Suppressed", "Model")]
    [AddMetadataToCatalog(typeof(GALTAVO6259RTSI_7287DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO6259RTSI_7287DisplayInfo), "GALTAVO6259RTSI_7287",
        SmallIconPath =
            "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_GenericImage_16x16.xml",
        PaletteIconPath =
            "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml",
        ParentCategory = typeof(DAQmxHiddenPaletteCategory), Weight = .416)]
    [WithDiagramIconsMetadata(
        SearchIconPath =
            "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml",
        PartsViewIconPath =
            "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_GenericImage_40x40.xml",
        IconViewIconPath =
            "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_GenericImage_160x160.xml")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6259RTSI_7287DisplayInfo : ICatalogMetadataAddendum<GALTAVO6259RTSI_7287CatalogItem>
    {
    }

    /// <summary>
    /// GALTAVO6251OEM_729EDisplayInfo repeats the GALTAVO block with the key GALTAVO6251OEM_729E
    /// and weight .417. From here on the attributes write typeof(...) without the space seen in the
    /// first five classes. That spacing is only formatting and yields the same Type argument.
    /// </summary>
    [PartMetadata("LicenseIdentifier",
        new[]
        {
            "{9C23D3B6-4526-4651-9815-13ED5BB616EB}",
            "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
        })]
    [WithContextHelpMetadata("Suppressed", "Model")]
    [AddMetadataToCatalog(typeof(GALTAVO6251OEM_729EDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO6251OEM_729EDisplayInfo), "GALTAVO6251OEM_729E",
        SmallIconPath =
            "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_GenericImage_16x16.xml",
        PaletteIconPath =
            "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml",
        ParentCategory = typeof(DAQmxHiddenPaletteCategory), Weight = .417)]
    [WithDiagramIconsMetadata(
        SearchIconPath =
            "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml",
        PartsViewIconPath =
            "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_GenericImage_40x40.xml",
        IconViewIconPath =
            "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_GenericImage_160x160.xml")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6251OEM_729EDisplayInfo : ICatalogMetadataAddendum<GALTAVO6251OEM_729ECatalogItem>
    {
    }

    /// <summary>
    /// GALTAVO6259OEM_729FDisplayInfo has weight .418. Its generic image paths name three different
    /// resources for the search, parts-view and icon-view images, plus a fourth for the small
    /// table-view image. Each resource file is still shared by every class that names the same
    /// path, so editing one restyles that view across the whole generic group that uses it.
    /// </summary>
    [PartMetadata("LicenseIdentifier",
        new[]
        {
            "{9C23D3B6-4526-4651-9815-13ED5BB616EB}",
            "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
        })]
    [WithContextHelpMetadata("Suppressed", "Model")]
    [AddMetadataToCatalog(typeof(GALTAVO6259OEM_729FDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO6259OEM_729FDisplayInfo), "GALTAVO6259OEM_729F",
        SmallIconPath =
            "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_GenericImage_16x16.xml",
        PaletteIconPath =
            "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml",
        ParentCategory = typeof(DAQmxHiddenPaletteCategory), Weight = .418)]
    [WithDiagramIconsMetadata(
        SearchIconPath =
            "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml",
        PartsViewIconPath =
            "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_GenericImage_40x40.xml",
        IconViewIconPath =
            "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_GenericImage_160x160.xml")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6259OEM_729FDisplayInfo : ICatalogMetadataAddendum<GALTAVO6259OEM_729FCatalogItem>
    {
    }

    /// <summary>
    /// GALTAVO6221OEM_72E0DisplayInfo has weight .419. Its array initializer is indented less than
    /// those in the neighbouring blocks, but this is whitespace only, and the two-element list
    /// matches the other GALTAVO entries.
    /// </summary>
    [PartMetadata("LicenseIdentifier",
    new[]
    {
            "{9C23D3B6-4526-4651-9815-13ED5BB616EB}",
            "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
    })]
    [WithContextHelpMetadata("Suppressed", "Model")]
    [AddMetadataToCatalog(typeof(GALTAVO6221OEM_72E0DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO6221OEM_72E0DisplayInfo), "GALTAVO6221OEM_72E0",
        SmallIconPath =
            "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_GenericImage_16x16.xml",
        PaletteIconPath =
            "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml",
        ParentCategory = typeof(DAQmxHiddenPaletteCategory), Weight = .419)]
    [WithDiagramIconsMetadata(
        SearchIconPath =
            "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml",
        PartsViewIconPath =
            "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_GenericImage_40x40.xml",
        IconViewIconPath =
            "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_GenericImage_160x160.xml")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6221OEM_72E0DisplayInfo : ICatalogMetadataAddendum<GALTAVO6221OEM_72E0CatalogItem>
    {
    }

    /// <summary>
    /// GALTAVO6229OEM_72E2DisplayInfo has its weight written as .420, which C# reads as the double
    /// 0.42. That value still sits between .419 and .421, so the trailing zero changes nothing in
    /// the ordering. Its icons and category are the shared GALTAVO set.
    /// </summary>
    [PartMetadata("LicenseIdentifier",
        new[]
        {
            "{9C23D3B6-4526-4651-9815-13ED5BB616EB}",
            "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
        })]
    [WithContextHelpMetadata("Suppressed", "Model")]
    [AddMetadataToCatalog(typeof(GALTAVO6229OEM_72E2DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO6229OEM_72E2DisplayInfo), "GALTAVO6229OEM_72E2",
        SmallIconPath =
            "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_GenericImage_16x16.xml",
        PaletteIconPath =
            "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml",
        ParentCategory = typeof(DAQmxHiddenPaletteCategory), Weight = .420)]
    [WithDiagramIconsMetadata(
        SearchIconPath =
            "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml",
        PartsViewIconPath =
            "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_GenericImage_40x40.xml",
        IconViewIconPath =
            "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_GenericImage_160x160.xml")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6229OEM_72E2DisplayInfo : ICatalogMetadataAddendum<GALTAVO6229OEM_72E2CatalogItem>
    {
    }

    /// <summary>
    /// GALTAVO6221MassTermination_72E4DisplayInfo has weight .421 and the longest palette key in
    /// the file, formed by dropping DisplayInfo from the class name like every other entry. The
    /// ICatalogMetadataAddendum type argument, GALTAVO6221MassTermination_72E4CatalogItem, follows
    /// the same naming rule with CatalogItem as the suffix. Every display class in this file is
    /// paired with its item type in the same way.
    /// </summary>
    [PartMetadata("LicenseIdentifier",
    new[]
    {
            "{9C23D3B6-4526-4651-9815-13ED5BB616EB}",
            "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
    })]
    [WithContextHelpMetadata("Suppressed", "Model")]
    [AddMetadataToCatalog(typeof(GALTAVO6221MassTermination_72E4DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO6221MassTermination_72E4DisplayInfo), "GALTAVO6221MassTermination_72E4",
        SmallIconPath =
            "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_GenericImage_16x16.xml",
        PaletteIconPath =
            "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml",
        ParentCategory = typeof(DAQmxHiddenPaletteCategory), Weight = .421)]
    [WithDiagramIconsMetadata(
        SearchIconPath =
            "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml",
        PartsViewIconPath =
            "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_GenericImage_40x40.xml",
        IconViewIconPath =
            "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_GenericImage_160x160.xml")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6221MassTermination_72E4DisplayInfo : ICatalogMetadataAddendum<GALTAVO6221MassTermination_72E4CatalogItem>
    {
    }

    /// <summary>
    /// GALTAVO6229MassTermination_72E6DisplayInfo has weight .422. It uses the same example
    /// identifier {EE8EDE88-...} as all thirteen classes. Because that attribute takes a single
    /// string, no entry here differs from any other in its example-related value.
    /// </summary>
    [PartMetadata("LicenseIdentifier",
        new[]
        {
            "{9C23D3B6-4526-4651-9815-13ED5BB616EB}",
            "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
        })]
    [WithContextHelpMetadata("Suppressed", "Model")]
    [AddMetadataToCatalog(typeof(GALTAVO6229MassTermination_72E6DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO6229MassTermination_72E6DisplayInfo), "GALTAVO6229MassTermination_72E6",
        SmallIconPath =
            "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_GenericImage_16x16.xml",
        PaletteIconPath =
            "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml",
        ParentCategory = typeof(DAQmxHiddenPaletteCategory), Weight = .422)]
    [WithDiagramIconsMetadata(
        SearchIconPath =
            "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml",
        PartsViewIconPath =
            "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_GenericImage_40x40.xml",
        IconViewIconPath =
            "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_GenericImage_160x160.xml")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6229MassTermination_72E6DisplayInfo : ICatalogMetadataAddendum<GALTAVO6229MassTermination_72E6CatalogItem>
    {
    }

    /// <summary>
    /// GALTAVO6229RTSI_72E7DisplayInfo is the last entry, at weight .423, the highest in the file.
    /// Like every class here, including its RTSI counterpart GALTAVO6259RTSI_7287, it has an empty
    /// body. That body compiles only because ICatalogMetadataAddendum leaves nothing for it to
    /// implement, so all of its effect comes from the attributes above.
    /// </summary>
    [PartMetadata("LicenseIdentifier",
    new[]
    {
            "{9C23D3B6-4526-4651-9815-13ED5BB616EB}",
            "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
    })]
    [WithContextHelpMetadata("Suppressed", "Model")]
    [AddMetadataToCatalog(typeof(GALTAVO6229RTSI_72E7DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO6229RTSI_72E7DisplayInfo), "GALTAVO6229RTSI_72E7",
        SmallIconPath =
            "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_GenericImage_16x16.xml",
        PaletteIconPath =
            "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml",
        ParentCategory = typeof(DAQmxHiddenPaletteCategory), Weight = .423)]
    [WithDiagramIconsMetadata(
        SearchIconPath =
            "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml",
        PartsViewIconPath =
            "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_GenericImage_40x40.xml",
        IconViewIconPath =
            "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_GenericImage_160x160.xml")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6229RTSI_72E7DisplayInfo : ICatalogMetadataAddendum<GALTAVO6229RTSI_72E7CatalogItem>
    {
    }
}
