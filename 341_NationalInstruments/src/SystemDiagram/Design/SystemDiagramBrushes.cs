using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDiagram.Design;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Class which returns the brushes needed by the system diagram.
    /// </summary>
    internal static class SystemDiagramBrushes
    {
        /// <summary>
        /// Only Initialize takes this lock; reads through TryGetBrush do not.
        /// </summary>
        private static readonly object _lock = new object();

        // Hardcoding the brush dictionary because we can't get the session view manager, which stores the brushes in a default dictionary
        private static readonly Dictionary<string, PlatformBrush> _brushMap = new Dictionary<string, PlatformBrush>();

        /// <summary>
        /// Retrieves a brush that is white in the central Brush Dictionary.
        /// </summary>
        public static PlatformBrush SDNIWhite => TryGetBrush("SDNIWhite");

        /// <summary>
        /// Retrieves a brush that is the agreed upon module gray.
        /// </summary>
        public static PlatformBrush SDModuleGnarling => TryGetBrush("SDModuleGnarling");

        /// <summary>
        /// Retrieves a brush that is the agreed upon module border color.
        /// </summary>
        public static PlatformBrush SDModuleBorder => TryGetBrush("SDModuleBorder");

        /// <summary>
        ///  Retrieves a brush that is black in the central Brush Dictionary
        /// </summary>
        public static PlatformBrush SDNIBlack => TryGetBrush("SDNIBlack");

        /// <summary>
        ///  Retrieves a brush that is true black in the central Brush Dictionary
        /// </summary>
        public static PlatformBrush SDNITrueBlack => TryGetBrush("SDNITrueBlack");

        /// <summary>
        ///  Retrieves a brush that is light gray in the central Brush Dictionary
        /// </summary>
        public static PlatformBrush SDNILightGray => TryGetBrush("SDNILightGray");

        /// <summary>
        /// Retrieves a brush which represents the background of a node.
        /// </summary>
        public static PlatformBrush SDGrayNodeFill => TryGetBrush("SDGrayNodeFill");

        /// <summary>
        /// Retrieves a brush which represents the fill of an empty slot
        /// </summary>
        public static PlatformBrush SDEmptySlotFill => TryGetBrush("SDEmptySlotFill");

        /// <summary>
        /// Retrieves a brush used by the selection adorner.
        /// </summary>
        public static PlatformBrush SDSelection => TryGetBrush("SDSelection");

        /// <summary>
        /// Retrieves a brush used by the subtle hover highlight
        /// </summary>
        public static PlatformBrush SDSelectionBackground => TryGetBrush("SDSelectionBackground");

        /// <summary>
        /// Retrieves the Cable Highlight color from the Brushes dictionary.
        /// </summary>
        public static PlatformBrush SDCableHighlight => TryGetBrush("SDCableHighlight");

        /// <summary>
        /// Retrieves a brush that is the stroke to a grayed out node.
        /// </summary>
        public static PlatformBrush SDGrayNodeOuterBorder => TryGetBrush("SDGrayNodeOuterBorder");

        /// <summary>
        /// Retrieves the dividing line in the node body
        /// </summary>
        public static PlatformBrush SDIconViewDividerLine => TryGetBrush("SDIconViewDividerLine");

        /// <summary>
        /// Retrieves the arrow brush
        /// </summary>
        public static PlatformBrush SDArrow => TryGetBrush("SDArrow");

        /// <summary>
        /// Retrieves the arrow brush while hovering
        /// </summary>
        public static PlatformBrush SDArrowHover => TryGetBrush("SDArrowHover");

        /// <summary>
        /// Retrieves the navigation banner brush
        /// </summary>
        public static PlatformBrush SDBanner => TryGetBrush("SDBanner");

        /// <summary>
        /// Retrieves a background brush for local hardware when simulation is enabled
        /// </summary>
        public static PlatformBrush SDLocalHardwareBackground => TryGetBrush("SDLocalHardwareBackground");

        /// <summary>
        /// Retrieves the brush for multiple slots
        /// </summary>
        public static PlatformBrush SDMultipleSlots => TryGetBrush("SDMultipleSlots");

        /// <summary>
        /// Retrieves a brush used to represent a simulated node.
        /// </summary>
        public static PlatformBrush SDSimulationYellow => TryGetBrush("SDSimulationYellow");

        /// <summary>
        /// Retrieves a brush used to represent the success of a specific action.
        /// </summary>
        public static PlatformBrush SDSuccessGreen => TryGetBrush("SDSuccessGreen");

        /// <summary>
        /// Retrieves the warning color
        /// </summary>
        public static PlatformBrush SDNIWarning => TryGetBrush("SDNIWarning");

        /// <summary>
        /// Retrieves the wire gray
        /// </summary>
        public static PlatformBrush SDWireGray => TryGetBrush("SDWireGray");

        /// <summary>
        /// Initializes the System Diagram Brushes.
        /// </summary>
        /// <param name="editControl">Edit control to fetch resources from.</param>
        public static void Initialize(SystemDiagramEditControl editControl)
        {
            // The build runs under the lock so two edit controls initializing at the same time
            // cannot both fill the map.
            lock (_lock)
            {
                EnsureBrushMapIsBuilt(editControl);
            }
        }

        /// <summary>
        /// Ensures the brush map is built
        /// </summary>
        /// <param name="editControl">Edit control to fetch resources from.</param>
        private static void EnsureBrushMapIsBuilt(SystemDiagramEditControl editControl)
        {
            //if the dictionary was already filled, there's no need to do anything
            if (_brushMap.Any())
            {
                // After any brush has been found the map is never rebuilt, so brushes missing on
                // that first pass stay missing.
                return;
            }

            // This clear has nothing to remove, because the map is known to be empty at this
            // point.
            _brushMap.Clear();

            //use reflection to populate the dictionary with the value of all the properties defined above
            var brushProperties = typeof(SystemDiagramBrushes).GetProperties(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public).Where(p => p.PropertyType == typeof(PlatformBrush));
            // Each public static PlatformBrush property's name is used as the resource key, so a
            // new brush property must match its resource key exactly.
            foreach (var property in brushProperties)
            {
                TryAddBrushToMap(editControl, property.Name);
            }
        }

        /// <summary>
        /// Tries to add a brush to the dictionary
        /// </summary>
        /// <param name="editControl">Edit control to fetch resources from.</param>
        /// <param name="key">The key.</param>
        /// <returns>Bool indicating whether the addtion was successful</returns>
        private static bool TryAddBrushToMap(SystemDiagramEditControl editControl, string key)
        {
            // A key that isn't found is skipped rather than throwing, and the property for it then
            // returns null.
            var resource = editControl.TryFindResource(key);
            if (resource == null)
            {
                return false;
            }
            _brushMap[key] = PlatformBrush.CastToBrush(resource);
            return true;
        }

        /// <summary>
        /// Tries to get the brush from the dictionary
        /// </summary>
        /// <param name="key">The key.</param>
        private static PlatformBrush TryGetBrush(string key)
        {
            // Before Initialize runs, or for a key that was never found, every brush property
            // returns null, so callers must handle null.
            if (!_brushMap.TryGetValue(key, out var brush))
            {
                return null;
            }

            return brush;
        }
    }
}
