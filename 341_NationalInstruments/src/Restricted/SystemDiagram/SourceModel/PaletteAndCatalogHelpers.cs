/*
 * Registers an Annotation palette category and display info for two catalog items, using export
 * attributes alone. The category class carries its XML name, display-name resource key, icon,
 * weight and context help id. Each DisplayInfoExport subclass pairs a display-info type with a
 * catalog item type, and its generic argument places that item in the annotation category. The
 * classes hold only constants, which their own attributes read at compile time.
 */
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Envoys;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.SystemDiagram;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using System.Xml.Linq;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    /// <summary>
    /// Annotations palette category export.
    /// </summary>
    [ExportPaletteCategory(typeof(AnnotationPaletteCategory))]
    [WithPaletteDisplayInfoMetadata(typeof(AnnotationPaletteCategory),
       nameof(LocalizedStrings.AnnotationsPaletteCategory_DisplayName),
       PaletteIconPath = AnnotationsCategoryIcon,
       Weight = 0.9)]
    [WithContextHelpMetadata(AnnotationPaletteCategory.HelpId)]
    public class AnnotationPaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// The palette category full name 
        /// </summary>
        public static readonly XName Name = XName.Get("Annotation", "http://www.ni.com/SystemDesigner/Common/Decoration/SystemDiagram");

        /// <summary>
        /// Palette icon for the category, read by the WithPaletteDisplayInfoMetadata attribute
        /// above. It must stay a compile-time constant so the attribute can use it.
        /// </summary>
        private const string AnnotationsCategoryIcon = "pack://application:,,,/NationalInstruments.MocCommon;component/Resources/Palette/Categories/Annotations_40x40.xml";
        /// <summary>
        /// Read by WithContextHelpMetadata as AnnotationPaletteCategory.HelpId; being private still
        /// works because the attribute sits on this same class.
        /// </summary>
        private const string HelpId = "CategoryDefinition.Annotation";
    }

    /// <summary>
    /// Add the display info for palette for SystemHardwareComment.
    /// </summary>
    [ExportDisplayInfo(typeof(DocumentationNodeDisplayInfo), typeof(DocumentationNodeCatalogItem),
        DisplayNameResourceKey = (nameof(LocalizedStrings.SystemHardwareComment_DisplayName)),
        ShortNameResourceKey = (nameof(LocalizedStrings.SystemHardwareComment_ShortDisplayName)),
        PaletteIconPath = SystemHardwareCommentIcon,
        IconViewIconPath = SystemHardwareCommentIconViewIcon,
        Weight = 0.1)]
    public class DocumentationNodeDisplayInfo : DisplayInfoExport<AnnotationPaletteCategory>
    {
        /// <summary>
        /// Palette icon for the comment item, passed to ExportDisplayInfo as PaletteIconPath.
        /// </summary>
        private const string SystemHardwareCommentIcon = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/Palette_ImageComment40x40.xml";
        /// <summary>
        /// Icon shown in icon view, passed as IconViewIconPath; the line item below sets no such
        /// icon.
        /// </summary>
        private const string SystemHardwareCommentIconViewIcon = "pack://application:,,,/NationalInstruments.PlatformFramework;component/Resources/Panel/missingImage.png";
    }

    /// <summary>
    /// Add the display info for palette for SystemHardwareLine.
    /// </summary>
    [ExportDisplayInfo(typeof(SystemHardwareLineDisplayInfo), typeof(SystemHardwareArrowCatalogItem),
        DisplayNameResourceKey = (nameof(LocalizedStrings.SystemHardwareLine_DisplayName)),
        ShortNameResourceKey = (nameof(LocalizedStrings.SystemHardwareLine_ShortDisplayName)),
        PaletteIconPath = SystemHardwareLineIcon,
        ContextHelpId = SystemHardwareLineDisplayInfo.HelpId,
        Weight = 0.3)]
    public class SystemHardwareLineDisplayInfo : DisplayInfoExport<AnnotationPaletteCategory>
    {
        /// <summary>
        /// Palette icon for the line item, passed to ExportDisplayInfo as PaletteIconPath.
        /// </summary>
        private const string SystemHardwareLineIcon = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/Palette_Line40x40.xml";
        /// <summary>
        /// Passed as ContextHelpId through SystemHardwareLineDisplayInfo.HelpId; the comment item
        /// sets no help id.
        /// </summary>
        private const string HelpId = "SystemHardwareLine";
    }
}
