/*
 * Static helpers that the table's behaviors share, covering sorting, selection, tree expanders,
 * scrolling and row geometry. They keep most state in the group's SctViewModel, such as sort
 * descriptions, the selected rows and the shift-select anchor indices. Cell and row indices come
 * in local to an SctGroupViewModel and are turned into global indices through LocalToGlobalIndex
 * before the view model is touched. The geometry helpers build on each other: RowBounds uses
 * CalculateRowWidth and CalculateFrozenColumnWidth, then rounds the result to pixel-aligned edges.
 * An attached property lets any visual element carry the ColumnDescriptor it shows, so handlers
 * can find the data column from a hit element.
 */
namespace NationalInstruments.Controls.Tables.View
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls.Primitives;
    using System.Windows.Interactivity;
    using System.Windows.Shapes;
    using Model;
    using NationalInstruments.Controls.Primitives.Tables;
    using Primitives;
    using ViewModel;
    using VisualTreeWalker = Core.VisualTreeWalker;
    using SortDescription = Model.SortDescription;

    public static class BehaviorHelpers
    {
        /// <summary>
        /// Attached property that holds the ColumnDescriptor shown by an element; it defaults to
        /// null, so an element that was never tagged reports no descriptor.
        /// </summary>
        public static readonly DependencyProperty ColumnDescriptorProperty =
            DependencyProperty.RegisterAttached("ColumnDescriptor", typeof(ColumnDescriptor), typeof(BehaviorHelpers), new PropertyMetadata(null));

        public static void SetColumnDescriptor(this DependencyObject element, ColumnDescriptor value)
        {
            element.SetValue(ColumnDescriptorProperty, value);
        }

        public static ColumnDescriptor GetColumnDescriptor(this DependencyObject element)
        {
            return (ColumnDescriptor)element.GetValue(ColumnDescriptorProperty);
        }

        /// <summary>
        /// Returns null when no descriptor is attached, instead of throwing.
        /// </summary>
        public static IDataColumn? GetDataColumn(this DependencyObject element)
        {
            return BehaviorHelpers.GetColumnDescriptor(element)?.Column;
        }

        /// <summary>
        /// Records a sort description in the group's view model and usually re-sorts. It returns
        /// null only when the column is not sortable, and then the sort state is left alone; in
        /// every other case it returns the requested direction, even when the re-sort is skipped. A
        /// primary sort replaces the leading sort description, while a secondary sort adds one
        /// after the existing ones.
        /// </summary>
        public static ListSortDirection? PerformSort(this ColumnDescriptor columnDescriptor, ListSortDirection direction, SctGroupViewModel group, bool primarySort)
        {
            var shouldSort = true;
            var dataColumn = columnDescriptor.Column;
            ListSortDirection? returnValue = null;

            if (!dataColumn.IsSortable)
            {
                return null;
            }

            if (primarySort)
            {
                // A tree column sorts through its associated path column, so both the column and
                // the descriptor used below are swapped for the path column's.
                if (dataColumn is TreeColumn tableColumn)
                {
                    dataColumn = tableColumn.AssociatedPathColumnDescriptor.Column;
                    columnDescriptor = tableColumn.AssociatedPathColumnDescriptor;
                }

                if (dataColumn is PathColumn)
                {
                    if (group.VisibleColumns.FirstOrDefault(c => c is TreeColumnDescriptor) is { })
                    {
                        // This reads the sort description that is first before
                        // SetPrimarySortDescription below replaces it; the re-sort is skipped only
                        // if a tree column is visible and that sort already uses the same path
                        // column and direction.
                        var sort = group.SctViewModel.SortDescriptions.FirstOrDefault();
                        if (sort is { } && sort.Column == dataColumn && sort.Direction == direction)
                        {
                            returnValue = direction;
                            shouldSort = false;
                        }
                    }
                }

                group.SctViewModel.SetPrimarySortDescription(new SortDescription(columnDescriptor, direction, group.GroupDescription), true);
            }
            else
            {
                group.SctViewModel.AddSortDescription(new SortDescription(columnDescriptor, direction, group.GroupDescription));
            }

            // Only the already-sorted tree case clears shouldSort, so every other sortable request
            // ends in a full Sort().
            if (shouldSort)
            {
                group.SctViewModel.Sort();
                returnValue = direction;
            }

            return returnValue;
        }

        public static int DoubleClickDelayMilliseconds
        {
            // Returns the double click time in milliseconds (ms) of the system's currently assigned mouse device.
            // This is the time in which two clicks must occur in order for the operating system
            // to interpret them as a double-click.
            // 
            // A double click is defined as two left mouse down events in a specific time frame.
            // The double click time specifies the maximum number of milliseconds allowed between two clicks of a mouse button when the two clicks are to be part of a double click.
            // 
            // More Information
            // https://technet.microsoft.com/en-us/library/cc978045.aspx
            get
            {
                // GetDoubleClickTime returns an unsigned value, which is cast to int so it can be
                // used directly with timer and TimeSpan arithmetic.
                return (int)NativeMethods.GetDoubleClickTime();
            }
        }

        private static class NativeMethods
        {
            [System.Runtime.InteropServices.DllImport("user32.dll")]
            public static extern uint GetDoubleClickTime();
        }

        /// <summary>
        /// Updates the selection for a click on a row and keeps the shift-select anchors in the
        /// view model. ShiftSelectStartRowIndex is the anchor, and ShiftSelectEndRowIndex is the
        /// last shift-clicked row, or -1 when none exists. It returns true only when a shift range
        /// was applied here, so callers can skip their own single-row handling.
        /// </summary>
        public static bool HandleSelection(int localRowIndex, SctGroupViewModel group, bool ctrl, bool shift, bool isInlineEditableArea)
        {
            var globalRowIndex = group.LocalToGlobalIndex(localRowIndex);
            var sctViewModel = group.SctViewModel;
            var cachedShiftHandled = false;

            // A plain click on a row that is not selected, outside an inline-editable area, first
            // clears the selections held by other groups.
            if (!ctrl && !shift && !isInlineEditableArea && !sctViewModel.IsRowSelected(globalRowIndex))
            {
                sctViewModel.ClearSelectionInOtherGroups(group);
            }

            // Example: with the anchor at 3, a shift-click on 7 selects 3..7; a later shift-click
            // on 5 deselects 3..7 and then selects 3..5, so the range shrinks instead of growing.
            if (shift && sctViewModel.LastSelectedRowIndex != globalRowIndex)
            {
                if (sctViewModel.ShiftSelectEndRowIndex != -1)
                {
                    sctViewModel.DeselectRange(DataRowRange.Create(
                        Math.Min(sctViewModel.ShiftSelectStartRowIndex, sctViewModel.ShiftSelectEndRowIndex),
                        Math.Max(sctViewModel.ShiftSelectStartRowIndex, sctViewModel.ShiftSelectEndRowIndex)));
                }

                sctViewModel.SelectRange(DataRowRange.Create(
                    Math.Min(sctViewModel.ShiftSelectStartRowIndex, globalRowIndex),
                    Math.Max(sctViewModel.ShiftSelectStartRowIndex, globalRowIndex)));
                cachedShiftHandled = true;
            }

            // Shift-clicks move only the end, so later shift-clicks keep the same anchor; any
            // other click makes this row the new anchor and clears the end.
            if (shift)
            {
                sctViewModel.ShiftSelectEndRowIndex = globalRowIndex;
            }
            else
            {
                sctViewModel.ShiftSelectStartRowIndex = globalRowIndex;
                sctViewModel.ShiftSelectEndRowIndex = -1;
            }

            return cachedShiftHandled;
        }

        /// <summary>
        /// Finds the ToggleButton among visualParent's direct children.
        /// If that ToggleButton's Name matches "ExpanderArrow", return it as a treebleExpander.
        /// Return null otherwise.
        /// </summary>
        /// <param name="visual">visual.</param>
        /// <returns>A Table Arrow expander.</returns>
        public static ToggleButton? GetTreebleExpander(this DependencyObject visual)
        {
            // The expander can be the element itself, a visual child of it or one of its
            // ancestors, tried in that order. The first ToggleButton found is the only one
            // checked; if its arrow does not match, null is returned without searching further.
            var expander = visual as ToggleButton;
            expander ??= VisualTreeWalker.FindVisualChild<ToggleButton>(visual);
            expander ??= VisualTreeWalker.FindAncestorOfType<ToggleButton>(visual);

            if (expander is not null)
            {
                var arrow = VisualTreeWalker.FindVisualChild<Path>(expander);
                // The name comparison is ordinal, so it is case-sensitive.
                if (arrow is not null &&
                    string.CompareOrdinal(arrow.Name, "ExpanderArrow") == 0)
                {
                    return expander;
                }
            }

            return null;
        }

        /// <summary>
        /// Invokes the expander's Command.
        /// </summary>
        /// <param name="expander">the expander.</param>
        /// <param name="rowViewModel">the rowViewModel.</param>
        private static void ExpandCollapseTreebleRowContainer(this ToggleButton expander, object rowViewModel)
        {
            // The null-conditional access makes a null expander a no-op, and the command runs only
            // when CanExecute accepts the row view model.
            if (expander?.Command != null &&
                expander.Command.CanExecute(rowViewModel))
            {
                expander.Command.Execute(rowViewModel);
            }
        }

        /// <summary>
        /// Expands/collapses the treeble row container containing this cell.
        /// </summary>
        /// <param name="cell">the cell.</param>
        /// <param name="expander">the expander contained within the cell.</param>
        public static void ExpandCollapseTreebleRowContainer(this SctDataViewerCell cell, ToggleButton expander)
        {
            // The row is selected alone whether or not the expander's command ran.
            ExpandCollapseTreebleRowContainer(expander, cell.RowViewModel);
            cell.SelectOnlyThisRow();
        }

        public static void ScrollToRows(DataViewer dataViewer, SctGroupViewModel group, IEnumerable<DataRowRange> rowRanges, bool expandRow)
        {
            // If the viewer has no table ancestor, nothing scrolls.
            if (VisualTreeWalker.FindAncestorOfType<ScalableConfigurationTableBase>(dataViewer) is { } table)
            {
                ScrollToRows(table, group, rowRanges, expandRow);
            }
        }

        public static void ScrollToRows(this ScalableConfigurationTableBase sctTable, SctGroupViewModel group, IEnumerable<DataRowRange> rowRanges, bool expandRow)
        {
            // No scroll happens when the table is null, when suppression is set, or when the
            // selection also covers rows in other groups, which shows up as this group's selected
            // count differing from the view model's total.
            if (sctTable is null ||
                group.SelectedRowCount != group.SctViewModel.SelectedRowCount ||
                sctTable.SctViewModel.SuppressScrollToNewSelection)
            {
                return;
            }

            // The sentinels stay unchanged only if rowRanges is empty, and the check below tests
            // for that. Example: ranges 2..4 and 9..10 give a span from 2 to 10.
            var minimumRow = int.MaxValue;
            var maximumRow = int.MinValue;

            foreach (var rowRange in rowRanges)
            {
                minimumRow = Math.Min(rowRange.StartIndex, minimumRow);
                maximumRow = Math.Max(rowRange.EndIndex, maximumRow);
            }

            if (minimumRow != int.MaxValue && maximumRow != int.MinValue)
            {
                // Only the first row of the span is expanded.
                if (expandRow)
                {
                    group.SctViewModel.ExpandRow(group.LocalToGlobalIndex(minimumRow));
                }

                // Range indices are local to the group; both the scroll target and the row passed
                // to ExpandRow are converted to global indices.
                var globalMinimumRow = group.LocalToGlobalIndex(minimumRow);
                var globalMaximumRow = group.LocalToGlobalIndex(maximumRow);
                sctTable.ScrollTo(DataRowRange.Create(globalMinimumRow, globalMaximumRow));
            }
        }

        public static void ResetDataViewer(this DataViewer dataViewer)
        {
            // The virtualization cache is cleared before the adorner is refreshed, so the adorner
            // measures freshly generated containers.
            dataViewer.ClearVirtualizationCache();
            dataViewer.UpdateSelectionAdorner();
        }

        public static void UpdateSelectionAdorner(this DataViewer dataViewer)
        {
            dataViewer.GetSctDataViewerBehavior()?.UpdateSelectionAdorner();
        }

        public static SctBehavior? GetSctBehavior(this ScalableConfigurationTable sctTable)
        {
            return Interaction.GetBehaviors(sctTable).OfType<SctBehavior>().FirstOrDefault();
        }

        public static SctDataViewerBehavior? GetSctDataViewerBehavior(this DataViewer dataViewer)
        {
            // Returns the first SctDataViewerBehavior attached through Interaction, or null for a
            // null viewer or a viewer without one.
            return dataViewer is null ? null : Interaction.GetBehaviors(dataViewer).OfType<SctDataViewerBehavior>().FirstOrDefault();
        }

        /// <summary>
        /// Merges runs of rectangles that share the same left and width and follow on vertically
        /// into single taller rectangles, keeping the input order without sorting it. Example:
        /// (0,0,100,20), (0,20,100,20) and (0,50,100,20) yield (0,0,100,40) and (0,50,100,20). An
        /// empty input yields nothing. Because the method is an iterator, the input is copied only
        /// when enumeration starts.
        /// </summary>
        public static IEnumerable<Rect> StackRects(IEnumerable<Rect> rects)
        {
            var list = rects.ToList();

            if (!list.Any())
            {
                yield break;
            }

            var left = list.First().Left;
            var width = list.First().Width;
            var top = list.First().Top;
            var height = 0.0;

            foreach (var rect in list)
            {
                // A gap of up to 1 unit below the current stack still counts as contiguous. A
                // rectangle that starts above the stack's bottom is also merged, and its full
                // height is added.
                if (rect.Top > top + height + 1 || rect.Left != left || rect.Width != width)
                {
                    yield return new Rect(left, top, width, height);
                    top = rect.Top;
                    left = rect.Left;
                    width = rect.Width;
                    height = 0;
                }

                height += rect.Height;
            }

            yield return new Rect(left, top, width, height);
        }

        public static bool IsInPolymorphicBatch(this ICell cell)
        {
            // True for a polymorphic column while the cell's selection covers more than a single
            // index.
            return cell.Column.IsPolymorphic() && !cell.SelectedRowRanges.IsSingleIndex();
        }

        /// <summary>
        /// Gives the visible bounds of a row in viewer coordinates, aligned to pixels by Nudge.
        /// Rect.Empty passes through unchanged when the row has no measurable bounds.
        /// </summary>
        public static Rect RowBounds(this SctDataViewerBehavior behavior, int rowIndex, bool includeFrozenColumns)
        {
            return Nudge(RowBoundsCore(behavior, rowIndex, includeFrozenColumns));
        }

        private static Rect RowBoundsCore(SctDataViewerBehavior behavior, int rowIndex, bool includeFrozenColumns)
        {
            var dataViewer = behavior.DataViewer;
            // The row's bounds are taken from its cell in column 0, and only the Y and Height are
            // kept; the width comes from CalculateRowWidth.
            var bounds = dataViewer.GetBoundsOfIndex(new TableIndex(rowIndex, 0));

            if (bounds.Width > 0 && bounds.Height > 0)
            {
                if (includeFrozenColumns)
                {
                    return new Rect(0.0, bounds.Y, behavior.CalculateRowWidth(), bounds.Height);
                }

                var frozenColumnWidth = behavior.CalculateFrozenColumnWidth();
                // Example: with a row width of 500 and frozen columns 120 wide, this gives X 120
                // and width 380. The width is floored at 0 so it never goes negative.
                return new Rect(frozenColumnWidth, bounds.Y, Math.Max(behavior.CalculateRowWidth() - (frozenColumnWidth), 0), bounds.Height);
            }

            return Rect.Empty;
        }

        private static Rect Nudge(Rect rect)
        {
            if (rect.IsEmpty || rect.Width == 0.0 || rect.Height == 0.0)
            {
                return rect;
            }

            // Rounding and then offsetting by half a unit puts the edges on pixel centers, so a
            // one-unit stroke along them covers whole pixels at unit scale. Example: (10.3, 20.7,
            // 99.6, 24.2) becomes (10.5, 20.5, 100, 24). Math.Round rounds halves to even.
            return new Rect(
                Math.Round(rect.X) + 0.5,
                Math.Round(rect.Y) - 0.5,
                Math.Round(rect.Width),
                Math.Round(rect.Height));
        }

        /// <summary>
        /// The visible row width is the total column length minus the horizontal scroll offset, or
        /// 0 minus the offset when there is no ColumnWidthManager. Example: with columns 800 wide
        /// scrolled by 300 the width is 500, and a 400-wide viewport caps it at 399.
        /// </summary>
        public static double CalculateRowWidth(this SctDataViewerBehavior behavior)
        {
            var dataViewer = behavior.DataViewer;
            var totalVisibleColumnWidth = (behavior.ColumnWidthManager?.GetTableLength(dataViewer.Columns.Count) ?? 0)
                                          - dataViewer.ViewportPosition.X;
            // The lower clamp comes first, so when the viewport is narrower than the frozen
            // columns, the viewport limit wins.
            totalVisibleColumnWidth = AtLeastFrozenColumnWidth(behavior, totalVisibleColumnWidth);
            totalVisibleColumnWidth = AtMostViewportWidth(behavior, totalVisibleColumnWidth);
            return totalVisibleColumnWidth;
        }

        private static double AtLeastFrozenColumnWidth(SctDataViewerBehavior behavior, double width)
        {
            if (behavior.DataViewer.FrozenColumnCount > 0)
            {
                width = Math.Max(width, behavior.CalculateFrozenColumnWidth());
            }

            return width;
        }

        private static double AtMostViewportWidth(SctDataViewerBehavior behavior, double width)
        {
            var sctTable = behavior.ScalableConfigurationTable;
            if (sctTable == null)
            {
                return width;
            }

            // One unit less than the viewport width, so the row's right edge stays inside the
            // viewport.
            return Math.Min(width, sctTable.ViewportWidth - 1);
        }

        public static double CalculateFrozenColumnWidth(this SctDataViewerBehavior behavior)
        {
            var dataViewer = behavior.DataViewer;
            if (dataViewer.FrozenColumnCount > 0)
            {
                // Sums Width.Value over the leading FrozenColumnCount columns, which are the
                // frozen ones.
                return dataViewer.Columns.Take(dataViewer.FrozenColumnCount).Sum(column => column.Width.Value);
            }

            return 0;
        }
    }
}
