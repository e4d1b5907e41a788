/*
 * Registers twelve catalog display-info entries, each an empty class whose whole content sits in
 * its attributes. Each class is paired with one catalog item type through the generic argument of
 * ICatalogMetadataAddendum, and passes its own type to AddMetadataToCatalog and
 * WithPaletteDisplayInfoMetadata, which ties the metadata back to itself. The entries come in two
 * shapes. Generic-image entries sit under DAQmxHiddenPaletteCategory with "Suppressed" context
 * help, and accessory entries sit under NotInPaletteCategory with "Accessory" help. Palette
 * weights rise by 0.001 in file order from 0.45 to 0.461, and all entries share one example
 * identifier, with no shared state and no required call order.
 */
using System;
using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    #region GALTAVO6218RTSI_7458DisplayInfo
    /// <summary>
    /// The LicenseIdentifier value here is a single string, while every later entry passes a
    /// two-element string array, so whatever reads this metadata key receives both shapes. Icons
    /// are WPF pack URIs that resolve to resources compiled into the named plugin assembly. This
    /// entry uses the generic-image set, sits under DAQmxHiddenPaletteCategory and has the lowest
    /// weight in the file, 0.45.
    /// </summary>
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [NationalInstruments.SourceModel.AddMetadataToCatalog(typeof(GALTAVO6218RTSI_7458DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO6218RTSI_7458DisplayInfo), "GALTAVO6218RTSI_7458",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_GenericImage_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
        ParentCategory = typeof(DAQmxHiddenPaletteCategory),
        Weight = 0.45)]
[WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_GenericImage_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_GenericImage_160x160.xml"
)]
    [WithContextHelpMetadata("Suppressed", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6218RTSI_7458DisplayInfo : ICatalogMetadataAddendum<GALTAVO6218RTSI_7458CatalogItem>
    {
        /// <summary>
        /// Empty public parameterless constructor, equivalent to the compiler default. The class
        /// holds no fields, so an instance carries no state and everything this entry declares
        /// lives in the attributes above.
        /// </summary>
        public GALTAVO6218RTSI_7458DisplayInfo() { }
    }
    #endregion

    #region NITB4353_74B3DisplayInfo
    /// <summary>
    /// First accessory-shaped entry, with accessory icons, NotInPaletteCategory as parent and
    /// "Accessory" context help at weight 0.451. Here the icon-view path reuses the 40x40 palette
    /// image and the parts-view image is 16x16, unlike the generic entries. Its two licence
    /// identifiers appear in one order, and the GALTAVO entries from 6343 onward list the same pair
    /// reversed.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new String[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [NationalInstruments.SourceModel.AddMetadataToCatalog(typeof(NITB4353_74B3DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NITB4353_74B3DisplayInfo), "NITB4353_74B3",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_Accessory_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory = typeof(NotInPaletteCategory),
        Weight = 0.451)]
[WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml"
)]
    [WithContextHelpMetadata("Accessory", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NITB4353_74B3DisplayInfo : ICatalogMetadataAddendum<NITB4353_74B3CatalogItem>
    {
        // Does nothing beyond the default constructor. Instance creation yields an object with no
        // state of its own.
        public NITB4353_74B3DisplayInfo() { }
    }
    #endregion

    #region NITB4300_74B8DisplayInfo
    /// <summary>
    /// Identical to NITB4353_74B3 in every attribute except the type, the name string
    /// "NITB4300_74B8" and the weight 0.452. Keeping the weight one step above the previous entry
    /// keeps every weight in the file distinct, so adding or reordering entries means adjusting the
    /// sequence.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new String[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [NationalInstruments.SourceModel.AddMetadataToCatalog(typeof(NITB4300_74B8DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NITB4300_74B8DisplayInfo), "NITB4300_74B8",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_Accessory_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory = typeof(NotInPaletteCategory),
        Weight = 0.452)]
[WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml"
)]
    [WithContextHelpMetadata("Accessory", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NITB4300_74B8DisplayInfo : ICatalogMetadataAddendum<NITB4300_74B8CatalogItem>
    {
        // Parameterless and empty; the class defines no members for it to initialise.
        public NITB4300_74B8DisplayInfo() { }
    }
    #endregion

    #region NI9234B_74B9DisplayInfo
    /// <summary>
    /// A generic-image entry under DAQmxHiddenPaletteCategory with "Suppressed" help at weight
    /// 0.453. It differs from the other generic entries in two ways. Its parts-view icon is the
    /// 24x24 generic image rather than the 40x40 one, and its licence array lists the pair in the
    /// same order as the accessory entries rather than the later GALTAVO order.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new String[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [NationalInstruments.SourceModel.AddMetadataToCatalog(typeof(NI9234B_74B9DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9234B_74B9DisplayInfo), "NI9234B_74B9",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_GenericImage_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
        ParentCategory = typeof(DAQmxHiddenPaletteCategory),
        Weight = 0.453)]
[WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_GenericImage_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_GenericImage_160x160.xml"
)]
    [WithContextHelpMetadata("Suppressed", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9234B_74B9DisplayInfo : ICatalogMetadataAddendum<NI9234B_74B9CatalogItem>
    {
        // Empty constructor; all information for this entry is carried by its attributes, none by
        // instance data.
        public NI9234B_74B9DisplayInfo() { }
    }
    #endregion

    #region NITB4300B_74EFDisplayInfo
    /// <summary>
    /// A separate accessory entry from NITB4300_74B8, bound to its own NITB4300B_74EFCatalogItem
    /// through the generic argument. Its attributes otherwise match the other accessory entries,
    /// apart from the name string and weight 0.454, so changing one accessory entry's icons does
    /// not affect this one.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new String[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [NationalInstruments.SourceModel.AddMetadataToCatalog(typeof(NITB4300B_74EFDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NITB4300B_74EFDisplayInfo), "NITB4300B_74EF",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_Accessory_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory = typeof(NotInPaletteCategory),
        Weight = 0.454)]
[WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml"
)]
    [WithContextHelpMetadata("Accessory", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NITB4300B_74EFDisplayInfo : ICatalogMetadataAddendum<NITB4300B_74EFCatalogItem>
    {
        // Adds nothing to the default constructor; instances carry no fields.
        public NITB4300B_74EFDisplayInfo() { }
    }
    #endregion

    #region NITB4330_74F0DisplayInfo
    /// <summary>
    /// Accessory entry at weight 0.455, the last of the consecutive accessory block before the
    /// generic-image GALTAVO entries resume. Its icon paths, category, help topic and licence order
    /// are the same as NITB4353_74B3.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new String[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [NationalInstruments.SourceModel.AddMetadataToCatalog(typeof(NITB4330_74F0DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NITB4330_74F0DisplayInfo), "NITB4330_74F0",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_Accessory_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory = typeof(NotInPaletteCategory),
        Weight = 0.455)]
[WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml"
)]
    [WithContextHelpMetadata("Accessory", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NITB4330_74F0DisplayInfo : ICatalogMetadataAddendum<NITB4330_74F0CatalogItem>
    {
        // Explicit empty parameterless constructor; behaviour is the same as if it were omitted.
        public NITB4330_74F0DisplayInfo() { }
    }
    #endregion

    #region GALTAVO6343RTSI_74F9DisplayInfo
    /// <summary>
    /// From this entry through GALTAVO635664MSRTSI_7564, every GALTAVO entry lists the two licence
    /// identifiers in the reverse order of the accessory entries. The strings are equal, but any
    /// reader that compares the arrays by position will see them differ. This entry uses the
    /// generic-image icons with a 40x40 parts-view image at weight 0.456.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new String[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
    [NationalInstruments.SourceModel.AddMetadataToCatalog(typeof(GALTAVO6343RTSI_74F9DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO6343RTSI_74F9DisplayInfo), "GALTAVO6343RTSI_74F9",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_GenericImage_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
        ParentCategory = typeof(DAQmxHiddenPaletteCategory),
        Weight = 0.456)]
[WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_GenericImage_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_GenericImage_160x160.xml"
)]
    [WithContextHelpMetadata("Suppressed", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6343RTSI_74F9DisplayInfo : ICatalogMetadataAddendum<GALTAVO6343RTSI_74F9CatalogItem>
    {
        // Empty constructor; the object exists only as a carrier type with no state.
        public GALTAVO6343RTSI_74F9DisplayInfo() { }
    }
    #endregion

    #region GALTAVO6353RTSI_74FCDisplayInfo
    /// <summary>
    /// USB RTSI device in the hidden DAQmx category, with weight 0.457. Its licence order matches
    /// GALTAVO6343RTSI_74F9.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new String[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
    [NationalInstruments.SourceModel.AddMetadataToCatalog(typeof(GALTAVO6353RTSI_74FCDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO6353RTSI_74FCDisplayInfo), "GALTAVO6353RTSI_74FC",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_GenericImage_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
        ParentCategory = typeof(DAQmxHiddenPaletteCategory),
        Weight = 0.457)]
[WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_GenericImage_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_GenericImage_160x160.xml"
)]
    [WithContextHelpMetadata("Suppressed", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6353RTSI_74FCDisplayInfo : ICatalogMetadataAddendum<GALTAVO6353RTSI_74FCCatalogItem>
    {
        // Parameterless and empty, like every other constructor in this file.
        public GALTAVO6353RTSI_74FCDisplayInfo() { }
    }
    #endregion

    #region GALTAVO6363RTSI_74FFDisplayInfo
    /// <summary>
    /// Same attributes as GALTAVO6343RTSI_74F9 and GALTAVO6353RTSI_74FC, including the reversed
    /// licence order and generic 40x40 parts-view icon, except for the type, name string and weight
    /// 0.458.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new String[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
    [NationalInstruments.SourceModel.AddMetadataToCatalog(typeof(GALTAVO6363RTSI_74FFDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO6363RTSI_74FFDisplayInfo), "GALTAVO6363RTSI_74FF",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_GenericImage_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
        ParentCategory = typeof(DAQmxHiddenPaletteCategory),
        Weight = 0.458)]
[WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_GenericImage_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_GenericImage_160x160.xml"
)]
    [WithContextHelpMetadata("Suppressed", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6363RTSI_74FFDisplayInfo : ICatalogMetadataAddendum<GALTAVO6363RTSI_74FFCatalogItem>
    {
        // Empty constructor; all settings for this entry come from the attributes.
        public GALTAVO6363RTSI_74FFDisplayInfo() { }
    }
    #endregion

    #region NITB9214_753EDisplayInfo
    /// <summary>
    /// An accessory entry placed between generic-image ones. It uses accessory icons,
    /// NotInPaletteCategory and "Accessory" help, with the accessory licence order. Its weight
    /// 0.459 still follows file order, so the weight sequence and file position agree across both
    /// shapes.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new String[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [NationalInstruments.SourceModel.AddMetadataToCatalog(typeof(NITB9214_753EDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NITB9214_753EDisplayInfo), "NITB9214_753E",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_Accessory_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory = typeof(NotInPaletteCategory),
        Weight = 0.459)]
[WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml"
)]
    [WithContextHelpMetadata("Accessory", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NITB9214_753EDisplayInfo : ICatalogMetadataAddendum<NITB9214_753ECatalogItem>
    {
        // Does nothing beyond the default constructor; instances hold no fields.
        public NITB9214_753EDisplayInfo() { }
    }
    #endregion

    #region GALTAVO635632MSRTSI_7562DisplayInfo
    /// <summary>
    /// Weight is written 0.460, which is the same double as 0.46. The trailing zero only keeps the
    /// three-decimal pattern visible. The last two palette arguments are indented one space less
    /// than elsewhere, which has no effect on the attribute. Otherwise this matches the other
    /// GALTAVO generic entries.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new String[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
    [NationalInstruments.SourceModel.AddMetadataToCatalog(typeof(GALTAVO635632MSRTSI_7562DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO635632MSRTSI_7562DisplayInfo), "GALTAVO635632MSRTSI_7562",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_GenericImage_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
       ParentCategory = typeof(DAQmxHiddenPaletteCategory),
       Weight = 0.460)]
[WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_GenericImage_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_GenericImage_160x160.xml"
)]
    [WithContextHelpMetadata("Suppressed", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO635632MSRTSI_7562DisplayInfo : ICatalogMetadataAddendum<GALTAVO635632MSRTSI_7562CatalogItem>
    {
        // Empty public constructor; no state is set up.
        public GALTAVO635632MSRTSI_7562DisplayInfo() { }
    }
    #endregion

    #region GALTAVO635664MSRTSI_7564DisplayInfo
    /// <summary>
    /// Final entry and highest weight, 0.461, with the same generic-image attributes and reversed
    /// licence order as the other GALTAVO entries. An entry appended after it would need 0.462 to
    /// keep the weights rising by 0.001 and distinct.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new String[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
    [NationalInstruments.SourceModel.AddMetadataToCatalog(typeof(GALTAVO635664MSRTSI_7564DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO635664MSRTSI_7564DisplayInfo), "GALTAVO635664MSRTSI_7564",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_GenericImage_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
        ParentCategory = typeof(DAQmxHiddenPaletteCategory),
        Weight = 0.461)]
[WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_GenericImage_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_GenericImage_160x160.xml"
)]
    [WithContextHelpMetadata("Suppressed", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO635664MSRTSI_7564DisplayInfo : ICatalogMetadataAddendum<GALTAVO635664MSRTSI_7564CatalogItem>
    {
        // Explicit empty constructor; like every other class here, this one carries nothing but
        // its attributes.
        public GALTAVO635664MSRTSI_7564DisplayInfo() { }
    }
    #endregion
}
