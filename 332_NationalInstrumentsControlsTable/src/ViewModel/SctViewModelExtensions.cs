using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Controls.Tables.Model;

namespace NationalInstruments.Controls.Tables.ViewModel
{
    public static class SctViewModelExtensions
    {
        #region Rows
        /// <summary>
        /// Returns all indices of all visible rows in the Sct.
        /// </summary>
        public static IEnumerable<int> GetVisibleRowIndices(this SctViewModel sctViewModel)
        {
            // Visible rows are yielded group by group, in the order of VisibleGroups, as global
            // indices.
            foreach (var group in sctViewModel.VisibleGroups)
            {
                foreach (var rowIndex in group.VisibleRowIndices)
                {
                    yield return group.LocalToGlobalIndex(rowIndex);
                }
            }
        }

        /// <summary>
        /// Given a row, expand it and all of its parents until it is visible.
        /// </summary>
        /// <param name="sctViewModel">SctViewModel</param>
        /// <param name="index">Global row index to be visible</param>
        public static void ExpandRow(this SctViewModel sctViewModel, int index)
        {
            // Rows without a parent are already at the top level, so there is nothing to expand.
            var row = sctViewModel.GetRowViewModel(index);
            if (row != null && row.Parent != null)
            {
                row = row.Parent;
                // Collapsed ancestors are gathered from the innermost outward, and the stack pops
                // them outermost first so that each one is expanded after its container.
                var toExpand = new Stack<SctRowViewModel>();
                while (row != null)
                {
                    if (row.AreChildrenCollapsed)
                    {
                        toExpand.Push(row);
                    }
                    row = row.Parent;
                }

                while (toExpand.Any())
                {
                    sctViewModel.ExpandCollapseRowContainer(toExpand.Pop(), true);
                }
            }
        }
        #endregion

        #region Groups

        /// <summary>
        /// Gets the SctGroupViewModel which contains the specified row index.
        /// </summary>
        /// <param name="sctViewModel">SctViewModel</param>
        /// <param name="rowGlobalIndex">Global row index.</param>
        public static SctGroupViewModel GetGroupViewModel(
            this SctViewModel sctViewModel, int rowGlobalIndex)
        {
            // Searches every group, not only the visible ones, and returns null when no group
            // holds the index.
            return sctViewModel.AllGroups.FirstOrDefault(group => group.ContainsRow(rowGlobalIndex));
        }

        /// <summary>
        /// Gets the offset of the group depending on its position in the SCT.
        /// Offset is the sum of all row counts for previous groups in the SCT.
        /// </summary>
        public static int GetGroupOffset(this SctViewModel sctViewModel,
                                         SctGroupViewModel group)
        {
            // A group that is not visible gets -1, so callers adding this to a local index must
            // first check that the group is visible.
            if (!sctViewModel.VisibleGroups.Contains(group))
                return -1;

            // Sums the full row counts of every visible group before this one, so a group's local
            // row index plus this offset gives its global index. Example: earlier groups with 4
            // and 6 rows give an offset of 10.
            return sctViewModel.VisibleGroups.TakeWhile(g => group != g)
                                             .Sum(g => g.GetTotalRowCount());
        }

        /// <summary>
        /// Offset of the group for the scrollbar depending on its position.
        /// </summary>
        public static int GetGroupScrollOffset(this SctViewModel sctViewModel,
                                               SctGroupViewModel group)
        {
            // Unlike GetGroupOffset, this counts only expanded rows and has no visibility check; a
            // group not in VisibleGroups gets the sum over all visible groups.
            return sctViewModel.VisibleGroups
                               .TakeWhile(g => group != g)
                               .Sum(g => g.GetExpandedRowCount());
        }
        #endregion

        #region Selection

        /// <summary>
        /// Begins a new SelectionChange.
        /// </summary>
        public static SelectionChange BeginSelectionChange(this SctViewModel sctViewModel)
        {
            return new SelectionChange(sctViewModel);
        }

