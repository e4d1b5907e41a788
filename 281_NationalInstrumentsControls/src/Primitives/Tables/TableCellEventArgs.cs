using System;
using System.Windows.Input;

namespace NationalInstruments.Controls.Primitives.Tables
{
    /// <summary>
    /// Provides information such as where a cell mouse event occurred and the MouseEventArgss that occured.
    /// </summary>
    public class TableCellEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TableCellEventArgs"/> class.
        /// </summary>
        public TableCellEventArgs(TableIndex cellIndex, MouseEventArgs mouseEventArgs)
        {
            // Both values are stored as given with no checks. The properties are get-only, so they
            // cannot change after construction.
            CellIndex = cellIndex;
            MouseEventArgs = mouseEventArgs;
        }
        /// <summary>
        /// Gets the zero-based management cell index of the mouse input.
        /// </summary>
        /// <value>The zero-based management cell index of the mouse input.</value>
        public TableIndex CellIndex { get; }
        /// <summary>
        /// Gets the mouse event that occurred over the cell.
        /// </summary>
        ///
        /// <value>
        /// The mouse event that occurred over the cell.
        /// </value>
        public MouseEventArgs MouseEventArgs { get; }
    }
}
