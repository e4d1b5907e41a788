/*
 * Exports a display info entry named Browse whose display name, short name and tooltip come from
 * localized resource keys, with a small icon and a weight of 0.5; the class adds only the icon
 * path and inherits everything else from DisplayInfoExport over NotInPaletteCategory.
 */
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.Restricted.SystemDesigner.Resources;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// The display info instance that builds a Browse file catalog entry
    /// for All Included Palette Families
    /// </summary>
    [ExportDisplayInfo(typeof(BrowseDisplayInfo), "Browse", "http://www.vendor.example/SystemDesigner/SystemDiagram",
        DisplayNameResourceKey = nameof(LocalizedStrings.SystemDiagramCatalogDisplayInfoBuilder_AddFile_Display),
        ShortNameResourceKey = nameof(LocalizedStrings.SystemDiagramCatalogDisplayInfoBuilder_AddFile_ShortName),
        TooltipResourceKey = nameof(LocalizedStrings.SystemDiagramCatalogDisplayInfoBuilder_AddFile_Tooltip),
        SmallIconPath = AddFileSmallIcon,
        Weight = 0.5)]
    public class BrowseDisplayInfo : DisplayInfoExport<NotInPaletteCategory>
    {
        /// <summary>
        /// Pack URI of a 16x16 image in the platform framework assembly, passed to the export
        /// attribute as SmallIconPath.
        /// </summary>
        private const string AddFileSmallIcon = @"pack://application:,,,/NationalInstruments.PlatformFramework;component/Shell/Images/AddToProjectFile_16x16.png";
    }
}