        /// <summary>
        /// Selects the row ranges specified and sets the shift select start and end appropriately.
        /// </summary>
        /// <param name="ranges">Ranges of rows to be selected.</param>
        /// <param name="select">Which end of ShiftSelect to set.</param>
        public static void SelectRanges(this SctViewModel sctViewModel, IEnumerable<DataRowRange> ranges, ShiftSelectChoice select)
        {
            // Ranges only contains ranges which may have been clipped, so we must select
            // based on the SelectedRowRanges instead.
            if (ranges.Any())
            {
                sctViewModel.SelectRanges(ranges);
                // The shift-select anchor is set to the first or last index of the merged
                // selection, and the end is reset to -1. Any other choice leaves both values
                // unchanged.
                switch (select)
                {
                    case ShiftSelectChoice.First:
                        sctViewModel.ShiftSelectStartRowIndex =
                            sctViewModel.SelectedRowRanges.Indices().FirstOrDefault();
                        sctViewModel.ShiftSelectEndRowIndex = -1;
                        break;
                    case ShiftSelectChoice.Last:
                        sctViewModel.ShiftSelectStartRowIndex = sctViewModel.SelectedRowRanges.Indices().LastOrDefault();
                        sctViewModel.ShiftSelectEndRowIndex = -1;
                        break;
                }
            }
        }

        /// <summary>
        /// Selects the row ranges specified by batching the selection changes together (ensures
        /// proper clipping across multiple selections).
        /// </summary>
        /// <param name="ranges">Ranges of rows to be selected.</param>
        public static void SelectRanges(this SctViewModel sctViewModel, IEnumerable<DataRowRange> ranges)
        {
            // An empty sequence opens no selection change at all.
            if (ranges.Any())
            {
                // Batching all ranges in one change lets their clipping be resolved together
                // instead of after each single range.
                using (sctViewModel.BeginSelectionChange())
                {
                    foreach (var range in ranges)
                    {
                        sctViewModel.SelectRange(range);
                    }
                }
            }
        }

        public static void InvertSelection(this SctViewModel sctViewModel)
        {
            using (sctViewModel.BeginSelectionChange())
            {
                // The gaps are collected before the selection is cleared, because computing them
                // reads SelectedRowRanges.
                var invertedRanges = new List<DataRowRange>();
                // Starts at -1 so that the first gap begins at row 0 when the first selected range
                // does not.
                int previousEndIndex = -1;

                // Create ranges of unselected rows (in between selected)
                foreach (var range in sctViewModel.SelectedRowRanges.OrderBy(r => r.StartIndex))
                {
                    var nextStartIndex = range.StartIndex;

                    // Adds a gap only when at least one unselected row lies between the previous
                    // range and this one. Example: a previous end of 3 and a next start of 4 add
                    // nothing; an end of 3 and a start of 6 add 4..5.
                    if (previousEndIndex + 1 <= nextStartIndex - 1)
                    {
                        invertedRanges.Add(DataRowRange.Create(previousEndIndex + 1, nextStartIndex - 1));
                    }

                    previousEndIndex = range.EndIndex;
                }

                // Handle row after the last selected range.
                var totalRowCount = sctViewModel.TotalRowCount;

                // Covers the rows after the last selected range. With nothing selected,
                // previousEndIndex is still -1, so this selects 0..TotalRowCount-1.
                if (previousEndIndex + 1 <= totalRowCount - 1)
                {
                    invertedRanges.Add(DataRowRange.Create(previousEndIndex + 1, totalRowCount - 1));
                }

                // select inverted selection
                sctViewModel.SuppressScrollToNewSelection = true;
                // When every row was selected, there are no gaps, so the result is an empty
                // selection.
                if (invertedRanges.Any())
                {
                    sctViewModel.ClearSelection();
                    sctViewModel.SelectRanges(invertedRanges);
                }
                else
                {
                    sctViewModel.ClearSelection();
                }
                sctViewModel.SuppressScrollToNewSelection = false;
            }
        }

#pragma warning disable 618 // obsolete
        /// <summary>
        /// The error flag makes every call to this overload fail at compile time.
        /// </summary>
        [Obsolete("Use TableViewModel.IsRowSelected instead. (3/12/2019)", true)]
#pragma warning restore 618 // obsolete
        public static bool IsRowSelected(this SctViewModel sctViewModel, SctRowViewModel row)
        {
            return sctViewModel.IsRowSelected(row);
        }

        public static bool IsRowSelected(this SctViewModel sctViewModel, int rowIndex)
        {
            return sctViewModel.SelectedRowRanges.Any(r => r.Contains(rowIndex));
        }

        public static void SelectRow(this SctViewModel sctViewModel, SctRowViewModel row)
        {
            // A row outside every visible group is ignored without notice.
            var group = sctViewModel.VisibleGroups.FirstOrDefault(g => g.Rows.Contains(row));

            if (group != null)
            {
                // Adds the group's local row index to the sum of the rows in the groups before it
                // to form the global index.
                var rowGlobalIndex = group.GetRowIndex(row) + sctViewModel.GetGroupOffset(group);
                sctViewModel.SelectRange(DataRowRange.CreateSingleRange(rowGlobalIndex));
            }
        }

