using NationalInstruments.Controls.Primitives.Tables;
using System;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Event arguments for the <see cref="DataViewer.Sorting"/>.
    /// </summary>
    public class DataViewerSortingEventArgs : EventArgs
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="column">The column to sort.</param>
        /// <param name="source">The source of the sorting.</param>
        public DataViewerSortingEventArgs(DataViewerColumn column, string source)
        {
            // The source string is stored as given, with no null check. Handled starts as false
            // and can be set by any handler; nothing here reads it back.
            SourceName = source;
            Column = column;
        }

        /// <summary>
        /// Gets or Sets a bool whether the event was handled.
        /// </summary>
        public bool Handled { get; set; }

        /// <summary>
        /// Gets the column of the event.
        /// </summary>
        public DataViewerColumn Column { get; }

        /// <summary>
        /// Gets the source of the event.
        /// </summary>
        public string SourceName { get; }
    }
}
