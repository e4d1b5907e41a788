/*
 * Converts rows, group headers and columns of the grouped table into pixel offsets, then scrolls
 * the panel's ScrollViewer just far enough to show them. Vertical offsets come from summing
 * TotalGroupHeight of the groups before a target in AllGroups order, or, in a tree, from a treeble
 * row index times RowHeight. Upward lookups subtract the heights of sticky ancestor headers so
 * they do not cover the target. BringRangeIntoView picks the new viewport start, and a scroll is
 * issued only when the integer part of the offset changes; every public scrolling method does
 * nothing without a ScrollViewer.
 */
using System.Linq;

using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.View;
using NationalInstruments.Controls.Tables.ViewModel;

namespace NationalInstruments.Restricted.Controls.Tables.View
{
    internal sealed class GroupsPanelScrollHelper
    {
        private readonly GroupsPanel _groupsPanel;
        private readonly System.Windows.Controls.ScrollViewer _scrollViewer;
        private readonly SctViewModel _sctViewModel;

        private double RowHeight => _groupsPanel.RowHeight;

        private double ColumnHeaderHeight => _groupsPanel.ColumnHeaderHeight;

        private System.Collections.Generic.IReadOnlyList<SctGroupViewModel> Groups => _sctViewModel.AllGroups;

        public GroupsPanelScrollHelper(GroupsPanel groupsPanel, System.Windows.Controls.ScrollViewer scrollViewer, SctViewModel sctViewModel)
        {
            _groupsPanel = groupsPanel;
            _scrollViewer = scrollViewer;
            _sctViewModel = sctViewModel;
        }

        /// <summary>
        /// StartIndex is looked up scrolling up and EndIndex scrolling down, so sticky header
        /// heights are subtracted only from the top of the range.
        /// </summary>
        public void ScrollTo(DataRowRange globalIndices)
        {
            var firstOffset = FindOffsetOfRow(globalIndices.StartIndex, ScrollDirection.Up);
            var lastOffset = FindOffsetOfRow(globalIndices.EndIndex, ScrollDirection.Down);
            ScrollVerticalOffsetsIntoView(firstOffset, lastOffset);
        }

        /// <summary>
        /// The range runs from the header's top to top plus HeaderFooterHeight, and
        /// ScrollVerticalOffsetsIntoView then adds RowHeight, so one row height past the header is
        /// brought in too.
        /// </summary>
        public void ScrollToGroupHeader(SctGroupViewModel group)
        {
            var firstOffset = FindOffsetOfGroupHeader(group);
            var lastOffset = firstOffset + _groupsPanel.HeaderFooterHeight(group);

            // Note: adjust top so that if the header is sticky we aren't hiding the group's header.
            firstOffset -= HeightOfStickyHeaders(group.Parent);
            ScrollVerticalOffsetsIntoView(firstOffset, lastOffset);
        }

        /// <summary>
        /// Unlike the other methods, this places the row's upward offset at the viewport top
        /// without checking whether it is already visible.
        /// </summary>
        public void ScrollRowToTop(int rowIndex)
        {
            if (_scrollViewer == null)
            {
                return;
            }

            var offset = FindOffsetOfRow(rowIndex, ScrollDirection.Up);
            _scrollViewer.ScrollToVerticalOffset(offset);
        }

