/*
 * Attaches display metadata to twelve catalog item types, one empty class per item that implements
 * ICatalogMetadataAddendum for its matching Model catalog item. The classes hold no code, and all
 * values sit in attributes: MEF part metadata under the LicenseIdentifier key,
 * AddMetadataToCatalog naming the class itself, a palette name with icons, parent category and
 * weight, diagram icons, a context-help key, and one example identifier shared by all twelve.
 * Every entry follows one of two shapes: accessory entries under NotInPaletteCategory, or
 * generic-image entries under DAQmxHiddenPaletteCategory. The aliases inside the namespace matter
 * because its last segment is SystemDiagram, so a bare SystemDiagram would otherwise bind to this
 * enclosing namespace.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    using SystemDiagram = NationalInstruments.SystemDiagram;
    using SourceModel = NationalInstruments.SourceModel;
    using Model = NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;

    // First of the accessory-shaped entries, which use Accessory icons, ParentCategory
    // NotInPaletteCategory and the context help key "Accessory". Its IconViewIconPath reuses the
    // 40x40 palette image instead of a 160x160 one, and PartsViewIconPath uses the 16x16 image,
    // unlike the generic-image entries. The first string given to WithPaletteDisplayInfoMetadata
    // is the class name without its DisplayInfo suffix, which is also the catalog item name
    // without CatalogItem. Both typeof arguments name this same class. Weight 0.474 opens a run
    // that rises by 0.001 per entry down the file.
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [SourceModel.AddMetadataToCatalog(typeof(NICAL4353_75A8DisplayInfo))]
    [SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadata(typeof(NICAL4353_75A8DisplayInfo),
           "NICAL4353_75A8",
           SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_Accessory_16x16.xml",
           PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
           ParentCategory = typeof(NotInPaletteCategory),
           Weight = 0.474)]
    [SystemDiagram.SourceModel.WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml")]

    [MetaDiagram.SourceModel.WithContextHelpMetadata("Accessory", "Model")]
    [SystemDiagram.SourceModel.WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NICAL4353_75A8DisplayInfo : SourceModel.ICatalogMetadataAddendum<Model.NICAL4353_75A8CatalogItem>
    {
    }

    // Same accessory shape as the entry above. It differs only in its name string, its
    // self-referencing typeof arguments, its catalog item type and Weight 0.475, one 0.001 step
    // after 0.474. The LicenseIdentifier value is a two-element string array, so code reading that
    // metadata key gets a string[] here. The license strings, the example identifier and every
    // icon path are identical to those of NICAL4353_75A8DisplayInfo.
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [SourceModel.AddMetadataToCatalog(typeof(NITC4353_75A9DisplayInfo))]
    [SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadata(typeof(NITC4353_75A9DisplayInfo),
        "NITC4353_75A9",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_Accessory_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory = typeof(NotInPaletteCategory),
        Weight = 0.475)]
    [SystemDiagram.SourceModel.WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml")]

    [MetaDiagram.SourceModel.WithContextHelpMetadata("Accessory", "Model")]
    [SystemDiagram.SourceModel.WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NITC4353_75A9DisplayInfo : SourceModel.ICatalogMetadataAddendum<Model.NITC4353_75A9CatalogItem>
    {
    }

    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [SourceModel.AddMetadataToCatalog(typeof(NITB4357_75D0DisplayInfo))]
    [SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadata(typeof(NITB4357_75D0DisplayInfo),
        "NITB4357_75D0",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_Accessory_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory = typeof(NotInPaletteCategory), 
        Weight = 0.476)]
    [SystemDiagram.SourceModel.WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml")]

    [MetaDiagram.SourceModel.WithContextHelpMetadata("Accessory", "Model")]
    [SystemDiagram.SourceModel.WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NITB4357_75D0DisplayInfo : SourceModel.ICatalogMetadataAddendum<Model.NITB4357_75D0CatalogItem>
    {
    }

    // First generic-image entry. It uses GenericImage icons, ParentCategory
    // DAQmxHiddenPaletteCategory instead of NotInPaletteCategory, and the context help key
    // "Suppressed" instead of "Accessory". Here PartsViewIconPath points at a 40x40 image and
    // IconViewIconPath at a separate 160x160 image, whereas accessory entries use a 16x16 parts
    // image and reuse the 40x40 palette image. Its LicenseIdentifier array lists the same two
    // strings as the accessory entries, but in reverse order. The four GALTAVO63xx entries share
    // that reversed order, and the order is visible to any reader that takes the array by index.
    [PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
    [SourceModel.AddMetadataToCatalog(typeof(GALTAVO6343RTSIOEM_75E0DisplayInfo))]
    [SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadata(typeof(GALTAVO6343RTSIOEM_75E0DisplayInfo),
        "GALTAVO6343RTSIOEM_75E0",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_GenericImage_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
        ParentCategory = typeof(DAQmxHiddenPaletteCategory), 
        Weight = 0.477)]
    [SystemDiagram.SourceModel.WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_GenericImage_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_GenericImage_160x160.xml")]

    [MetaDiagram.SourceModel.WithContextHelpMetadata("Suppressed", "Model")]
    [SystemDiagram.SourceModel.WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6343RTSIOEM_75E0DisplayInfo : SourceModel.ICatalogMetadataAddendum<Model.GALTAVO6343RTSIOEM_75E0CatalogItem>
    {
    }

    // Generic-image entry at Weight 0.478, matching the entry above in every attribute except its
    // name, self type, catalog item type and weight. When an entry like this is copied, four
    // things have to change together to keep them in step: the name string, both typeof arguments
    // and the generic argument of ICatalogMetadataAddendum.
    [PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
    [SourceModel.AddMetadataToCatalog(typeof(GALTAVO635632MSRTSIOEM_75E1DisplayInfo))]
    [SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadata(typeof(GALTAVO635632MSRTSIOEM_75E1DisplayInfo),
        "GALTAVO635632MSRTSIOEM_75E1",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_GenericImage_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
        ParentCategory = typeof(DAQmxHiddenPaletteCategory), 
        Weight = 0.478)]
    [SystemDiagram.SourceModel.WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_GenericImage_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_GenericImage_160x160.xml")]

    [MetaDiagram.SourceModel.WithContextHelpMetadata("Suppressed", "Model")]
    [SystemDiagram.SourceModel.WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO635632MSRTSIOEM_75E1DisplayInfo : SourceModel.ICatalogMetadataAddendum<Model.GALTAVO635632MSRTSIOEM_75E1CatalogItem>
    {
    }

    // Generic-image entry at Weight 0.479, with the reversed license order of the GALTAVO63xx
    // group. The WithExampleIdentifierMetadata value is the same string on all twelve classes, so
    // it does not tell entries apart. Within one shape, only the name string, the types and the
    // weight vary.
    [PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
    [SourceModel.AddMetadataToCatalog(typeof(GALTAVO6363RTSIMT_75E2DisplayInfo))]
    [SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadata(typeof(GALTAVO6363RTSIMT_75E2DisplayInfo),
        "GALTAVO6363RTSIMT_75E2",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_GenericImage_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
        ParentCategory = typeof(DAQmxHiddenPaletteCategory),
        Weight = 0.479)]
    [SystemDiagram.SourceModel.WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_GenericImage_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_GenericImage_160x160.xml")]

    [MetaDiagram.SourceModel.WithContextHelpMetadata("Suppressed", "Model")]
    [SystemDiagram.SourceModel.WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6363RTSIMT_75E2DisplayInfo : SourceModel.ICatalogMetadataAddendum<Model.GALTAVO6363RTSIMT_75E2CatalogItem>
    {
    }

    // Weight is written as 0.48, which is the 0.480 step between 0.479 above and 0.481 below; the
    // shorter literal is the same double value. This is the last of the four entries whose
    // LicenseIdentifier array puts the two license strings in reversed order.
    [PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
    [SourceModel.AddMetadataToCatalog(typeof(GALTAVO636664MSRTSIMT_75E3DisplayInfo))]
    [SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadata(typeof(GALTAVO636664MSRTSIMT_75E3DisplayInfo),
        "GALTAVO636664MSRTSIMT_75E3",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_GenericImage_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
        ParentCategory = typeof(DAQmxHiddenPaletteCategory), 
        Weight = 0.48)]
    [SystemDiagram.SourceModel.WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_GenericImage_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_GenericImage_160x160.xml")]

    [MetaDiagram.SourceModel.WithContextHelpMetadata("Suppressed", "Model")]
    [SystemDiagram.SourceModel.WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO636664MSRTSIMT_75E3DisplayInfo : SourceModel.ICatalogMetadataAddendum<Model.GALTAVO636664MSRTSIMT_75E3CatalogItem>
    {
    }

    // Uses the generic-image icons, the hidden DAQmx category and the "Suppressed" help key like
    // the GALTAVO entries. Its LicenseIdentifier array, however, keeps the accessory-style order
    // rather than the reversed one. Weight is 0.481.
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [SourceModel.AddMetadataToCatalog(typeof(NIUSBDAQDevice_75F1DisplayInfo))]
    [SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadata(typeof(NIUSBDAQDevice_75F1DisplayInfo),
        "NIUSBDAQDevice_75F1",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_GenericImage_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
        ParentCategory = typeof(DAQmxHiddenPaletteCategory), 
        Weight = 0.481)]
    [SystemDiagram.SourceModel.WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_GenericImage_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_GenericImage_160x160.xml")]

    [MetaDiagram.SourceModel.WithContextHelpMetadata("Suppressed", "Model")]
    [SystemDiagram.SourceModel.WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NIUSBDAQDevice_75F1DisplayInfo : SourceModel.ICatalogMetadataAddendum<Model.NIUSBDAQDevice_75F1CatalogItem>
    {
    }

    // Accessory shape again after the run of generic-image entries, so the two shapes interleave
    // in the file. Weight, here 0.482, keeps counting across both shapes instead of restarting per
    // category.
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [SourceModel.AddMetadataToCatalog(typeof(NITB4322_76ACDisplayInfo))]
    [SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadata(typeof(NITB4322_76ACDisplayInfo),
        "NITB4322_76AC",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_Accessory_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory = typeof(NotInPaletteCategory), 
        Weight = 0.482)]
    [SystemDiagram.SourceModel.WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml")]

    [MetaDiagram.SourceModel.WithContextHelpMetadata("Accessory", "Model")]
    [SystemDiagram.SourceModel.WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NITB4322_76ACDisplayInfo : SourceModel.ICatalogMetadataAddendum<Model.NITB4322_76ACCatalogItem>
    {
    }

    /// <summary>
    /// Passes a single string to PartMetadata instead of an array, so the value stored under
    /// LicenseIdentifier is a string rather than a string[]. That string is the one listed first in
    /// the reversed-order GALTAVO63xx arrays. Apart from this, it is a generic-image entry at
    /// Weight 0.483.
    /// </summary>
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [SourceModel.AddMetadataToCatalog(typeof(GALTAVO6000OEM_76B0DisplayInfo))]
    [SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadata(typeof(GALTAVO6000OEM_76B0DisplayInfo),
        "GALTAVO6000OEM_76B0",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_GenericImage_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
        ParentCategory = typeof(DAQmxHiddenPaletteCategory), 
        Weight = 0.483)]
    [SystemDiagram.SourceModel.WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_GenericImage_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_GenericImage_160x160.xml")]

    [MetaDiagram.SourceModel.WithContextHelpMetadata("Suppressed", "Model")]
    [SystemDiagram.SourceModel.WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6000OEM_76B0DisplayInfo : SourceModel.ICatalogMetadataAddendum<Model.GALTAVO6000OEM_76B0CatalogItem>
    {
    }

    // Last accessory entry, at Weight 0.484, with the two-element license array in accessory
    // order. Its icon paths, category and help key match those of NICAL4353_75A8DisplayInfo.
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [SourceModel.AddMetadataToCatalog(typeof(NISCB68A_76B4DisplayInfo))]
    [SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadata(typeof(NISCB68A_76B4DisplayInfo),
        "NISCB68A_76B4",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_Accessory_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory = typeof(NotInPaletteCategory),
        Weight = 0.484)]
    [SystemDiagram.SourceModel.WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml")]

    [MetaDiagram.SourceModel.WithContextHelpMetadata("Accessory", "Model")]
    [SystemDiagram.SourceModel.WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NISCB68A_76B4DisplayInfo : SourceModel.ICatalogMetadataAddendum<Model.NISCB68A_76B4CatalogItem>
    {
    }

    /// <summary>
    /// Final entry, with the highest Weight at 0.485. Like GALTAVO6000OEM_76B0DisplayInfo, it
    /// supplies one license string instead of an array and uses the generic-image shape. A further
    /// entry keeping the 0.001 stepping would take 0.486.
    /// </summary>
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [SourceModel.AddMetadataToCatalog(typeof(GALTAVO6001OEM_76C0DisplayInfo))]
    [SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadata(typeof(GALTAVO6001OEM_76C0DisplayInfo),
        "GALTAVO6001OEM_76C0",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_GenericImage_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
        ParentCategory = typeof(DAQmxHiddenPaletteCategory), 
        Weight = 0.485)]
    [SystemDiagram.SourceModel.WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_GenericImage_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_GenericImage_160x160.xml")]

    [MetaDiagram.SourceModel.WithContextHelpMetadata("Suppressed", "Model")]
    [SystemDiagram.SourceModel.WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6001OEM_76C0DisplayInfo : SourceModel.ICatalogMetadataAddendum<Model.GALTAVO6001OEM_76C0CatalogItem>
    {
    }
}
