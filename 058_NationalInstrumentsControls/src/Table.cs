// Written new: declared nowhere in the tree (FullName strings name NationalInstruments.Controls.Table in this assembly);
// 264's TableContextMenuManager inserts and deletes its rows and columns; 273's table proxy reads and sets its headers.
using System.Collections.Generic;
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

        /// <summary>Identifies the <see cref="RowHeaders"/> dependency property.</summary>
        public static readonly DependencyProperty RowHeadersProperty = DependencyProperty.Register(
            nameof(RowHeaders), typeof(IDictionary<int, string>), typeof(Table), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>Identifies the <see cref="ColumnHeaders"/> dependency property.</summary>
        public static readonly DependencyProperty ColumnHeadersProperty = DependencyProperty.Register(
            nameof(ColumnHeaders), typeof(IDictionary<int, string>), typeof(Table), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>Identifies the <see cref="IsHeaderEditable"/> dependency property.</summary>
        public static readonly DependencyProperty IsHeaderEditableProperty = DependencyProperty.Register(
            nameof(IsHeaderEditable), typeof(bool), typeof(Table), new FrameworkPropertyMetadata(true));

        /// <summary>Gets or sets whether the user may edit the row and column headers (the designer turns it off for a
        /// table that is part of a type definition).</summary>
        public bool IsHeaderEditable
        {
            get { return (bool)GetValue(IsHeaderEditableProperty); }
            set { SetValue(IsHeaderEditableProperty, value); }
        }

        /// <summary>Gets or sets the row headers, by row index; rows that have none are left out.</summary>
        public IDictionary<int, string> RowHeaders
        {
            get { return (IDictionary<int, string>)GetValue(RowHeadersProperty); }
            set { SetValue(RowHeadersProperty, value); }
        }

        /// <summary>Gets or sets the column headers, by column index; columns that have none are left out.</summary>
        public IDictionary<int, string> ColumnHeaders
        {
            get { return (IDictionary<int, string>)GetValue(ColumnHeadersProperty); }
            set { SetValue(ColumnHeadersProperty, value); }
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
