using System.Windows.Controls;

namespace NationalInstruments.DAQmx.SystemDesigner.SctWindow
{
    /// <summary>
    /// Identifies which row changed by pairing the grid with that row's bound item, so handlers can
    /// tell grids apart when several share one handler.
    /// </summary>
    public class DataGridItemChangedEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DataGridItemChangedEventArgs"/> class.
        /// </summary>
        /// <param name="dataGrid">The data grid.</param>
        /// <param name="dataItem">The data item.</param>
        public DataGridItemChangedEventArgs(DataGrid dataGrid, object dataItem)
        {
            DataGrid = dataGrid;
            DataItem = dataItem;
        }

        /// <summary>
        /// Gets the data grid.
        /// </summary>
        public DataGrid DataGrid { get; }

        /// <summary>
        /// Gets the data item.
        /// </summary>
        public object DataItem { get; }
    }
}
