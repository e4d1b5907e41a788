namespace NationalInstruments.Controls
{
    using NationalInstruments.Controls.Internal;
    using NationalInstruments.Controls.Primitives;
    using NationalInstruments.Controls.Primitives.Tables;
    using NationalInstruments.Controls.Primitives.Tables.Internal;
    using NationalInstruments.Restricted;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Media;

    public partial class DataGrid
    {
        /// <summary>
        /// Define the <see cref="DependencyProperty"/> for the <see cref="ItemsSource"/> property.
        /// </summary>
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register(
            nameof(ItemsSource),
            typeof(IList),
            typeof(DataGrid),
            new PropertyMetadata(null, ItemsSourceChangedShim));

        /// <summary>
        /// Typed as IList so that a ListCollectionView can wrap it. Each change rebuilds the view,
        /// and the columns too when AutoGenerateColumns is set.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "Following WPF pattern for DependencyProperty CLR accessors.")]
        public IList ItemsSource
        {
            get { return (IList)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        /// <summary>
        /// Forwards to the virtual OnItemsSourceChanged with the old and new lists.
        /// </summary>
        private static void ItemsSourceChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((DataGrid)d).OnItemsSourceChanged((IList)e.OldValue, (IList)e.NewValue);
        }

        /// <summary>
        /// Define the <see cref="DependencyProperty"/> for the <see cref="LiveCells"/> property.
        /// </summary>
        // Description: Gets/Sets the region in which the cells should be virtualized.
        public static readonly DependencyProperty LiveCellsProperty = DependencyProperty.Register(
            nameof(LiveCells),
            typeof(TabularCellRegion),
            typeof(DataGrid),
            new PropertyMetadata(default(TabularCellRegion)));

        /// <summary>
        /// Defines the <see cref="TabularCellRegion"/> that defines the region that the data grid is calling
        /// <see cref="ITabularDataProvider"/> methods for data. Any callbacks exposed to a developer that are not for data,
        /// such as cell style, will be available for cells beyond the provided region.
        /// </summary>
        public TabularCellRegion LiveCells
        {
            get { return (TabularCellRegion)GetValue(LiveCellsProperty); }
            set { SetValue(LiveCellsProperty, value); }
        }

        /// <summary>
        /// Define the <see cref="DependencyProperty"/> for the <see cref="HorizontalScrollBarVisibility"/> property.
        /// </summary>
        public static readonly DependencyProperty HorizontalScrollBarVisibilityProperty = DependencyProperty.Register(
            nameof(HorizontalScrollBarVisibility),
            typeof(ScrollBarVisibility),
            typeof(DataGrid),
            new PropertyMetadata(ScrollBarVisibility.Auto),
            DependencyPropertyCallbacks.IsValidEnum<ScrollBarVisibility>);

        /// <summary>
        /// Gets and sets the value indicating how the horizontal scroll bar should behave.
        /// </summary>
        public ScrollBarVisibility HorizontalScrollBarVisibility
        {
            get { return (ScrollBarVisibility)GetValue(HorizontalScrollBarVisibilityProperty); }
            set { SetValue(HorizontalScrollBarVisibilityProperty, value); }
        }

        /// <summary>
        /// Define the <see cref="DependencyProperty"/> for the <see cref="VerticalScrollBarVisibility"/> property.
        /// </summary>
        public static readonly DependencyProperty VerticalScrollBarVisibilityProperty = DependencyProperty.Register(
            nameof(VerticalScrollBarVisibility),
            typeof(ScrollBarVisibility),
            typeof(DataGrid),
            new PropertyMetadata(ScrollBarVisibility.Auto),
            DependencyPropertyCallbacks.IsValidEnum<ScrollBarVisibility>);

        /// <summary>
        /// Gets and sets the value indicating how the vertical scroll bar should behave.
        /// </summary>
        public ScrollBarVisibility VerticalScrollBarVisibility
        {
            get { return (ScrollBarVisibility)GetValue(VerticalScrollBarVisibilityProperty); }
            set { SetValue(VerticalScrollBarVisibilityProperty, value); }
        }

        /// <summary>
        /// Define the <see cref="DependencyProperty"/> for the <see cref="KeepCurrentCellInView"/> property.
        /// </summary>
        // Description: Enables/disables the behavior that keeps the current cell in view.
        public static readonly DependencyProperty KeepCurrentCellInViewProperty = DependencyProperty.Register(
            nameof(KeepCurrentCellInView),
            typeof(bool),
            typeof(DataGrid),
            new PropertyMetadata(true));

        /// <summary>
        /// Gets and sets a value indicating whether the DataGrid view should automatically scroll to the current cell
        /// when the current cell changes.
        /// </summary>
        public bool KeepCurrentCellInView
        {
            get { return (bool)GetValue(KeepCurrentCellInViewProperty); }
            set { SetValue(KeepCurrentCellInViewProperty, value); }
        }

        /// <summary>
        /// Define the <see cref="DependencyProperty"/> for the <see cref="TrimToData"/> property.
        /// </summary>
        public static readonly DependencyProperty TrimToDataProperty = DependencyProperty.Register(
            nameof(TrimToData),
            typeof(TrimToDataModes),
            typeof(DataGrid),
            new PropertyMetadata(TrimToDataModes.None),
            DependencyPropertyCallbacks.IsValidEnum<TrimToDataModes>);

        /// <summary>
        /// Gets and sets a value indicating the behavior of the viewport if it is larger than the size of the data.
        /// </summary>
        public TrimToDataModes TrimToData
        {
            get { return (TrimToDataModes)GetValue(TrimToDataProperty); }
            set { SetValue(TrimToDataProperty, value); }
        }
        
        /// <summary>
        /// Define the <see cref="DependencyProperty"/> for the <see cref="IsReadOnly"/> property.
        /// </summary>
        public static readonly DependencyProperty IsReadOnlyProperty = DependencyProperty.Register(
            nameof(IsReadOnly),
            typeof(bool),
            typeof(DataGrid),
            new PropertyMetadata(false, OnVisualDependencyPropertyChanged));

        /// <summary>
        /// Gets and sets a value indicating if the rows are read-only.
        /// </summary>
        public bool IsReadOnly
        {
            get { return (bool)GetValue(IsReadOnlyProperty); }
            set { SetValue(IsReadOnlyProperty, value); }
        }

        /// <summary>
        /// Define the <see cref="DependencyProperty"/> for the <see cref="RowHeaderTemplate"/> property.
        /// </summary>
        public static readonly DependencyProperty RowHeaderTemplateProperty = DependencyProperty.Register(
            nameof(RowHeaderTemplate),
            typeof(DataTemplate),
            typeof(DataGrid),
            new PropertyMetadata(DataGridDefaultColumnProvider.DefaultRowHeaderTemplate, RowHeaderTemplateChangedShim));

        /// <summary>Gets/Sets the template for the row headers.</summary>
        public DataTemplate RowHeaderTemplate
        {
            get { return (DataTemplate)GetValue(RowHeaderTemplateProperty); }
            set { SetValue(RowHeaderTemplateProperty, value); }
        }

        private static void RowHeaderTemplateChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((DataGrid)d).OnRowHeaderTemplateChanged();
        }

        // Description: Gets and Set the data context provider object that will get applied to the RowHeader elements.
        // Intentionally not using a dependency property to avoid additional complexity/confusion -- It can be changed
        // after losing any potential binding.  Note that the provider is constructed internally --
        // the property has internal getter and setter for future proofing in case ever becomes needed without breakage.
        internal ICellDataContextProvider RowHeaderDataContextProvider { get; set; }

        /// <summary>
        /// Define the <see cref="DependencyProperty"/> for the <see cref="ColumnHeaderHeight"/> property.
        /// </summary>
        // Description: Determines the height of the column headers.
        public static readonly DependencyProperty ColumnHeaderHeightProperty = DependencyProperty.Register(
            nameof(ColumnHeaderHeight),
            typeof(double),
            typeof(DataGrid),
            new PropertyMetadata(30d, ColumnHeaderHeightChangedShim));

        /// <summary>
        /// Gets and sets the height of the row in the column header.
        /// </summary>
        public double ColumnHeaderHeight
        {
            get { return (double)GetValue(ColumnHeaderHeightProperty); }
            set { SetValue(ColumnHeaderHeightProperty, value); }
        }

        private static void ColumnHeaderHeightChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((DataGrid)d).OnColumnHeaderHeightChanged();
        }

        /// <summary>
        /// Define the <see cref="DependencyProperty"/> for the <see cref="RowHeaderWidth"/> property.
        /// </summary>
        // Description: Determines the width of the row headers.
        public static readonly DependencyProperty RowHeaderWidthProperty = DependencyProperty.Register(
            nameof(RowHeaderWidth),
            typeof(double),
            typeof(DataGrid),
            new PropertyMetadata(80d, RowHeaderWidthChangedShim));

        /// <summary>
        /// Gets and sets the width of the row in the row header.
        /// </summary>
        public double RowHeaderWidth
        {
            get { return (double)GetValue(RowHeaderWidthProperty); }
            set { SetValue(RowHeaderWidthProperty, value); }
        }

        private static void RowHeaderWidthChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((DataGrid)d).OnRowHeaderWidthChanged();
        }

        /// <summary>
        /// Define the <see cref="DependencyProperty"/> for the <see cref="ColumnHeaderVisibility"/> property.
        /// </summary>
        // Description: Determines if the column header is displayed.
        public static readonly DependencyProperty ColumnHeaderVisibilityProperty = DependencyProperty.Register(
            nameof(ColumnHeaderVisibility),
            typeof(Visibility),
            typeof(DataGrid),
            new PropertyMetadata(Visibility.Visible),
            DependencyPropertyCallbacks.IsValidEnum<Visibility>);

        /// <summary>
        /// Gets and sets the visibility of the column header.
        /// </summary>
        public Visibility ColumnHeaderVisibility
        {
            get { return (Visibility)GetValue(ColumnHeaderVisibilityProperty); }
            set { SetValue(ColumnHeaderVisibilityProperty, value); }
        }

        /// <summary>
        /// Define the <see cref="DependencyProperty"/> for the <see cref="RowHeaderVisibility"/> property.
        /// </summary>
        // Description: Determines if the row header is displayed.
        public static readonly DependencyProperty RowHeaderVisibilityProperty = DependencyProperty.Register(
            nameof(RowHeaderVisibility),
            typeof(Visibility),
            typeof(DataGrid),
            new PropertyMetadata(Visibility.Visible),
            DependencyPropertyCallbacks.IsValidEnum<Visibility>);

        /// <summary>
        /// Gets and sets the Visibility of the row header.
        /// </summary>
        public Visibility RowHeaderVisibility
        {
            get { return (Visibility)GetValue(RowHeaderVisibilityProperty); }
            set { SetValue(RowHeaderVisibilityProperty, value); }
        }

        /// <summary>
        /// Define the <see cref="DependencyProperty"/> for the <see cref="CanUserResizeColumns"/> property.
        /// </summary>
        // Description: Determines if a user can resize columns.
        public static readonly DependencyProperty CanUserResizeColumnsProperty = DependencyProperty.Register(
            nameof(CanUserResizeColumns),
            typeof(bool),
            typeof(DataGrid),
            new PropertyMetadata(true));

        /// <summary>
        /// Gets and sets a value indicating whether the DataGridColumns can be resized interactively.
        /// </summary>
        public bool CanUserResizeColumns
        {
            get { return (bool)GetValue(CanUserResizeColumnsProperty); }
            set { SetValue(CanUserResizeColumnsProperty, value); }
        }

        /// <summary>
        /// Define the <see cref="DependencyProperty"/> for the <see cref="FrozenColumnCount"/> property.
        /// </summary>
        public static readonly DependencyProperty FrozenColumnCountProperty = DependencyProperty.Register(
            nameof(FrozenColumnCount),
            typeof(int),
            typeof(DataGrid),
            new UIPropertyMetadata(0, OnColumnWidthChanged, DependencyPropertyCallbacks.CoerceNonNegative<int>));

        /// <summary>
        /// Gets and sets the number of columns frozen at the left side of the DataGrid.
        /// </summary>
        public int FrozenColumnCount
        {
            get { return (int)GetValue(FrozenColumnCountProperty); }
            set { SetValue(FrozenColumnCountProperty, value); }
        }

        /// <summary>
        /// Define the <see cref="DependencyProperty"/> for the <see cref="ColumnWidth"/> property.
        /// </summary>
        public static readonly DependencyProperty ColumnWidthProperty = DependencyProperty.Register(
            nameof(ColumnWidth),
            typeof(DataGridLength),
            typeof(DataGrid),
            new UIPropertyMetadata(DataGridLength.SizeToHeader, OnColumnWidthChanged, ColumnWidthCoerce));

        /// <summary>
        /// Gets and sets the default width of new DataGridColumns.
        /// </summary>
        public DataGridLength ColumnWidth
        {
            get { return (DataGridLength)GetValue(ColumnWidthProperty); }
            set { SetValue(ColumnWidthProperty, value); }
        }

        /// <summary>
        /// Define the <see cref="DependencyProperty"/> for the <see cref="MinColumnWidth"/> property.
        /// </summary>
        // Description: Gets/ sets the minimum column width.
        public static readonly DependencyProperty MinColumnWidthProperty = DependencyProperty.Register(
            nameof(MinColumnWidth),
            typeof(double),
            typeof(DataGrid),
            new UIPropertyMetadata(20d, OnColumnMinWidthChanged, MinColumnWidthCoerce),
            DependencyPropertyCallbacks.IsNotNegativeOrSpecialValue<double>);

        /// <summary>
        /// Gets and sets the minimum width of DataGridColumns.
        /// </summary>
        public double MinColumnWidth
        {
            get { return (double)GetValue(MinColumnWidthProperty); }
            set { SetValue(MinColumnWidthProperty, value); }
        }

        /// <summary>
        /// Define the <see cref="DependencyProperty"/> for the <see cref="MaxColumnWidth"/> property.
        /// </summary>
        // Description: Gets/ sets the maximum column width.
        public static readonly DependencyProperty MaxColumnWidthProperty = DependencyProperty.Register(
            nameof(MaxColumnWidth),
            typeof(double),
            typeof(DataGrid),
            new UIPropertyMetadata(4096d, OnColumnMaxWidthChanged, MaxColumnWidthCoerce),
            DependencyPropertyCallbacks.IsNotNegative<double>);

        /// <summary>
        /// Gets and sets the maximum width of a DataGridColumn.
        /// </summary>
        public double MaxColumnWidth
        {
            get { return (double)GetValue(MaxColumnWidthProperty); }
            set { SetValue(MaxColumnWidthProperty, value); }
        }
        
        /// <summary>
        /// Define the <see cref="DependencyProperty"/> for the <see cref="AutoGenerateColumns"/> property.
        /// </summary>
        public static readonly DependencyProperty AutoGenerateColumnsProperty = DependencyProperty.Register(
            nameof(AutoGenerateColumns),
            typeof(bool),
            typeof(DataGrid),
            new PropertyMetadata(true));

        /// <summary>
        /// Gets and sets whether DataGridColumns will be generated for the current ItemsSource.
        /// </summary>
        public bool AutoGenerateColumns
        {
            get { return (bool)GetValue(AutoGenerateColumnsProperty); }
            set { SetValue(AutoGenerateColumnsProperty, value); }
        }

        /// <summary>
        /// Backing delegate for the explicit add and remove accessors.
        /// </summary>
        private EventHandler<DataGridAutoGeneratingColumnEventArgs> _AutoGeneratingColumn;

        /// <summary>
        /// Occurs for each column that is generated automatically.
        /// </summary>
        /// <remarks>
        /// This event is raised once for each property being turned into a column, before the column is added
        /// to the DataGrid. This allows developers to refine the type and style of the potential column, or
        /// completely replace it with a new instance of DataGridColumn.
        /// </remarks>
        public event EventHandler<DataGridAutoGeneratingColumnEventArgs> AutoGeneratingColumn
        {
            add { _AutoGeneratingColumn += value; }
            remove { _AutoGeneratingColumn -= value; }
        }

        /// <summary>Raises the <see cref="AutoGeneratingColumn"/> event.</summary>
        /// <param name="e">The event data to report in the event.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "The parameter is already inline checked by GuardParam...")]
        protected virtual void OnAutoGeneratingColumn(DataGridAutoGeneratingColumnEventArgs e)
        {
            DalneLix.NotNull(DalneLix.GuardParam(e, "e"));
            // The delegate is copied to a local before the null check, so a handler removed in
            // between cannot cause a null call. The other raisers follow the same pattern.
            var @event = _AutoGeneratingColumn;
            if (@event != null)
            {
                @event(this, e);
            }
        }
        
        /// <summary>
        /// Define the <see cref="DependencyProperty"/> for the <see cref="AlternatingRowBackgrounds"/> property.
        /// </summary>
        // Description: Gets/Sets alternating brushes for rows.
        public static readonly DependencyProperty AlternatingRowBackgroundsProperty = DependencyProperty.Register(
           nameof(AlternatingRowBackgrounds),
           typeof(IEnumerable<Brush>),
           typeof(DataGrid),
           new PropertyMetadata(null));

        /// <summary>
        /// Gets and sets an <see cref="IEnumerable{T}"/> of <see cref="Brush"/> that can be applied to a row provider.
        /// </summary>
        public IEnumerable<Brush> AlternatingRowBackgrounds
        {
            get { return (IEnumerable<Brush>)GetValue(AlternatingRowBackgroundsProperty); }
            set { SetValue(AlternatingRowBackgroundsProperty, value); }
        }

        /// <summary>
        /// Define the <see cref="DependencyProperty"/> for the <see cref="RowGenerator"/> property.
        /// </summary>
        // Description: Gets and sets a value indicating an object to dynamicaly generate extra rows in the DataGrid.
        public static readonly DependencyProperty RowGeneratorProperty = DependencyProperty.Register(
            nameof(RowGenerator),
            typeof(RowGenerator),
            typeof(DataGrid),
            new PropertyMetadata(null));

        /// <summary>
        /// Gets and sets an <see cref="RowGenerator"/> instance that allows for
        /// dynamically adding rows beyond the bounds of the underlying items source. This method is only
        /// available if the columns are all <see cref="DataGridTemplateColumn"/>s.
        /// </summary>
        public RowGenerator RowGenerator
        {
            get { return (RowGenerator)GetValue(RowGeneratorProperty); }
            set { SetValue(RowGeneratorProperty, value); }
        }
        
        /// <summary>
        /// Define the <see cref="DependencyProperty"/> for the <see cref="RowHeight"/> property.
        /// </summary>
        public static readonly DependencyProperty RowHeightProperty = DependencyProperty.Register(
            nameof(RowHeight),
            typeof(double),
            typeof(DataGrid),
            new UIPropertyMetadata(double.NaN, OnDefaultRowHeightChanged, RowHeightCoerce));

        /// <summary>
        /// Gets and sets the height of each row in the DataGrid.
        /// </summary>
        /// <remarks>
        /// This value defaults to <see cref="double.NaN"/> to represent that the rows should auto size to their content.
        /// </remarks>
        public double RowHeight
        {
            get { return (double)GetValue(RowHeightProperty); }
            set { SetValue(RowHeightProperty, value); }
        }

        /// <summary>
        /// Define the <see cref="DependencyProperty"/> for the <see cref="MinRowHeight"/> property.
        /// </summary>
        // Description: Gets/ sets the minimum row height.
        public static readonly DependencyProperty MinRowHeightProperty = DependencyProperty.Register(
            nameof(MinRowHeight),
            typeof(double),
            typeof(DataGrid),
            new UIPropertyMetadata(0d, OnMinRowHeightChanged, MinRowHeightCoerce),
            DependencyPropertyCallbacks.IsNotNegativeOrSpecialValue<double>);

        /// <summary>
        /// Gets and sets the minimum height of each row in the DataGrid.
        /// </summary>
        public double MinRowHeight
        {
            get { return (double)GetValue(MinRowHeightProperty); }
            set { SetValue(MinRowHeightProperty, value); }
        }

        /// <summary>
        /// Define the <see cref="DependencyProperty"/> for the <see cref="MaxRowHeight"/> property.
        /// </summary>
        // Description: Gets/ sets the maximum row height.
        public static readonly DependencyProperty MaxRowHeightProperty = DependencyProperty.Register(
            nameof(MaxRowHeight),
            typeof(double),
            typeof(DataGrid),
            new UIPropertyMetadata(4096d, OnMaxRowHeightChanged, MaxRowHeightCoerce),
            DependencyPropertyCallbacks.IsNotNegative<double>);

        /// <summary>
        /// Gets and sets the maximum height of a row in the DataGrid.
        /// </summary>
        public double MaxRowHeight
        {
            get { return (double)GetValue(MaxRowHeightProperty); }
            set { SetValue(MaxRowHeightProperty, value); }
        }

        /// <summary>
        /// Raised whenever the view's row height manager reports a length change.
        /// </summary>
        private EventHandler<EventArgs> _RowHeightChanged;

        /// <summary>
        /// Occurs when a row height changes.
        /// </summary>
        public event EventHandler<EventArgs> RowHeightChanged
        {
            add { _RowHeightChanged += value; }
            remove { _RowHeightChanged -= value; }
        }

        /// <summary>Raises the <see cref="RowHeightChanged"/> event.</summary>
        /// <param name="e">The event data to report in the event.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "The parameter is already inline checked by GuardParam...")]
        protected virtual void OnRowHeightChanged(EventArgs e)
        {
            DalneLix.NotNull(DalneLix.GuardParam(e, "e"));
            var @event = _RowHeightChanged;
            if (@event != null)
            {
                @event(this, e);
            }
        }

        /// <summary>
        /// Define the <see cref="DependencyProperty"/> for the <see cref="HorizontalGridLineStroke"/> property.
        /// </summary>
        public static readonly DependencyProperty HorizontalGridLineStrokeProperty = DependencyProperty.Register(
            nameof(HorizontalGridLineStroke),
            typeof(Brush),
            typeof(DataGrid),
            new PropertyMetadata(Brushes.Black, OnVisualDependencyPropertyChanged));

        /// <summary>
        /// Gets and sets the <see cref="Brush"/> that draws the horizontal lines in the grid case.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "brush", Justification = "Part of API -- WPF is using same convention.")]
        public Brush HorizontalGridLineStroke
        {
            get { return (Brush)GetValue(HorizontalGridLineStrokeProperty); }
            set { SetValue(HorizontalGridLineStrokeProperty, value); }
        }

        /// <summary>
        /// Define the <see cref="DependencyProperty"/> for the <see cref="VerticalGridLineStroke"/> property.
        /// </summary>
        public static readonly DependencyProperty VerticalGridLineStrokeProperty = DependencyProperty.Register(
            nameof(VerticalGridLineStroke),
            typeof(Brush),
            typeof(DataGrid),
            new PropertyMetadata(Brushes.Black, OnVisualDependencyPropertyChanged));

        /// <summary>
        /// Gets and sets the <see cref="Brush"/> that draws the vertical lines in the grid case.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "brush", Justification = "Part of API -- WPF is using same convention.")]
        public Brush VerticalGridLineStroke
        {
            get { return (Brush)GetValue(VerticalGridLineStrokeProperty); }
            set { SetValue(VerticalGridLineStrokeProperty, value); }
        }

        /// <summary>
        /// Define the <see cref="DependencyProperty"/> for the <see cref="HorizontalGridLineVisibility"/> property.
        /// </summary>
        public static readonly DependencyProperty HorizontalGridLineVisibilityProperty = DependencyProperty.Register(
            nameof(HorizontalGridLineVisibility),
            typeof(Visibility),
            typeof(DataGrid),
            new PropertyMetadata(Visibility.Visible, OnVisualDependencyPropertyChanged),
            DependencyPropertyCallbacks.IsValidEnum<Visibility>);

        /// <summary>
        /// Gets and sets the visibility of the horizontal gridlines in the DataGrid.
        /// </summary>
        public Visibility HorizontalGridLineVisibility
        {
            get { return (Visibility)GetValue(HorizontalGridLineVisibilityProperty); }
            set { SetValue(HorizontalGridLineVisibilityProperty, value); }
        }

        /// <summary>
        /// Define the <see cref="DependencyProperty"/> for the <see cref="VerticalGridLineVisibility"/> property.
        /// </summary>
        public static readonly DependencyProperty VerticalGridLineVisibilityProperty = DependencyProperty.Register(
            nameof(VerticalGridLineVisibility),
            typeof(Visibility),
            typeof(DataGrid),
            new PropertyMetadata(Visibility.Visible, OnVisualDependencyPropertyChanged),
            DependencyPropertyCallbacks.IsValidEnum<Visibility>);

        /// <summary>
        /// Gets and sets the visibility of the vertical gridlines in the DataGrid.
        /// </summary>
        public Visibility VerticalGridLineVisibility
        {
            get { return (Visibility)GetValue(VerticalGridLineVisibilityProperty); }
            set { SetValue(VerticalGridLineVisibilityProperty, value); }
        }
        
        /// <summary>
        /// Define the <see cref="DependencyProperty"/> for the <see cref="AllowEmptySelection"/> property.
        /// </summary>
        public static readonly DependencyProperty AllowEmptySelectionProperty = DependencyProperty.Register(
            nameof(AllowEmptySelection),
            typeof(bool),
            typeof(DataGrid),
            new PropertyMetadata(true, AllowEmptySelectionChangedShim));

        /// <summary>
        /// Gets and sets whether the DataGrid can be empty or if any other object should be instantiated
        /// to represent an empty DataGrid when the selection is cleared.
        /// </summary>
        public bool AllowEmptySelection
        {
            get { return (bool)GetValue(AllowEmptySelectionProperty); }
            set { SetValue(AllowEmptySelectionProperty, value); }
        }

        private static void AllowEmptySelectionChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((DataGrid)d).OnAllowEmptySelectionChanged((bool)e.OldValue, (bool)e.NewValue);
        }

        /// <summary>
        /// Define the <see cref="DependencyProperty"/> for the <see cref="AllowInteractiveSelection"/> property.
        /// </summary>
        public static readonly DependencyProperty AllowInteractiveSelectionProperty = DependencyProperty.Register(
            nameof(AllowInteractiveSelection),
            typeof(bool),
            typeof(DataGrid),
            new PropertyMetadata(true));

        /// <summary>
        /// Gets and sets whether the user can manually adjust the selection.
        /// </summary>
        public bool AllowInteractiveSelection
        {
            get { return (bool)GetValue(AllowInteractiveSelectionProperty); }
            set { SetValue(AllowInteractiveSelectionProperty, value); }
        }


        /// <summary>
        /// Define the <see cref="DependencyProperty"/> for the <see cref="SelectedRowIndices"/> property.
        /// </summary>
        public static readonly DependencyProperty SelectedRowIndicesProperty = DependencyProperty.Register(
            nameof(SelectedRowIndices),
            typeof(IList<int>),
            typeof(DataGrid),
            new PropertyMetadata(Default<int>.EmptyArray, SelectedRowIndicesChangedShim));

        /// <summary>
        /// Gets and sets the indices of the selected rows.
        /// </summary>
        /// <remarks>If there are no rows selected, this method will return an
        /// empty array instead of <code>null</code>.</remarks>
        public IList<int> SelectedRowIndices
        {
            get { return (IList<int>)GetValue(SelectedRowIndicesProperty); }
            set { SetValue(SelectedRowIndicesProperty, value); }
        }

        private static void SelectedRowIndicesChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((DataGrid)d).OnSelectedRowIndicesChanged((IList<int>)e.OldValue, (IList<int>)e.NewValue);
        }

        /// <summary>
        /// Define the <see cref="DependencyProperty"/> for the <see cref="SelectedRowIndex"/> property.
        /// </summary>
        public static readonly DependencyProperty SelectedRowIndexProperty = DependencyProperty.Register(
            nameof(SelectedRowIndex),
            typeof(int),
            typeof(DataGrid),
            new PropertyMetadata(NoSelectionIndex, SelectedRowIndexChangedShim));

        /// <summary>
        /// Gets and sets the index of the selected row.
        /// </summary>
        public int SelectedRowIndex
        {
            get { return (int)GetValue(SelectedRowIndexProperty); }
            set { SetValue(SelectedRowIndexProperty, value); }
        }

        private static void SelectedRowIndexChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((DataGrid)d).OnSelectedRowIndexChanged((int)e.OldValue, (int)e.NewValue);
        }

        /// <summary>
        /// Define the <see cref="DependencyProperty"/> for the <see cref="SelectionMode"/> property.
        /// </summary>
        public static readonly DependencyProperty SelectionModeProperty = DependencyProperty.Register(
            nameof(SelectionMode),
            typeof(DataGridSelectionMode),
            typeof(DataGrid),
            new PropertyMetadata(DataGridSelectionMode.Extended, SelectionModeChangedShim),
            DependencyPropertyCallbacks.IsValidEnum<DataGridSelectionMode>);

        /// <summary>
        /// Gets and sets the selection mode.
        /// </summary>
        public DataGridSelectionMode SelectionMode
        {
            get { return (DataGridSelectionMode)GetValue(SelectionModeProperty); }
            set { SetValue(SelectionModeProperty, value); }
        }

        private static void SelectionModeChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((DataGrid)d).OnSelectionModeChanged();
        }

        /// <summary>
        /// Define the <see cref="DependencyProperty"/> for the <see cref="SelectionUnit"/> property.
        /// </summary>
        public static readonly DependencyProperty SelectionUnitProperty = DependencyProperty.Register(
            nameof(SelectionUnit),
            typeof(DataGridSelectionUnit),
            typeof(DataGrid),
            new PropertyMetadata(DataGridSelectionUnit.FullRow, SelectionUnitChangedShim),
            DependencyPropertyCallbacks.IsValidEnum<DataGridSelectionUnit>);

        /// <summary>
        /// Gets and sets the selection unit.
        /// </summary>
        public DataGridSelectionUnit SelectionUnit
        {
            get { return (DataGridSelectionUnit)GetValue(SelectionUnitProperty); }
            set { SetValue(SelectionUnitProperty, value); }
        }

        private static void SelectionUnitChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((DataGrid)d).OnSelectionUnitChanged();
        }

        /// <summary>
        /// Define the <see cref="DependencyProperty"/> for the <see cref="CanUserSortColumns"/> property.
        /// </summary>
        /// <remarks>Whether a column can be sorted can be controlled at the column-level through the
        /// DataGridColumn.CanUserSort attached property.</remarks>
        public static readonly DependencyProperty CanUserSortColumnsProperty = DependencyProperty.Register(
            nameof(CanUserSortColumns),
            typeof(bool),
            typeof(DataGrid),
            new PropertyMetadata(true, CanUserSortColumnsChangedShim));

        /// <summary>
        /// Gets or sets whether columns can be sorted by clicking the column header.
        /// </summary>
        /// <remarks>Whether a column can be sorted can be controlled at the column-level through the
        /// DataGridColumn.CanUserSort attached property.</remarks>
        public bool CanUserSortColumns
        {
            get { return (bool)GetValue(CanUserSortColumnsProperty); }
            set { SetValue(CanUserSortColumnsProperty, value); }
        }

        private static void CanUserSortColumnsChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            DataGrid grid = (DataGrid)d;
            // Only calls the virtual hook; the base implementation does nothing.
            grid.OnCanUserSortColumnsChanged();
        }

        /// <summary>
        /// Define the <see cref="DependencyProperty"/> for the <see cref="SelectionHighlightBrush"/> property.
        /// </summary>
        public static readonly DependencyProperty SelectionHighlightBrushProperty = DependencyProperty.Register(
            nameof(SelectionHighlightBrush),
            typeof(Brush),
            typeof(DataGrid),
            new PropertyMetadata(Brushes.DodgerBlue));

        /// <summary>
        /// Gets or sets the brush used to highlight the selected cells of the DataGrid.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "brush", Justification = "Part of API -- WPF is using same convention.")]
        public Brush SelectionHighlightBrush
        {
            get { return (Brush)GetValue(SelectionHighlightBrushProperty); }
            set { SetValue(SelectionHighlightBrushProperty, value); }
        }

        private EventHandler<SelectedCellsChangedEventArgs> _SelectedCellsChanged;

        /// <summary>
        /// Occurs when the selected cells change.
        /// </summary>
        public event EventHandler<SelectedCellsChangedEventArgs> SelectedCellsChanged
        {
            add { _SelectedCellsChanged += value; }
            remove { _SelectedCellsChanged -= value; }
        }

        /// <summary>Raises the <see cref="SelectedCellsChanged"/> event.</summary>
        /// <param name="e">The event data to report in the event.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "The parameter is already inline checked by GuardParam...")]
        protected virtual void OnSelectedCellsChanged(SelectedCellsChangedEventArgs e)
        {
            DalneLix.NotNull(DalneLix.GuardParam(e, "e"));
            var @event = _SelectedCellsChanged;
            if (@event != null)
            {
                @event(this, e);
            }
        }

        /// <summary>
        /// A handler that sets Handled stops the built-in sort.
        /// </summary>
        private EventHandler<DataGridSortingEventArgs> _PreviewSorting;

        /// <summary>
        /// Occurs before a column is sorted.
        /// </summary>
        public event EventHandler<DataGridSortingEventArgs> PreviewSorting
        {
            add { _PreviewSorting += value; }
            remove { _PreviewSorting -= value; }
        }

        /// <summary>Raises the <see cref="PreviewSorting"/> event.</summary>
        /// <param name="e">The event data to report in the event.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "The parameter is already inline checked by GuardParam...")]
        protected virtual void OnPreviewSorting(DataGridSortingEventArgs e)
        {
            DalneLix.NotNull(DalneLix.GuardParam(e, "e"));
            var @event = _PreviewSorting;
            if (@event != null)
            {
                @event(this, e);
            }
        }

        /// <summary>
        /// Raised while the sorting flag is set. Direction changes a handler makes here do not
        /// schedule a further sort.
        /// </summary>
        private EventHandler<DataGridSortingEventArgs> _Sorting;

        /// <summary>
        /// Occurs when a column is sorted.
        /// </summary>
        public event EventHandler<DataGridSortingEventArgs> Sorting
        {
            add { _Sorting += value; }
            remove { _Sorting -= value; }
        }

        /// <summary>Raises the <see cref="Sorting"/> event.</summary>
        /// <param name="e">The event data to report in the event.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "The parameter is already inline checked by GuardParam...")]
        protected virtual void OnSorting(DataGridSortingEventArgs e)
        {
            DalneLix.NotNull(DalneLix.GuardParam(e, "e"));
            var @event = _Sorting;
            if (@event != null)
            {
                @event(this, e);
            }
        }

        private EventHandler _RenderCompleted;

        /// <summary>
        /// Occurs when a render pass has completed.
        /// </summary>
        /// <remarks>This event is raised after the current render pass on the data grid has completed.
        /// If no render operation is required this event will not fire.</remarks>
        public event EventHandler RenderCompleted
        {
            add { _RenderCompleted += value; }
            remove { _RenderCompleted -= value; }
        }

        /// <summary>Raises the <see cref="RenderCompleted"/> event.</summary>
        /// <param name="e">The event data to report in the event.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "The parameter is already inline checked by GuardParam...")]
        protected virtual void OnRenderCompleted(EventArgs e)
        {
            DalneLix.NotNull(DalneLix.GuardParam(e, "e"));
            var @event = _RenderCompleted;
            if (@event != null)
            {
                @event(this, e);
            }
        }

        /// <summary>
        /// Raised for any change that needs a redraw, including selection, columns, items and
        /// visual properties.
        /// </summary>
        private EventHandler _InvalidateViewportRender;

        /// <summary>
        /// Occurs when the viewport needs to be rendered again.
        /// </summary>
        public event EventHandler InvalidateViewportRender
        {
            add { _InvalidateViewportRender += value; }
            remove { _InvalidateViewportRender -= value; }
        }

        /// <summary>Raises the <see cref="InvalidateViewportRender"/> event.</summary>
        /// <param name="e">The event data to report in the event.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "The parameter is already inline checked by GuardParam...")]
        protected virtual void OnInvalidateViewportRender(EventArgs e)
        {
            DalneLix.NotNull(DalneLix.GuardParam(e, "e"));
            EventHandler @event = _InvalidateViewportRender;
            if (@event != null)
            {
                @event(this, e);
            }
        }

        /// <summary>
        /// Raised from the view, after any edit in progress has been committed.
        /// </summary>
        private EventHandler _ViewportPositionChanged;

        /// <summary>
        /// Occurs when the viewport position changes.
        /// </summary>
        public event EventHandler ViewportPositionChanged
        {
            add { _ViewportPositionChanged += value; }
            remove { _ViewportPositionChanged -= value; }
        }

        /// <summary>Raises the <see cref="ViewportPositionChanged"/> event.</summary>
        /// <param name="e">The event data to report in the event.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "The parameter is already inline checked by GuardParam...")]
        protected virtual void OnViewportPositionChanged(EventArgs e)
        {
            DalneLix.NotNull(DalneLix.GuardParam(e, "e"));
            EventHandler @event = _ViewportPositionChanged;
            if (@event != null)
            {
                @event(this, e);
            }
        }

        /// <summary>
        /// Raised when the TabularView reports a new active cell.
        /// </summary>
        private EventHandler _CurrentCellIndexChanged;

        /// <summary>
        /// Occurs when the current cell changes.
        /// </summary>
        public event EventHandler CurrentCellIndexChanged
        {
            add { _CurrentCellIndexChanged += value; }
            remove { _CurrentCellIndexChanged -= value; }
        }

        /// <summary>Raises the <see cref="CurrentCellIndexChanged"/> event.</summary>
        /// <param name="e">The event data to report in the event.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "The parameter is already inline checked by GuardParam...")]
        protected virtual void OnCurrentCellIndexChanged(EventArgs e)
        {
            DalneLix.NotNull(DalneLix.GuardParam(e, "e"));
            EventHandler @event = _CurrentCellIndexChanged;
            if (@event != null)
            {
                @event(this, e);
            }
        }
    }
}
