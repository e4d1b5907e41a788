using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace NationalInstruments.Controls.Shell
{
    // Written new: the cell lookup of the grids' editors (318's SelectorItemsEditControl).
    public partial class DataGrid
    {
        /// <summary>
        /// Gets the cell of a row in a column, bringing the column into view when its cell is not generated yet.
        /// </summary>
        /// <param name="dataGrid">The grid.</param>
        /// <param name="row">The row, a container of the grid.</param>
        /// <param name="column">The index of the column.</param>
        /// <returns>The cell, or null.</returns>
        public static DataGridCell GetCell(System.Windows.Controls.DataGrid dataGrid, DataGridRow row, int column)
        {
            var presenter = FindCellsPresenter(row);
            if (presenter == null)
            {
                row.ApplyTemplate();
                presenter = FindCellsPresenter(row);
            }
            if (presenter == null)
            {
                return null;
            }
            var cell = presenter.ItemContainerGenerator.ContainerFromIndex(column) as DataGridCell;
            if (cell == null)
            {
                dataGrid.ScrollIntoView(row.Item, dataGrid.Columns[column]);
                cell = presenter.ItemContainerGenerator.ContainerFromIndex(column) as DataGridCell;
            }
            return cell;
        }

        private static DataGridCellsPresenter FindCellsPresenter(Visual parent)
        {
            for (var index = 0; index < VisualTreeHelper.GetChildrenCount(parent); index++)
            {
                var child = VisualTreeHelper.GetChild(parent, index) as Visual;
                var presenter = child as DataGridCellsPresenter ?? (child == null ? null : FindCellsPresenter(child));
                if (presenter != null)
                {
                    return presenter;
                }
            }
            return null;
        }
    }
}
