using System.Windows;
using NationalInstruments.Controls.Primitives.Tables;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// What the interaction manager and the keyboard and mouse interactors of a <see cref="DataGrid"/> read and call on it.
    /// </summary>
    internal interface IDataGridInteractionTarget : ITabularCellContentProvider
    {
        /// <summary>Gets whether a cell is in edit mode.</summary>
        bool IsCurrentlyEditing { get; }

        /// <summary>Gets whether the grid's cells can't be edited.</summary>
        bool IsReadOnly { get; }

        /// <summary>Gets the index of the current cell.</summary>
        TableIndex CurrentCellIndex { get; }

        /// <summary>Gets the interaction being processed, or null.</summary>
        DataGridInteraction CurrentInteraction { get; }

        /// <summary>Returns the index of the cell at a position.</summary>
        TableIndex GetTableIndex(Point screenPosition);

        /// <summary>Returns the column at an index, or null.</summary>
        DataGridColumn GetColumn(int index);

        /// <summary>Returns the item of a row, or null.</summary>
        object GetItem(int index);

        /// <summary>Moves the current cell, extending the selection when asked.</summary>
        void UpdateCurrentCellIndex(TableIndex value, bool isNavigableShiftDown);

        /// <summary>Ends the current edit, cancelling it when asked.</summary>
        void EndEdit(bool cancel);

        /// <summary>Adds a row to the items for an edit past the last row; returns null when none is made.</summary>
        object CreateRow(TableIndex index);

        /// <summary>Queues an interaction.</summary>
        void EnqueueInteraction(DataGridInteraction interaction);

        /// <summary>Raises the grid's CellBeginEdit.</summary>
        void OnCellBeginEdit(CellEditEventArgs e);

        /// <summary>Raises the grid's CellEditEnded.</summary>
        void OnCellEditEnded(CellEditEventArgs e);

        /// <summary>Raises the grid's PrepareCellForEdit.</summary>
        void OnPrepareCellForEdit(CellEditEventArgs e);
    }
}
