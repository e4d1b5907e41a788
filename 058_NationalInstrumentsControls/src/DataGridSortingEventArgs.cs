using System;
using NationalInstruments.Controls.Primitives.Tables;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// The data of <see cref="DataGrid.PreviewSorting"/> and <see cref="DataGrid.Sorting"/>: the column sorted and what asked for it.
    /// </summary>
    public class DataGridSortingEventArgs : EventArgs
    {
        /// <summary>Initializes a new instance of the <see cref="DataGridSortingEventArgs"/> class.</summary>
        public DataGridSortingEventArgs(DataGridColumn column, string source)
        {
            Column = column;
            SourceName = source;
        }

        /// <summary>Gets or sets whether a <see cref="DataGrid.PreviewSorting"/> handler takes the sort over.</summary>
        public bool Handled { get; set; }

        /// <summary>Gets the column sorted.</summary>
        public DataGridColumn Column { get; }

        /// <summary>Gets the name of what asked for the sort.</summary>
        public string SourceName { get; }
    }
}
