using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel;
using System.ComponentModel.Composition;
using System.Xml.Linq;

namespace NationalInstruments.XNET.SystemDesigner.Plugin.SystemDiagram
{
/// <summary>
/// Palette display information for the XNET palette.
/// </summary>
[AddMetadataToCatalog(typeof(GALTAVO8506DisplayInfo))]
[WithPaletteDisplayInfoMetadata(typeof(GALTAVO8506DisplayInfo),
        "NI_USB8506", SmallIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml",
        ParentCategory = typeof(XNETXNETDesktopPalettePaletteCategory),
        Weight = .14d)]
[WithExampleIdentifierMetadata("{5d0da8cb-77ef-4046-81c8-63d977f459d3}")]
[WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml")]
public class GALTAVO8506DisplayInfo : ICatalogMetadataAddendum<GALTAVO8506CatalogItem>
{
}

/// <summary>
/// Palette display information for the XNET palette.
/// </summary>
[AddMetadataToCatalog(typeof(GALTAVO8506_2DisplayInfo))]
[WithPaletteDisplayInfoMetadata(typeof(GALTAVO8506_2DisplayInfo),
        "NI_USB8506_2", SmallIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml",
        ParentCategory = typeof(XNETXNETDesktopPalettePaletteCategory),
        Weight = .15d)]
[WithExampleIdentifierMetadata("{5d0da8cb-77ef-4046-81c8-63d977f459d3}")]
[WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml")]
public class GALTAVO8506_2DisplayInfo : ICatalogMetadataAddendum<GALTAVO8506_2CatalogItem>
{
}

/// <summary>
/// XNET Palette Category for XNET/XNET PXI
/// </summary>
[ExportPaletteCategory(typeof(XNETXNETPXIPalettePaletteCategory))]
[WithPaletteDisplayInfoMetadata(typeof(XNETXNETPXIPalettePaletteCategory),
        "XNET",
        ParentCategory = typeof(PxiVehicleCommunicationBusesPaletteCategory),
        PaletteIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETMainPalette.xml",
        Weight = 0.2d)]
public class XNETXNETPXIPalettePaletteCategory : IPaletteCategoryExport
{
    /// <summary>
    /// The <see cref="XName"/> of this palette category in the
    /// XNET System Designer Plugin namespace.
    /// </summary>
    public static readonly XName Name = XName.Get("XNETPXIPalette", "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel");
}

/// <summary>
/// Palette display information for the XNET palette.
/// </summary>
[AddMetadataToCatalog(typeof(NIPXI8511DisplayInfo))]
[WithPaletteDisplayInfoMetadata(typeof(NIPXI8511DisplayInfo),
        "NI_PXI8511", SmallIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml",
        ParentCategory = typeof(XNETXNETPXIPalettePaletteCategory),
        Weight = 0d)]
[WithExampleIdentifierMetadata("{0c4a2d70-fce1-428f-8fdc-514d77d98ee9}")]
[WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml")]
public class NIPXI8511DisplayInfo : ICatalogMetadataAddendum<NIPXI8511CatalogItem>
{
}

/// <summary>
/// Palette display information for the XNET palette.
/// </summary>
[AddMetadataToCatalog(typeof(NIPXI8511_2DisplayInfo))]
[WithPaletteDisplayInfoMetadata(typeof(NIPXI8511_2DisplayInfo),
        "NI_PXI8511_2", SmallIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml",
        ParentCategory = typeof(XNETXNETPXIPalettePaletteCategory),
        Weight = .1d)]
[WithExampleIdentifierMetadata("{0c4a2d70-fce1-428f-8fdc-514d77d98ee9}")]
[WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml")]
public class NIPXI8511_2DisplayInfo : ICatalogMetadataAddendum<NIPXI8511_2CatalogItem>
{
}

/// <summary>
/// Palette display information for the XNET palette.
/// </summary>
[AddMetadataToCatalog(typeof(NIPXI8512DisplayInfo))]
[WithPaletteDisplayInfoMetadata(typeof(NIPXI8512DisplayInfo),
        "NI_PXI8512", SmallIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml",
        ParentCategory = typeof(XNETXNETPXIPalettePaletteCategory),
        Weight = .2d)]
[WithExampleIdentifierMetadata("{0c4a2d70-fce1-428f-8fdc-514d77d98ee9}")]
[WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml")]
public class NIPXI8512DisplayInfo : ICatalogMetadataAddendum<NIPXI8512CatalogItem>
{
}

/// <summary>
/// Palette display information for the XNET palette.
/// </summary>
[AddMetadataToCatalog(typeof(NIPXI8512_2DisplayInfo))]
[WithPaletteDisplayInfoMetadata(typeof(NIPXI8512_2DisplayInfo),
        "NI_PXI8512_2", SmallIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml",
        ParentCategory = typeof(XNETXNETPXIPalettePaletteCategory),
        Weight = .3d)]
[WithExampleIdentifierMetadata("{0c4a2d70-fce1-428f-8fdc-514d77d98ee9}")]
[WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml")]
public class NIPXI8512_2DisplayInfo : ICatalogMetadataAddendum<NIPXI8512_2CatalogItem>
{
}

/// <summary>
/// Palette display information for the XNET palette.
/// </summary>
[AddMetadataToCatalog(typeof(NIPXI8513DisplayInfo))]
[WithPaletteDisplayInfoMetadata(typeof(NIPXI8513DisplayInfo),
        "NI_PXI8513", SmallIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml",
        ParentCategory = typeof(XNETXNETPXIPalettePaletteCategory),
        Weight = .4d)]
[WithExampleIdentifierMetadata("{0c4a2d70-fce1-428f-8fdc-514d77d98ee9}")]
[WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml")]
public class NIPXI8513DisplayInfo : ICatalogMetadataAddendum<NIPXI8513CatalogItem>
{
}

/// <summary>
/// Palette display information for the XNET palette.
/// </summary>
[AddMetadataToCatalog(typeof(NIPXI8513_2DisplayInfo))]
[WithPaletteDisplayInfoMetadata(typeof(NIPXI8513_2DisplayInfo),
        "NI_PXI8513_2", SmallIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml",
        ParentCategory = typeof(XNETXNETPXIPalettePaletteCategory),
        Weight = .5d)]
[WithExampleIdentifierMetadata("{0c4a2d70-fce1-428f-8fdc-514d77d98ee9}")]
[WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml")]
public class NIPXI8513_2DisplayInfo : ICatalogMetadataAddendum<NIPXI8513_2CatalogItem>
{
}

/// <summary>
/// Palette display information for the XNET palette.
/// </summary>
[AddMetadataToCatalog(typeof(NIPXI8516_2DisplayInfo))]
[WithPaletteDisplayInfoMetadata(typeof(NIPXI8516_2DisplayInfo),
        "NI_PXI8516_2", SmallIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml",
        ParentCategory = typeof(XNETXNETPXIPalettePaletteCategory),
        Weight = .6d)]
[WithExampleIdentifierMetadata("{5d0da8cb-77ef-4046-81c8-63d977f459d3}")]
[WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml")]
public class NIPXI8516_2DisplayInfo : ICatalogMetadataAddendum<NIPXI8516_2CatalogItem>
{
}

/// <summary>
/// Palette display information for the XNET palette.
/// </summary>
[AddMetadataToCatalog(typeof(NIPXI8517_2DisplayInfo))]
[WithPaletteDisplayInfoMetadata(typeof(NIPXI8517_2DisplayInfo),
        "NI_PXI8517_2", SmallIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml",
        ParentCategory = typeof(XNETXNETPXIPalettePaletteCategory),
        Weight = .7d)]
[WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml")]
public class NIPXI8517_2DisplayInfo : ICatalogMetadataAddendum<NIPXI8517_2CatalogItem>
{
}

/// <summary>
/// Palette display information for the XNET palette.
/// </summary>
[AddMetadataToCatalog(typeof(JalmeTec8510_2DisplayInfo))]
[WithPaletteDisplayInfoMetadata(typeof(JalmeTec8510_2DisplayInfo),
        "NI_PXIe8510_2", SmallIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml",
        ParentCategory = typeof(XNETXNETPXIPalettePaletteCategory),
        Weight = .8d)]
[WithExampleIdentifierMetadata("{0c4a2d70-fce1-428f-8fdc-514d77d98ee9}")]
[WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml")]
public class JalmeTec8510_2DisplayInfo : ICatalogMetadataAddendum<JalmeTec8510_2CatalogItem>
{
}

/// <summary>
/// Palette display information for the XNET palette.
/// </summary>
[AddMetadataToCatalog(typeof(JalmeTec8510_6DisplayInfo))]
[WithPaletteDisplayInfoMetadata(typeof(JalmeTec8510_6DisplayInfo),
        "NI_PXIe8510_6", SmallIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml",
        ParentCategory = typeof(XNETXNETPXIPalettePaletteCategory),
        Weight = .9d)]
[WithExampleIdentifierMetadata("{0c4a2d70-fce1-428f-8fdc-514d77d98ee9}")]
[WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml")]
public class JalmeTec8510_6DisplayInfo : ICatalogMetadataAddendum<JalmeTec8510_6CatalogItem>
{
}

/// <summary>
/// XNET Palette Category for XNET/XNET CSeries
/// </summary>
[ExportPaletteCategory(typeof(XNETXNETCSeriesPalettePaletteCategory))]
[WithPaletteDisplayInfoMetadata(typeof(XNETXNETCSeriesPalettePaletteCategory),
        "XNET",
        ParentCategory = typeof(CSeriesVehicleCommunicationBusesPaletteCategory),
        PaletteIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETMainPalette.xml",
        Weight = 0.3d)]
public class XNETXNETCSeriesPalettePaletteCategory : IPaletteCategoryExport
{
    /// <summary>
    /// The <see cref="XName"/> of this palette category in the
    /// XNET System Designer Plugin namespace.
    /// </summary>
    public static readonly XName Name = XName.Get("XNETCSeriesPalette", "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel");
}

/// <summary>
/// Palette display information for the XNET palette.
/// </summary>
[AddMetadataToCatalog(typeof(NI9860DisplayInfo))]
[WithPaletteDisplayInfoMetadata(typeof(NI9860DisplayInfo),
        "NI_9860", SmallIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml",
        ParentCategory = typeof(XNETXNETCSeriesPalettePaletteCategory),
        Weight = 0d)]
[WithExampleIdentifierMetadata("{0c4a2d70-fce1-428f-8fdc-514d77d98ee9}")]
[WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml")]
public class NI9860DisplayInfo : ICatalogMetadataAddendum<NI9860CatalogItem>
{
}

/// <summary>
/// Palette display information for the XNET palette.
/// </summary>
[AddMetadataToCatalog(typeof(NI9861DisplayInfo))]
[WithPaletteDisplayInfoMetadata(typeof(NI9861DisplayInfo),
        "NI_9861", SmallIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml",
        ParentCategory = typeof(XNETXNETCSeriesPalettePaletteCategory),
        Weight = .1d)]
[WithExampleIdentifierMetadata("{0c4a2d70-fce1-428f-8fdc-514d77d98ee9}")]
[WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml")]
public class NI9861DisplayInfo : ICatalogMetadataAddendum<NI9861CatalogItem>
{
}

/// <summary>
/// Palette display information for the XNET palette.
/// </summary>
[AddMetadataToCatalog(typeof(NI9862DisplayInfo))]
[WithPaletteDisplayInfoMetadata(typeof(NI9862DisplayInfo),
        "NI_9862", SmallIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml",
        ParentCategory = typeof(XNETXNETCSeriesPalettePaletteCategory),
        Weight = .2d)]
[WithExampleIdentifierMetadata("{0c4a2d70-fce1-428f-8fdc-514d77d98ee9}")]
[WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml")]
public class NI9862DisplayInfo : ICatalogMetadataAddendum<NI9862CatalogItem>
{
}

/// <summary>
/// Palette display information for the XNET palette.
/// </summary>
[AddMetadataToCatalog(typeof(NI9866DisplayInfo))]
[WithPaletteDisplayInfoMetadata(typeof(NI9866DisplayInfo),
        "NI_9866", SmallIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml",
        ParentCategory = typeof(XNETXNETCSeriesPalettePaletteCategory),
        Weight = .3d)]
[WithExampleIdentifierMetadata("{5d0da8cb-77ef-4046-81c8-63d977f459d3}")]
[WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml")]
public class NI9866DisplayInfo : ICatalogMetadataAddendum<NI9866CatalogItem>
{
}
}
