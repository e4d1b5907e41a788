/*
 * Measures and arranges a vertical stack of group visuals for a scrolled table. The caller sets
 * Groups, sizes, RowHeight and Offset, then calls MeasureGroups. That sizes each group by where
 * its OffsetRange sits relative to the vertical offset, derives ViewportSize and MaxGroupWidth,
 * and clamps Offset into the scrollable range. ArrangeGroups then stacks the visuals from the top
 * using their DesiredSize and writes the horizontal offset and rows-scrolled count into each
 * group's view model. VisibleRows reads the arranged heights back to report which data rows are on
 * screen. Subclasses replace measuring and the data viewer offset through the virtual members.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.View;
using NationalInstruments.Controls.Tables.ViewModel;

namespace NationalInstruments.Restricted.Controls.Tables.View
{
    internal class GroupsLayoutManager
    {
        /// <summary>
        /// Groups starts empty, so measuring, arranging and row queries do nothing until a caller
        /// assigns it.
        /// </summary>
        public GroupsLayoutManager()
        {
            Groups = Enumerable.Empty<GroupLayoutInfo>();
        }

        public IEnumerable<GroupLayoutInfo> Groups { get; set; }
        public double RowHeight { get; set; }
        public double GroupFooterMaxHeight { get; set; }
        public Point Offset { get; set; }
        public Size AvailableSize { get; set; }
        public Size ViewportSize { get; set; }
        public double ExtentHeight { get; set; }
        public double BottomMargin { get; set; }
        public double SideBorderWidth { get; set; }
        public double MaxGroupWidth { get; protected set; }

        public virtual void MeasureGroups()
        {
            // Base order: viewport height from the extent, then groups above the offset collapsed,
            // then groups from the offset down given the space left. Next come viewport width from
            // the widest group and offset clamping. Last, zero-span groups are measured at zero
            // height again.
            SetViewportHeight();
            MaxGroupWidth = 0;
            MeasureGroupsAboveViewport();
            MeasureGroupsInAndBelowViewport();
            SetViewportWidth(MaxGroupWidth);
            CoerceOffset();
            MeasureHiddenGroups();
        }

        public void ArrangeGroups(Size finalSize)
        {
            var availableHeight = finalSize.Height;
            var slotRect = new Rect(0, 0, finalSize.Width, 0);
            // Disconnected visuals are skipped. Each group gets at most the height left; the one
            // that uses up the rest also gets BottomMargin, and later groups get zero. Example:
            // with 300 pixels and desired heights 200 and 150, the first gets 200. The second gets
            // min(150, 100) = 100, which fills the rest, so it gets 100 plus BottomMargin.
            foreach (var group in Groups.Where(g => g.Visual.IsNotDisconnected()))
            {
                var groupHeight = Math.Min(group.Visual.DesiredSize.Height, availableHeight);
                // A visual with no desired width is given no height.
                if (group.Visual.DesiredSize.Width == 0)
                {
                    groupHeight = 0;
                }
                if (availableHeight <= groupHeight && groupHeight > 0)
                {
                    groupHeight = groupHeight + BottomMargin;
                }
                groupHeight = Math.Max(0, groupHeight);
                slotRect.Height = groupHeight;
                group.Visual.Arrange(slotRect);
                slotRect.Y += slotRect.Height;
                availableHeight -= slotRect.Height;
                SetDataViewerMaxSize(group, finalSize);
                var dataViewerOffset = GetDataViewerVerticalOffset(slotRect, group);
                SetScrolledHorizontalOffset(group, (int)HorizontalOffset);
                SetScrolledVerticalOffset(group, dataViewerOffset);
            }
        }

        protected virtual int GetDataViewerVerticalOffset(Rect groupRect, GroupLayoutInfo group)
        {
            // The base offset is the rows of this group scrolled above the vertical offset, taken
            // from the offset and the start of the group's range.
            return RowsAboveViewport(group);
        }

        public void SetDataViewerMaxSize(GroupLayoutInfo group, Size finalSize)
        {
            var dataViewer = group.DataViewer;
            if (dataViewer == null)
            {
                return;
            }
            // The header height adds up this group and every ancestor. With parent and child
            // header-footer heights 40 and 30 and GroupFooterMaxHeight 10, it is 30 + 20 = 50,
            // leaving 350 of a 400-pixel final height. The width loses a side border on each side,
            // floored at 0.
            var headerHeight = CalculateGroupHeadersHeight(group);

            dataViewer.MaxHeight = Math.Max(0, finalSize.Height - headerHeight);
            dataViewer.MaxWidth = Math.Max(0, finalSize.Width - SideBorderWidth * 2);
        }

        private double CalculateGroupHeadersHeight(GroupLayoutInfo group)
        {
            if (group == null)
            {
                return 0;
            }
            return CalculateGroupHeadersHeight(group.Parent) + group.HeaderFooterHeight - GroupFooterMaxHeight;
        }

        private static void SetScrolledHorizontalOffset(GroupLayoutInfo group, int offset)
        {
            var viewModel = group.Visual.GetGroupViewModel();
            viewModel.ScrolledHorizontalOffset = offset;
        }

        private static void SetScrolledVerticalOffset(GroupLayoutInfo group, int offset)
        {
            var viewModel = group.Visual.GetGroupViewModel();
            viewModel.ScrolledVerticalOffset = offset;
        }

        protected double MeasuredHeight(GroupLayoutInfo group)
        {
            return group.Visual.DesiredSize.Height;
        }

        public DataRowRange VisibleRows
        {
            get
            {
                // The start comes from the first group showing more than its non-row height: rows
                // in all earlier groups plus rows scrolled off inside it. Each such group adds its
                // visible rows rounded up, at least one; RowHeight 20, NonRowHeight 30 and
                // ActualHeight 75 give ceil(45 / 20) = 3. With no such group, the empty range is
                // returned.
                var visibleRangeStart = -1;
                var visibleRowCount = 0;
                foreach (var nonEmptyGroup in Groups.Where(AnyRowsVisible))
                {
                    if (visibleRangeStart < 0)
                    {
                        visibleRangeStart = RowsInGroupsAbove(nonEmptyGroup) + RowsAboveViewport(nonEmptyGroup);
                    }
                    visibleRowCount += Math.Max(1, VisibleRowCount(GroupHeight(nonEmptyGroup), nonEmptyGroup));
                }
                if (visibleRowCount <= 0 || visibleRangeStart <= -1)
                {
                    return DataRowRange.EmptyRange;
                }
                return DataRowRange.CreateWithLength(visibleRangeStart, visibleRowCount);
            }
        }

        private static bool AnyRowsVisible(GroupLayoutInfo group)
        {
            return GroupHeight(group) > group.NonRowHeight;
        }

        private static double GroupHeight(GroupLayoutInfo group)
        {
            // Uses ActualHeight, so VisibleRows reflects the last arrange pass, not the latest
            // measure.
            return group.Visual.ActualHeight;
        }

        private int VisibleRowCount(double groupHeight, GroupLayoutInfo group)
        {
            return (int)Math.Ceiling((groupHeight - group.NonRowHeight) / RowHeight);
        }

        /// <summary>
        /// Both scrollable sizes are floored at 0 when the content fits.
        /// </summary>
        private double ScrollableHeight => Math.Max(0, ExtentHeight - ViewportSize.Height);
        public double ScrollableWidth => Math.Max(0, MaxGroupWidth - ViewportSize.Width);
        private double HorizontalOffset => Offset.X;
        protected double VerticalOffset => Offset.Y;

        /// <summary>
        /// Takes the leading groups whose range ends before the offset and stops at the first that
        /// does not, so Groups must be ordered by offset.
        /// </summary>
        private IEnumerable<GroupLayoutInfo> GroupsAboveViewport
        {
            get
            {
                // Variable copy is necessary to make a Linq query over a property.
                var originalVerticalOffset = VerticalOffset;
                return Groups.TakeWhile(g => g.OffsetRange.Maximum < originalVerticalOffset);
            }
        }

        /// <summary>
        /// Skips groups up to the first whose range contains the offset, then yields it and every
        /// later group; if no range contains the offset, nothing is yielded.
        /// </summary>
        private IEnumerable<GroupLayoutInfo> GroupsInAndBelowViewport
        {
            get
            {
                // Variable copy is necessary to make a Linq query over a property.
                var originalVerticalOffset = VerticalOffset;
                return Groups.SkipWhile(g => !g.OffsetRange.Contains(originalVerticalOffset));
            }
        }

        private void MeasureGroupsAboveViewport()
        {
            foreach (var group in GroupsAboveViewport)
            {
                MeasureGroupAboveViewport(group);
            }
        }
        /// <summary>
        /// Measured at a nominal 100 pixels only to read its column width, then collapsed to zero
        /// height.
        /// </summary>
        protected virtual void MeasureGroupAboveViewport(GroupLayoutInfo group)
        {
            var groupWidth = MeasureWithAvailableHeight(group, 100);
            MaxGroupWidth = Math.Max(MaxGroupWidth, groupWidth);
            MeasureWithNoHeight(group);
        }

        private void MeasureGroupsInAndBelowViewport()
        {
            var availableHeight = AvailableSize.Height;
            var usedHeight = 0d;
            foreach (var group in GroupsInAndBelowViewport)
            {
                usedHeight = MeasureGroupInOrBelowViewport(availableHeight, usedHeight, group);
            }
        }

        protected virtual double MeasureGroupInOrBelowViewport(double availableHeight, double usedHeight,
            GroupLayoutInfo group)
        {
            double groupWidth;
            // Four cases. Zero-span groups get no height. A group whose rows are all scrolled off
            // but whose range holds the offset gets the rest of its range below the offset. A
            // group with rows left gets those rows plus its non-row height, capped by the space
            // left. Any other group gets the leftover space, or none once the viewport is full.
            if (GroupIsHidden(group))
            {
                groupWidth = MeasureWithNoHeight(group);
            }
            else if (GroupHasOnlyHeaderInViewPort(group))
            {
                groupWidth = MeasureWithAvailableHeight(group, group.OffsetRange.Maximum - VerticalOffset);
            }
            else if (GroupHasRowsInViewport(group))
            {
                var groupHeightIfNotLimited = HeightForGroupWithRowsInViewport(group);
                groupWidth = MeasureWithAvailableHeight(group, Math.Min(availableHeight - usedHeight, groupHeightIfNotLimited));
            }
            else
            {
                // no room left - just measure children to get the right MaxGroupWidth.
                if (usedHeight >= availableHeight)
                {
                    groupWidth = MeasureWithNoHeight(group);
                }
                else // There is still some room left, we just can't fit the groupHeader, but we can at least measure.
                {
                    groupWidth = MeasureWithAvailableHeight(group, availableHeight - usedHeight);
                }
            }
            MaxGroupWidth = Math.Max(MaxGroupWidth, groupWidth);
            // usedHeight grows by what the visual asked for, not by the height offered, and is
            // passed on to the next group.
            usedHeight += group.Visual.DesiredSize.Height;
            return usedHeight;
        }

        private void MeasureHiddenGroups()
        {
            // Also reaches hidden groups that neither earlier pass measured, such as when no range
            // contains the offset.
            foreach (var group in Groups.Where(GroupIsHidden))
            {
                MeasureWithNoHeight(group);
            }
        }

        protected bool GroupIsHidden(GroupLayoutInfo group)
        {
            // An ExpanderGroupHeader(on Capsule) can have a Height of 1 pixel. We should
            // measure it in case it is the last group and we're scrolled to the bottom.
            // Otherwise if we're scrolled slightly above the point where it should be
            // one pixel tall, we don't measure it and at 0 height it somehow has a
            // DesiredHeight of 20 (and MaxGroupWidth of 0) and we hit an assert.
            return (group.OffsetRange.Maximum - group.OffsetRange.Minimum) < 1;
        }

        protected double MeasureWithNoHeight(GroupLayoutInfo group)
        {
            return MeasureWithAvailableHeight(group, 0);
        }

        protected virtual double MeasureWithAvailableHeight(GroupLayoutInfo group, double availableHeight)
        {
            // A negative height, such as leftover space below zero, is raised to 0 before
            // measuring.
            if (availableHeight < 0)
            {
                availableHeight = 0;
            }
            return MeasureWithAvailableHeightCore(group, availableHeight);
        }

        protected virtual double MeasureWithAvailableHeightCore(GroupLayoutInfo group, double availableHeight)
        {
            group.Visual.Measure(new Size(AvailableSize.Width, availableHeight));
            return CalculateNewExtentWidthForDataViewer(group);
        }

        /// <summary>
        /// Star-sized columns count their MinWidth and other columns their ActualWidth; a group
        /// without a DataViewer counts as 0 wide.
        /// </summary>
        protected double CalculateNewExtentWidthForDataViewer(GroupLayoutInfo group)
        {
            if (group.DataViewer == null)
            {
                return 0;
            }

            return group.DataViewer.Columns.Sum(
                c => c.Width.IsStar ? c.MinWidth : c.ActualWidth);
        }

        protected double HeightForGroupWithRowsInViewport(GroupLayoutInfo group)
        {
            // Example: RowCount 10 with 7 rows above the offset, RowHeight 20 and NonRowHeight 30
            // gives 3 * 20 + 30 = 90.
            return (RowsInOrBelowViewport(group) * RowHeight) + group.NonRowHeight;
        }

        private static double CoerceInRange(double value, double min, double max)
        {
            return Math.Min(Math.Max(value, min), max);
        }

        protected void CoerceOffset()
        {
            // Clamps each axis into the range from 0 to its scrollable size, so it must follow the
            // viewport updates that ScrollableWidth and ScrollableHeight depend on.
            var horizontalOffset = CoerceInRange(Offset.X, 0, ScrollableWidth);
            var verticalOffset = CoerceInRange(Offset.Y, 0, ScrollableHeight);
            Offset = new Point(horizontalOffset, verticalOffset);
        }

        protected void SetViewportHeight()
        {
            // The viewport height is the smaller of the extent and the available height; the width
            // is kept.
            ViewportSize = new Size(ViewportSize.Width, Math.Min(ExtentHeight, AvailableSize.Height));
        }

        protected void SetViewportWidth(double maxGroupWidth)
        {
            // The width excludes a side border on each side: with 500 available, borders of 2 and
            // a widest group of 600, the viewport is 496 wide and ScrollableWidth is 104.
            var maxInHeight = Math.Max(0, AvailableSize.Width - (SideBorderWidth * 2));
            ViewportSize = new Size(Math.Min(maxGroupWidth, maxInHeight), ViewportSize.Height);
        }

        private bool GroupHasOnlyHeaderInViewPort(GroupLayoutInfo group)
        {
            return GroupHasRowsOrHeaderVisibleInViewport(group) && !GroupHasRowsInViewport(group);
        }

        private bool GroupHasRowsOrHeaderVisibleInViewport(GroupLayoutInfo group)
        {
            var offsetRange = group.OffsetRange;
            // The lower bound is exclusive, so an offset exactly at the range start does not
            // count.
            return VerticalOffset > offsetRange.Minimum && VerticalOffset <= offsetRange.Maximum;
        }

        private bool GroupHasRowsInViewport(GroupLayoutInfo group)
        {
            return group.RowCount > RowsAboveViewport(group);
        }

        private int RowsInOrBelowViewport(GroupLayoutInfo group)
        {
            return group.RowCount - RowsAboveViewport(group);
        }

        private int RowsAboveViewport(GroupLayoutInfo group)
        {
            // Example: offset 250, range start 100 and RowHeight 20 give floor(150 / 20) = 7 rows.
            // A group starting below the offset gives a negative value, which is raised to 0.
            return Math.Max(0, (int)Math.Floor(GroupScrollOffset(group) / RowHeight));
        }

        private double GroupScrollOffset(GroupLayoutInfo group)
        {
            return VerticalOffset - group.OffsetRange.Minimum;
        }

        private int RowsInGroupsAbove(GroupLayoutInfo group)
        {
            // Groups are matched by their Visual, not by reference; if no match is found, every
            // group's rows are summed.
            return Groups
                .TakeWhile(g => !object.Equals(group.Visual, g.Visual))
                .Sum(g => g.RowCount);
        }
    }
}
