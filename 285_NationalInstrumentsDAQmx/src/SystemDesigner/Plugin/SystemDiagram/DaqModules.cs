/*
 * Declares five empty classes whose whole content is attribute metadata. Each class is tied
 * through ICatalogMetadataAddendum<T> to one catalog item type from the SystemModel namespace. The
 * attributes supply a license metadata entry, a palette display string, a weight, icon resource
 * paths, a context help pair and an example identifier, and no code runs in the bodies.
 * PartMetadata is a MEF attribute, so the values are read from the types themselves, not from
 * instances. The five blocks differ only in class name, catalog item, display string and weight,
 * which steps by 0.001 from 0.510 to 0.514.
 */
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    using System.ComponentModel.Composition;
    using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
    using NationalInstruments.MetaDiagram.SourceModel;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SystemDiagram.SourceModel;

    /// <summary>
    /// The PartMetadata entry keyed LicenseIdentifier carries three GUID strings here. The classes
    /// in LoadCellCartridgeDisplayInfo.cs, TorqueCartridgeDisplayInfo.cs and the two NIRM files
    /// list only the last two of them. AddMetadataToCatalog and WithPaletteDisplayInfoMetadata both
    /// name this same class through typeof, and the display string equals the part of the class
    /// name before DisplayInfo. Copying a block for a new item means changing all of these together
    /// with the generic argument.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9982F_7815DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9982F_7815DisplayInfo), "NI9982F_7815",
        SmallIconPath = @"pack://application:,,,/" + BaseCatalogConstants.PluginName + ";component/NineGridImages/TableView_Accessory_16x16.xml",
        PaletteIconPath = @"pack://application:,,,/" + BaseCatalogConstants.PluginName + ";component/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory = typeof(NotInPaletteCategory),
        Weight = 0.510)]
    [WithDiagramIconsMetadata(
        SearchIconPath = @"pack://application:,,,/" + BaseCatalogConstants.PluginName + ";component/NineGridImages/Palette_Accessory_40x40.xml",
        PartsViewIconPath = @"pack://application:,,,/" + BaseCatalogConstants.PluginName + ";component/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath = @"pack://application:,,,/" + BaseCatalogConstants.PluginName + ";component/NineGridImages/Palette_Accessory_40x40.xml")]
    [WithContextHelpMetadata("Accessory", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9982F_7815DisplayInfo : ICatalogMetadataAddendum<NI9982F_7815CatalogItem>
    {
        // No members to initialize.
    }

    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9983F_7816DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9983F_7816DisplayInfo), "NI9983F_7816",
        SmallIconPath = @"pack://application:,,,/" + BaseCatalogConstants.PluginName + ";component/NineGridImages/TableView_Accessory_16x16.xml",
        PaletteIconPath = @"pack://application:,,,/" + BaseCatalogConstants.PluginName + ";component/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory = typeof(NotInPaletteCategory),
        Weight = 0.511)]
    [WithDiagramIconsMetadata(
        SearchIconPath = @"pack://application:,,,/" + BaseCatalogConstants.PluginName + ";component/NineGridImages/Palette_Accessory_40x40.xml",
        PartsViewIconPath = @"pack://application:,,,/" + BaseCatalogConstants.PluginName + ";component/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath = @"pack://application:,,,/" + BaseCatalogConstants.PluginName + ";component/NineGridImages/Palette_Accessory_40x40.xml")]
    [WithContextHelpMetadata("Accessory", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9983F_7816DisplayInfo : ICatalogMetadataAddendum<NI9983F_7816CatalogItem>
    {
        // No members to initialize.
    }

    /// <summary>
    /// Weight 0.512 sits between the 0.511 and 0.513 of its neighbours. Across all six files the
    /// classes use weights 0.502 through 0.514 with no value repeated, so an added item can take
    /// 0.515 to keep them distinct. ParentCategory is typeof(NotInPaletteCategory) here, as in
    /// every class of these files.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9984F_7817DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9984F_7817DisplayInfo), "NI9984F_7817",
        SmallIconPath = @"pack://application:,,,/" + BaseCatalogConstants.PluginName + ";component/NineGridImages/TableView_Accessory_16x16.xml",
        PaletteIconPath = @"pack://application:,,,/" + BaseCatalogConstants.PluginName + ";component/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory = typeof(NotInPaletteCategory),
        Weight = 0.512)]
    [WithDiagramIconsMetadata(
        SearchIconPath = @"pack://application:,,,/" + BaseCatalogConstants.PluginName + ";component/NineGridImages/Palette_Accessory_40x40.xml",
        PartsViewIconPath = @"pack://application:,,,/" + BaseCatalogConstants.PluginName + ";component/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath = @"pack://application:,,,/" + BaseCatalogConstants.PluginName + ";component/NineGridImages/Palette_Accessory_40x40.xml")]
    [WithContextHelpMetadata("Accessory", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9984F_7817DisplayInfo : ICatalogMetadataAddendum<NI9984F_7817CatalogItem>
    {
        // No members to initialize.
    }

    /// <summary>
    /// WithContextHelpMetadata receives the same "Accessory" and "Model" strings in every class of
    /// these files, and WithExampleIdentifierMetadata receives the same GUID. Nothing in these two
    /// attributes distinguishes one item from another; only the attributes above them vary per
    /// item.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9985F_7818DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9985F_7818DisplayInfo), "NI9985F_7818",
        SmallIconPath = @"pack://application:,,,/" + BaseCatalogConstants.PluginName + ";component/NineGridImages/TableView_Accessory_16x16.xml",
        PaletteIconPath = @"pack://application:,,,/" + BaseCatalogConstants.PluginName + ";component/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory = typeof(NotInPaletteCategory),
        Weight = 0.513)]
    [WithDiagramIconsMetadata(
        SearchIconPath = @"pack://application:,,,/" + BaseCatalogConstants.PluginName + ";component/NineGridImages/Palette_Accessory_40x40.xml",
        PartsViewIconPath = @"pack://application:,,,/" + BaseCatalogConstants.PluginName + ";component/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath = @"pack://application:,,,/" + BaseCatalogConstants.PluginName + ";component/NineGridImages/Palette_Accessory_40x40.xml")]
    [WithContextHelpMetadata("Accessory", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9985F_7818DisplayInfo : ICatalogMetadataAddendum<NI9985F_7818CatalogItem>
    {
        // No members to initialize.
    }

    /// <summary>
    /// The generic argument NI9986F_7819CatalogItem binds this display data to its catalog item.
    /// The class holds no state, so any change to how the item is shown goes into the attribute
    /// arguments. Because those arguments are constants, they are fixed at compile time and change
    /// only with a rebuild.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9986F_7819DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9986F_7819DisplayInfo), "NI9986F_7819",
        SmallIconPath = @"pack://application:,,,/" + BaseCatalogConstants.PluginName + ";component/NineGridImages/TableView_Accessory_16x16.xml",
        PaletteIconPath = @"pack://application:,,,/" + BaseCatalogConstants.PluginName + ";component/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory = typeof(NotInPaletteCategory),
        Weight = 0.514)]
    [WithDiagramIconsMetadata(
        SearchIconPath = @"pack://application:,,,/" + BaseCatalogConstants.PluginName + ";component/NineGridImages/Palette_Accessory_40x40.xml",
        PartsViewIconPath = @"pack://application:,,,/" + BaseCatalogConstants.PluginName + ";component/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath = @"pack://application:,,,/" + BaseCatalogConstants.PluginName + ";component/NineGridImages/Palette_Accessory_40x40.xml")]
    [WithContextHelpMetadata("Accessory", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9986F_7819DisplayInfo : ICatalogMetadataAddendum<NI9986F_7819CatalogItem>
    {
        // No members to initialize.
    }
}
