using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Tables.Model;

namespace NationalInstruments.Restricted.SCT.View
{
    /// <summary>
    /// Computes the layout for GroupsPanel when the ScrollInfor scrolling interface is used
    /// </summary>
    /// <remarks>
    /// <para>
    /// The interface to this class is relatively simple:
    /// </para>
    /// <code>
    /// // Client creates a layout manager
    /// var layoutManager = new GroupsLayoutManager();
    ///
    /// // Client specifies inputs
    /// layoutManager.Groups = ...
    /// layoutManager.HeaderHeight = ...
    /// layoutManager.RowHeight = ...
    /// layoutManager.Offset = ...
    /// layoutManager.AvailableSize = ...
    ///
    /// // Client invokes key methods
    /// layoutManager.MeasureGroups(); // Analagous to Panel.MeasureOverride()
    /// layoutManager.ArrangeGroups(finalSize); // Analagous to Panel.ArrangeOverride()
    ///
    /// // Client queries results
    /// ... = layoutManager.ViewportSize
    /// ... = layoutManager.MaxGroupWidth
    /// </code>
    /// </remarks>
    internal class GroupsLayoutManager
    {
        /// <summary>
        /// Creates an instance of GroupsLayoutManager.
        /// </summary>
        /// <remarks>
        /// Initailizes Groups to an empty enumerable as the client should always specify this.
        /// </remarks>
        public GroupsLayoutManager()
        {
            // An empty sequence lets MeasureGroups, ArrangeGroups and VisibleRows run before the
            // client assigns Groups; each then does nothing and VisibleRows is empty.
            Groups = Enumerable.Empty<Group>();
        }

        /// <summary>
        /// Input: Information about the groups
        /// </summary>
        public IEnumerable<Group> Groups { get; set; }

        /// <summary>
        /// Input: The height of a row that is in the viewport
        /// </summary>
        public double RowHeight { get; set; }

        /// <summary>
        /// Input: The height of a column header that is in the viewport
        /// </summary>
        public double HeaderHeight { get; set; }

        /// <summary>
        /// Input: Current scroll offset
        /// </summary>
        public Point Offset { get; set; }

        /// <summary>
        /// Input: Available size to be used by MeasureOverride
        /// </summary>
        public Size AvailableSize { get; set; }

        /// <summary>
        /// Input: Most recent viewport size
        /// </summary>
        /// <remarks>
        /// This is used indirectly to support the pattern described in issue 700296.
        /// When measuring or arranging, this is the last viewport dimension and is
        /// used instead of AvailableSize in certain cases. When MeasureGroups() exits,
        /// this will be updated to the new value.
        ///
        /// Invocation of MeasureOverride with different values for available/desired size
        /// should happen infrequently. When it does occur, use the prior viewport value
        /// as that prevents some oscillation because the new viewport is influenced by
        /// available/extent size, which is changing. For more information, see issue 687336.
        /// </remarks>
        public Size ViewportSize { get; set; }

        /// <summary>
        /// Input: Most extent height of the entire extent
        /// </summary>
        /// <remarks>
        /// This is used indirectly to support the pattern described in issue
        /// 699988 and history around this issue..... Refactored to make testing easier.
        /// </remarks>
        public double ExtentHeight { get; set; }

        /// <summary>
        /// Input: Height of the control's bottom margin
        /// </summary>
        /// <remarks>
        /// This prevents the white space issue described in issue 699988.
        /// Use a non-zero margin for the last group whenever there is enough
        /// vertical space to accomodate it and not trigger the vertical
        /// scrollbar.
        /// </remarks>
        public double BottomMargin { get; set; }

        /// <summary>
        /// Output: Maximum group width
        /// </summary>
        public double MaxGroupWidth { get; private set; }

        /// <summary>
        /// Input: Description of an individual group
        /// </summary>
        internal class Group
        {
            /// <summary>
            /// Input/Output: The visual representing the Group/GroupViewModel
            /// </summary>
            /// <remarks>
            /// Input: Arranging this will update GroupViewModel.ScrolledHorizontalOffset and GroupViewModel.ScrolledVerticalOffset
            /// Output: Exists so client supplied height can be determined
            /// </remarks>
            public FrameworkElement Visual { get; set; }

            /// <summary>
            /// Input: Offset range of the group
            /// </summary>
            public Range<double> OffsetRange { get; set; }

            /// <summary>
            /// Input: Expanded row count of the group
            /// </summary>
            public int RowCount { get; set; }
        }

