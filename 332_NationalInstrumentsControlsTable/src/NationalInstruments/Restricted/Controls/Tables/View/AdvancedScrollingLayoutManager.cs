/*
 * Lays out a stack of table groups by shrinking groups, not moving them. Each measure pass starts
 * every group at its full height. It trims pixels off the top groups until the vertical offset is
 * used up, then clips the groups at the viewport bottom. Trimming a group's rows counts how many
 * rows its data viewer is scrolled. That count is kept per group and read back by ArrangeGroups
 * through GetDataViewerVerticalOffset, so MeasureGroups must run for the current Groups before
 * arranging. Ancestors of the topmost group that still shows rows stay as sticky headers, and each
 * group's inner scroll viewer is offset to push its header up when space runs short.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.View;

namespace NationalInstruments.Restricted.Controls.Tables.View
{
    /// <summary>
    /// Replaces only the measure pass and the data viewer offset; arranging, viewport sizing and
    /// offset clamping come from GroupsLayoutManager.
    /// </summary>
    internal sealed class AdvancedScrollingLayoutManager : GroupsLayoutManager
    {
        public override void MeasureGroups()
        {
            EnsureRequiredVisualElements();
            // The order matters. ViewportSize first takes the whole AvailableSize, so height
            // trimming and data viewer measuring clip against the available space. The viewport
            // height is cut to ExtentHeight only after measuring. The offset is clamped last
            // because ScrollableWidth depends on the viewport width set just before.
            ViewportSize = AvailableSize;
            CalculateGroupHeights();
            MeasureGroupsWithCalculatedHeights();
            SetViewportHeight();
            MaxGroupWidth = CalculateMaxGroupWidth();
            SetViewportWidth(MaxGroupWidth);
            CoerceOffset();
        }

        private void CalculateGroupHeights()
        {
            // The offset is truncated to whole pixels because heights are trimmed in integer
            // steps. Header push-up is worked out from the heights after top trimming but before
            // the bottom clip.
            var pixelsToRemove = (int)VerticalOffset;
            InitializeUnscrolledHeights();
            ReduceHeightsAboveViewport(pixelsToRemove);
            HandleGroupPushupScrollViewers();
            ReduceHeightsBelowViewport();
        }

        /// <summary>
        /// Returns the number of rows that ReduceHeightsAboveViewport scrolled out of this group;
        /// the rectangle is not used. A group missing from Groups during the last MeasureGroups has
        /// no entry, and the indexer throws KeyNotFoundException.
        /// </summary>
        protected override int GetDataViewerVerticalOffset(Rect groupRect, GroupLayoutInfo group)
        {
            return _groupDataViewerScrollOffsets[group];
        }

        private void EnsureRequiredVisualElements()
        {
            // Null entries and groups whose visual has no children yet are skipped, so the
            // missing-element check applies only to loaded content.
            foreach (var group in Groups.Where(GroupContentIsLoaded))
            {
                EnsureRequiredVisualElementsForGroup(group);
            }
        }

        private void EnsureRequiredVisualElementsForGroup(GroupLayoutInfo group)
        {
            Ensure(group.DataViewerScrollViewer, "DataViewerScrollViewer");
            Ensure(group.GroupScrollViewer, "GroupScrollViewer");
            SetPropertiesForInternalScrollViewer(group.DataViewerScrollViewer);
            SetPropertiesForInternalScrollViewer(group.GroupScrollViewer);
        }

        /// <summary>
        /// Throws InvalidOperationException naming the missing element, so XAML without the two
        /// named scroll viewers fails on the first measure pass.
        /// </summary>
        private static void Ensure(object requiredElement, string elementName)
        {
            if (requiredElement == null)
            {
                throw new InvalidOperationException("If UseAdvancedScrolling is True in the SCT xaml, "
                                                    + "the xaml must also contain a " + elementName + ".");
            }
        }

        /// <summary>
        /// Hides both scroll bars and removes keyboard focus; the group scroll viewer's position is
        /// set from code in HandleGroupPushupScrollViewer.
        /// </summary>
        private static void SetPropertiesForInternalScrollViewer(ScrollViewer scrollViewer)
        {
            scrollViewer.Focusable = false;
            scrollViewer.HorizontalScrollBarVisibility = ScrollBarVisibility.Hidden;
            scrollViewer.VerticalScrollBarVisibility = ScrollBarVisibility.Hidden;
        }

        private static bool GroupContentIsLoaded(GroupLayoutInfo group)
        {
            if (group == null)
            {
                return false;
            }

            return VisualTreeHelper.GetChildrenCount(group.Visual) > 0;
        }

        private void InitializeUnscrolledHeights()
        {
            _groupHeights.Clear();
            _groupDataViewerScrollOffsets.Clear();
            foreach (var group in Groups)
            {
                // The height is the span of the offset range plus one pixel, so a range of 0 to 99
                // gives 100. A zero-width range gives 0 rather than 1. Both dictionaries are
                // rebuilt from scratch on every pass.
                var unscrolledGroupHeight = (int)Math.Round(group.OffsetRange.Maximum - group.OffsetRange.Minimum) + 1;
                if (group.OffsetRange.Maximum == group.OffsetRange.Minimum)
                {
                    unscrolledGroupHeight = 0;
                }
                _groupHeights.Add(group, unscrolledGroupHeight);
                _groupDataViewerScrollOffsets.Add(group, 0);
            }
        }

        private void ReduceHeightsAboveViewport(int pixelsToRemove)
        {
            // ActualVerticalScrollOffset records the pixels really trimmed, which can differ from
            // the request. The loop stops early when no group can give up pixels. A whole-row step
            // can also remove more than is left, which ends the loop with pixelsToRemove negative
            // and the recorded offset above the requested one.
            ActualVerticalScrollOffset = 0;
            while (pixelsToRemove > 0)
            {
                var pixelsActuallyRemoved = RemovePixelsFromFirstEligibleGroup(pixelsToRemove);
                if (pixelsActuallyRemoved == 0)
                {
                    break;
                }
                ActualVerticalScrollOffset += pixelsActuallyRemoved;
                pixelsToRemove -= pixelsActuallyRemoved;
            }
        }

        internal double ActualVerticalScrollOffset { get; set; }

        private int RemovePixelsFromFirstEligibleGroup(int pixelsToRemoveTarget)
        {
            // Returns 0 when every visible group is a sticky header or none is visible, which ends
            // the loop in ReduceHeightsAboveViewport.
            var groupToRemovePixelsFrom = FindFirstGroupThatIsNotAStickyHeader();
            if (groupToRemovePixelsFrom == null)
            {
                return 0;
            }

            int pixelsActuallyRemoved;
            // Three cases, with RowHeight 20 and NonRowHeight 30. A leaf 100 high with 200 pixels
            // still to remove loses all 100. A group 100 high with only 50 to remove loses one
            // 20-pixel row, and its data viewer scroll offset grows by one. A group 50 high, not
            // above NonRowHeight plus one row, loses one pixel, so headers slide out a pixel at a
            // time.
            if (CanRemoveWholeGroup(groupToRemovePixelsFrom, pixelsToRemoveTarget))
            {
                pixelsActuallyRemoved = _groupHeights[groupToRemovePixelsFrom];
            }
            else if (GroupMustLoseWholeRow(groupToRemovePixelsFrom))
            {
                pixelsActuallyRemoved = (int)RowHeight;
                _groupDataViewerScrollOffsets[groupToRemovePixelsFrom]++;
            }
            else
            {
                pixelsActuallyRemoved = 1;
            }
            _groupHeights[groupToRemovePixelsFrom] -= pixelsActuallyRemoved;
            return pixelsActuallyRemoved;
        }

        private bool CanRemoveWholeGroup(GroupLayoutInfo groupToRemovePixelsFrom, int pixelsToRemoveTarget)
        {
            // Only leaf groups can be dropped in one step, and only when more pixels remain than
            // the group has; parents always go through the row or single-pixel cases.
            return !groupToRemovePixelsFrom.HasChildren && pixelsToRemoveTarget > _groupHeights[groupToRemovePixelsFrom];
        }

        private GroupLayoutInfo FindFirstGroupThatIsNotAStickyHeader()
        {
            // Sticky headers are all ancestors of the first group that still shows rows. They keep
            // their height, and trimming passes to the first visible group outside them; with no
            // such group nothing is excluded.
            var stickyHeaders = Enumerable.Empty<GroupLayoutInfo>();
            var groupWithStickyHeaders = FindGroupWithStickyHeaders();
            if (groupWithStickyHeaders != null)
            {
                stickyHeaders = FindGroupAncestors(groupWithStickyHeaders);
            }

            return Groups.Where(GroupIsVisible).FirstOrDefault(group => !stickyHeaders.Contains(group));
        }

        /// <summary>
        /// A group trimmed to zero height no longer counts as visible, so trimming moves on to the
        /// next group.
        /// </summary>
        private bool GroupIsVisible(GroupLayoutInfo group) => _groupHeights[group] > 0;

        private bool GroupMustLoseWholeRow(GroupLayoutInfo group) => _groupHeights[group] > group.NonRowHeight + RowHeight;

        /// <summary>
        /// Yields ancestors from the root down to the direct parent by recursing through Parent; a
        /// root group yields nothing.
        /// </summary>
        private static IEnumerable<GroupLayoutInfo> FindGroupAncestors(GroupLayoutInfo group)
        {
            if (group.Parent == null)
            {
                yield break;
            }
            foreach (var ancestor in FindGroupAncestors(group.Parent))
            {
                yield return ancestor;
            }
            yield return group.Parent;
        }

        /// <summary>
        /// Picks the first visible group that is either a leaf or a parent that had rows of its
        /// own. A parent already cut down to its header and footer height is excluded.
        /// </summary>
        private GroupLayoutInfo FindGroupWithStickyHeaders()
        {
            return Groups
                .Where(GroupIsVisible)
                .Where(GroupIsLeafOrParentThatStartedWithRows)
                .Where(GroupIsNotParentThatHasLostAllRows)
                .FirstOrDefault();
        }

        private static bool GroupIsLeafOrParentThatStartedWithRows(GroupLayoutInfo group)
        {
            return !group.HasChildren || group.RowCount > 0;
        }

        private bool GroupIsNotParentThatHasLostAllRows(GroupLayoutInfo group)
        {
            var hasChildren = group.HasChildren;
            var minimumHeight = _groupHeights[group] <= group.HeaderFooterHeight;
            return !(hasChildren && minimumHeight);
        }

        private void HandleGroupPushupScrollViewers()
        {
            foreach (var group in Groups)
            {
                HandleGroupPushupScrollViewer(group, _groupHeights[group]);
            }
        }

        private void HandleGroupPushupScrollViewer(GroupLayoutInfo group, double availableHeight)
        {
            var pushupScrollViewer = group.GroupScrollViewer;
            // Groups without a group scroll viewer, or whose content is not a FrameworkElement,
            // are left untouched.
            if (!(pushupScrollViewer?.Content is FrameworkElement pushupContent))
            {
                return;
            }
            var pushupHeight = PushupHeight(group);

            // Important things to note about the math below for pushupOffset:
            // The viewport height is always less than the scroller height -- it also contains the column headers.
            // The content height of the scroller is always greater than the scroller height. This is what allows scrolling.
            // When the pushupHeight is less than the availableHeight, the offset goes to 0 so no pushing occurs.
            availableHeight = Math.Max(0, availableHeight);
            // Example: pushupHeight 50 and availableHeight 30 give an offset of 20. The viewer,
            // capped at 30, shows the lowest 30 pixels of the 50-pixel header area, and the view
            // model is told 20 pixels were pushed up. With no height left, the offset is reset to
            // 0.
            var pushupOffset = Math.Max(0, pushupHeight - availableHeight);
            if (availableHeight == 0)
            {
                pushupOffset = 0;
            }

            // The content may grow to at least pushupHeight so there is something to scroll past,
            // while the viewer is held to exactly the group's height.
            pushupContent.MaxHeight = Math.Max(availableHeight, pushupHeight);
            pushupContent.MaxWidth = AvailableSize.Width;
            pushupScrollViewer.MaxHeight = availableHeight;
            pushupScrollViewer.ScrollToVerticalOffset(pushupOffset);
            group.SctGroupViewModel.SetPushedUpPixels(pushupOffset);
        }

        private double PushupHeight(GroupLayoutInfo group)
        {
            // A leaf whose NonRowHeight differs from HeaderFooterHeight, meaning its column header
            // adds height, pushes up its headers plus one row; other groups push up only their
            // header and footer.
            if (group.NonRowHeight != group.HeaderFooterHeight && !group.HasChildren)
            {
                return group.NonRowHeight + RowHeight;
            }
            return group.HeaderFooterHeight;
        }

        private void ReduceHeightsBelowViewport()
        {
            // Clips heights so their running total never passes the viewport: a 300-pixel viewport
            // with heights 200, 150 and 50 ends with 200, 100 and 0.
            var viewportHeight = (int)ViewportSize.Height;
            var heightAlreadyUsed = 0;
            foreach (var group in Groups)
            {
                _groupHeights[group] = Math.Min(_groupHeights[group], viewportHeight - heightAlreadyUsed);
                heightAlreadyUsed += _groupHeights[group];
            }
        }

        private void MeasureGroupsWithCalculatedHeights()
        {
            foreach (var group in Groups)
            {
                MeasureGroupWithHeight(group, _groupHeights[group]);
            }
        }

        private void MeasureGroupWithHeight(GroupLayoutInfo group, double groupHeight)
        {
            // The data viewer is measured first, and only for groups with expanded rows. The group
            // visual is then pinned to exactly the calculated height by setting both MinHeight and
            // MaxHeight.
            if (group.DataViewer != null && group.RowCount > 0)
            {
                MeasureDataViewerInsideScrollViewer(group, groupHeight);
            }
            group.Visual.MinHeight = group.Visual.MaxHeight = groupHeight;
            group.Visual.Measure(new Size(AvailableSize.Width, groupHeight));
        }

        private void MeasureDataViewerInsideScrollViewer(GroupLayoutInfo group, double groupHeight)
        {
            // The height is also capped by the viewport space left below earlier groups. The
            // header and footer are then subtracted, floored at 0, to leave the row area.
            groupHeight = Math.Min(groupHeight, ViewportSize.Height - ActualVisibleHeightAboveGroup(group));
            var availableSpace = Math.Max(0, groupHeight - group.HeaderFooterHeight);
            // We loosen the height restriction so that the DataViewer can report an accurate Extent.Height,
            // which is needed to determine the ScrollBar thumb size.
            group.DataViewer.Measure(new Size(double.PositiveInfinity, availableSpace));
        }

        private double ActualVisibleHeightAboveGroup(GroupLayoutInfo targetGroup)
        {
            // Sums the trimmed heights of the groups listed before targetGroup; if it is not in
            // Groups, every height is summed.
            return Groups
                .TakeWhile(group => group != targetGroup)
                .Sum(group => _groupHeights[group]);
        }

        private double CalculateMaxGroupWidth()
        {
            // The width is the largest data viewer column total across all groups, or 0 with no
            // groups. It becomes the extent width for the viewport and horizontal clamping.
            var maxGroupWidth = 0d;
            foreach (var group in Groups)
            {
                var groupWidth = CalculateNewExtentWidthForDataViewer(group);
                maxGroupWidth = Math.Max(maxGroupWidth, groupWidth);
            }

            return maxGroupWidth;
        }

        /// <summary>
        /// Pixel height each group gets in the current pass, keyed by GroupLayoutInfo instance.
        /// </summary>
        private readonly Dictionary<GroupLayoutInfo, int> _groupHeights = new Dictionary<GroupLayoutInfo, int>();
        /// <summary>
        /// Rows scrolled out of each group's data viewer, increased by one for each whole-row trim.
        /// </summary>
        private readonly Dictionary<GroupLayoutInfo, int> _groupDataViewerScrollOffsets = new Dictionary<GroupLayoutInfo, int>();
    }
}
