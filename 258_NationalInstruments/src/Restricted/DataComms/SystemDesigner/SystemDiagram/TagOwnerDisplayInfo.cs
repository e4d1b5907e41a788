/*
 * Describes how the tag owner catalog item appears in the palette entirely through its export
 * attribute: display name resource key, icon paths and palette weight. The class body holds only
 * the path constants that the attribute uses.
 */
using NationalInstruments.Restricted.DataComms.Resources;
using NationalInstruments.Restricted.DataComms.SystemDesigner.SystemModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Restricted.DataComms.SystemDesigner.SystemDiagram
{
    [ExportDisplayInfo(typeof(TagOwnerDisplayInfo), typeof(TagOwnerCatalogItem),
            DisplayNameResourceKey = "DataCommsCatalogConstants_TagDisplayName",
            SmallIconPath = RightRailIconPrefix + "Palette_Tag_16x16.xml",
            LargeIconPath = RightRailIconPrefix + "Palette_Tag_32x32.xml",
            PaletteIconPath = TagPaletteIcon,
            PartsViewIconPath = TagPaletteIcon,
            IconViewIconPath = TagPaletteIcon,
            Weight = 0.5)]
    public class TagOwnerDisplayInfo : DisplayInfoExport<PrototypesPaletteCategory>
    {
        /// <summary>
        /// Shared folder prefix; the small and large icon paths append a file name to it at compile
        /// time.
        /// </summary>
        private const string RightRailIconPrefix = "pack://application:,,,/NationalInstruments.DataComms;component/SystemDesigner/SystemDiagram/Design/Images/";

        /// <summary>
        /// Used for the palette, parts view and icon view icons, and spells out the full prefix
        /// rather than concatenating it.
        /// </summary>
        private const string TagPaletteIcon =
            "pack://application:,,,/NationalInstruments.DataComms;component/SystemDesigner/SystemDiagram/Design/Images/Palette_Tag_40x40.xml";
    }
}
