/*
 * Attaches palette and diagram display metadata to the LIN_XcvrCable catalog item through
 * attributes alone, since the class body is empty. The attributes give it the palette name, a
 * 16x16 small icon and a 40x40 image for the palette, search, parts view and icon view, three
 * parent palette categories, a weight of 1.0 and an example identifier.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel;
using System;

namespace NationalInstruments.XNET.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// The class names itself as the metadata source, and its ICatalogMetadataAddendum generic
    /// argument picks the catalog item that receives the attribute values below.
    /// </summary>
    [AddMetadataToCatalog(typeof(LIN_XcvrCableDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(LIN_XcvrCableDisplayInfo),
        "LIN_XcvrCable",
        SmallIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml",
        ParentCategories = new Type[] { typeof(XNETXNETDesktopPalettePaletteCategory), typeof(XNETXNETPXIPalettePaletteCategory), typeof(XNETXNETCSeriesPalettePaletteCategory) },
        Weight = 1.0)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml")]
    [WithExampleIdentifierMetadata("{5d0da8cb-77ef-4046-81c8-63d977f459d3}")]
    public class LIN_XcvrCableDisplayInfo : ICatalogMetadataAddendum<LIN_XcvrCableCatalogItem>
    {
    }
}
