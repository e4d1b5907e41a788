// Written new: declared nowhere in the tree (FullName strings name NationalInstruments.Controls.Table in this assembly);
// 264's TableContextMenuManager inserts and deletes its rows and columns.
using System.Windows;
using NationalInstruments.Controls.Primitives.Tables.Internal;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// The front panel's table: a <see cref="DataGrid"/> whose <see cref="DataGrid.ItemsSource"/> is a
    /// <see cref="TableValue"/> over a two-dimensional array. Inserting or deleting a row or a column sets a new
    /// <see cref="TableValue"/> over a copy of the array, so whoever listens to the items source sees the new value.
    /// </summary>
    public class Table : DataGrid
    {
        static Table()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(Table), new FrameworkPropertyMetadata(typeof(Table)));
        }

        /// <summary>Inserts an empty row before <paramref name="rowIndex"/> (past the last row, the table grows to reach it).</summary>
        public void InsertRow(int rowIndex) => Change(0, rowIndex, true);

        /// <summary>Deletes the row at <paramref name="rowIndex"/>; an index past the last row changes nothing.</summary>
        public void DeleteRow(int rowIndex) => Change(0, rowIndex, false);

        /// <summary>Inserts an empty column before <paramref name="columnIndex"/> (past the last column, the table grows to reach it).</summary>
        public void InsertColumn(int columnIndex) => Change(1, columnIndex, true);

        /// <summary>Deletes the column at <paramref name="columnIndex"/>; an index past the last column changes nothing.</summary>
        public void DeleteColumn(int columnIndex) => Change(1, columnIndex, false);

        private void Change(int dimension, int index, bool insert)
        {
            var value = ItemsSource as TableValue;
            if (value == null || index < 0 || (!insert && index >= value.Source.GetLength(dimension)))
            {
                return;
            }

            ItemsSource = new TableValue(value.CopyWith(dimension, index, insert));
        }
    }
}
