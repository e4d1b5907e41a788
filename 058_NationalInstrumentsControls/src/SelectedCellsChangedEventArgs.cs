using NationalInstruments.Controls.Primitives.Tables;
using System;
using System.Collections.Generic;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Class that holds information about any changes to the SelectedCells collection.
    /// </summary>
    public class SelectedCellsChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="addedCells">Any cells that were added to the collection.</param>
        /// <param name="addedRows">Any rows that were added to the collection.</param>
        /// <param name="addedColumns">Any columns that were added to the collection.</param>
        /// <param name="removedCells">Any cells that were removed from the collection.</param>
        /// <param name="removedRows">Any rows that were removed from the collection.</param>
        /// <param name="removedColumns">Any columns that were removed from the collection.</param>
        public SelectedCellsChangedEventArgs(IEnumerable<DataGridCellInfo> addedCells, IEnumerable<object> addedRows, IEnumerable<DataGridColumn> addedColumns, IEnumerable<DataGridCellInfo> removedCells, IEnumerable<object> removedRows, IEnumerable<DataGridColumn> removedColumns)
        {
            // All six sequences are stored as given, not copied or enumerated here. A lazy query
            // or a caller-owned collection is therefore read in whatever state it has when the
            // handler enumerates it, and null is accepted for any of them. Cells compare by column
            // and item only, so de-duplicating these sequences by equality merges cells that
            // differ only in Index.
            AddedCells = addedCells;
            AddedRows = addedRows;
            AddedColumns = addedColumns;
            RemovedCells = removedCells;
            RemovedRows = removedRows;
            RemovedColumns = removedColumns;
        }

        /// <summary>
        /// Gets the cells that were added to the collection.
        /// </summary>
        public IEnumerable<DataGridCellInfo> AddedCells { get; }

        /// <summary>
        /// Gets the rows that were added to the collection.
        /// </summary>
        public IEnumerable<object> AddedRows { get; }

        /// <summary>
        /// Gets the columns that were added to the collection.
        /// </summary>
        public IEnumerable<DataGridColumn> AddedColumns { get; }

        /// <summary>
        /// Gets the cells that were removed from the collection.
        /// </summary>
        public IEnumerable<DataGridCellInfo> RemovedCells { get; }

        /// <summary>
        /// Gets the rows that were removed from the collection.
        /// </summary>
        public IEnumerable<object> RemovedRows { get; }

        /// <summary>
        /// Gets the columns that were removed from the collection.
        /// </summary>
        public IEnumerable<DataGridColumn> RemovedColumns { get; }
    }
}
