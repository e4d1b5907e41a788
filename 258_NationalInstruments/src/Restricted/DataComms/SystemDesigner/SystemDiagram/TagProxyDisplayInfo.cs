/*
 * Describes how the tag proxy catalog item appears in the palette entirely through its export
 * attribute: display name resource key, icon paths and palette weight. The class body holds only
 * the path constants that the attribute uses.
 */
using NationalInstruments.Restricted.DataComms.Resources;
using NationalInstruments.Restricted.DataComms.SystemDesigner.SystemModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Restricted.DataComms.SystemDesigner.SystemDiagram
{
    [ExportDisplayInfo(typeof(TagProxyDisplayInfo), typeof(TagProxyCatalogItem),
            DisplayNameResourceKey = "DataCommsCatalogConstants_TagProxyDisplayName",
            SmallIconPath = RightRailIconPrefix + "Palette_Tag_16x16.xml",
            LargeIconPath = RightRailIconPrefix + "Palette_Tag_32x32.xml",
            PaletteIconPath = TagProxyPaletteIcon,
            PartsViewIconPath = TagProxyPaletteIcon,
            IconViewIconPath = TagProxyPaletteIcon,
            Weight = 0.5)]
    public class TagProxyDisplayInfo : DisplayInfoExport<PrototypesPaletteCategory>
    {
        private const string RightRailIconPrefix = "pack://application:,,,/NationalInstruments.DataComms;component/SystemDesigner/SystemDiagram/Design/Images/";

        /// <summary>
        /// Points at the same 40x40 image as the tag owner's palette icon, and the small and large
        /// paths match too, so tags and tag proxies differ here only in display name.
        /// </summary>
        private const string TagProxyPaletteIcon =
            "pack://application:,,,/NationalInstruments.DataComms;component/SystemDesigner/SystemDiagram/Design/Images/Palette_Tag_40x40.xml";
    }
}
