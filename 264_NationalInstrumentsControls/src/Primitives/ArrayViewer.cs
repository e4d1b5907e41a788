// Written new: declared nowhere in the tree (013's ArrayViewer is a sealed panel-based control of another namespace);
// DigitalArrayViewer derives from this table-based viewer and DigitalTable hosts one as its PART_ArrayViewer.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using NationalInstruments.Controls.Primitives.Tables;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Shows and edits an array in a <see cref="Tables.TabularView"/> (its PART_TabularView): a two-dimensional array's
    /// first dimension is the rows and its second the columns, a one-dimensional array is one column. An edit writes into a
    /// copy of the array, grown to reach the edited cell (the new elements come from
    /// <see cref="ElementDefaultValueProvider"/>), and sets the copy as <see cref="Value"/>, so the array shown is never
    /// changed in place.
    /// </summary>
    [TemplatePart(Name = "PART_TabularView", Type = typeof(TabularView))]
    public partial class ArrayViewer : Control, ITabularCellContentProvider
    {
        /// <summary>Identifies the <see cref="Value"/> dependency property.</summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value",
            typeof(object),
            typeof(ArrayViewer),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, ValueChanged));

        /// <summary>Identifies the <see cref="ElementTemplate"/> dependency property.</summary>
        public static readonly DependencyProperty ElementTemplateProperty = DependencyProperty.Register(
            "ElementTemplate",
            typeof(DataTemplate),
            typeof(ArrayViewer),
            new PropertyMetadata(null, ValueChanged));

        /// <summary>Identifies the <see cref="ElementDefaultValueProvider"/> dependency property.</summary>
        public static readonly DependencyProperty ElementDefaultValueProviderProperty = DependencyProperty.Register(
            "ElementDefaultValueProvider",
            typeof(IValueProvider),
            typeof(ArrayViewer),
            new PropertyMetadata(null));

        private EventHandler _invalidateViewportRender;

        /// <summary>Gets or sets the array shown.</summary>
        public object Value
        {
            get { return GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        /// <summary>Gets or sets the template of a cell; its data context is a <see cref="TabularCellData"/>.</summary>
        public DataTemplate ElementTemplate
        {
            get { return (DataTemplate)GetValue(ElementTemplateProperty); }
            set { SetValue(ElementTemplateProperty, value); }
        }

        /// <summary>Gets or sets what gives the elements added when an edit grows the array.</summary>
        public IValueProvider ElementDefaultValueProvider
        {
            get { return (IValueProvider)GetValue(ElementDefaultValueProviderProperty); }
            set { SetValue(ElementDefaultValueProviderProperty, value); }
        }

        /// <summary>Gets the table that shows the cells (null until the template is applied).</summary>
        public TabularView TabularView { get; private set; }

        /// <summary>Gets the array shown, or null when <see cref="Value"/> holds none.</summary>
        protected Array ArrayData => Value as Array;

        /// <inheritdoc />
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            if (TabularView != null)
            {
                TabularView.TabularCellContentProvider = null;
                TabularView.LogicalFocusCellVisualChanged -= OnTabularViewLogicalFocusCellVisualChanged;
            }

            TabularView = GetTemplateChild("PART_TabularView") as TabularView;
            if (TabularView != null)
            {
                TabularView.TabularCellContentProvider = this;
                TabularView.LogicalFocusCellVisualChanged += OnTabularViewLogicalFocusCellVisualChanged;
            }
        }

        /// <summary>Gets the index of the cell being edited, or <see cref="TableIndex.Invalid"/>.</summary>
        protected TableIndex GetActiveCellIndex()
        {
            return TabularView?.GetActiveCellIndex() ?? TableIndex.Invalid;
        }

        /// <summary>Makes the cell at <paramref name="index"/> the one being edited.</summary>
        protected void SetActiveCellIndex(TableIndex index)
        {
            TabularView?.SetActiveCellIndex(index);
        }

        /// <summary>Gets the data context of a cell (its index and this viewer).</summary>
        protected virtual TabularCellData GetCellDataContext(int row, int column)
        {
            return new TabularCellData(new TableIndex(row, column), this);
        }

        /// <summary>Gets the element shown in a cell (null outside the array).</summary>
        protected virtual object GetCellValue(int row, int column)
        {
            Array array = ArrayData;
            if (array == null || !IsInArray(array, row, column))
            {
                return null;
            }

            return array.Rank == 1 ? array.GetValue(row) : array.GetValue(row, column);
        }

        /// <summary>
        /// Sets the element of a cell: the value, converted to the element type, is written into a copy of the array, grown to
        /// reach the cell, which becomes <see cref="Value"/>. Nothing is written without an array, or in a column past the
        /// first of a one-dimensional array.
        /// </summary>
        protected void SetCellValue(int row, int column, object value)
        {
            Array array = ArrayData;
            if (array == null || row < 0 || column < 0 || (array.Rank == 1 && column > 0))
            {
                return;
            }

            Type elementType = array.GetType().GetElementType();
            Array copy = array.Rank == 1
                ? CopyArray(array, elementType, new[] { Math.Max(array.Length, row + 1) })
                : CopyArray(array, elementType, new[] { Math.Max(array.GetLength(0), row + 1), Math.Max(array.GetLength(1), column + 1) });
            object element = ConvertValue(elementType, value);
            if (copy.Rank == 1)
            {
                copy.SetValue(element, row);
            }
            else
            {
                copy.SetValue(element, row, column);
            }

            SetCurrentValue(ValueProperty, copy);
        }

        /// <summary>Converts a value given to a cell to the array's element type.</summary>
        protected virtual object ConvertValue(Type elementType, object value)
        {
            if (value == null || elementType.IsInstanceOfType(value))
            {
                return value;
            }

            return System.Convert.ChangeType(value, elementType, CultureInfo.CurrentCulture);
        }

        /// <summary>Gets the template of a column's header (none by default).</summary>
        protected virtual TabularCellLoader GetColumnHeaderTemplate(int column)
        {
            return null;
        }

        /// <summary>Gets the template of a row's header (none by default).</summary>
        protected virtual TabularCellLoader GetRowHeaderTemplate(int row)
        {
            return null;
        }

        /// <summary>Gets the data context of a row's header.</summary>
        protected virtual IProvideTabularCellDataKey GetRowHeaderDataContext(int row)
        {
            return new RowHeaderDataContext(row);
        }

        /// <summary>Gets the data context of a column's header.</summary>
        protected virtual IProvideTabularCellDataKey GetColumnHeaderDataContext(int column)
        {
            return new ColumnHeaderDataContext(column.ToString(CultureInfo.InvariantCulture), column, null, null);
        }

        private static bool IsInArray(Array array, int row, int column)
        {
            return array.Rank == 1
                ? row >= 0 && row < array.Length && column == 0
                : row >= 0 && row < array.GetLength(0) && column >= 0 && column < array.GetLength(1);
        }

        private Array CopyArray(Array array, Type elementType, int[] lengths)
        {
            Array copy = Array.CreateInstance(elementType, lengths);
            IValueProvider defaultValueProvider = ElementDefaultValueProvider;
            for (int row = 0; row < lengths[0]; row++)
            {
                int columns = lengths.Length == 1 ? 1 : lengths[1];
                for (int column = 0; column < columns; column++)
                {
                    object element = IsInArray(array, row, column)
                        ? (array.Rank == 1 ? array.GetValue(row) : array.GetValue(row, column))
                        : defaultValueProvider?.GetValueInstance();
                    if (element == null)
                    {
                        continue;
                    }

                    if (copy.Rank == 1)
                    {
                        copy.SetValue(element, row);
                    }
                    else
                    {
                        copy.SetValue(element, row, column);
                    }
                }
            }

            return copy;
        }

        private static void ValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((ArrayViewer)d)._invalidateViewportRender?.Invoke(d, EventArgs.Empty);
        }

        #region ITabularCellContentProvider

        event EventHandler ITabularCellContentProvider.InvalidateViewportRender
        {
            add { _invalidateViewportRender += value; }
            remove { _invalidateViewportRender -= value; }
        }

        TrimToDataModes ITabularCellContentProvider.TrimToData => TrimToDataModes.None;

        int ITabularDataProvider.Rows
        {
            get
            {
                Array array = ArrayData;
                return array == null ? 0 : array.GetLength(0);
            }
        }

        int ITabularDataProvider.Columns
        {
            get
            {
                Array array = ArrayData;
                return array == null ? 0 : array.Rank == 1 ? 1 : array.GetLength(1);
            }
        }

        object ITabularDataProvider.GetCellValue(int row, int column) => GetCellValue(row, column);

        void ITabularDataProvider.SetCellValue(int row, int column, object value) => SetCellValue(row, column, value);

        TabularCellLoader ITabularCellContentProvider.GetCellTemplate(int row, int column)
        {
            DataTemplate template = ElementTemplate;
            return template == null ? null : new TabularCellLoader(template);
        }

        IProvideTabularCellDataKey ITabularCellContentProvider.GetCellDataContext(int row, int column) => GetCellDataContext(row, column);

        Brush ITabularCellContentProvider.GetCellBackground(int row, int column) => null;

        Brush ITabularCellContentProvider.GetCellBorder(int row, int column) => null;

        double ITabularCellContentProvider.GetCellBorderThickness(int row, int column) => 0;

        TabularCellLoader ITabularCellContentProvider.GetRowHeaderTemplate(int row) => GetRowHeaderTemplate(row);

        IProvideTabularCellDataKey ITabularCellContentProvider.GetRowHeaderDataContext(int row) => GetRowHeaderDataContext(row);

        TabularCellLoader ITabularCellContentProvider.GetColumnHeaderTemplate(int column) => GetColumnHeaderTemplate(column);

        IProvideTabularCellDataKey ITabularCellContentProvider.GetColumnHeaderDataContext(int column) => GetColumnHeaderDataContext(column);

        #endregion
    }
}