        public static void DeselectRow(this SctViewModel sctViewModel, SctRowViewModel row)
        {
            var group = sctViewModel.VisibleGroups.FirstOrDefault(g => g.Rows.Contains(row));

            if (group != null)
            {
                var rowGlobalIndex = group.GetRowIndex(row) + sctViewModel.GetGroupOffset(group);
                sctViewModel.DeselectRange(DataRowRange.CreateSingleRange(rowGlobalIndex));
            }
        }

        public static void SelectIndex(this SctViewModel sctViewModel, int rowIndex)
        {
            sctViewModel.SelectRange(DataRowRange.CreateSingleRange(rowIndex));
        }

        public static void SelectIndices(this SctViewModel sctViewModel, IEnumerable<int> rowIndices)
        {
            // Adjacent indices are merged into ranges so that the selection is applied as a few
            // ranges rather than one row at a time.
            var ranges = SctViewModel.ConsolidateIntoRanges(rowIndices);
            sctViewModel.SelectRanges(ranges);
        }

        /// <summary>
        /// Selects the rows with the specified indices. If at least one row is selected, the
        /// shift select start and end will be set by the select argument.
        /// </summary>
        /// <param name="rowIndices"> Selection change is undone if null.</param>
        /// <param name="select">Which end of ShiftSelect to set.</param>
        public static void SelectIndices(this SctViewModel sctViewModel, IEnumerable<int> rowIndices, ShiftSelectChoice select)
        {
            var ranges = SctViewModel.ConsolidateIntoRanges(rowIndices);
            sctViewModel.SelectRanges(ranges, select);
        }

        public static void SelectIndexOnly(this SctViewModel sctViewModel, int rowIndex)
        {
            // Clearing and selecting share one batch, so observers see a single change instead of
            // an empty selection in between.
            using (sctViewModel.BeginSelectionChange())
            {
                sctViewModel.ClearSelection();
                sctViewModel.SelectIndex(rowIndex);
            }
        }

        public static void SelectIndicesOnly(this SctViewModel sctViewModel, IEnumerable<int> rowIndices)
        {
            using (sctViewModel.BeginSelectionChange())
            {
                sctViewModel.ClearSelection();
                sctViewModel.SelectIndices(rowIndices);
            }
        }

        public static void SelectIndicesOnly(this SctViewModel sctViewModel, IEnumerable<int> rowIndices, ShiftSelectChoice select)
        {
            using (sctViewModel.BeginSelectionChange())
            {
                sctViewModel.ClearSelection();
                sctViewModel.SelectIndices(rowIndices, select);
            }
        }

        public static void SelectRowOnly(this SctViewModel sctViewModel, SctRowViewModel row)
        {
            using (sctViewModel.BeginSelectionChange())
            {
                sctViewModel.ClearSelection();
                sctViewModel.SelectRow(row);
            }
        }

        public static void SelectRangeOnly(this SctViewModel sctViewModel, DataRowRange range)
        {
            using (sctViewModel.BeginSelectionChange())
            {
                sctViewModel.ClearSelection();
                sctViewModel.SelectRange(range);
            }
        }

        public static void SelectRangesOnly(this SctViewModel sctViewModel, IEnumerable<DataRowRange> ranges)
        {
            using (sctViewModel.BeginSelectionChange())
            {
                sctViewModel.ClearSelection();
                sctViewModel.SelectRanges(ranges);
            }
        }

        public static void SelectRangesOnly(this SctViewModel sctViewModel, IEnumerable<DataRowRange> ranges, ShiftSelectChoice select)
        {
            using (sctViewModel.BeginSelectionChange())
            {
                sctViewModel.ClearSelection();
                sctViewModel.SelectRanges(ranges, select);
            }
        }

        public static void SelectAll(this SctViewModel sctViewModel)
        {
            // Covers rows 0 through TotalRowCount-1; a count of zero gives a range of length zero.
            sctViewModel.SelectRange(DataRowRange.CreateWithLength(0,
                                                         sctViewModel.TotalRowCount));
        }
        #endregion Selection

        public static IEnumerable<SctRowViewModel> GetSelectedRowViewModelsDescending(this SctViewModel sctViewModel)
        {
            // Descending order is used so that callers working through the rows, for example
            // removing them, do not shift the indices of rows still to come.
            return sctViewModel.SelectedRowRanges.Indices()
                            .OrderByDescending(index => index) // reverse the order
                            .Select(sctViewModel.GetRowViewModel);
        }
    }
}
