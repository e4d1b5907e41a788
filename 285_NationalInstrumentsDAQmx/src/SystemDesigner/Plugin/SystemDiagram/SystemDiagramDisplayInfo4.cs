/*
 * Declares three empty classes whose attributes supply catalog metadata for items shown with the
 * Accessory icon set. Each is tied to its CatalogItem type through ICatalogMetadataAddendum<T> and
 * names itself in AddMetadataToCatalog. They follow the same template as
 * SystemDiagramDisplayInfo.cs but change the first license GUID, use Accessory images, set
 * NotInPaletteCategory as parent and pass "Accessory" as the first context help argument. Their
 * Weights continue that file's sequence, 0.473 to 0.475.
 */
using System.ComponentModel.Composition;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// The PartMetadata GUID pair differs from the one in SystemDiagramDisplayInfo.cs only in its
    /// first string; the second string is shared. PartsViewIconPath names a 16x16 image, and
    /// IconViewIconPath reuses the 40x40 palette image rather than a 160x160 one. NICAL4353_75A8
    /// has Weight 0.473.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[]{ "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    [AddMetadataToCatalog(typeof(NICAL4353_75A8DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NICAL4353_75A8DisplayInfo), 
        "NICAL4353_75A8", 
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_Accessory_16x16.xml", 
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory = typeof(NotInPaletteCategory),
        Weight = 0.473)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml", 
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_Accessory_16x16.xml", 
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml")]
    [WithContextHelpMetadata("Accessory", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NICAL4353_75A8DisplayInfo : ICatalogMetadataAddendum<NICAL4353_75A8CatalogItem>
    {
    }

    /// <summary>
    /// NITC4353_75A9 has Weight 0.474 and shares the NotInPaletteCategory parent and Accessory
    /// icons of its neighbours. Palette_Accessory_40x40.xml is referenced three times in each class
    /// here, for palette, search and icon view, so replacing that file changes all three icons for
    /// all three items.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[]{ "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    [AddMetadataToCatalog(typeof(NITC4353_75A9DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NITC4353_75A9DisplayInfo), 
        "NITC4353_75A9", 
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_Accessory_16x16.xml", 
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory = typeof(NotInPaletteCategory),
        Weight = 0.474)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml", 
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_Accessory_16x16.xml", 
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml")]
    [WithContextHelpMetadata("Accessory", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NITC4353_75A9DisplayInfo : ICatalogMetadataAddendum<NITC4353_75A9CatalogItem>
    {
    }

    /// <summary>
    /// NITB4357_75D0 closes the Weight sequence at 0.475. Like the other two classes here, its
    /// context help arguments are "Accessory" and "Model". Its example identifier matches every
    /// class in both files.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[]{ "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    [AddMetadataToCatalog(typeof(NITB4357_75D0DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NITB4357_75D0DisplayInfo), 
        "NITB4357_75D0", 
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_Accessory_16x16.xml", 
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory = typeof(NotInPaletteCategory),
        Weight = 0.475)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml", 
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_Accessory_16x16.xml", 
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml")]
    [WithContextHelpMetadata("Accessory", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NITB4357_75D0DisplayInfo : ICatalogMetadataAddendum<NITB4357_75D0CatalogItem>
    {
    }

}
