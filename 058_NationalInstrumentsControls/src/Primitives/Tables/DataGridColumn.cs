namespace NationalInstruments.Controls.Primitives.Tables
{
using global::System;
using global::System.Collections.Specialized;
using global::System.ComponentModel;
using global::System.Globalization;
using global::System.Windows;
using DataGridLength = global::System.Windows.Controls.DataGridLength;
using global::System.Windows.Media;
using global::NationalInstruments.Controls;
using global::NationalInstruments.Controls.Internal;
/// <summary>
///   Represent an abstract column in the DataGrid.
/// </summary>
public abstract class DataGridColumn : DependencyObject
{
    /// <summary>Identifies the HeaderTemplate dependency property.</summary>
    public static readonly DependencyProperty HeaderTemplateProperty;

    /// <summary>Identifies the SortDirection dependency property.</summary>
    public static readonly DependencyProperty SortDirectionProperty;

    /// <summary>Identifies the CanUserSort dependency property</summary>
    public static readonly DependencyProperty CanUserSortProperty;
    /// <summary>Identifies the Width dependency property.</summary>
    public static readonly DependencyProperty WidthProperty;
    /// <summary>Identifies the MinWidth dependency property.</summary>
    public static readonly DependencyProperty MinWidthProperty;
    /// <summary>Identifies the MaxWidth dependency property. </summary>
    public static readonly DependencyProperty MaxWidthProperty;
    /// <summary>Identifies the IsReadOnly dependency property. </summary>
    public static readonly DependencyProperty IsReadOnlyProperty;

    /// <summary>
    /// MinWidth defaults to 20 and MaxWidth to positive infinity. Both are rounded to whole numbers
    /// by coercion. MinWidth rejects negative and special values, while MaxWidth only rejects
    /// negatives, so infinity remains allowed. Nothing here keeps MinWidth at or below MaxWidth.
    /// </summary>
    static DataGridColumn()
    {
        HeaderTemplateProperty = DependencyProperty.Register("HeaderTemplate", typeof(DataTemplate), typeof(DataGridColumn), new PropertyMetadata(null, OnVisualDependencyPropertyChanged));
        // A null SortDirection means the column is unsorted.
        SortDirectionProperty = DependencyProperty.Register("SortDirection", typeof(ListSortDirection?), typeof(DataGridColumn), new PropertyMetadata(null, OnSortDirectionPropertyChanged));
        CanUserSortProperty = DependencyProperty.Register("CanUserSort", typeof(bool), typeof(DataGridColumn), new PropertyMetadata(true));
        WidthProperty = DependencyProperty.Register("Width", typeof(DataGridLength), typeof(DataGridColumn), new PropertyMetadata(DataGridLength.Auto, WidthChangedShim));
        MinWidthProperty = DependencyProperty.Register("MinWidth", typeof(double), typeof(DataGridColumn), new UIPropertyMetadata(20d, MinWidthChangedShim, CoerceToWholeNumber), DependencyPropertyCallbacks.IsNotNegativeOrSpecialValue<double>);
        MaxWidthProperty = DependencyProperty.Register("MaxWidth", typeof(double), typeof(DataGridColumn), new UIPropertyMetadata(double.PositiveInfinity, MaxWidthChangedShim, CoerceToWholeNumber), DependencyPropertyCallbacks.IsNotNegative<double>);
        IsReadOnlyProperty = DependencyProperty.Register("IsReadOnly", typeof(bool), typeof(DataGridColumn), new PropertyMetadata(false, OnVisualDependencyPropertyChanged));
    }

    internal static void OnVisualDependencyPropertyChanged(System.Windows.DependencyObject sender, System.Windows.DependencyPropertyChangedEventArgs e)
    {
        var dataGridColumn = sender.AssertType<DataGridColumn>();
        dataGridColumn.InvalidateDataGridRender();
    }

    private static void OnSortDirectionPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        DataGridColumn owningColumn = d.AssertType<DataGridColumn>();
        // The grid is told about the sort change before the redraw is requested. Columns without a
        // grid only redraw, which does nothing.
        owningColumn.ParentDataGrid?.OnColumnSortDirectionChanged(owningColumn, e);
        OnVisualDependencyPropertyChanged(d, e);
    }

    private static object CoerceToWholeNumber(DependencyObject d, object baseValue)
    {
        // Math.Round uses round-half-to-even, so 20.5 becomes 20, 21.5 becomes 22, and infinity is
        // unchanged.
        return Math.Round(baseValue.AssertType<double>());
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="DataGridColumn" /> class.
    /// </summary>
    protected DataGridColumn()
    {
        // Any change in the style bag redraws the grid viewport.
        this.StyleProperties = new PropertyBag();
        this.StyleProperties.PropertyChanged += (sender, e) => InvalidateDataGridRender();
    }

    internal bool IsDefault { get; set; }

    /// <summary>
    /// Gets the properties related to the column's appearance.
    /// </summary>
    public PropertyBag StyleProperties { get; }

    /// <summary>
    /// Gets the current measured size of the column.
    /// </summary>
    public double ActualWidth => ParentDataGrid?.GetColumnCellWidth(this, ColumnIndex).Value ?? 0d;

    /// <summary>
    /// Specifies the template that defines the appearance of the column header 
    /// </summary>
    public DataTemplate HeaderTemplate
    {
        get { return (DataTemplate)GetValue(HeaderTemplateProperty); }
        set { SetValue(HeaderTemplateProperty, value); }
    }

    /// <summary>
    /// Gets or sets the current sorting Direction 
    /// </summary>
    public ListSortDirection? SortDirection 
    {
        get { return (ListSortDirection?)GetValue(SortDirectionProperty); }
        set { SetValue(SortDirectionProperty, value); }
    }
    /// <summary>
    /// Gets or sets whether user sorting is allowed on this column.
    /// </summary>
    public bool CanUserSort
    {
        get { return (bool)GetValue(CanUserSortProperty); }
        set { SetValue(CanUserSortProperty, value); }
    }

    /// <summary>
    /// Gets or sets the width of the column
    /// </summary>
    public DataGridLength Width
    {
        get { return (DataGridLength)GetValue(WidthProperty); }
        set { SetValue(WidthProperty, value); }
    }

    private static void WidthChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e) => ((DataGridColumn)d).OnWidthChanged();

    /// <summary>
    /// Width changes recompute the grid's column lengths and then redraw. MinWidth and MaxWidth
    /// changes only recompute lengths.
    /// </summary>
    private void OnWidthChanged()
    {
        UpdateTabularViewColumnLengths();
        InvalidateDataGridRender();
    }
    /// <summary>
    /// Gets or sets the minimum width of the column
    /// </summary>
    public double MinWidth
    {
        get { return (double)GetValue(MinWidthProperty); }
        set { SetValue(MinWidthProperty, value); }
    }

    private static void MinWidthChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e) => ((DataGridColumn)d).OnMinWidthChanged();

    private void OnMinWidthChanged()
    {
        UpdateTabularViewColumnLengths();
    }
    /// <summary>
    /// Gets or sets the maximum width of the column
    /// </summary>
    public double MaxWidth
    {
        get { return (double)GetValue(MaxWidthProperty); }
        set { SetValue(MaxWidthProperty, value); }
    }

    private static void MaxWidthChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e) => ((DataGridColumn)d).OnMaxWidthChanged();

    private void OnMaxWidthChanged()
    {
        UpdateTabularViewColumnLengths();
    }
    /// <summary>
    /// Gets or sets a value that indicates whether the content of a DataGrid column can be edited
    /// </summary>
    public bool IsReadOnly
    {
        get { return (bool)GetValue(IsReadOnlyProperty); }
        set { SetValue(IsReadOnlyProperty, value); }
    }

    private string _header;

    /// <summary>
    /// Gets or sets the control that is used to display column header content in a DataGrid.
    /// </summary>
    public string Header { 
        get { return _header; }
        set
        {
            // Header is a plain CLR property, not a dependency property, so it cannot be a binding
            // target. Assigning an equal value does not redraw.
            if (_header != value)
            {
                string oldValue = _header;
                _header = value;
                HeaderChanged(oldValue);
            }
        }
    }

    void HeaderChanged(string oldValue) 
    {
        ParentDataGrid?.InternalOnInvalidateViewportRender();
    }

    internal DataGrid ParentDataGrid { get; set; }

    private void UpdateTabularViewColumnLengths()
    {
        ParentDataGrid?.UpdateTabularViewColumnLengths();
    }


    /// <summary>
    /// Until the column is attached to a grid, every invalidation does nothing.
    /// </summary>
    internal void InvalidateDataGridRender() => ParentDataGrid?.InternalOnInvalidateViewportRender();

    /// <summary>
    /// Returns -1 when the column has no grid or is not in its Columns list. The lookup is a linear
    /// search on each access.
    /// </summary>
    internal int ColumnIndex => ParentDataGrid?.Columns.IndexOf(this) ?? -1;
}
}
