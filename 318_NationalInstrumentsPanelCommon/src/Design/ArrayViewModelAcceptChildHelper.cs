/*
 * Routes a drag-drop reparenting gesture over an array viewer to the viewer's cell panel. The
 * first reparenting entry's new position is measured against the viewer and used for a WPF hit
 * test over the viewer's visual tree. The filter skips every subtree inside an array element, lets
 * the panel's subtree through, and passes over other visuals while still visiting their children.
 * The first hit whose nearest panel ancestor is templated by this viewer gets the point moved into
 * panel coordinates and forced as the mouse-over location, which ends the hit test.
 */
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Core;
using NationalInstruments.Design;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
// The array viewer of this generation is 264's (309's array constant derives from it); its cells lie in its PART_TabularView,
// the panel the older viewer called ArrayPanel (013's older copy has no ForceMouseOverControlFromHitTest).
using ArrayViewer = NationalInstruments.Controls.Primitives.ArrayViewer;
using ArrayPanel = NationalInstruments.Controls.Primitives.Tables.TabularView;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// A helper class used for the acceptChild drag-drop action with the ArrayViewer.
    /// </summary>
    public static class ArrayViewModelAcceptChildHelper
    {
        /// <summary>
        /// Implements the array-specific details of accepting child behavior
        /// </summary>
        /// <param name="reparentingInformation">The element's reparenting information.</param>
        /// <param name="target">The target to be reparented/drag/drop-ed.</param>
        public static void MoveElementForReparentingInformation(IEnumerable<ReparentingInformation> reparentingInformation, ArrayViewer target)
        {
            // An empty reparenting sequence or a null target returns with no hit test and no
            // mouse-over change.
            if (!reparentingInformation.Any() || target == null) return;

            // Only the first entry's point is used, even when several elements are being moved
            // together.
            var hitTestPoint = (Point)reparentingInformation.First().NewPoint.GetPosition(target);

            VisualTreeHelper.HitTest(target, FilterPotentialTargets,
                     result => HandleHitResult(result, target, hitTestPoint),
                     new PointHitTestParameters(hitTestPoint));
        }

        private static HitTestResultBehavior HandleHitResult(HitTestResult result, ArrayViewer arrayViewer, Point hitPoint)
        {
            var arrayPanel = FindParentArrayPanel(result.VisualHit);
            // The templated-parent check keeps a panel that belongs to some other viewer from
            // taking the mouse-over.
            if (arrayPanel != null &&
                arrayPanel.TemplatedParent == arrayViewer)
            {
                // For example, a panel offset by (20, 30) inside an unscaled viewer turns a viewer
                // point (50, 60) into (30, 30).
                var transform = arrayViewer.TransformToDescendant(arrayPanel);
                arrayPanel.ForceMouseOverControlFromHitTest(transform.Transform(hitPoint));
                return HitTestResultBehavior.Stop;
            }
            return HitTestResultBehavior.Continue;
        }

        private static HitTestFilterBehavior FilterPotentialTargets(DependencyObject potentialHitTestTarget)
        {
            var arrayInternalOwner = FindArrayInternalOwner(potentialHitTestTarget);
            // Element contents are skipped as a whole, so hits land on the panel itself rather
            // than on a cell's inner visuals.
            if (arrayInternalOwner is ArrayElement)
            {
                return HitTestFilterBehavior.ContinueSkipSelfAndChildren;
            }
            else if (arrayInternalOwner is ArrayPanel)
            {
                return HitTestFilterBehavior.Continue;
            }
            else
            {
                // Visuals outside any element or panel are not reported, but their children are
                // still visited so the panel can be reached.
                return HitTestFilterBehavior.ContinueSkipSelf;
            }
        }

        private static object FindArrayInternalOwner(DependencyObject d)
        {
            // The walk stops at the nearest ArrayViewer ancestor and returns the closest element
            // or panel below it, or null if there is none.
            while (d != null && !(d is ArrayViewer))
            {
                if (d is ArrayElement)
                {
                    return d;
                }
                else if (d is ArrayPanel)
                {
                    return d;
                }
                d = VisualTreeHelper.GetParent(d);
            }

            return null;
        }

        private static ArrayPanel FindParentArrayPanel(DependencyObject d)
        {
            while (d != null)
            {
                var arrayPanel = d as ArrayPanel;
                if (arrayPanel != null)
                {
                    return arrayPanel;
                }

                d = VisualTreeHelper.GetParent(d);
            }

            return null;
        }
    }
}
