using NationalInstruments.Controls.Tables.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Controls.Tables.ViewModel
{
	/// <summary>
	/// Contains extension methods for the <see cref="TableViewModel"/>.
	/// </summary>
	public static class TableViewModelExtensions
	{
        /// <summary>
        /// Gets a collection of all the indices of the visible rows in the given <see cref="TableViewModel"/>.
        /// </summary>
        /// <param name="tableViewModel">The <see cref="TableViewModel"/> to get the table row indices for.</param>
        /// <returns>An <see cref="IEnumerable{T}"/> of the visible row indices in the given <see cref="TableViewModel"/>.</returns>
        public static IEnumerable<int> GetVisibleRowIndices(this TableViewModel tableViewModel)
        {
            // Groups are walked in VisibleGroups order, and each group's local indices are shifted
            // to table-wide indices.
            foreach (var group in tableViewModel.VisibleGroups)
            {
                foreach (var index in group.VisibleRowIndices)
                {
                    // For example, a group with offset 10 turns its local index 3 into 13.
                    yield return index + group.GetGroupOffset();
                }
            }
        }

        /// <summary>
        /// Expands the collapsed parent containers of a given <see cref="TableRowViewModel"/>.
        /// </summary>
        /// <param name="tableViewModel">The <see cref="TableViewModel"/> that owns the given <see cref="TableRowViewModel"/>.</param>
        /// <param name="index">The <see cref="TableRowViewModel"/> to expand.</param>
        public static void ExpandRow(this TableViewModel tableViewModel, int index)
        {
            // If the index gives no row, or the row has no parent, nothing is expanded.
            var item = tableViewModel.GetRowViewModel(index);
            if (item != null && item.Parent != null)
            {
                // The walk starts at the parent. The row's own AreChildrenCollapsed is left as it
                // is.
                item = item.Parent;
                var collapsedHierarchicalItemStack = new Stack<TableRowViewModel>();

                while (item != null)
                {
                    if (item.AreChildrenCollapsed)
                    {
                        // Only collapsed ancestors are collected, in order from the nearest parent
                        // up to the root.
                        collapsedHierarchicalItemStack.Push(item);
                    }

                    item = item.Parent;
                }

                // Popping the stack expands the outermost collapsed ancestor first, then each
                // inner one, ending at the direct parent.
                while (collapsedHierarchicalItemStack.Any())
                {
                    tableViewModel.ExpandCollapseRowContainer(collapsedHierarchicalItemStack.Pop(), true);
                }
            }
        }

        /// <summary>
        /// Gets the <see cref="TableGroupViewModel"/> that contains the specified row.
        /// </summary>
        /// <param name="tableViewModel">The <see cref="TableViewModel"/> that owns the group.</param>
        /// <param name="rowGlobalIndex">The global index of the row in question.</param>
        /// <returns></returns>
        public static TableGroupViewModel GetGroupViewModel(
            this TableViewModel tableViewModel, int rowGlobalIndex)
        {
            // AllGroups is searched, not only the visible ones. The result is null when no group
            // contains the index.
            var group = tableViewModel.AllGroups
                .FirstOrDefault(g => g.ContainsRow(rowGlobalIndex));
            return group;
        }

        /// <summary>
        /// Gets the offset in rows of the group given relative to the flat table offset.
        /// </summary>
        /// <param name="tableViewModel">The table view model.</param>
        /// <param name="group">The group.</param>
        public static int GetGroupOffset(this TableViewModel tableViewModel, TableGroupViewModel group)
        {
            // A group that is not visible gives -1. Check for it before adding the result to a
            // local index.
            if (!tableViewModel.VisibleGroups.Contains(group))
            {
                return -1;
            }
            // The offset is the total row count of all visible groups before this one. For
            // example, with groups of 5 and 7 rows ahead of it, the offset is 12.
            return tableViewModel.VisibleGroups
                .TakeWhile(g => group != g)
                .Sum(g => g.GetTotalRowCount());
        }

        /// <summary>
        /// Gets the number of scrolled rows.
        /// </summary>
        /// <param name="tableViewModel">The table view model.</param>
        /// <param name="group">The group.</param>
        public static int GetGroupScrollOffset(this TableViewModel tableViewModel, TableGroupViewModel group)
        {
            // This uses expanded row counts, so collapsed children of earlier groups are not
            // counted. There is no visibility check: a group missing from VisibleGroups yields the
            // sum over all visible groups.
            return tableViewModel.VisibleGroups
                .TakeWhile(g => group != g)
                .Sum(g => g.GetExpandedRowCount());
        }


        /// <summary>
        /// Allows bulk change of selection.
        /// </summary>
        /// <param name="tableViewModel">The table view model.</param>
        public static SelectionChange BeginSelectionChange(this TableViewModel tableViewModel)
        {
            // The returned object is meant for a using block. Selection changes made inside it are
            // grouped until it is disposed.
            return new SelectionChange(tableViewModel);
        }

        /// <summary>
        /// Selects a sequence of row ranges.
        /// </summary>
        /// <param name="tableViewModel">The <see cref="TableViewModel"/> that owns the specified ranges.</param>
        /// <param name="ranges">[Specifies the row ranges to be selected.]</param>
        /// <param name="select">Specifies which index of the range of shift-selected rows will be considered the active index</param>
        public static void SelectRanges(this TableViewModel tableViewModel, IEnumerable<DataRowRange> ranges, ShiftSelectChoice select)
        {
            // An empty sequence leaves both the selection and the shift-select anchor unchanged.
            // The sequence is enumerated more than once, so a lazy sequence is evaluated again.
            if (ranges.Any())
            {
                tableViewModel.SelectRanges(ranges);
                switch (select)
                {
                    case ShiftSelectChoice.First:
                        // The anchor comes from the whole selection after the merge, not only from
                        // the new ranges. The end index is reset to -1. Any other
                        // ShiftSelectChoice leaves both values as they were.
                        tableViewModel.ShiftSelectStartRowIndex = tableViewModel.SelectedRowRanges.Indices().FirstOrDefault();
                        tableViewModel.ShiftSelectEndRowIndex = -1;
                        break;
                    case ShiftSelectChoice.Last:
                        tableViewModel.ShiftSelectStartRowIndex = tableViewModel.SelectedRowRanges.Indices().LastOrDefault();
                        tableViewModel.ShiftSelectEndRowIndex = -1;
                        break;
                }
            }
        }

        /// <summary>
        /// Selects a sequence of row ranges.
        /// </summary>
        /// <param name="tableViewModel">The <see cref="TableViewModel"/> that owns the specified ranges.</param>
        /// <param name="ranges">[Specifies the row ranges to be selected.]</param>
        public static void SelectRanges(this TableViewModel tableViewModel, IEnumerable<DataRowRange> ranges)
        {
            // An empty sequence opens no selection change at all.
            if (ranges.Any())
            {
                // All ranges are added inside one selection change rather than one change per
                // range.
                using (tableViewModel.BeginSelectionChange())
                {
                    foreach (var range in ranges)
                    {
                        tableViewModel.SelectRange(range);
                    }
                }
            }
        }

        /// <summary>
        /// Inverts selection in a table view model, if nothing is selected, selects everything.
        /// </summary>
        /// <param name="tableViewModel">The table view model.</param>
        public static void InvertSelection(this TableViewModel tableViewModel)
        {
            using (tableViewModel.BeginSelectionChange())
            {
                var ranges = new List<DataRowRange>();
                // Starting at -1 lets a gap before the first selected range begin at row 0. With
                // nothing selected, the whole table 0..TotalRowCount-1 is selected.
                var previousIndex = -1;
                // The gaps between the selected ranges, taken in start order, become the new
                // selection. For example, with 10 rows and [2..3] and [6..6] selected, the result
                // is [0..1], [4..5] and [7..9].
                foreach (var range in tableViewModel.SelectedRowRanges.OrderBy(r => r.StartIndex))
                {
                    var currentIndex = range.StartIndex;
                    // Adjacent ranges leave no gap, so no empty range is created.
                    if (previousIndex + 1 <= currentIndex - 1)
                    {
                        ranges.Add(DataRowRange.Create(previousIndex + 1, currentIndex - 1));
                    }

                    previousIndex = range.EndIndex;
                }

                // TotalRowCount is one past the last valid index.
                var lastIndex = tableViewModel.TotalRowCount;
                if (previousIndex + 1 <= lastIndex - 1)
                {
                    ranges.Add(DataRowRange.Create(previousIndex + 1, lastIndex - 1));
                }

                // Scrolling to the new selection is suppressed only while the selection is
                // replaced, and it is turned back on before the change is disposed.
                tableViewModel.SuppressScrollToNewSelection = true;

                // When every row was selected there are no gaps, and the result is an empty
                // selection.
                if (ranges.Any())
                {
                    tableViewModel.ClearSelection();
                    tableViewModel.SelectRanges(ranges);
                }
                else
                {
                    tableViewModel.ClearSelection();
                }
                tableViewModel.SuppressScrollToNewSelection = false;
            }
        }

        /// <summary>
        /// Determines whether the specified row is selected.
        /// </summary>
        /// <param name="tableViewModel">The <see cref="TableViewModel"/> containing the queried row.</param>
        /// <param name="row">The specified <see cref="TableRowViewModel"/>.</param>
        /// <returns>True if the <see cref="TableRowViewModel"/> is and false if not.</returns>
        [Obsolete("Use TableViewModel.IsRowSelected instead. (3/12/2019)", true)]
        public static bool IsRowSelected(this TableViewModel tableViewModel, TableRowViewModel row)
        {
            return tableViewModel.IsRowSelected(row);
        }

        /// <summary>
        /// Determines whether the specified row is selected.
        /// </summary>
        /// <param name="tableViewModel">The <see cref="TableViewModel"/> containing the queried row.</param>
        /// <param name="rowIndex">The index of the specified row.</param>
        /// <returns>True if the row is selected and false if not.</returns>
        public static bool IsRowSelected(this TableViewModel tableViewModel, int rowIndex)
        {
            // rowIndex is a table-wide index, the same space the selected ranges use.
            return tableViewModel.SelectedRowRanges
                .Any(r => r.Contains(rowIndex));
        }

        /// <summary>
        /// Selects the given row.
        /// </summary>
        /// <param name="tableViewModel">The <see cref="TableViewModel"/> containing the row.</param>
        /// <param name="row">The <see cref="TableRowViewModel"/> to select.</param>
        public static void SelectRow(this TableViewModel tableViewModel, TableRowViewModel row)
        {
            // Only visible groups are searched. A row outside them is silently left unselected.
            var group = tableViewModel.VisibleGroups
                .FirstOrDefault(g => g.Rows.Contains(row));

            if (group != null)
            {
                var groupOffset = tableViewModel.GetGroupOffset(group);
                // The group offset converts the row's index inside its group into a table-wide
                // index.
                var globalIndex = group.GetRowIndex(row) + groupOffset;
                tableViewModel.SelectRange(DataRowRange.CreateSingleRange(globalIndex));
            }
        }

        /// <summary>
        /// Deselects the given row.
        /// </summary>
        /// <param name="tableViewModel">The <see cref="TableViewModel"/> containing the row.</param>
        /// <param name="row">The row.</param>
        public static void DeselectRow(this TableViewModel tableViewModel, TableRowViewModel row)
        {
            // As in SelectRow, a row in no visible group is ignored.
            var group = tableViewModel.VisibleGroups
                .FirstOrDefault(g => g.Rows.Contains(row));

            if (group != null)
            {
                var groupOffset = tableViewModel.GetGroupOffset(group);
                var globalIndex = group.GetRowIndex(row) + groupOffset;
                tableViewModel.DeselectRange(DataRowRange.CreateSingleRange(globalIndex));
            }
        }


        /// <summary>
        /// Selects the row at the specified row index.
        /// </summary>
        /// <param name="tableViewModel">The <see cref="TableViewModel"/> containing the row.</param>
        /// <param name="rowIndex">The row index.</param>
        public static void SelectIndex(this TableViewModel tableViewModel, int rowIndex)
        {
            tableViewModel.SelectRange(DataRowRange.CreateSingleRange(rowIndex));
        }

        /// <summary>
        /// Selects the rows at the specified indices.
        /// </summary>
        /// <param name="tableViewModel">
        /// The <see cref="TableViewModel" /> whose rows to select.
        /// </param>
        /// <param name="rowIndices">The row indices.</param>
        public static void SelectIndices(this TableViewModel tableViewModel, IEnumerable<int> rowIndices)
        {
            var ranges = TableViewModel.ConsolidateIntoRanges(rowIndices);
            tableViewModel.SelectRanges(ranges);
        }

        /// <summary>
        /// Selects the rows at the specified indices.
        /// </summary>
        /// <param name="tableViewModel">
        /// The <see cref="TableViewModel"/> whose rows to select.
        /// </param>
        /// <param name="rowIndices">The row indices.</param>
        /// <param name="select">Specifies which index of the range of shift-selected rows will be considered the active index</param>
        public static void SelectIndices(this TableViewModel tableViewModel, IEnumerable<int> rowIndices, ShiftSelectChoice select)
        {
            var ranges = TableViewModel.ConsolidateIntoRanges(rowIndices);
            tableViewModel.SelectRanges(ranges, select);
        }

        /// <summary>
        /// Selects the row at the specified row index, and clears any existing selection.
        /// </summary>
        /// <param name="tableViewModel">
        /// The <see cref="TableViewModel"/> whose rows to select.
        /// </param>
        /// <param name="rowIndex">The row index.</param>
        public static void SelectIndexOnly(this TableViewModel tableViewModel, int rowIndex)
        {
            // Clearing and selecting happen in one selection change, so the table never reports
            // the intermediate empty selection on its own.
            using (tableViewModel.BeginSelectionChange())
            {
                tableViewModel.ClearSelection();
                tableViewModel.SelectIndex(rowIndex);
            }
        }

        /// <summary>
        /// Selects the rows at the specified indices, and clears any existing selection.
        /// </summary>
        /// <param name="tableViewModel">
        /// The <see cref="TableViewModel"/> whose rows to select.
        /// </param>
        /// <param name="rowIndices">The row indices.</param>
        public static void SelectIndicesOnly(this TableViewModel tableViewModel, IEnumerable<int> rowIndices)
        {
            using (tableViewModel.BeginSelectionChange())
            {
                tableViewModel.ClearSelection();
                tableViewModel.SelectIndices(rowIndices);
            }
        }

        /// <summary>
        /// Selects the rows at the specified indices, and clears any existing selection.
        /// </summary>
        /// <param name="tableViewModel">
        /// The <see cref="TableViewModel"/> whose rows to select.
        /// </param>
        /// <param name="rowIndices">The row indices.</param>
        /// <param name="select">Specifies which index of the range of shift-selected rows will be considered the active index</param>
        public static void SelectIndicesOnly(this TableViewModel tableViewModel, IEnumerable<int> rowIndices, ShiftSelectChoice select)
        {
            using (tableViewModel.BeginSelectionChange())
            {
                tableViewModel.ClearSelection();
                tableViewModel.SelectIndices(rowIndices, select);
            }
        }

        /// <summary>
        /// Selects the given row, and clears any existing selection.
        /// </summary>
        /// <param name="tableViewModel">The <see cref="TableViewModel" /> containing the row.</param>
        /// <param name="row">The <see cref="TableRowViewModel" /> to select.</param>
        public static void SelectRowOnly(this TableViewModel tableViewModel, TableRowViewModel row)
        {
            using (tableViewModel.BeginSelectionChange())
            {
                tableViewModel.ClearSelection();
                tableViewModel.SelectRow(row);
            }
        }

        /// <summary>
        /// Selects the given row range, and clears any existing selection.
        /// </summary>
        /// <param name="tableViewModel">The <see cref="TableViewModel" /> containing the row.</param>
        /// <param name="range">The row range to select.</param>
        public static void SelectRangeOnly(this TableViewModel tableViewModel, DataRowRange range)
        {
            using (tableViewModel.BeginSelectionChange())
            {
                tableViewModel.ClearSelection();
                tableViewModel.SelectRange(range);
            }
        }

        /// <summary>
        /// Selects a sequence of row ranges, and clears any existing selection.
        /// </summary>
        /// <param name="tableViewModel">The <see cref="TableViewModel"/> that owns the specified ranges.</param>
        /// <param name="ranges">Specifies the row ranges to select.</param>
        public static void SelectRangesOnly(this TableViewModel tableViewModel, IEnumerable<DataRowRange> ranges)
        {
            using (tableViewModel.BeginSelectionChange())
            {
                tableViewModel.ClearSelection();
                tableViewModel.SelectRanges(ranges);
            }
        }

        /// <summary>
        /// Selects a sequence of row ranges, and clears any existing selection.
        /// </summary>
        /// <param name="tableViewModel">The <see cref="TableViewModel"/> that owns the specified ranges.</param>
        /// <param name="ranges">Specifies the row ranges to select.</param>
        /// <param name="select">Specifies which index of the range of shift-selected rows will be considered the active index</param>
        public static void SelectRangesOnly(this TableViewModel tableViewModel, IEnumerable<DataRowRange> ranges, ShiftSelectChoice select)
        {
            using (tableViewModel.BeginSelectionChange())
            {
                tableViewModel.ClearSelection();
                tableViewModel.SelectRanges(ranges, select);
            }
        }

        /// <summary>
        /// Selects all rows in the table view.
        /// </summary>
        /// <param name="tableViewModel">The <see cref="TableViewModel" /> for which to select all rows.</param>
        public static void SelectAll(this TableViewModel tableViewModel)
        {
            // The length is TotalRowCount starting at 0, so 8 rows give indices 0 to 7.
            tableViewModel.SelectRange(
                DataRowRange.CreateWithLength(0, tableViewModel.TotalRowCount));
        }

        /// <summary>
        /// Gets the selected row view models in descending order of selection.
        /// </summary>
        /// <param name="tableViewModel">The <see cref="TableViewModel"/> for which to get the row view models.</param>
        public static IEnumerable<TableRowViewModel> GetSelectedRowViewModelsDescending(this TableViewModel tableViewModel)
        {
            // Rows are ordered by index, highest first, not by the order in which they were
            // selected. The query is lazy and reflects the selection at the time it is enumerated.
            return tableViewModel.SelectedRowRanges.Indices()
                .OrderByDescending(index => index)
                .Select(tableViewModel.GetRowViewModel);
        }
    }
}