        public void ScrollToHorizontal(SctGroupViewModel group, int column)
        {
            if (_scrollViewer == null)
            {
                return;
            }

            // Columns up to and including FrozenColumnCount reset to the left edge; e.g. with 2
            // frozen columns, column 2 is the first scrollable one and its left edge is offset 0.
            if (column <= _sctViewModel.FrozenColumnCount)
            {
                _scrollViewer.ScrollToHorizontalOffset(0);
            }
            else
            {
                if (group.ColumnWidthProvider == null)
                {
                    return;
                }

                // Frozen columns do not scroll, so only the remaining viewport width is usable.
                // Column edges are measured from the first unfrozen column: widths 50, 60, 70 with
                // one frozen column put column 2's left edge at 60.
                var viewporWidth = _scrollViewer.ViewportWidth - GetFrozenColumnsWidth(group, _sctViewModel.FrozenColumnCount);
                var scrollViewerLeftOffset = _scrollViewer.HorizontalOffset;
                var scrollViewerRightOffset = scrollViewerLeftOffset + viewporWidth;

                var columnLeftEdge = GetColumnLeftEdge(group, _sctViewModel.FrozenColumnCount, column);
                var columnRightEdge = columnLeftEdge + group.ColumnWidthProvider.GetColumnWidth(column);

                // Horizontal and vertical scrolling share the same range logic, with left and
                // right edges in place of top and bottom.
                var newScrollViewerLeftOffset = BringRangeIntoView(scrollViewerLeftOffset, scrollViewerRightOffset, columnLeftEdge, columnRightEdge);

                if (OffsetsDiffer(scrollViewerLeftOffset, newScrollViewerLeftOffset))
                {
                    _scrollViewer.ScrollToHorizontalOffset(newScrollViewerLeftOffset);
                }
            }
        }

        private void ScrollVerticalOffsetsIntoView(double firstOffset, double lastOffset)
        {
            if (_scrollViewer == null)
            {
                return;
            }

            lastOffset += RowHeight; // Add row height to get the last row's bottom edge to ensure we display the whole row
            var scrollViewerTopOffset = _scrollViewer.VerticalOffset;
            var scrollViewerBottomOffset = scrollViewerTopOffset + _scrollViewer.ViewportHeight;
            // The viewport bottom is VerticalOffset plus ViewportHeight, in the same coordinates
            // as the group offsets.
            var newScrollViewerTopOffset = BringRangeIntoView(scrollViewerTopOffset, scrollViewerBottomOffset, firstOffset, lastOffset);

            if (OffsetsDiffer(newScrollViewerTopOffset, scrollViewerTopOffset))
            {
                _scrollViewer.ScrollToVerticalOffset(newScrollViewerTopOffset);
            }
        }
        /// <summary>
        /// Offsets are compared after truncation to int, so sub-pixel differences such as 10.2
        /// against 10.8 cause no scroll.
        /// </summary>
        private static bool OffsetsDiffer(double scrollViewerLeftOffset, double newScrollViewerLeftOffset) => (int)newScrollViewerLeftOffset != (int)scrollViewerLeftOffset;

        private double FindOffsetOfRow(int globalIndex, ScrollDirection scrollDirection)
        {
            if (_sctViewModel.IsTree)
            {
                return FindOffsetOfRowInTree(globalIndex, scrollDirection);
            }

            return FindOffsetOfRowInGroup(globalIndex, scrollDirection);
        }

        /// <summary>
        /// Tree mode uses only the first group and maps the index through LocalToLocalTreebleIndex.
        /// A downward lookup adds ColumnHeaderHeight; e.g. treeble index 4 at RowHeight 20 gives 80
        /// going up, or 80 plus the header height going down.
        /// </summary>
        private double FindOffsetOfRowInTree(int localIndex, ScrollDirection scrollDirection)
        {
            var offset = Groups[0].LocalToLocalTreebleIndex(localIndex) * RowHeight;
            return scrollDirection == ScrollDirection.Down ? offset + ColumnHeaderHeight : offset;
        }

