/*
 * Attaches palette and diagram display metadata to the CANXS_XcvrCable catalog item through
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
    [AddMetadataToCatalog(typeof(CANXS_XcvrCableDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(CANXS_XcvrCableDisplayInfo),
        "CANXS_XcvrCable",
        SmallIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml",
        ParentCategories = new Type[] { typeof(XNETXNETDesktopPalettePaletteCategory), typeof(XNETXNETPXIPalettePaletteCategory), typeof(XNETXNETCSeriesPalettePaletteCategory) },
        Weight = 1.0)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETModule_40x40.xml")]
    [WithExampleIdentifierMetadata("{0c4a2d70-fce1-428f-8fdc-514d77d98ee9}")]
    public class CANXS_XcvrCableDisplayInfo : ICatalogMetadataAddendum<CANXS_XcvrCableCatalogItem>
    {
    }
}