        /// <summary>
        /// Measures the groups
        /// </summary>
        public void MeasureGroups()
        {
            // Reset output
            MaxGroupWidth = 0;

            // Measure various sets of groups with appropriataly chosen heights
            MeasureGroupsAboveViewport();
            // This runs after the groups above the viewport so that MaxGroupWidth already covers
            // them; CoerceOffset below then clamps Offset.X against the full width.
            MeasureGroupsInAndBelowViewport();

            // Enforce invariant that offset is always in range
            CoerceOffset();

            // Constrain the viewport size
            ConstrainViewportSize();
        }

        /// <summary>
        /// Arranges the groups
        /// </summary>
        /// <param name="finalSize">Available size of layout panel</param>
        public void ArrangeGroups(Size finalSize)
        {
            // Height remaining to allocate
            var remainingHeight = finalSize.Height;

            // Rectangle to be used in arranging the group
            var rect = new Rect(0, 0, finalSize.Width, 0);

            // Arrange the groups in AvailableSize.Height
            foreach (var group in Groups)
            {
                // ScrolledVerticalOffset and ScrolledHorizontalOffset are set before Arrange,
                // because arranging the visual is what applies them to its rows.
                var gvm = group.Visual.GetGroupViewModel();

                // Update the scrolled offsets to force the rows to the correct place
                gvm.ScrolledVerticalOffset = RowsAboveViewport(group);
                // The horizontal offset is truncated to whole pixels, so 12.7 becomes 12.
                gvm.ScrolledHorizontalOffset = (int)HorizontalOffset;

                // Height of the group is DesiredSize.Height, unless that does not all fit in the
                // available space in which case the height is remainingHeight
                var rectHeight = Math.Min(group.Visual.DesiredSize.Height, remainingHeight);

                // Add the bottom margin value if the group takes up all remaining vertical space
                // and the group is at least partially showing
                // and the group is not empty (prevent last group from being cut off)
                if (remainingHeight <= rectHeight && rectHeight > 0)
                {
                    // The group that fills the rest of the space is given BottomMargin on top, so
                    // its last row is not cut off by the margin. Example: 40 remaining, desired 60
                    // and margin 5 gives a 45 high rect. A 0 high rect never gets the margin.
                    rectHeight += BottomMargin;
                }

                // Can't be negative. This can happen if the vertical offset is large and the
                // desired height of some group is computed to be small (say, zero)
                if (rectHeight < 0)
                {
                    // remainingHeight can go below zero once the margin is added, which would give
                    // later groups a negative height.
                    rectHeight = 0;
                }

                // Use calculated height to prepare the rectangle
                rect.Height = rectHeight;

                // Arrange the group into the rectangle
                group.Visual.Arrange(rect);

                // Update the rectangle to prepare for the next group
                rect.Y += rect.Height; // Move y by one group height
                // Later groups that get no space are still arranged, with zero height, at the
                // bottom edge.
                remainingHeight -= rect.Height; // Subract group height from remainingHeight
            }
        }

        /// <summary>
        /// Determines the range of rows that are visible in the viewport. This
        /// should only be invoked after MeasureGroups and ArrangeGroups have been
        /// invoked.
        /// </summary>
        public DataRowRange VisibleRows
        {
            get
            {
                // -1 means no visible group has been found yet; the first visible group sets the
                // starting row.
                var minVisibleRow = -1;
                var visibleRowCount = 0;

                // Groups need not be contiguous here. A group that fails the check is skipped, and
                // counting carries on with the next visible group.
                foreach (var group in Groups.Where(group => AnyRowsVisible(group)))
                {
                    if (minVisibleRow < 0)
                    {
                        // The first visible row is the number of rows in all earlier groups plus
                        // the rows of this group scrolled off its top. Example: 30 rows earlier
                        // and 4 scrolled off gives row 34.
                        minVisibleRow = RowsInGroupsAbove(group) + RowsAboveViewport(group);
                    }

                    // A group that shows only its header still counts as one visible row.
                    visibleRowCount += Math.Max(1, VisibleRowCount(GroupHeight(group)));
                }

                // Any group that passes the filter adds at least 1, so this test is true only when
                // no group is visible.
                if (visibleRowCount <= 0 || minVisibleRow <= -1)
                {
                    return DataRowRange.EmptyRange;
                }

                return DataRowRange.CreateWithLength(minVisibleRow, visibleRowCount);
            }
        }

