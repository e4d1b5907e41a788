/*
 * Finds the cells in a given cell's row that can be edited. It takes the group's visible columns
 * that are not read-only and keeps those the row reports as editable. A selected row is asked
 * through its row view model, and any other row through its row content. Each kept column is
 * mapped back to a cell in the same row, and null cells are skipped.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.ViewModel;

namespace NationalInstruments.Controls.Tables.View
{
    /// <summary>
    /// Helper class for finding editable cells in a row.
    /// </summary>
    public class EditableCellsInRowFinder
    {
        private readonly ICell _cell;
        private readonly ContentSctRowViewModel _rowViewModel;

        public EditableCellsInRowFinder(ICell cell)
        {
           _cell = cell;
           // Any row that is not a ContentSctRowViewModel is stored as null, and
           // FindEditableCellsInRow then yields nothing.
           _rowViewModel = _cell.SctGroupViewModel.GetRow(RowIndex) as ContentSctRowViewModel;
        }

        /// <summary>
        /// Converts the cell's local row index to the tree index that GetRow and FindCellInGroup
        /// expect. It is recomputed on each access.
        /// </summary>
        private int RowIndex => _cell.SctGroupViewModel.LocalToLocalTreebleIndex(_cell.LocalRowIndex);

        public IEnumerable<ICell> FindEditableCellsInRow()
        {
            if (_rowViewModel == null)
                yield break;

            if (_rowViewModel.IsSelected)
            {
                foreach (var cell in GetEditableCellsInSelectedRow())
                {
                    // FindCellInGroup may return null for a column, and such entries are dropped
                    // here rather than passed on to callers.
                    if (cell == null)
                        continue;

                    yield return cell;
                }

                yield break;
            }

            foreach (var cell in GetEditableCellsInUnselectedRow())
            {
                if (cell == null)
                    continue;

                yield return cell;
            }
        }

        private IEnumerable<ICell> GetEditableCellsInSelectedRow()
        {
            foreach (var column in GetEditableColumns())
            {
                // Selected rows ask the row view model, while unselected rows ask RowContent
                // directly, so the two paths can disagree for the same column.
                if (_rowViewModel.IsEditable(column))
                {
                    yield return FindCellInRow(column);
                }
            }
        }

        private IEnumerable<ICell> GetEditableCellsInUnselectedRow()
        {
            foreach (var column in GetEditableColumns())
            {
                if (RowContent.IsEditable(column))
                {
                    yield return FindCellInRow(column);
                }
            }
        }

        private IEnumerable<IDataColumn> GetEditableColumns()
        {
	        return _cell.SctGroupViewModel.VisibleColumns
		        .Where(columnDescriptor => !columnDescriptor.IsReadOnly)
		        .Select(columnDescriptor => columnDescriptor.Column);
        }

        private IRowContent RowContent => _rowViewModel.RowContent;

        private ICell FindCellInRow(IDataColumn column)
        {
            return _cell.FindCellInGroup(RowIndex, column);
        }
    }
}
