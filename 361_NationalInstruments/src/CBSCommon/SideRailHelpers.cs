using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Dock;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Restricted.Shell;
using NationalInstruments.Shell;

namespace NationalInstruments.CBSCommon
{
    /// <summary>
    /// Helpers regarding the left and right side rails
    /// </summary>
    public static class SideRailHelpers
    {
        /// <summary>
        /// Sets the visibility of the left and right side rails.
        /// </summary>
        /// <param name="host"> The host to use to get the windows/pinned status.</param>
        /// <param name="leftRailVisible">True if the left side rail is visible or unpinned, false otherwise.</param>
        /// <param name="rightRailVisible">True if the right side rail is visible or unpinned, false otherwise.</param>
        public static void SetSideRailVisibility(ICompositionHost host, bool? leftRailVisible = null, bool? rightRailVisible = null)
        {
            var toUpdate = new Dictionary<Guid, bool>();

            if (leftRailVisible.HasValue)
            {
                // Left rail is the project explorer tool window; right rail is the document
                // configuration pane.
                toUpdate.Add(StandardToolWindowIDs.ProjectExplorerWindowID, leftRailVisible.Value);
            }

            if (rightRailVisible.HasValue)
            {
                toUpdate.Add(DocumentConfigurationPaneWindowType.WindowId, rightRailVisible.Value);
            }

            // With neither argument given nothing is touched, not even window enumeration.
            if (!toUpdate.Any())
            {
                return;
            }

            foreach (var window in StudioWindow.GetStudioWindows(host))
            {
                var documentEditSite = DocumentEditSite.GetEditSite(window);
                if (documentEditSite == null)
                {
                    continue;
                }

                foreach (var keyValuePair in toUpdate)
                {
                    var guid = keyValuePair.Key;
                    var visible = keyValuePair.Value;

                    var visual = documentEditSite.FindToolWindow(guid);
                    var toolWindowEditSite = ToolWindowEditSite.GetEditSite(visual);
                    if (toolWindowEditSite != null)
                    {
                        // Visibility is expressed as pinning; every studio window with an edit
                        // site gets the same state.
                        toolWindowEditSite.Pinned = visible;
                    }
                }
            }
        }

        /// <summary>
        /// Gets the left side rail visibility.
        /// </summary>
        /// <param name="host"> The host to use to get the windows/pinned status.</param>
        /// <returns>True if the left side rail is visible or unpinned, false otherwise.</returns>
        public static bool GetLeftRailVisibility(ICompositionHost host)
        {
            return GetSideRailVisibility(host, StandardToolWindowIDs.ProjectExplorerWindowID);
        }

        /// <summary>
        /// Gets the right side rail visibility.
        /// </summary>
        /// <param name="host"> The host to use to get the windows/pinned status.</param>
        /// <returns>True if the right side rail is visible or unpinned, false otherwise.</returns>
        public static bool GetRightRailVisibility(ICompositionHost host)
        {
            return GetSideRailVisibility(host, DocumentConfigurationPaneWindowType.WindowId);
        }

        /// <summary>
        /// Find a tool window in a studio window.
        /// </summary>
        /// <param name="host"> Host to search for windows in.</param>
        /// <param name="toolWindowId"> The tool window to search for.</param>
        /// <returns>All windows with the specified toolwindow id.</returns>
        public static IEnumerable<PlatformVisual> FindToolWindows(ICompositionHost host, Guid toolWindowId)
        {
            IList<PlatformVisual> toReturn = new List<PlatformVisual>();
            foreach (var window in StudioWindow.GetStudioWindows(host))
            {
                var documentEditSite = DocumentEditSite.GetEditSite(window);
                if (documentEditSite == null)
                {
                    continue;
                }

                var toolWindow = documentEditSite.FindToolWindow(toolWindowId);

                if (toolWindow != null)
                {
                    toReturn.Add(toolWindow);
                }
            }

            return toReturn;
        }

        /// <summary>
        /// Implementation detail for the left and right side rail.
        /// </summary>
        /// <param name="host">Composition host used to get the studio window</param>
        /// <param name="toolGuid">The toolWindowId for the associated window.</param>
        private static bool GetSideRailVisibility(ICompositionHost host, Guid toolGuid)
        {
            foreach (var window in StudioWindow.GetStudioWindows(host))
            {
                var documentEditSite = DocumentEditSite.GetEditSite(window);
                if (documentEditSite == null)
                {
                    continue;
                }

                var toolWindow = documentEditSite.FindToolWindow(toolGuid);
                // Compared against NullVisual, unlike FindToolWindows which compares with null;
                // both forms of absence are skipped where checked.
                if (toolWindow == PlatformVisual.NullVisual)
                {
                    continue;
                }
                // The tool visual's parent is expected to be a DockableWindow inside a
                // WindowGroup; other parents make these casts throw.
                var dockableWindow = (DockableWindow)((FrameworkElement)toolWindow.Visual)?.Parent;
                if (dockableWindow == null)
                {
                    continue;
                }

                // Only the first window with a located tool window decides the result.
                return ((WindowGroup)dockableWindow.Parent).Pinned;
            }
            // False when no studio window hosts the tool window.
            return false;
        }
    }
}
