using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    /// <summary>
    /// Brush resources for System Diagram.
    /// </summary>
    internal static class SystemDiagramBrushes
    {
        /// <summary>
        /// Guards the one-time build of the brush map so that concurrent Init calls do not both
        /// fill the dictionary.
        /// </summary>
        private static readonly object _lock = new object();
        /// <summary>
        /// Keyed by property name, which must match the resource key in the editor's resources;
        /// filled once and then only read.
        /// </summary>
        private static readonly Dictionary<string, PlatformBrush> _brushMap = new Dictionary<string, PlatformBrush>();

        /// <summary> The standard white. </summary>
        public static PlatformBrush SDNIWhite
        {
            get { return TryGetBrush(nameof(SDNIWhite)); }
        }
        /// <summary> Narling's light background. </summary>
        public static PlatformBrush SDModuleNarling
        {
            get { return TryGetBrush(nameof(SDModuleNarling)); }
        }
        /// <summary> 3D border around Module. </summary>
        public static PlatformBrush SDModuleBorder
        {
            get { return TryGetBrush(nameof(SDModuleBorder)); }
        }
        /// <summary> The standard black. </summary>
        public static PlatformBrush SDNIBlack
        {
            get { return TryGetBrush(nameof(SDNIBlack)); }
        }
        /// <summary> The standard true black. </summary>
        public static PlatformBrush SDNITrueBlack
        {
            get { return TryGetBrush(nameof(SDNITrueBlack)); }
        }
        /// <summary> The standard light gray. </summary>
        public static PlatformBrush SDNILightGray
        {
            get { return TryGetBrush(nameof(SDNILightGray)); }
        }
        public static PlatformBrush SDGrayNodeFill
        {
            get { return TryGetBrush(nameof(SDGrayNodeFill)); }
        }
        /// <summary> Background fill for a Slot which has no connected members. </summary>
        public static PlatformBrush SDEmptySlotFill
        {
            get { return TryGetBrush(nameof(SDEmptySlotFill)); }
        }
        public static PlatformBrush SDSelection
        {
            get { return TryGetBrush(nameof(SDSelection)); }
        }
        public static PlatformBrush SDGrayNodeOuterBorder
        {
            get { return TryGetBrush(nameof(SDGrayNodeOuterBorder)); }
        }
        public static PlatformBrush SDIconViewDividerLine
        {
            get { return TryGetBrush(nameof(SDIconViewDividerLine)); }
        }
        /// <summary> The interior color for arrows which can be clicked to expand/collapse an item that has children. </summary>
        public static PlatformBrush SDArrow
        {
            get { return TryGetBrush(nameof(SDArrow)); }
        }
        /// <summary> Interior color for arrows that are being hovered over. </summary>
        public static PlatformBrush SDArrowHover
        {
            get { return TryGetBrush(nameof(SDArrowHover)); }
        }
        /// <summary> The brush used by the banner on SD documents when the diagram presenter is configured to display a banner. </summary>
        public static PlatformBrush SDBanner
        {
            get { return TryGetBrush(nameof(SDBanner)); }
        }
        /// <summary> The brush used on slots when they have more than one connection. </summary>
        public static PlatformBrush SDMultipleSlots
        {
            get { return TryGetBrush(nameof(SDMultipleSlots)); }
        }
        /// <summary> The brush used by the SD overlay when the target is in simulation mode. </summary>
        public static PlatformBrush SDSimulationYellow
        {
            get { return TryGetBrush(nameof(SDSimulationYellow)); }
        }
        /// <summary> The brush used by status text when we want to indicate success, typically when a file has been pushed successfully. </summary>
        public static PlatformBrush SDSuccessGreen
        {
            get { return TryGetBrush(nameof(SDSuccessGreen)); }
        }
        /// <summary> The brush used by status text when we want to indicate warning. Typically, when a file is changed in target and frnahed config is not in use or vice-versa. </summary>
        public static PlatformBrush SDNIWarning
        {
            get { return TryGetBrush(nameof(SDNIWarning)); }
        }

        /// <summary>
        /// Must run before any brush property is read; until then every property returns null.
        /// Later calls with another edit control change nothing.
        /// </summary>
        public static void Init(SystemDiagramEditControl editControl)
        {
            lock (_lock)
            {
                EnsureBrushMapIsBuilt(editControl);
            }
        }

        /// <summary>
        /// Caller must hold _lock. Once any brush has been found, the map is treated as complete
        /// and is never rebuilt.
        /// </summary>
        private static void EnsureBrushMapIsBuilt(SystemDiagramEditControl editControl)
        {
            if (_brushMap.Any())
            {
                return;
            }
            // The map is already empty at this point, so this clear changes nothing.
            _brushMap.Clear();
            // Every public static PlatformBrush property of this class is picked up by reflection,
            // so a new brush needs only a new property whose name matches a resource key.
            foreach (PropertyInfo property in typeof(SystemDiagramBrushes).GetProperties(BindingFlags.Public | BindingFlags.Static).Where(x => x.PropertyType == typeof(PlatformBrush)))
            {
                TryAddBrushToMap(editControl, property.Name);
            }
        }

        /// <summary>
        /// A missing resource is skipped and returns false; the property for that key then yields
        /// null.
        /// </summary>
        private static bool TryAddBrushToMap(SystemDiagramEditControl editControl, string key)
        {
            object resource = editControl.TryFindResource(key);
            if (resource == null)
            {
                return false;
            }
            // Indexer assignment, so a repeated key overwrites rather than throws.
            _brushMap[key] = PlatformBrush.CastToBrush(resource);
            return true;
        }

        /// <summary>
        /// Reads without the lock; this relies on the map not changing after Init has filled it.
        /// </summary>
        private static PlatformBrush TryGetBrush(string key)
        {
            // Unknown or unresolved keys give a null brush rather than an exception, so callers
            // must handle null.
            return !_brushMap.TryGetValue(key, out PlatformBrush brush) ? (PlatformBrush)(Brush)null : brush;
        }

    }
}