        /// <summary>
        /// This uses ActualHeight, so it gives valid results only after ArrangeGroups.
        /// </summary>
        private bool AnyRowsVisible(Group group)
        {
            // Anything visible if there is at least enough to show the header
            return GroupHeight(group) >= HeaderHeight;
        }

        private double GroupHeight(Group group)
        {
            return group.Visual.ActualHeight;
        }

        /// <summary>
        /// A partly shown row counts as visible. Example: a height of 95, a header of 20 and rows
        /// of 25 gives 3. When groupHeight equals HeaderHeight the result is 0, and the caller
        /// raises it to 1.
        /// </summary>
        private int VisibleRowCount(double groupHeight)
        {
            var numLargerThanOneWhenPartial = (groupHeight - HeaderHeight) / RowHeight;
            return (int)Math.Ceiling(numLargerThanOneWhenPartial);
        }

        /// <summary>
        /// This uses the ViewportSize from before this measure, because ConstrainViewportSize runs
        /// after CoerceOffset.
        /// </summary>
        private double ScrollableHeight => Math.Max(0, ExtentHeight - ViewportSize.Height);

        /// <summary>
        /// ViewportSize.Width is also the previous pass's value here; only MaxGroupWidth is new.
        /// </summary>
        private double ScrollableWidth => Math.Max(0, MaxGroupWidth - ViewportSize.Width);

        private double HorizontalOffset => Offset.X;

        private double VerticalOffset => Offset.Y;

        /// <summary>
        /// Groups completely above the current viewport
        /// </summary>
        private IEnumerable<Group> GroupsAboveViewport
        {
            // The offset is copied into a local before building the query, which runs later and
            // more than once.
            get
            {
                double originalVerticalOffset = VerticalOffset;
                // TakeWhile stops at the first group whose range reaches the offset, so the groups
                // are assumed to be in ascending offset order.
                return Groups.TakeWhile(g => g.OffsetRange.Maximum < originalVerticalOffset);
            }
        }

        /// <summary>
        /// Groups that are in or below the current viewport
        /// </summary>
        private IEnumerable<Group> GroupsInAndBelowViewport
        {
            get
            {
                double originalVerticalOffset = VerticalOffset;
                // The result starts at the group containing the offset. If no group contains it,
                // the result is empty and no group is measured in this pass.
                return Groups.SkipWhile(g => !(g.OffsetRange.Contains(originalVerticalOffset)));
            }
        }

        /// <summary>
        /// Measures groups that are above the viewport.
        /// </summary>
        /// <remarks>
        /// Measure with infinite height first to find the desired width. This must
        /// be done because the desired width is used to compute the viewport width,
        /// which is used to determine if the horizontal scroll bar is displayed.
        /// Measuring with infinite height ensures consistent results for the desired
        /// width. Measuring with the same height in the next pass ensures consistent
        /// results for desired height, which is used to determine how many rows above
        /// the viewport exist. For more information, see issue 687448.
        /// </remarks>
        private void MeasureGroupsAboveViewport()
        {
            // Groups above the viewport are measured only so that their width counts toward
            // MaxGroupWidth and their desired height is settled. They take none of the available
            // height.
            foreach (var group in GroupsAboveViewport)
            {
                // Measure with arbitrary height to find out desired width
                var width = MeasureWithAvailableHeight(group, 100);
                // The width is taken from the first measure, because the zero height measure that
                // follows may report a different width.
                MaxGroupWidth = Math.Max(MaxGroupWidth, width);

                // Then measure with no height to make desired height more precise
                MeasureWithNoHeight(group);
            }
        }