        /// <summary>
        /// Finds the first group containing the row, then adds the panel's height of that group
        /// with localRow rows to the group's header offset. Going up, it subtracts the group's
        /// height with zero rows and the sticky ancestor headers: header at 100, height with rows
        /// 140, height with zero rows 40 and ancestor headers 30 give 170.
        /// </summary>
        private double FindOffsetOfRowInGroup(int globalIndex, ScrollDirection scrollDirection)
        {
            var scrollGroup = Groups.FirstOrDefault(group => group.ContainsRow(globalIndex));
            // A row in a group that exists but is not visible is handled like an unknown index.
            if (scrollGroup == null || !scrollGroup.IsVisible())
            {
                // The requested index isn't valid.
                return -1.0;
            }

            var offsetOfGroup = FindOffsetOfGroupHeader(scrollGroup);
            var localRow = scrollGroup.GlobalToLocalIndex(globalIndex);
            var groupHeightWithRowCount = _groupsPanel.GroupHeightWithRowCount(scrollGroup, localRow);
            var offsetOfRow = offsetOfGroup + groupHeightWithRowCount;
            if (scrollDirection == ScrollDirection.Up)
            {
                var groupHeightWithZeroRows = _groupsPanel.GroupHeightWithRowCount(scrollGroup, 0);
                var parentHeightOfStickyHeaders = HeightOfStickyHeaders(scrollGroup.Parent);
                return offsetOfRow - groupHeightWithZeroRows - parentHeightOfStickyHeaders;
            }

            return offsetOfRow;
        }

        /// <summary>
        /// Sums TotalGroupHeight of every group before the target; a group absent from AllGroups
        /// yields the height of all groups.
        /// </summary>
        private double FindOffsetOfGroupHeader(SctGroupViewModel targetGroup)
        {
            return Groups
                .TakeWhile(group => group != targetGroup)
                .Sum(group => _groupsPanel.TotalGroupHeight(group));
        }

        /// <summary>
        /// Returns the smallest change of the viewport start that shows the range, and keeps the
        /// range's start visible when the range is taller than the viewport. E.g. viewport 0..100
        /// and range 150..180 give 80; range 150..300 first gives 200, then falls back to 150.
        /// </summary>
        private static double BringRangeIntoView(double viewportStart, double viewportEnd, double rangeStart, double rangeEnd)
        {
            // If whole range is in view return currentOffset
            if (viewportStart <= rangeStart && rangeEnd <= viewportEnd)
            {
                return viewportStart;
            }

            var offset = viewportStart;
            if (rangeEnd > viewportEnd)
            {
                offset += rangeEnd - viewportEnd;
                // Treating the shifted offset as the new start lets the next check catch a range
                // taller than the viewport.
                viewportStart = offset;
            }

            if (viewportStart > rangeStart)
            {
                offset -= viewportStart - rangeStart;
            }

            return offset;
        }

        /// <summary>
        /// Frozen columns are skipped, so the result is relative to the scrollable area that
        /// HorizontalOffset addresses.
        /// </summary>
        private double GetColumnLeftEdge(SctGroupViewModel group, int frozenColumnCount, int column)
        {
            var columnLeftEdge = 0.0;
            for (var index = frozenColumnCount; index < column; index++)
            {
                columnLeftEdge += group.ColumnWidthProvider.GetColumnWidth(index);
            }

            return columnLeftEdge;
        }

        /// <summary>
        /// Sums the widths of columns 0 through frozenColumnCount - 1 with this group's width
        /// provider.
        /// </summary>
        private double GetFrozenColumnsWidth(SctGroupViewModel group, int frozenColumnCount)
        {
            var frozenColumnsWidth = 0.0;
            for (var column = 0; column < frozenColumnCount; column++)
            {
                frozenColumnsWidth += group.ColumnWidthProvider.GetColumnWidth(column);
            }

            return frozenColumnsWidth;
        }

        /// <summary>
        /// Adds HeaderFooterHeight of the group and each ancestor up to the root; a null group, the
        /// parent of a top-level group, adds 0.
        /// </summary>
        private double HeightOfStickyHeaders(SctGroupViewModel group)
        {
            if (group == null)
            {
                return 0;
            }

            return _groupsPanel.HeaderFooterHeight(group) + HeightOfStickyHeaders(group.Parent);
        }
    }
}
