// Written new: declared nowhere in the tree (FullName strings name NationalInstruments.Controls.Table in this assembly);
// 264's TableContextMenuManager inserts and deletes its rows and columns; 273's table proxy reads and sets its headers;
// 362's table view model sets its layout and cell template and listens to its visual property changes.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Primitives.Tables;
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

        /// <summary>Identifies the <see cref="ColumnWidths"/> dependency property.</summary>
        public static readonly DependencyProperty ColumnWidthsProperty = DependencyProperty.Register(
            nameof(ColumnWidths), typeof(IDictionary<int, DataGridLength>), typeof(Table), new FrameworkPropertyMetadata(null, OnColumnLayoutChanged));

        /// <summary>Identifies the <see cref="RowHeights"/> dependency property.</summary>
        public static readonly DependencyProperty RowHeightsProperty = DependencyProperty.Register(
            nameof(RowHeights), typeof(IDictionary<int, CellLength>), typeof(Table), new FrameworkPropertyMetadata(null, OnRowHeightsChanged));

        /// <summary>Identifies the <see cref="SortedColumns"/> dependency property.</summary>
        public static readonly DependencyProperty SortedColumnsProperty = DependencyProperty.Register(
            nameof(SortedColumns), typeof(IDictionary<int, ListSortDirection>), typeof(Table), new FrameworkPropertyMetadata(null, OnColumnLayoutChanged));

        /// <summary>Identifies the <see cref="CellTemplate"/> dependency property.</summary>
        public static readonly DependencyProperty CellTemplateProperty = DependencyProperty.Register(
            nameof(CellTemplate), typeof(DataTemplate), typeof(Table), new FrameworkPropertyMetadata(null, OnColumnLayoutChanged));

        /// <summary>Occurs when one of the table's headers, column widths, row heights, row header width or sorted
        /// columns changes.</summary>
        public event EventHandler<TablePropertyChangedEventArgs> VisualPropertyChanged;

        /// <summary>Gets or sets the column widths, by column index; columns that have none keep their width.</summary>
        public IDictionary<int, DataGridLength> ColumnWidths
        {
            get { return (IDictionary<int, DataGridLength>)GetValue(ColumnWidthsProperty); }
            set { SetValue(ColumnWidthsProperty, value); }
        }

        /// <summary>Gets or sets the row heights, by row index; rows that have none keep the default height.</summary>
        public IDictionary<int, CellLength> RowHeights
        {
            get { return (IDictionary<int, CellLength>)GetValue(RowHeightsProperty); }
            set { SetValue(RowHeightsProperty, value); }
        }

        /// <summary>Gets or sets the sort direction of the sorted columns, by column index.</summary>
        public IDictionary<int, ListSortDirection> SortedColumns
        {
            get { return (IDictionary<int, ListSortDirection>)GetValue(SortedColumnsProperty); }
            set { SetValue(SortedColumnsProperty, value); }
        }

        /// <summary>Gets or sets the template every cell shows its value with.</summary>
        public DataTemplate CellTemplate
        {
            get { return (DataTemplate)GetValue(CellTemplateProperty); }
            set { SetValue(CellTemplateProperty, value); }
        }

        /// <inheritdoc />
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property == ColumnHeadersProperty || e.Property == RowHeadersProperty || e.Property == ColumnWidthsProperty
                || e.Property == RowHeightsProperty || e.Property == SortedColumnsProperty || e.Property == RowHeaderWidthProperty)
            {
                VisualPropertyChanged?.Invoke(this, new TablePropertyChangedEventArgs(e.Property, e.NewValue));
            }
        }

        /// <inheritdoc />
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            ApplyRowHeights();
        }

        /// <inheritdoc />
        protected override void OnPostItemSourceChanged()
        {
            // Columns made for a new value take the table's widths, sort directions and cell template.
            ApplyColumnLayout();
            ApplyRowHeights();
            base.OnPostItemSourceChanged();
        }

        private static void OnColumnLayoutChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) => ((Table)d).ApplyColumnLayout();

        private static void OnRowHeightsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) => ((Table)d).ApplyRowHeights();

        private void ApplyColumnLayout()
        {
            for (var i = 0; i < Columns.Count; i++)
            {
                var column = Columns[i];
                if (ColumnWidths != null && ColumnWidths.TryGetValue(i, out var width))
                {
                    column.Width = width;
                }

                if (SortedColumns != null)
                {
                    column.SortDirection = SortedColumns.TryGetValue(i, out var direction) ? direction : (ListSortDirection?)null;
                }

                if (CellTemplate != null && column is DataGridTemplateColumn templateColumn)
                {
                    templateColumn.CellTemplate = CellTemplate;
                }
            }
        }

        private void ApplyRowHeights()
        {
            // The row heights live in the tabular view, which the control template makes.
            if (TabularView == null || RowHeights == null)
            {
                return;
            }

            foreach (var height in RowHeights)
            {
                SetRowHeight(height.Key, new DataGridLength(height.Value.Value));
            }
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