        /// <summary>
        /// Measures the groups in and below the viewport
        /// </summary>
        private void MeasureGroupsInAndBelowViewport()
        {
            // Each group in or below the viewport is given only what earlier groups have not used.
            // The rules are checked in order: header only, rows in view, nothing left, then all
            // remaining height.
            var availableHeight = AvailableSize.Height;
            var usedHeight = 0.0;

            foreach (var group in GroupsInAndBelowViewport)
            {
                double width;

                // Determine height passed to Measure() in this order...
                if (GroupHasOnlyHeaderInViewPort(group))
                {
                    // Group has no rows in viewport. Pass sufficient value to make the header visible
                    width = MeasureWithAvailableHeight(group, group.OffsetRange.Maximum - VerticalOffset);
                }
                else if (GroupHasRowsInViewport(group))
                {
                    // If any rows are above the group's header, calculate the height needed to display all remaining
                    // rows of the group plus the header height
                    var heightForGroup = HeightForGroupWithRowsInViewport(group);

                    // Pass minimum of available height and calculated height
                    width = MeasureWithAvailableHeight(group, Math.Min(availableHeight - usedHeight, heightForGroup));
                }
                else if (usedHeight >= availableHeight)
                {
                    // If nothing left available, measure with no height
                    width = MeasureWithNoHeight(group);
                }
                else
                {
                    // Otherwise, simply pass all available height (remaining space available)
                    width = MeasureWithAvailableHeight(group, availableHeight - usedHeight);
                }

                // Update width and used height we know group is now being measured with final height and width
                MaxGroupWidth = Math.Max(MaxGroupWidth, width);
                // The desired height from the final measure is what gets subtracted from the
                // remaining space, not the height that was offered.
                usedHeight += group.Visual.DesiredSize.Height;
            }
        }

        /// <summary>
        /// Measures the group with no height
        /// </summary>
        /// <param name="group">The group</param>
        /// <returns>The desired width of the group</returns>
        private double MeasureWithNoHeight(Group group)
        {
            return MeasureWithAvailableHeight(group, 0);
        }

        /// <summary>
        /// Measures the group with the available height
        /// </summary>
        /// <param name="group">The group</param>
        /// <param name="availableHeight">The available height</param>
        /// <returns>The desired width of the groups</returns>
        private double MeasureWithAvailableHeight(Group group, double availableHeight)
        {
            // A negative height cannot be passed to Measure, so callers may pass a difference that
            // has gone below zero.
            if (availableHeight < 0)
            {
                availableHeight = 0;
            }

            // First measure with infinite width to determine the natural width
            group.Visual.Measure(new Size(double.PositiveInfinity, availableHeight));
            // This is read before the second Measure, which replaces DesiredSize with the result
            // for the constrained width.
            var naturalWidth = group.Visual.DesiredSize.Width;

            // Then measure with available width to determine the desired height
            group.Visual.Measure(new Size(AvailableSize.Width, availableHeight));

            // If this is a WPF DataGrid, the natural width is the desired width
            // Otherwise, compute new value based on available size
            return IsWpfDataGrid(group) ? naturalWidth : CalculateNewExtentWidthForDataGrid(group.Visual);
        }

        /// <summary>
        /// Calculates the new extent width for a DataGrid
        /// </summary>
        /// <param name="visual">The visual containing the DataGrid</param>
        /// <returns>The new extent width for the DataGrid</returns>
        private static double CalculateNewExtentWidthForDataGrid(FrameworkElement visual)
        {
            // The width comes from the column layout: the table position after the last column,
            // found by the column count.
            var dataGrid = VisualTreeWalker.FindVisualChild<NationalInstruments.Controls.DataGrid>(visual);
            var tabularView = VisualTreeWalker.FindVisualChild<TabularView>(visual);

            if (dataGrid != null && tabularView != null)
            {
                return tabularView.ColumnWidthManager.GetTablePosition(dataGrid.Columns.Count);
            }

            // If the DataGrid and TabularView cannot both be found, MaxWidth is used. It may be
            // infinite, which would make MaxGroupWidth infinite.
            return visual.MaxWidth;
        }

        /// <summary>
        /// Determines if group is used to display the WPF DataGrid
        /// </summary>
        /// <param name="group">The group</param>
        /// <returns>True if the group is used to display the WPF DataGrid, false otherwise</returns>
        private static bool IsWpfDataGrid(Group group)
        {
            var gvm = group.Visual.GetGroupViewModel();
            var tableRowViewModels = gvm.Rows as TableRowViewModelCollection<NationalInstruments.Controls.Tables.Model.IRowContent>;
            // This is false when Rows is not a TableRowViewModelCollection of IRowContent.
            return tableRowViewModels?.IsWpfDataGrid == true;
        }

        /// <summary>
        /// Computes the height needed for group that has rows in the viewport
        /// </summary>
        /// <param name="group">The group</param>
        /// <returns>The computed height</returns>
        private double HeightForGroupWithRowsInViewport(Group group)
        {
            // Example: 10 rows with 3 scrolled off, rows of 20 and a header of 30 gives 7 × 20 +
            // 30 = 170.
            return (RowsInOrBelowViewport(group) * RowHeight) + HeaderHeight;
        }

