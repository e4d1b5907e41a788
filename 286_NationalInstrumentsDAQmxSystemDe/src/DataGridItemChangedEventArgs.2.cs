namespace NationalInstruments.DAQmx.SystemDesigner.SctWindow
{
    using System.Windows.Controls;

    /// <summary>
    /// The data associated with the event which fires when the item data changes.
    /// </summary>
    public class DataGridItemChangedEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DataGridItemChangedEventArgs"/> class.
        /// </summary>
        /// <param name="dataGrid">DataGrid GUI control.</param>
        /// <param name="dataItem">The item in the source of the DataGrid.</param>
        public DataGridItemChangedEventArgs(DataGrid dataGrid, object dataItem)
        {
            // DataGrid is the grid that raised the change, and DataItem is the row item in that
            // grid's source.
            this.DataGrid = dataGrid;
            this.DataItem = dataItem;
        }

        /// <summary>
        /// Gets the UI element that displays a particular item.
        /// </summary>
        public DataGrid DataGrid { get; }

        /// <summary>
        /// Gets the item in the source of a particular <see cref="DataGrid"/>.
        /// </summary>
        public object DataItem { get; }
    }
}
