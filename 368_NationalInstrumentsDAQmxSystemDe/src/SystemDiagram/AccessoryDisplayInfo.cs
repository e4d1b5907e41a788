/*
 * Attaches palette, icon, help, example and license metadata to thirteen catalog item types
 * entirely through attributes. Each class is empty and is only a carrier for its attributes and an
 * ICatalogMetadataAddendum<T> that ties it to one catalog item type. Each class names itself in
 * both AddMetadataToCatalog and WithPaletteDisplayInfoMetadata, so a copied entry needs both
 * typeof arguments renamed. Entries take one of two shapes: generic-image entries under
 * DAQmxHiddenPaletteCategory with "Suppressed" help, or accessory-image entries under
 * NotInPaletteCategory with "Accessory" help. Weights rise by .001 per class in file order, from
 * .411 to .423.
 */
using System.ComponentModel.Composition;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// Generic-image hidden entry at weight .411, the first of the sequence. Its license value is a
    /// one-element array holding the identifier that every class here carries. The icon paths use
    /// WPF pack URI syntax: application:,,, followed by an assembly name and ;component/ resolves a
    /// resource compiled into that assembly. Renaming that assembly or moving the NineGridImages
    /// XML files would break every path at once. Its parts-view icon is the 40x40 generic image,
    /// and its icon view uses the 160x160 one.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[]
    {
        "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
    })]
    [AddMetadataToCatalog(typeof(NIHarmonica_71DDDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIHarmonica_71DDDisplayInfo), "NIHarmonica_71DD",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_GenericImage_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
        ParentCategory = typeof(DAQmxHiddenPaletteCategory), Weight = .411)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_GenericImage_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_GenericImage_160x160.xml")]
    [WithContextHelpMetadata("Suppressed", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NIHarmonica_71DDDisplayInfo : ICatalogMetadataAddendum<NIHarmonica_71DDCatalogItem>
    {
    }

    /// <summary>
    /// First accessory-shaped entry, at weight .412. Its license array lists two identifiers with
    /// the shared one last, as do NIPXI4461_7273 and NICB37FHVD_7286; the other entries carry only
    /// the shared one. Accessory entries differ from generic entries in three ways. They point the
    /// parts view at the 16x16 accessory image and reuse the 40x40 palette image for both search
    /// and icon view, with no 160x160 image. They use NotInPaletteCategory as the parent. Their
    /// context help uses the "Accessory" key.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[]
    {
        "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
        "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
    })]
    [AddMetadataToCatalog(typeof(NICB68LPR_71F7DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NICB68LPR_71F7DisplayInfo), "NICB68LPR_71F7",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_Accessory_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory = typeof(NotInPaletteCategory), Weight = .412)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml")]
    [WithContextHelpMetadata("Accessory", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NICB68LPR_71F7DisplayInfo : ICatalogMetadataAddendum<NICB68LPR_71F7CatalogItem>
    {
    }

    /// <summary>
    /// Generic hidden entry at weight .413, carrying the same two-identifier license array as
    /// NICB68LPR_71F7. It differs from the other eight generic entries in one path only: its
    /// parts-view icon is the 24x24 generic image rather than the 40x40 one. A bulk edit of generic
    /// icon paths therefore has to handle this entry on purpose rather than by pattern.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[]
    {
        "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
        "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
    })]
    [AddMetadataToCatalog(typeof(NIPXI4461_7273DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPXI4461_7273DisplayInfo), "NIPXI4461_7273",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_GenericImage_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
        ParentCategory = typeof(DAQmxHiddenPaletteCategory), Weight = .413)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_GenericImage_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_GenericImage_160x160.xml")]
    [WithContextHelpMetadata("Suppressed", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NIPXI4461_7273DisplayInfo : ICatalogMetadataAddendum<NIPXI4461_7273CatalogItem>
    {
    }

    /// <summary>
    /// Accessory-shaped entry at weight .414. Its attributes match NICB68LPR_71F7 except for the
    /// name, the weight and the license value, which is a one-element array holding only the shared
    /// identifier.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[]
    {
        "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
    })]
    [AddMetadataToCatalog(typeof(NITB2708_7277DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NITB2708_7277DisplayInfo), "NITB2708_7277",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_Accessory_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory = typeof(NotInPaletteCategory), Weight = .414)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml")]
    [WithContextHelpMetadata("Accessory", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NITB2708_7277DisplayInfo : ICatalogMetadataAddendum<NITB2708_7277CatalogItem>
    {
    }

    /// <summary>
    /// Accessory-shaped entry at weight .415, identical to NITB2708_7277 except for its own type in
    /// both typeof arguments, its palette name string and the weight. As in every entry here, the
    /// name string equals the class name without the DisplayInfo suffix, and the addendum's type
    /// argument is that same name with CatalogItem appended.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[]
    {
        "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
    })]
    [AddMetadataToCatalog(typeof(NITB2709_7278DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NITB2709_7278DisplayInfo), "NITB2709_7278",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_Accessory_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory = typeof(NotInPaletteCategory), Weight = .415)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml")]
    [WithContextHelpMetadata("Accessory", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NITB2709_7278DisplayInfo : ICatalogMetadataAddendum<NITB2709_7278CatalogItem>
    {
    }

    /// <summary>
    /// Last accessory-shaped entry, at weight .416, and the third to carry the two-identifier
    /// license array. The four accessory entries sit at .412, .414, .415 and .416, with the generic
    /// NIPXI4461_7273 at .413 between them. Weight order alone therefore does not separate the two
    /// shapes; the category, icon and help arguments do.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[]
    {
        "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
        "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
    })]
    [AddMetadataToCatalog(typeof(NICB37FHVD_7286DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NICB37FHVD_7286DisplayInfo), "NICB37FHVD_7286",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_Accessory_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory = typeof(NotInPaletteCategory), Weight = .416)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml")]
    [WithContextHelpMetadata("Accessory", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NICB37FHVD_7286DisplayInfo : ICatalogMetadataAddendum<NICB37FHVD_7286CatalogItem>
    {
    }

    /// <summary>
    /// Generic hidden entry at weight .417, and the first to pass the license identifier as a
    /// single string instead of an array. PartMetadata takes its value as an object. For this entry
    /// and the later GALTAVO entries, the stored metadata value is therefore a string, while the
    /// earlier one-identifier entries hold a string array. Its category, icon, help and example
    /// arguments match those of NIHarmonica_71DD.
    /// </summary>
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [AddMetadataToCatalog(typeof(GALTAVO6259RTSI_7287DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO6259RTSI_7287DisplayInfo), "GALTAVO6259RTSI_7287",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_GenericImage_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
        ParentCategory = typeof(DAQmxHiddenPaletteCategory), Weight = .417)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_GenericImage_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_GenericImage_160x160.xml")]
    [WithContextHelpMetadata("Suppressed", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6259RTSI_7287DisplayInfo : ICatalogMetadataAddendum<GALTAVO6259RTSI_7287CatalogItem>
    {
    }

    /// <summary>
    /// Generic hidden entry at weight .418. This entry and the five after it, through
    /// GALTAVO6229MassTermination_72E6, share every attribute argument with GALTAVO6259RTSI_7287.
    /// Only their own type, palette name string and weight differ, along with the catalog item type
    /// that the addendum's type argument binds. Any change to a shared path or key has to be
    /// repeated across all of them.
    /// </summary>
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [AddMetadataToCatalog(typeof(GALTAVO6251OEM_729EDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO6251OEM_729EDisplayInfo), "GALTAVO6251OEM_729E",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_GenericImage_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
        ParentCategory = typeof(DAQmxHiddenPaletteCategory), Weight = .418)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_GenericImage_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_GenericImage_160x160.xml")]
    [WithContextHelpMetadata("Suppressed", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6251OEM_729EDisplayInfo : ICatalogMetadataAddendum<GALTAVO6251OEM_729ECatalogItem>
    {
    }

    /// <summary>
    /// This entry matches GALTAVO6251OEM_729E apart from its name and weight .419. The search and
    /// palette icons point at the same 40x40 generic image.
    /// </summary>
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [AddMetadataToCatalog(typeof(GALTAVO6259OEM_729FDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO6259OEM_729FDisplayInfo), "GALTAVO6259OEM_729F",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_GenericImage_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
        ParentCategory = typeof(DAQmxHiddenPaletteCategory), Weight = .419)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_GenericImage_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_GenericImage_160x160.xml")]
    [WithContextHelpMetadata("Suppressed", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6259OEM_729FDisplayInfo : ICatalogMetadataAddendum<GALTAVO6259OEM_729FCatalogItem>
    {
    }

    /// <summary>
    /// Generic hidden entry at weight .420. The weight is written with a trailing zero, but as a
    /// double literal it is the same value as .42, so it still lies numerically between .419 and
    /// .421. It uses the same single-string license form as the other GALTAVO entries.
    /// </summary>
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [AddMetadataToCatalog(typeof(GALTAVO6221OEM_72E0DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO6221OEM_72E0DisplayInfo), "GALTAVO6221OEM_72E0",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_GenericImage_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
        ParentCategory = typeof(DAQmxHiddenPaletteCategory), Weight = .420)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_GenericImage_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_GenericImage_160x160.xml")]
    [WithContextHelpMetadata("Suppressed", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6221OEM_72E0DisplayInfo : ICatalogMetadataAddendum<GALTAVO6221OEM_72E0CatalogItem>
    {
    }

    /// <summary>
    /// This is a generic hidden entry with weight .421, directly after GALTAVO6221OEM_72E0.
    /// </summary>
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [AddMetadataToCatalog(typeof(GALTAVO6229OEM_72E2DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO6229OEM_72E2DisplayInfo), "GALTAVO6229OEM_72E2",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_GenericImage_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
        ParentCategory = typeof(DAQmxHiddenPaletteCategory), Weight = .421)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_GenericImage_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_GenericImage_160x160.xml")]
    [WithContextHelpMetadata("Suppressed", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6229OEM_72E2DisplayInfo : ICatalogMetadataAddendum<GALTAVO6229OEM_72E2CatalogItem>
    {
    }

    /// <summary>
    /// Generic hidden entry at weight .422. The palette name string still matches the longer class
    /// name exactly once the DisplayInfo suffix is dropped, and the type argument names
    /// GALTAVO6221MassTermination_72E4CatalogItem. A rename therefore has to change the class, both
    /// typeof arguments, the string and the catalog item type together, or the self-references and
    /// the binding drift apart.
    /// </summary>
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [AddMetadataToCatalog(typeof(GALTAVO6221MassTermination_72E4DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO6221MassTermination_72E4DisplayInfo), "GALTAVO6221MassTermination_72E4",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_GenericImage_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
        ParentCategory = typeof(DAQmxHiddenPaletteCategory), Weight = .422)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_GenericImage_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_GenericImage_160x160.xml")]
    [WithContextHelpMetadata("Suppressed", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6221MassTermination_72E4DisplayInfo : ICatalogMetadataAddendum<GALTAVO6221MassTermination_72E4CatalogItem>
    {
    }

    /// <summary>
    /// Final entry, at weight .423, the highest in the sequence; an entry appended after it with
    /// the same .001 spacing would take .424. Like the other generic entries, it keeps the
    /// "Suppressed" help key, the hidden category, the 160x160 icon-view image and the example
    /// identifier shared by all thirteen classes.
    /// </summary>
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [AddMetadataToCatalog(typeof(GALTAVO6229MassTermination_72E6DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO6229MassTermination_72E6DisplayInfo), "GALTAVO6229MassTermination_72E6",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_GenericImage_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
        ParentCategory = typeof(DAQmxHiddenPaletteCategory), Weight = .423)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_GenericImage_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_GenericImage_160x160.xml")]
    [WithContextHelpMetadata("Suppressed", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6229MassTermination_72E6DisplayInfo : ICatalogMetadataAddendum<GALTAVO6229MassTermination_72E6CatalogItem>
    {
    }
}