        /// <summary>
        /// Coerces the value within the min/max range
        /// </summary>
        /// <param name="value">Value to coerce</param>
        /// <param name="min">Min value</param>
        /// <param name="max">Max value</param>
        /// <returns>Coerced value</returns>
        private double CoerceInRange(double value, double min, double max)
        {
            return Math.Min(Math.Max(value, min), max);
        }

        /// <summary>
        /// Coerces the current offset into valid range
        /// </summary>
        private void CoerceOffset()
        {
            // Both limits come from the previous ViewportSize, because ConstrainViewportSize has
            // not yet run in this pass.
            var x = CoerceInRange(Offset.X, 0, ScrollableWidth);
            var y = CoerceInRange(Offset.Y, 0, ScrollableHeight);
            Offset = new Point(x, y);
        }

        /// <summary>
        /// Constrains the viewport size to the available size
        /// </summary>
        private void ConstrainViewportSize()
        {
            // The viewport is never larger than the content. Example: a width of 300 available and
            // 250 of content gives a viewport 250 wide.
            ViewportSize = new Size(Math.Min(MaxGroupWidth, AvailableSize.Width), Math.Min(ExtentHeight, AvailableSize.Height));
        }

        /// <summary>
        /// Determines if group contains just its header
        /// </summary>
        /// <param name="group">The group</param>
        /// <returns>True if only the header is visiable, false otherwise</returns>
        private bool GroupHasOnlyHeaderInViewPort(Group group)
        {
            // True when the offset lies inside the group but all of its rows are already above it,
            // so only the header remains to show.
            return GroupHasRowsOrHeaderVisibleInViewport(group) &&
                !GroupHasRowsInViewport(group);
        }

        /// <summary>
        /// Determines if group contains the vertical offset
        /// </summary>
        /// <param name="group">The group</param>
        /// <returns>True if contains, false otherwise</returns>
        private bool GroupHasRowsOrHeaderVisibleInViewport(Group group)
        {
            var pixelRange = group.OffsetRange;
            // The range is open at the bottom. An offset equal to the group's Minimum does not
            // count here, although OffsetRange.Contains is used elsewhere.
            return VerticalOffset > pixelRange.Minimum && VerticalOffset <= pixelRange.Maximum;
        }

        /// <summary>
        /// Determines if group has rows in the viewport
        /// </summary>
        /// <param name="group">The group</param>
        /// <returns>True if group has rows in the vieport, false otherwise</returns>
        private bool GroupHasRowsInViewport(Group group)
        {
            // RowsAboveViewport is clamped to zero, so a group below the offset has rows in view
            // whenever RowCount is above zero.
            return group.RowCount > RowsAboveViewport(group);
        }

        /// <summary>
        /// Gets the number of rows in or below the viewport
        /// </summary>
        /// <param name="group">The group</param>
        /// <returns>Number of rows</returns>
        private int RowsInOrBelowViewport(Group group)
        {
            // This can be negative when more rows are scrolled off than the group has. Callers use
            // it only when GroupHasRowsInViewport is true.
            return group.RowCount - RowsAboveViewport(group);
        }

        /// <summary>
        /// Gets the number of rows above the viewport
        /// </summary>
        /// <param name="group">The group</param>
        /// <returns>Number of rows</returns>
        private int RowsAboveViewport(Group group)
        {
            // The header is not subtracted, so the header's pixels count toward rows scrolled off.
            // Example: an offset 65 px into a group with rows of 20 gives 3.
            var rowsAbove = GroupScrollOffset(group) / RowHeight;
            // For a group below the offset the value would be negative, so it is clamped to 0.
            return Math.Max(0, (int)(Math.Floor(rowsAbove)));
        }

        /// <summary>
        /// Gets the group scroll offset
        /// </summary>
        /// <param name="group">The group</param>
        /// <returns>Group scroll offset</returns>
        private double GroupScrollOffset(Group group)
        {
            // This is negative for a group that starts below the offset.
            return VerticalOffset - group.OffsetRange.Minimum;
        }

        /// <summary>
        /// Gets the number of rows in the groups above the current group
        /// </summary>
        /// <param name="group">The group</param>
        /// <returns>Number of rows</returns>
        private int RowsInGroupsAbove(Group group)
        {
            // Groups are matched by visual, because Groups builds new Group objects each time it
            // is enumerated. If no visual matches, all rows are summed.
            return Groups
                .TakeWhile(g => !Equals(group.Visual, g.Visual))
                .Sum(g => g.RowCount);
        }
    }
}
