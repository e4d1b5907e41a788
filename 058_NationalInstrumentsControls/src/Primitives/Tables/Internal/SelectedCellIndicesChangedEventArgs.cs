using System;
using System.Collections.Generic;
using NationalInstruments.Controls.Primitives.Tables;

namespace NationalInstruments.Controls.Primitives.Tables.Internal
{
    /// <summary>
    /// Tables event for when SelectedCellIndicies contents changed.
    /// </summary>
    internal sealed class SelectedCellIndicesChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Event args for when SelectedCellIndicies are added or removed.
        /// </summary>
        /// <param name="addedCells">added cells</param>
        /// <param name="addedRows">added rows</param>
        /// <param name="addedColumns">added cols</param>
        /// <param name="removedCells">removed cells</param>
        /// <param name="removedRows">removed rows</param>
        /// <param name="removedColumns">removed cols</param>
        public SelectedCellIndicesChangedEventArgs(IEnumerable<TableIndex> addedCells, IEnumerable<int> addedRows, IEnumerable<int> addedColumns, IEnumerable<TableIndex> removedCells, IEnumerable<int> removedRows, IEnumerable<int> removedColumns)
        {
            // Each sequence is stored as passed, with no copy and no null check. A caller that
            // mutates or lazily builds a sequence changes what handlers see later. An unchanged
            // category should be passed as an empty sequence, not null.
            AddedCells = addedCells;
            AddedRows = addedRows;
            AddedColumns = addedColumns;
            // Added and removed sets are independent. A single change can both add and drop the
            // same kind of index, such as replacing one selected row with another.
            RemovedCells = removedCells;
            RemovedRows = removedRows;
            RemovedColumns = removedColumns;
        }

        /// <summary>
        /// Updated added selected cells.
        /// </summary>
        public IEnumerable<TableIndex> AddedCells { get; private set; }

        /// <summary>
        /// Updated added selected rows.
        /// </summary>
        public IEnumerable<int> AddedRows { get; private set; }

        /// <summary>
        /// Updated added selected columns.
        /// </summary>
        public IEnumerable<int> AddedColumns { get; private set; }

        /// <summary>
        /// Updated removed selected cells.
        /// </summary>
        public IEnumerable<TableIndex> RemovedCells { get; private set; }

        /// <summary>
        /// Updated removed selected rows.
        /// </summary>
        public IEnumerable<int> RemovedRows { get; private set; }

        /// <summary>
        /// Updated removed selected columns.
        /// </summary>
        public IEnumerable<int> RemovedColumns { get; private set; }
    }
}
