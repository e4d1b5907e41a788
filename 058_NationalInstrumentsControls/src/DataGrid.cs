/*
 * Shows an IList as a grid of template columns and acts as the content provider for the
 * TabularView found in its control template. Column widths, row heights and header sizes flow from
 * dependency properties and DataGridColumn settings into the view's length and behavior managers,
 * and resizes made in the view are written back onto the columns. Selection is held by
 * DataGridSelectionManager and mirrored into SelectedRowIndex and SelectedRowIndices, while
 * editing goes through DataGridInteractionManager. Three scoped flags keep sorting, column-length
 * updates and selected-index syncing from re-entering themselves. Many members that touch the view
 * return a default or do nothing until OnApplyTemplate has supplied it.
 */
namespace NationalInstruments.Controls
{
    using NationalInstruments.Controls;
    using NationalInstruments.Controls.Internal;
    using NationalInstruments.Controls.Primitives;
    using NationalInstruments.Controls.Primitives.Tables;
    using NationalInstruments.Controls.Primitives.Tables.Internal;
    using NationalInstruments.Restricted;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Data;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Threading;
    using DataGridColumn = NationalInstruments.Controls.Primitives.Tables.DataGridColumn;

    /// <summary>
    /// Represents a control that displays items on multiple columns and rows.
    /// </summary>
    [TemplatePart(Name = "PART_TabularView", Type = typeof(TabularView))]
    public partial class DataGrid : Control, ITabularCellContentProvider, ITabularDataProvider, IDataGridInteractionTarget, IInputElement, IRowControl, ITabularControl
    {
        /// <summary>
        /// Holds cell, row and column selection; it gets the TabularView later in
        /// InitializeTabularView, and its SelectedCellIndicesChanged event drives the row-index
        /// properties and SelectedCellsChanged.
        /// </summary>
        private readonly DataGridSelectionManager _selectionManager;
        /// <summary>
        /// Runs cell editing and queued interactions; BeginEdit, EndEdit, IsCurrentlyEditing and
        /// CurrentInteraction defer to it, and it calls back through the IDataGridInteractionTarget
        /// members near the end of this file.
        /// </summary>
        private readonly DataGridInteractionManager _interactionManager;
        /// <summary>
        /// Created with this grid and handed to internal callers through the ColumnSizeManager
        /// property.
        /// </summary>
        private readonly DataGridColumnSizeManager _columnSizeManager;
        /// <summary>
        /// Set while PerformSort does its work, so a nested PerformSort returns at once and
        /// OnColumnSortDirectionChanged queues no deferred sort for directions changed during the
        /// sort.
        /// </summary>
        private readonly ScopedFlag _sorting = new ScopedFlag("DataGrid is sorting");
        /// <summary>
        /// Set while UpdateTabularViewColumnLengths writes to the view's managers, so
        /// ColumnWidthManagerOnCellLengthChanged can tell its own echo from a resize in the view
        /// and the two methods don't call each other endlessly.
        /// </summary>
        private readonly ScopedFlag _updatingColumnLengths = new ScopedFlag("Updating TabularView Column Lengths");
        /// <summary>
        /// Shared guard for the three-way sync between SelectedRowIndex, SelectedRowIndices and the
        /// selection manager; whichever path sets it first stops the others from writing back into
        /// it.
        /// </summary>
        private readonly ScopedFlag _selectedIndicesChanging = new ScopedFlag("selected row changing");

        /// <summary>The value indicating no selected index</summary>
        internal const int NoSelectionIndex = -1; // internally visible for testing

        /// <summary>Column collection for storing all DataGridColumns</summary>
        public NotifyingCollection<DataGridColumn> Columns { get; } = new NotifyingCollection<DataGridColumn>();

        /// <summary>
        /// Instantiates a new instance of DataGrid.
        /// </summary>
        public DataGrid()
        {
            // The manager takes the current AllowEmptySelection, SelectionMode and SelectionUnit
            // here; later changes reach it only through OnAllowEmptySelectionChanged,
            // OnSelectionModeChanged and OnSelectionUnitChanged.
            _selectionManager = new DataGridSelectionManager(this, AllowEmptySelection) {SelectionMode = SelectionMode, SelectionUnit = SelectionUnit};
            _selectionManager.SelectedCellIndicesChanged += SelectionManagerSelectedCellIndicesChanged;
            _interactionManager = new DataGridInteractionManager(this);
            _columnSizeManager = new DataGridColumnSizeManager(this);

            // Runs before the collection changes, so an unsupported column type throws before it
            // is added.
            Columns.CollectionChanging += OnColumnsCollectionChanging;
            // The grid listens to its own CellEditEnded event; the protected
            // OnCellEditEnded(CellEditEventArgs) raises it, and the two-argument handler below
            // then moves the current cell.
            CellEditEnded += OnCellEditEnded;
        }

        /// <summary>
        /// Builds one column per property that ItemsSourceView reports, letting
        /// AutoGeneratingColumn handlers cancel or replace each one, then adds the survivors.
        /// </summary>
        private void GenerateColumns()
        {
            // With no view, or a view whose ItemProperties is null, no columns are made.
            var itemProperties = ItemsSourceView?.ItemProperties;
            if (itemProperties == null)
            {
                return;
            }

            var generatedColumns = new List<DataGridColumn>();
            foreach (var pd in itemProperties)
            {
                // Generate Column
                var column = DataGridDefaultColumnProvider.GetDefaultColumn(pd);
                // Every generated column starts at the grid's ColumnWidth, which ColumnWidthCoerce
                // has already bounded.
                column.Width = ColumnWidth;

                // The handler sees the property name and type and may swap e.Column for another
                // instance.
                var e = new DataGridAutoGeneratingColumnEventArgs(pd.Name, pd.PropertyType, column);
                OnAutoGeneratingColumn(e);
                if (!e.Cancel)
                {
                    // e.Column is added rather than the local column, so a replacement takes
                    // effect; a replacement that is not a DataGridTemplateColumn makes
                    // OnColumnsCollectionChanging throw when the columns are added.
                    generatedColumns.Add(e.Column);
                }
            }

            // Columns are added only after every event has run, so handlers never see a partly
            // filled Columns collection.
            Columns.AddRange(generatedColumns);
        }

        /// <summary>
        /// Clears all cached cells and recreates any visual elements.
        /// </summary>
        public void ClearVirtualizationCache()
        {
            // Before the template supplies a TabularView this does nothing.
            if (TabularView != null)
            {
                TabularView.ClearVirtualizationCache();
                TabularView.InvalidateViewportRender();
            }
        }

        /// <summary>
        /// Clears the cached cells and brings the grid's visuals up to date with a layout pass (the panel runtime calls
        /// it before saving the control as an image).
        /// </summary>
        public System.Threading.Tasks.Task RenderVisualAsync()
        {
            // Runs synchronously: the cache is dropped, a layout pass is forced, and an already
            // completed task is returned, so awaiting it never yields.
            ClearVirtualizationCache();
            UpdateLayout();
            return System.Threading.Tasks.Task.CompletedTask;
        }

        /// <summary>
        /// Relays the view's RenderCompleted as this grid's RenderCompleted with the same
        /// arguments.
        /// </summary>
        private void OnViewportRenderCompleted(object sender, EventArgs e)
        {
            OnRenderCompleted(e);
        }

        /// <summary>
        /// Gets and sets the current cell of the DataGrid.
        /// Attempting to set to an invalid location will be ignored.
        /// </summary>
        public TableIndex CurrentCellIndex { get { return TabularView?.GetActiveCellIndex() ?? TableIndex.Invalid; } set { UpdateCurrentCellIndex(value); } }

        /// <summary>
        /// Selection is updated before the active cell moves; isNavigableShiftDown is passed to the
        /// selection manager unchanged.
        /// </summary>
        private void UpdateCurrentCellIndex(TableIndex value, bool isNavigableShiftDown = false)
        {
            _selectionManager.UpdateCellSelection(value, isNavigableShiftDown);
            TabularView?.SetActiveCellIndex(value, true);
        }

        /// <summary>
        /// Gets the current column of the DataGrid.
        /// </summary>
        public DataGridColumn SelectedColumn { get { return Columns?.ElementAtOrDefault(CurrentCellIndex.ColumnIndex); } }

        /// <summary>
        /// Returns the cell <see cref="TableIndex"/> of the provided screen position.
        /// </summary>
        /// <remarks>This method does not include within its calculation any changes to the transform applied to the DataGrid.</remarks>
        /// <param name="screenPosition">The location on screen to calculate for.</param>
        /// <returns>The <see cref="TableIndex"/> of the location.</returns>
        public TableIndex GetTableIndex(Point screenPosition)
        {
            // TableIndex.Invalid until a TabularView exists.
            return TabularView?.GetTableIndexFromScreenPosition(screenPosition) ?? TableIndex.Invalid;
        }

        /// <summary>
        /// Returns the size and position of the provided index.
        /// </summary>
        /// <param name="index">The location to calculate for.</param>
        public Rect GetBoundsOfIndex(TableIndex index)
        {
            // A zero-sized Rect at the origin when there is no TabularView.
            return TabularView?.GetBoundsOfIndex(index) ?? new Rect();
        }

        /// <summary>
        /// Gets and Sets the top-left position of the viewport in <see cref="TableIndex"/> form.
        /// </summary>
        public TableIndex ViewportIndex
        {
            // Reads give TableIndex.Invalid, and writes are dropped, until the template has
            // supplied a TabularView.
            get { return TabularView?.GetViewportIndex() ?? TableIndex.Invalid; }
            set { TabularView?.SetViewportIndex(value); }
        }

        /// <summary>
        /// Gets and Sets the current viewport position.
        /// </summary>
        public Point ViewportPosition
        {
            // A default Point (0,0) without a view; the setter below likewise ignores values until
            // then.
            get { return TabularView?.ViewportPosition ?? new Point(); }
            set
            {
                if (TabularView != null)
                {
                    TabularView.ViewportPosition = value;
                }
            }
        }

        /// <summary>
        /// Returns the size and position of the current view.
        /// </summary>
        public Rect ViewportBounds { get { return TabularView?.ViewportBounds ?? Rect.Empty; } }

        /// <summary>
        /// Gets an enumerable representing the columns in the current viewport.
        /// </summary>
        public IEnumerable<CellLocation> ColumnsInViewport
        {
            get
            {
                // Asks the column width manager which columns overlap the span starting at
                // ViewportBounds.Left and ViewportBounds.Width wide; empty without a view.
                return TabularView == null ? Default<CellLocation>.EmptyArray : TabularView.ColumnWidthManager.GetCellsInViewport(ViewportBounds.Left, ViewportBounds.Width);
            }
        }

        /// <summary>
        /// Sort entry for internal callers; the source string passed on is this method's name.
        /// </summary>
        internal void PerformSort(DataGridColumn column)
        {
            PerformSort(column, nameof(PerformSort));
        }

        /// <summary>
        /// Sorts by one column when allowed: checks the gates, lets PreviewSorting handlers take
        /// over, and otherwise resets other directions, raises Sorting and requests a redraw, all
        /// while _sorting is set.
        /// </summary>
        private void PerformSort(DataGridColumn column, string source)
        {
            // Any of these ends the sort silently: sorting turned off for the grid or the column,
            // a null column, a sort already running, or a column whose ParentDataGrid is another
            // grid.
            if (!CanUserSortColumns || column == null || !column.CanUserSort || _sorting.IsSet
                || !ReferenceEquals(column.ParentDataGrid, this))
            {
                return;
            }

            // source tells handlers what started the sort: this method's name for direct calls, or
            // the SortDirection property name for deferred ones.
            var e = new DataGridSortingEventArgs(column, source);
            OnPreviewSorting(e);
            // A PreviewSorting handler that sets Handled stops everything, including the
            // PrepareForSort reset and the Sorting event.
            if (e.Handled)
            {
                // User handled.
                return;
            }

            using (_sorting.SetFlag())
            {
                // Cancels any deferred sort queued earlier, so a pending background call does not
                // repeat this sort.
                ClearPendingSorting();
                // PrepareForSort nulls other columns' SortDirection; those changes reach
                // OnColumnSortDirectionChanged with a null new value and are ignored there.
                PrepareForSort(column);

                // default implementation
                OnSorting(e);
                
                // Perform Sort 
                InternalOnInvalidateViewportRender();
            }
        }

        /// <summary>
        /// Resets the SortDirection of all columns aside from the column 
        /// indicated if there is no multi-column sorting in progress.
        /// </summary>
        /// <param name="sortColumn">Column to allow sorting on even if multi-sort is off</param>
        protected virtual void PrepareForSort(DataGridColumn sortColumn)
        {
            // Clear existing SortDirections, if not multicolumn sorting
            if (Columns == null || sortColumn == null || sortColumn.SortDirection == null || Keyboard.Modifiers.HasFlag(ModifierKeys.Shift))
            {
                // Shift held means multi-column sorting, so the other columns keep their
                // directions; a sort column with no direction also leaves the rest untouched.
                return;
            }

            // Otherwise, reset the sort directions on all columns
            foreach (var col in Columns)
            {
                // Only the sorted column keeps its direction. Example: A ascending and B
                // descending, A sorted without Shift, leaves B null.
                if (col != sortColumn)
                {
                    col.SortDirection = null;
                }
            }
        }

        /// <summary>
        /// Invoked when <see cref="CanUserSortColumns"/> changes. Perfect place to
        /// hook up to an external collection's sort mechanism.
        /// </summary>
        protected virtual void OnCanUserSortColumnsChanged()
        {
        }

        /// <summary>
        /// Called when a column's SortDirection changes; a new non-null direction queues a sort of
        /// that column at Background priority unless a sort is already running.
        /// </summary>
        internal void OnColumnSortDirectionChanged(DataGridColumn column, DependencyPropertyChangedEventArgs e)
        {
            // Clearing a direction, or setting the same value, triggers nothing; this is why
            // PrepareForSort's resets don't cascade into more sorts.
            if (e.NewValue == null || e.NewValue.Equals(e.OldValue))
            {
                return;
            }

            // Only the latest direction change counts: an earlier queued sort is aborted first.
            ClearPendingSorting();
            // Direction changes made while PerformSort runs, by PrepareForSort or a Sorting
            // handler, are not sorted again.
            if (!_sorting.IsSet)
            {
                // Deferring to the dispatcher lets the current property change finish first; the
                // operation is stored so ClearPendingSorting can abort it.
                SortingOnSortDirectionChanged = Dispatcher.BeginInvoke(DispatcherPriority.Background, (Action)(() =>
                {
                    // Checked again when the operation runs, since the direction may have been
                    // cleared in the meantime.
                    if (column.SortDirection.HasValue)
                        PerformSort(column, DataGridColumn.SortDirectionProperty.Name);
                }));
            }
        }

        /// <summary>
        /// Aborts the queued deferred sort if it has not started yet, and always forgets it.
        /// </summary>
        private void ClearPendingSorting()
        {
            // Only a Pending operation is aborted; one that already ran or was aborted is just
            // dropped.
            if (SortingOnSortDirectionChanged?.Status == DispatcherOperationStatus.Pending)
            {
                SortingOnSortDirectionChanged.Abort();
            }

            SortingOnSortDirectionChanged = null;
        }

        /// <summary>
        /// Handle of the deferred sort queued by OnColumnSortDirectionChanged, or null when none is
        /// queued.
        /// </summary>
        private DispatcherOperation SortingOnSortDirectionChanged { get; set; }

        /// <summary>
        /// Gets an enumerable representing the rows in the current viewport.
        /// </summary>
        public IEnumerable<CellLocation> RowsInViewport
        {
            get
            {
                // Vertical counterpart of ColumnsInViewport, using ViewportBounds.Top and Height
                // with the row height manager.
                return TabularView == null ? Default<CellLocation>.EmptyArray : TabularView.RowHeightManager.GetCellsInViewport(ViewportBounds.Top, ViewportBounds.Height);
            }
        }

        /// <summary>
        /// Relays the view's active-cell change as CurrentCellIndexChanged.
        /// </summary>
        private void TabularViewActiveCellIndexChanged(object sender, EventArgs e)
        {
            OnCurrentCellIndexChanged(e);
        }

        private void TabularViewViewportPositionChanged(object sender, EventArgs e)
        {
            // Any scroll commits the current edit before listeners hear about the new position.
            EndEdit();
            OnViewportPositionChanged(e);
        }

        /// <summary>
        /// Only DataGridTemplateColumn columns get a cell loader; other columns, and indices
        /// outside Columns, yield null.
        /// </summary>
        TabularCellLoader ITabularCellContentProvider.GetCellTemplate(int row, int column)
        {
            var c = GetColumn(column) as DataGridTemplateColumn;
            return c == null
                ? null
                : new DataGridCellLoader(this, new TableIndex(row, column), c);
        }

        /// <summary>
        /// Any existing column gets a header loader, template or not; out-of-range indices give
        /// null.
        /// </summary>
        TabularCellLoader ITabularCellContentProvider.GetColumnHeaderTemplate(int column)
        {
            var c = GetColumn(column);
            return c == null
                ? null
                : new DataGridColumnHeaderLoader(this, c);
        }

        TabularCellLoader ITabularCellContentProvider.GetRowHeaderTemplate(int row)
        {
            // The loader is built per call with the row's current selection state, so a header
            // reflects the selection at the time it is loaded.
            return new DataGridRowHeaderLoader(RowHeaderTemplate, _selectionManager.IsRowSelected(row));
        }

        /// <summary>
        /// Body-cell data context made by the column's CellDataContextProvider from the row's item
        /// and index; null when the column is not a template column or has no provider.
        /// </summary>
        IProvideTabularCellDataKey ITabularCellContentProvider.GetCellDataContext(int row, int column)
        {
            var col = GetColumn(column) as DataGridTemplateColumn;
            var provider = col?.CellDataContextProvider;
            if (provider == null)
            {
                return null;
            }

            // For a row outside ItemsSourceView GetItem gives null, and the provider is still
            // called with that null item.
            var item = GetItem(row);
            var index = new TableIndex(row, column);
            return provider.GetCellDataContext(item, index, this);
        }

        /// <summary>
        /// Gets the item in the items source corresponding to the row in the DataGrid.
        /// </summary>
        /// <param name="index">Index of the row.</param>
        protected virtual object GetItem(int index)
        {
            // No view, a negative row, or a row at or past Count all give null. With Count 3, rows
            // 0 to 2 return items and row 3 returns null.
            if (ItemsSourceView == null || index < 0 || index >= ItemsSourceView.Count)
            {
                return null;
            }

            return ItemsSourceView.GetItemAt(index);
        }

        /// <summary>
        /// Gets the column corresponding to the given index.
        /// </summary>
        /// <param name="index">Index of the column.</param>
        protected virtual DataGridColumn GetColumn(int index)
        {
            // Out-of-range indices give null instead of throwing, so SelectedColumns and GetCells
            // can yield null entries for indices outside Columns.
            if (index < 0 || index >= Columns.Count)
            {
                return null;
            }

            return Columns[index];
        }

        /// <summary>
        /// Gets the number of data columns in the DataGrid.
        /// </summary>
        protected virtual int DataColumnCount { get { return Columns.Count; } }

        /// <summary>
        /// Header data context: the provider receives the column itself as the item and row index
        /// -1 to mark the header row.
        /// </summary>
        IProvideTabularCellDataKey ITabularCellContentProvider.GetColumnHeaderDataContext(int column)
        {
            var col = GetColumn(column) as DataGridTemplateColumn;
            var provider = col?.HeaderDataContextProvider;
            if (provider == null)
            {
                return null;
            }

            return provider.GetCellDataContext(col, new TableIndex(-1, column), this);
        }

        /// <summary>
        /// Row header context: when TrimToData includes Rows, no ItemsSource or a row past it gives
        /// null; otherwise the custom provider's result, or a plain RowHeaderDataContext for the
        /// row.
        /// </summary>
        IProvideTabularCellDataKey ITabularCellContentProvider.GetRowHeaderDataContext(int row)
        {
            if (TrimToData.HasFlag(TrimToDataModes.Rows))
            {
                // The test is row > Count: with Count 5, row 5 still gets a context and row 6 gets
                // null.
                if (ItemsSource == null || row > ItemsSource.Count)
                {
                    return null;
                }
            }

            // The ?? fallback also covers a provider that returns null.
            return RowHeaderDataContextProvider?.GetCellDataContext(GetItem(row), new TableIndex(row, -1), this)
                ?? new RowHeaderDataContext(row);
        }

        /// <summary>
        /// The grid supplies no per-cell background, border brush or border thickness; these three
        /// members return null or zero for every cell.
        /// </summary>
        Brush ITabularCellContentProvider.GetCellBackground(int row, int column)
        {
            return null;
        }

        Brush ITabularCellContentProvider.GetCellBorder(int row, int column)
        {
            return null;
        }

        double ITabularCellContentProvider.GetCellBorderThickness(int row, int column)
        {
            return 0;
        }

        /// <summary>
        /// Values are not read or written through ITabularDataProvider; both accessors throw
        /// NotSupported, and cell content comes from the loaders and data contexts above.
        /// </summary>
        object ITabularDataProvider.GetCellValue(int row, int column)
        {
            throw ExceptionBuilderBase.NotSupported();
        }

        void ITabularDataProvider.SetCellValue(int row, int column, object value)
        {
            throw ExceptionBuilderBase.NotSupported();
        }

        /// <summary>
        /// The view's item count, or 0 when there is no ItemsSource.
        /// </summary>
        int ITabularDataProvider.Rows { get { return ItemsSourceView?.Count ?? 0; } }

        /// <summary>
        /// Goes through the overridable DataColumnCount so a subclass can report a different column
        /// count.
        /// </summary>
        int ITabularDataProvider.Columns { get { return DataColumnCount; } }

        internal DataGridColumnSizeManager ColumnSizeManager { get { return _columnSizeManager; } }

        /// <summary>
        /// Rebuilds a row's DataGridLength from the view: the pixel value from the height manager
        /// and the unit from the two auto flags. It uses TabularView without a null check, so it
        /// needs an applied template.
        /// </summary>
        internal DataGridLength GetRowHeight(int rowIndex)
        {
            var value = TabularView.RowHeightManager.GetCellLength(rowIndex);
            var viewportBehavior = TabularView.ViewportRowHeightBehaviorManager.GetCellBehavior(rowIndex);
            var headerBehavior = TabularView.RowHeaderHeightBehaviorManager.GetCellBehavior(rowIndex);
            DataGridLengthUnitType type;
            var viewportAuto = viewportBehavior.IsAuto;
            var headerAuto = headerBehavior.IsAuto;
            // Viewport and header both auto gives Auto, viewport only SizeToCells, header only
            // SizeToHeader, neither Pixel; SetRowHeight maps them back the same way.
            if (viewportAuto && headerAuto)
            {
                type = DataGridLengthUnitType.Auto;
            }
            else if (viewportAuto)
            {
                type = DataGridLengthUnitType.SizeToCells;
            }
            else if (headerAuto)
            {
                type = DataGridLengthUnitType.SizeToHeader;
            }
            else
            {
                type = DataGridLengthUnitType.Pixel;
            }

            // The value is the row's current length even for auto units; a SizeToCells row now 22
            // tall comes back as (22, SizeToCells).
            return new DataGridLength(value.Value, type);
        }

        /// <summary>
        /// Inverse of GetRowHeight: stores the value, then marks viewport auto for SizeToCells or
        /// Auto and header auto for SizeToHeader or Auto. Auto sets both flags, Pixel sets neither.
        /// </summary>
        internal void SetRowHeight(int rowIndex, DataGridLength rowHeight)
        {
            TabularView.RowHeightManager.SetCellLength(rowIndex, rowHeight.Value);
            TabularView.ViewportRowHeightBehaviorManager.SetCellBehavior(rowIndex, CellLengthBehavior.TryCreateAuto(rowHeight.IsSizeToCells || rowHeight.IsAuto, true));
            TabularView.RowHeaderHeightBehaviorManager.SetCellBehavior(rowIndex, CellLengthBehavior.TryCreateAuto(rowHeight.IsSizeToHeader || rowHeight.IsAuto, true));
        }

        /// <summary>
        /// Removes the per-row length and both behaviors so the row falls back to the managers'
        /// defaults.
        /// </summary>
        internal void ClearRowHeight(int rowIndex)
        {
            TabularView.RowHeightManager.RemoveCellLength(rowIndex);
            TabularView.ViewportRowHeightBehaviorManager.ClearCellBehavior(rowIndex);
            TabularView.RowHeaderHeightBehaviorManager.ClearCellBehavior(rowIndex);
        }

        /// <summary>
        /// The view's default row header length once a template is applied; before that, the
        /// RowHeaderWidth metadata default of 80, not the current property value.
        /// </summary>
        internal double ActualRowHeaderWidth
            =>
                TabularView != null
                    ? TabularView.RowHeaderWidthManager.DefaultCellLength.Value
                    : (double) RowHeaderWidthProperty.DefaultMetadata.DefaultValue;

        /// <summary>
        /// Copies the view's laid-out widths onto the columns after a resize in the view, then, if
        /// this is not an echo of UpdateTabularViewColumnLengths, pushes the resulting settings
        /// back to the view.
        /// </summary>
        private void ColumnWidthManagerOnCellLengthChanged(object sender, EventArgs e)
        {
            // True when the change came from UpdateTabularViewColumnLengths' own writes, which run
            // with this flag set.
            var initial = _updatingColumnLengths.IsSet;
            using (_updatingColumnLengths.TrySetFlag())
            {
                for (var i = 0; i < Columns.Count; i++)
                {
                    var column = Columns[i];
                    var unitType = column.Width.UnitType;
                    // Each non-star column takes its current length but keeps its unit type; a
                    // SizeToCells column now 120 wide becomes (120, SizeToCells).
                    switch (unitType)
                    {
                        // Star columns are skipped: writing the pixel length back would turn it
                        // into the star weight, so a 2* column laid out at 300 would become 300*.
                        case DataGridLengthUnitType.Star:
                            continue;
                        default:
                            var cellLength = TabularView.ColumnWidthManager.GetCellLength(i);
                            var width = new DataGridLength(cellLength.Value, unitType);
                            column.SafeSetCurrentValue(DataGridColumn.WidthProperty, width);
                            break;
                    }
                }
            }

            // Only the outermost call pushes settings again, so writes made inside
            // UpdateTabularViewColumnLengths don't loop back here.
            if (!initial)
            {
                UpdateTabularViewColumnLengths();
            }
        }

        private void RowHeightManagerOnCellLengthChanged(object sender, EventArgs eventArgs)
        {
            OnRowHeightChanged(eventArgs);
        }

        /// <summary>
        /// Pushes column widths and width behaviors to the view compactly: the most common width
        /// becomes the default and only differing columns are exceptions. Also sets the row header
        /// width default. Does nothing without a view or while already updating.
        /// </summary>
        internal void UpdateTabularViewColumnLengths()
        {
            if (TabularView == null || _updatingColumnLengths.IsSet)
            {
                return;
            }

            // Groups column indices by their CellLength; the map makes an empty list the first
            // time a width is seen.
            var currentWidths = new LazyLocalMap<CellLength, IList<int>>(_ => new List<int>());
            // Only behaviors that differ from the managers' defaults are recorded, once per column
            // index.
            var headerExceptions = new Dictionary<int, CellLengthBehavior>(Columns.Count);
            var viewportExceptions = new Dictionary<int, CellLengthBehavior>(Columns.Count);
            for (var i = 0; i < Columns.Count; i++)
            {
                var column = Columns[i];
                // Columns left of FrozenColumnCount may not be star-sized, and GetColumnBehavior
                // makes them auto instead; with FrozenColumnCount 2, columns 0 and 1 lose star
                // sizing.
                var allowStar = i >= FrozenColumnCount;
                // The CellLength includes min and max, so two columns of equal width but different
                // bounds land in different groups.
                var columnWidth = GetColumnCellWidth(column, i);
                currentWidths[columnWidth].Add(i);

                // Computed for the header and the viewport separately, since SizeToHeader and
                // SizeToCells each affect only one of them.
                var headerBehavior = GetColumnBehavior(allowStar, column.Width, true);
                if (!headerBehavior.Equals(TabularView.ColumnHeaderWidthBehaviorManager.DefaultCellBehavior))
                {
                    headerExceptions.Add(i, headerBehavior);
                }
                var viewportBehavior = GetColumnBehavior(allowStar, column.Width, false);
                if (!viewportBehavior.Equals(TabularView.ViewportColumnWidthBehaviorManager.DefaultCellBehavior))
                {
                    viewportExceptions.Add(i, viewportBehavior);
                }
            }

            // Picks the width shared by the most columns: widths 100, 100, 100, 50 give default
            // 100 and one exception {3: 50}. OrderByDescending is stable, so among equal counts
            // the group listed first in CurrentItems wins.
            var defaultWidth = currentWidths.CurrentItems.OrderByDescending(kvp => kvp.Value.Count).FirstOrDefault().Key;
            IList<int> defaultColumns;
            // That group is removed so the loop below lists only the other widths as exceptions.
            if (!currentWidths.TryRemoveCurrent(defaultWidth, out defaultColumns))
            {
                defaultColumns = new List<int>();
                // If the removal fails, no column uses the default, so the grid's ColumnWidth
                // bounded by MinColumnWidth and MaxColumnWidth is used instead.
                defaultWidth = new CellLength(ColumnWidth.Value, MinColumnWidth, MaxColumnWidth);
            }

            // Zero when every column shares the default; null is then passed as the exception set.
            var widthExceptionCount = Columns.Count - defaultColumns.Count;
            Dictionary<int, CellLength> widthExceptions;
            if (widthExceptionCount == 0)
            {
                widthExceptions = null;
            }
            else
            {
                widthExceptions = new Dictionary<int, CellLength>(widthExceptionCount);
                // Each remaining group maps every one of its column indices to that group's width.
                foreach (var width in currentWidths.CurrentKeys)
                {
                    foreach (var index in currentWidths[width])
                    {
                        widthExceptions[index] = width;
                    }
                }
            }

            // A NaN RowHeaderWidth means an automatically sized row header, starting from
            // MinColumnWidth.
            var headerWidthDefault = double.IsNaN(RowHeaderWidth);
            var autoConfigured = TabularView.RowHeaderWidthBehaviorManager.DefaultCellBehavior.IsAuto;
            var defaultRowHeaderWidth = headerWidthDefault
                ? MinColumnWidth
                : RowHeaderWidth;
            // Auto behavior for the row header only when RowHeaderWidth is NaN.
            var rowHeaderBehavior = CellLengthBehavior.TryCreateAuto(headerWidthDefault, true);

            // All view writes happen with the flag set, so any CellLengthChanged they raise is
            // treated as an echo.
            using (_updatingColumnLengths.SetFlag())
            {
                TabularView.ColumnHeaderWidthBehaviorManager.SetCellBehaviorExceptions(headerExceptions);
                TabularView.ViewportColumnWidthBehaviorManager.SetCellBehaviorExceptions(viewportExceptions);
                TabularView.ColumnWidthManager.SetCellLengthExceptions(widthExceptions);
                TabularView.ColumnWidthManager.DefaultCellLength = defaultWidth;

                TabularView.RowHeaderWidthBehaviorManager.DefaultCellBehavior = rowHeaderBehavior;
                // An automatic row header already auto in the view keeps its current default
                // length, so a measured width isn't reset to MinColumnWidth on every update.
                if (!headerWidthDefault || !autoConfigured)
                {
                    // Math.Max keeps the maximum from falling below the minimum.
                    TabularView.RowHeaderWidthManager.DefaultCellLength = new CellLength(
                        defaultRowHeaderWidth,
                        MinColumnWidth,
                        Math.Max(MinColumnWidth, MaxColumnWidth));
                }

                // One measure request picks up all the settings written above.
                TabularView.InvalidateMeasure();
            }
        }

        /// <summary>
        /// Turns a column's width into a CellLength for grouping: the column's own min and max only
        /// when set on the column, otherwise the grid's MinColumnWidth and MaxColumnWidth.
        /// </summary>
        internal CellLength GetColumnCellWidth(DataGridColumn column, int columnIndex)
        {
            var minSet = column.IsPropertySet(DataGridColumn.MinWidthProperty);
            var maxSet = column.IsPropertySet(DataGridColumn.MaxWidthProperty);
            var min = minSet ? column.MinWidth : MinColumnWidth;
            var max = maxSet ? column.MaxWidth : MaxColumnWidth;
            // Consult current width in case it is star
            var val = column.Width.IsStar && TabularView != null
                ? TabularView.ColumnWidthManager.GetCellLength(columnIndex).Value
                : column.Width.Value;

            // For a 2* column currently 300 wide the value is 300, so star columns group by their
            // laid-out width.
            return new CellLength(val, min, max);
        }

        /// <summary>
        /// Maps a column width to one header or viewport behavior: auto, star with the width's
        /// value as weight, or none.
        /// </summary>
        private static CellLengthBehavior GetColumnBehavior(bool allowStar, DataGridLength columnWidth, bool header)
        {
            // Auto when the width sizes to this part (SizeToHeader for the header, SizeToCells for
            // the viewport) or when star is not allowed; a SizeToCells column is auto in the
            // viewport and none in the header.
            var auto = header && columnWidth.IsSizeToHeader ||
                        !header && columnWidth.IsSizeToCells ||
                        (!allowStar && columnWidth.IsStar);
            if (auto)
            {
                return CellLengthBehavior.CreateAuto(false);
            }

            // A 2* column at an unfrozen position gives a star behavior with weight 2.
            if (columnWidth.IsStar)
            {
                return CellLengthBehavior.CreateStar(columnWidth.Value);
            }

            return CellLengthBehavior.None;
        }

        /// <summary>
        /// Pushes RowHeight, MinRowHeight, MaxRowHeight and ColumnHeaderHeight to the view's row
        /// and column header managers; does nothing without a view.
        /// </summary>
        private void UpdateTabularViewRowAndColumnHeaderHeights()
        {
            if (TabularView == null)
            {
                return;
            }

            // A NaN RowHeight means auto-sized rows, whose default length then starts at
            // MinRowHeight.
            var heightDefault = double.IsNaN(RowHeight);
            var autoConfigured = TabularView.ViewportRowHeightBehaviorManager.DefaultCellBehavior.IsAuto;
            var rowHeight = heightDefault
                ? MinRowHeight
                : RowHeight;
            var behavior = CellLengthBehavior.TryCreateAuto(heightDefault, true);
            // Both row behavior defaults are written together, and only when either differs from
            // the new behavior.
            if (!Equals(behavior, TabularView.RowHeaderHeightBehaviorManager.DefaultCellBehavior)
                || !Equals(behavior, TabularView.ViewportRowHeightBehaviorManager.DefaultCellBehavior))
            {
                TabularView.RowHeaderHeightBehaviorManager.DefaultCellBehavior = behavior;
                TabularView.ViewportRowHeightBehaviorManager.DefaultCellBehavior = behavior;
            }

            // The old default's bounds are compared so a MinRowHeight or MaxRowHeight change is
            // applied even while rows stay auto.
            var oldLength = TabularView.RowHeightManager.DefaultCellLength;
            var minChanged = !MathUtility.IsExactly(oldLength.Minimum, MinRowHeight);
            var maxChanged = !MathUtility.IsExactly(oldLength.Maximum, MaxRowHeight);
            // Skipped only for auto rows already auto in the view with unchanged bounds, so a
            // measured default isn't overwritten.
            if (!heightDefault || !autoConfigured || minChanged || maxChanged)
            {
                TabularView.RowHeightManager.DefaultCellLength = new CellLength(rowHeight, MinRowHeight, MaxRowHeight);
            }

            // The column header height follows the same NaN-means-auto rule, starting from
            // MinRowHeight and bounded by the row height limits.
            var headerDefault = double.IsNaN(ColumnHeaderHeight);
            var columnHeaderAutoConfigured = TabularView.ColumnHeaderHeightBehaviorManager.DefaultCellBehavior.IsAuto;
            var columnHeaderHeight = headerDefault
                ? MinRowHeight
                : ColumnHeaderHeight;
            var columnHeaderBehavior = CellLengthBehavior.TryCreateAuto(headerDefault, true);
            TabularView.ColumnHeaderHeightBehaviorManager.DefaultCellBehavior = columnHeaderBehavior;
            // The column header behavior is always reassigned, but its length only when explicit
            // or not yet auto in the view.
            if (!headerDefault || !columnHeaderAutoConfigured)
            {
                // Math.Max keeps the maximum at least the minimum.
                TabularView.ColumnHeaderHeightManager.DefaultCellLength = new CellLength(columnHeaderHeight, MinRowHeight, Math.Max(MinRowHeight, MaxRowHeight));
            }
        }

        /// <summary>
        /// Returns the ItemsSource as the <see cref="ListCollectionView"/>.
        /// </summary>
        protected ListCollectionView ItemsSourceView { get; private set; }

        /// <summary>
        /// Single internal path for requesting a redraw; raises InvalidateViewportRender with empty
        /// arguments.
        /// </summary>
        internal void InternalOnInvalidateViewportRender()
        {
            OnInvalidateViewportRender(EventArgs.Empty);
        }

        /// <summary>
        /// Moves collection-change listening from the old list to the new one and rebuilds the
        /// wrapping view, the generated columns and the height defaults.
        /// </summary>
        protected virtual void OnItemsSourceChanged(IList oldValue, IList newValue)
        {
            if (oldValue is INotifyCollectionChanged oldSource)
            {
                oldSource.CollectionChanged -= OnItemsSourceCollectionChanged;
            }

            if (newValue != null)
            {
                ItemsSourceView = new ListCollectionView(newValue);
                // The new view starts with no current item; OnCellEditEnded treats a
                // CurrentPosition of 0 or more as a signal and resets it to -1.
                ItemsSourceView.MoveCurrentToPosition(-1);
                if (newValue is INotifyCollectionChanged newSource)
                {
                    // Only lists that raise collection changes are watched; changes to other lists
                    // trigger no redraw from here.
                    newSource.CollectionChanged += OnItemsSourceCollectionChanged;
                }
            }
            else
            {
                ItemsSourceView = null;
            }

            if (AutoGenerateColumns)
            {
                // Clears every column, hand-added ones too, before generating; with a null
                // ItemsSource the grid is left with no columns.
                Columns.Clear();
                GenerateColumns();
            }

            // Heights are applied again after the columns are rebuilt, then the overridable post
            // hook runs, which by default redraws.
            UpdateTabularViewRowAndColumnHeaderHeights();
            OnPostItemSourceChanged();
        }

        protected virtual void OnPostItemSourceChanged()
        {
            InternalOnInvalidateViewportRender();
        }

        /// <summary>
        /// Detaches removed columns, checks and attaches added ones, then, once the change
        /// completes, refreshes widths, full-row selection and rendering.
        /// </summary>
        protected virtual void OnColumnsCollectionChanging(object sender, NotifyCollectionChangingEventArgs e)
        {
            // Removed columns lose their parent, so PerformSort ignores them from then on.
            foreach (DataGridColumn c in e.OldItems)
            {
                c.ParentDataGrid = null;
            }
            foreach (DataGridColumn c in e.NewItems)
            {
                // Only DataGridTemplateColumn is accepted; any other type throws during the
                // changing notification.
                if (!(c is DataGridTemplateColumn))
                {
                    throw ExceptionBuilderBase.InvalidArgument(nameof(Columns), "Unsupported DataGridColumn type: " + c);
                }
                c.ParentDataGrid = this;
            }

            // Runs once the collection holds its new contents, so Columns.Count is already updated
            // inside.
            e.AddChangeCompleteCallback(() =>
            {
                UpdateTabularViewColumnLengths();
                if (SelectionUnit == DataGridSelectionUnit.FullRow)
                {
                    // Reselecting spans each selected row across the new column count, since
                    // SelectRows ends each range at Columns.Count - 1.
                    SelectRows(SelectedRowIndices);
                }

                InternalOnInvalidateViewportRender();
            });
        }

        /// <summary>
        /// Used for both ColumnWidth and FrozenColumnCount: either can change the defaults or star
        /// behaviors pushed to the view.
        /// </summary>
        private static void OnColumnWidthChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((DataGrid)d).UpdateTabularViewColumnLengths();
        }

        private static void OnColumnMaxWidthChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var dg = ((DataGrid)d);
            // MinColumnWidth and ColumnWidth are coerced again against the new maximum before
            // lengths are pushed, so the view gets consistent bounds.
            d.CoerceValue(MinColumnWidthProperty);
            d.CoerceValue(ColumnWidthProperty);
            dg.UpdateTabularViewColumnLengths();
        }

        /// <summary>
        /// Mirror of the max handler: MaxColumnWidth and ColumnWidth are coerced again against the
        /// new minimum.
        /// </summary>
        private static void OnColumnMinWidthChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var dg = ((DataGrid)d);
            d.CoerceValue(MaxColumnWidthProperty);
            d.CoerceValue(ColumnWidthProperty);
            dg.UpdateTabularViewColumnLengths();
        }

        /// <summary>
        /// The row header width is pushed together with the column settings in
        /// UpdateTabularViewColumnLengths.
        /// </summary>
        private void OnRowHeaderWidthChanged()
        {
            UpdateTabularViewColumnLengths();
        }

        private static void OnDefaultRowHeightChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((DataGrid)d).UpdateTabularViewRowAndColumnHeaderHeights();
        }

        /// <summary>
        /// Coerces MaxRowHeight and RowHeight again against the new minimum, then pushes heights.
        /// </summary>
        private static void OnMinRowHeightChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var dg = ((DataGrid)d);
            d.CoerceValue(MaxRowHeightProperty);
            d.CoerceValue(RowHeightProperty);
            dg.UpdateTabularViewRowAndColumnHeaderHeights();
        }

        /// <summary>
        /// Coerces MinRowHeight and RowHeight again against the new maximum, then pushes heights.
        /// </summary>
        private static void OnMaxRowHeightChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var dg = ((DataGrid)d);
            d.CoerceValue(MinRowHeightProperty);
            d.CoerceValue(RowHeightProperty);
            dg.UpdateTabularViewRowAndColumnHeaderHeights();
        }

        private void OnColumnHeaderHeightChanged()
        {
            UpdateTabularViewRowAndColumnHeaderHeights();
        }

        /// <summary>
        /// RowHeight goes to ClampOrNaN with MinRowHeight and MaxRowHeight as bounds; elsewhere in
        /// this file a NaN RowHeight means auto-sized rows.
        /// </summary>
        private static object RowHeightCoerce(DependencyObject d, object baseValue)
        {
            var value = baseValue.AssertType<double>();
            var dg = d.AssertType<DataGrid>();
            return MathUtility.ClampOrNaN(value, dg.MinRowHeight, dg.MaxRowHeight);
        }

        /// <summary>
        /// MinRowHeight is bounded by 0 and the current MaxRowHeight.
        /// </summary>
        private static object MinRowHeightCoerce(DependencyObject d, object baseValue)
        {
            var value = baseValue.AssertType<double>();
            var dg = d.AssertType<DataGrid>();
            return MathUtility.ClampOrNaN(value, 0, dg.MaxRowHeight);
        }

        private static object MaxRowHeightCoerce(DependencyObject d, object baseValue)
        {
            // Upper bound for MaxRowHeight; MaxColumnWidthCoerce uses the same 4096, which is also
            // both properties' metadata default.
            const double Limit = 4096;
            var value = baseValue.AssertType<double>();
            var dg = d.AssertType<DataGrid>();
            return MathUtility.ClampOrNaN(value, dg.MinRowHeight, Limit);
        }

        /// <summary>
        /// MaxColumnWidth is bounded below by MinColumnWidth and above by 4096.
        /// </summary>
        private static object MaxColumnWidthCoerce(DependencyObject d, object baseValue)
        {
            const double Limit = 4096;
            var value = baseValue.AssertType<double>();
            var dg = d.AssertType<DataGrid>();
            return MathUtility.ClampOrNaN(value, dg.MinColumnWidth, Limit);
        }

        /// <summary>
        /// Bounds only the numeric part of ColumnWidth by MinColumnWidth and MaxColumnWidth,
        /// keeping its unit type.
        /// </summary>
        private static object ColumnWidthCoerce(DependencyObject d, object baseValue)
        {
            var value = baseValue.AssertType<DataGridLength>();
            var dg = d.AssertType<DataGrid>();
            var baseValueCoerced = MathUtility.ClampOrNaN(value.Value, dg.MinColumnWidth, dg.MaxColumnWidth);
            // When bounding leaves the number unchanged, the original DataGridLength is returned
            // as it was.
            return MathUtility.IsExactly(baseValueCoerced, value.Value)
                ? value
                : new DataGridLength(baseValueCoerced, value.UnitType);
        }

        /// <summary>
        /// MinColumnWidth is bounded by 0 and the current MaxColumnWidth.
        /// </summary>
        private static object MinColumnWidthCoerce(DependencyObject d, object baseValue)
        {
            var value = baseValue.AssertType<double>();
            var dg = d.AssertType<DataGrid>();
            return MathUtility.ClampOrNaN(value, 0, dg.MaxColumnWidth);
        }

        /// <summary>
        /// A change inside a notifying ItemsSource only redraws; columns are not generated again.
        /// </summary>
        protected virtual void OnItemsSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            InternalOnInvalidateViewportRender();
        }

        /// <summary>
        /// Shared changed-callback for properties that only affect appearance, such as IsReadOnly
        /// and the grid line brushes and visibilities.
        /// </summary>
        internal static void OnVisualDependencyPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var dg = d.AssertType<DataGrid>();
            dg.InternalOnInvalidateViewportRender();
        }

        private void OnRowHeaderTemplateChanged()
        {
            InternalOnInvalidateViewportRender();
        }

        /// <summary>
        /// Forwards the new unit to the selection manager and redraws so the highlighting matches.
        /// </summary>
        private void OnSelectionUnitChanged()
        {
            _selectionManager.SelectionUnit = SelectionUnit;
            InternalOnInvalidateViewportRender();
        }

        /// <summary>
        /// Forwards the new mode to the selection manager and redraws.
        /// </summary>
        private void OnSelectionModeChanged()
        {
            _selectionManager.SelectionMode = SelectionMode;
            InternalOnInvalidateViewportRender();
        }

        /// <summary>
        /// Returns whether a cell at the specified row/column pair is selected.
        /// </summary>
        public bool IsCellSelected(TableIndex index)
        {
            return _selectionManager.IsCellSelected(index);
        }

        /// <summary>
        /// Gets enumerable that represents all the selected cells in the DataGrid.
        /// </summary>
        public IEnumerable<DataGridCellInfo> SelectedCells { get { return GetCells(_selectionManager.GetSelectedCells()); } }

        /// <summary>
        /// Gets enumerable that represents all the items for the selected rows.
        /// </summary>
        public IEnumerable<object> SelectedItems { get { return GetItems(_selectionManager.GetSelectedRows()); } }

        /// <summary>
        /// Gets enumerable that represents the ranges of selected rows in the DataGrid.
        /// </summary>
        public IEnumerable<Range<int>> SelectedRowRanges { get { return _selectionManager.GetSelectedRowRanges(); } }

        /// <summary>
        /// Gets enumerable that represents all the selected columns in the DataGrid.
        /// </summary>
        public IEnumerable<DataGridColumn> SelectedColumns { get { return GetColumnsByIndex(_selectionManager.GetSelectedColumns()); } }

        /// <summary>
        /// Gets enumerable that represents the selected column ranges.
        /// </summary>
        public IEnumerable<Range<int>> SelectedColumnRanges { get { return _selectionManager.GetSelectedColumnRanges(); } }

        /// <summary>
        /// Selects all the cells between the cells specified by the two given indices.
        /// </summary>
        /// <param name="startIndex">The index of the first cell to select.</param>
        /// <param name="endIndex">The index of the last cell to select.</param>
        public void Select(TableIndex startIndex, TableIndex endIndex)
        {
            // Wraps the pair in one-element arrays, which already meet ValidateStartEndIndices'
            // rules, so it is not called.
            _selectionManager.Select(new[] {startIndex}, new[]{endIndex});
        }

        /// <summary>
        /// Selects all the cells between the cells specified by the given index pairs.
        /// </summary>
        /// <param name="startIndices">The indices of the cells at which to start the consecutive blocks of selection.</param>
        /// <param name="endIndices">The indices of the cells at which to end the consecutive blocks of selection.</param>
        public void Select(TableIndex[] startIndices, TableIndex[] endIndices)
        {
            // Throws before any selection change when either array is null or their lengths
            // differ.
            ValidateStartEndIndices(startIndices, endIndices);
            _selectionManager.Select(startIndices, endIndices);
        }

        /// <summary>
        /// Clears the current selection.
        /// </summary>
        public void ClearSelection()
        {
            // Redraws after clearing so old highlights disappear.
            _selectionManager.ClearSelection();
            InternalOnInvalidateViewportRender();
        }

        /// <summary>
        /// Deselects the cells between the cells specified by the two given indices.
        /// </summary>
        /// <param name="startIndex">The index of the first row to deselect.</param>
        /// <param name="endIndex">The index of the last row to deselect.</param>
        public void Deselect(TableIndex startIndex, TableIndex endIndex)
        {
            // The single-pair form goes straight to the manager without array validation.
            _selectionManager.Deselect(startIndex, endIndex);
        }

        /// <summary>
        /// Deselects the cells between the cells specified by the given index pairs.
        /// </summary>
        /// <param name="startIndices">An array of the start indices of the consecutive cell blocks to deselect.</param>
        /// <param name="endIndices">An array of the end indices of the consecutive cell blocks to deselect.</param>
        public void Deselect(TableIndex[] startIndices, TableIndex[] endIndices)
        {
            ValidateStartEndIndices(startIndices, endIndices);
            _selectionManager.Deselect(startIndices, endIndices);
        }

        /// <summary>
        /// Start and end arrays are paired by position, so both must be non-null and equally long;
        /// start[i] and end[i] bound block i.
        /// </summary>
        private static void ValidateStartEndIndices(TableIndex[] startIndices, TableIndex[] endIndices)
        {
            if (startIndices == null)
            {
                throw ExceptionBuilderBase.ArgumentNull(nameof(startIndices));
            }

            if (endIndices == null)
            {
                throw ExceptionBuilderBase.ArgumentNull(nameof(endIndices));
            }

            if (startIndices.Length != endIndices.Length)
            {
                throw ExceptionBuilderBase.InvalidArgument(
                    nameof(endIndices),
                    "The startIndices and endIndices arrays must have the same length.");
            }
        }

        /// <summary>
        /// Deferred LINQ projection: items and columns are looked up when the result is enumerated,
        /// not when it is returned, and indices outside the data give null entries.
        /// </summary>
        private IEnumerable<DataGridCellInfo> GetCells(IEnumerable<TableIndex> cellIndices)
        {
            return cellIndices.Select(celIndex => new DataGridCellInfo(GetColumn(celIndex.ColumnIndex), GetItem(celIndex.RowIndex), celIndex));
        }

        /// <summary>
        /// Also deferred; rows outside ItemsSourceView map to null items.
        /// </summary>
        private IEnumerable<object> GetItems(IEnumerable<int> rowIndices)
        {
            return rowIndices.Select(GetItem);
        }

        private IEnumerable<DataGridColumn> GetColumnsByIndex(IEnumerable<int> columnIndices)
        {
            return columnIndices.Select(GetColumn);
        }

        /// <summary>
        /// Syncs the row index properties before raising SelectedCellsChanged, so handlers read
        /// current SelectedRowIndex and SelectedRowIndices.
        /// </summary>
        private void SelectionManagerSelectedCellIndicesChanged(object sender, SelectedCellIndicesChangedEventArgs e)
        {
            UpdateSelectedRowIndexOnSelectionChange();
            // Each added and removed set is turned into cell infos, items and columns by the
            // deferred helpers above.
            var args = new SelectedCellsChangedEventArgs(GetCells(e.AddedCells), GetItems(e.AddedRows), GetColumnsByIndex(e.AddedColumns),
                GetCells(e.RemovedCells), GetItems(e.RemovedRows), GetColumnsByIndex(e.RemovedColumns));

            OnSelectedCellsChanged(args);
        }

        internal DataGridSelectionManager SelectionManager { get { return _selectionManager; } }

        /// <summary>
        /// Keeps the manager's copy of AllowEmptySelection, taken at construction, in step with the
        /// property.
        /// </summary>
        private void OnAllowEmptySelectionChanged(bool oldValue, bool newValue)
        {
            SelectionManager.AllowEmptySelection = newValue;
        }

        /// <summary>
        /// Turns a single-index change into a one-element list, selecting the row through
        /// OnSelectedRowIndicesChanged before setting SelectedRowIndices; skipped while another
        /// sync path holds the flag. 3 yields {3}; -1 yields an empty array.
        /// </summary>
        private void OnSelectedRowIndexChanged(int oldValue, int newValue)
        {
            if (_selectedIndicesChanging.IsSet)
                return;

            var newRowIndices = GetSelectedIndices(newValue);
            OnSelectedRowIndicesChanged(GetSelectedIndices(oldValue), newRowIndices);
            this.SafeSetCurrentValue(SelectedRowIndicesProperty, newRowIndices);
        }

        /// <summary>
        /// Selects the listed rows across all columns, then makes SelectedRowIndex the list's first
        /// entry, or -1 when empty; {4, 2} gives 4, the first listed rather than the smallest.
        /// </summary>
        private void OnSelectedRowIndicesChanged(IList<int> oldValue, IList<int> newValue)
        {
            // SelectRows returns at once when the flag is already set, as when
            // UpdateSelectedRowIndexOnSelectionChange wrote SelectedRowIndices.
            SelectRows(newValue);
            if (_selectedIndicesChanging.IsSet)
                return;
            // The flag keeps the SelectedRowIndex write below from coming back through
            // OnSelectedRowIndexChanged.
            using (_selectedIndicesChanging.SetFlag())
            {
                int selectionCount = newValue != null ? newValue.Count : 0;
                this.SafeSetCurrentValue(SelectedRowIndexProperty, selectionCount == 0 ? NoSelectionIndex : newValue[0]);
            }
        }

        /// <summary>
        /// Replaces the selection with whole rows: clears, then selects column 0 to Columns.Count -
        /// 1 for each listed row; a null or empty list only clears.
        /// </summary>
        private void SelectRows(IList<int> selectedRows)
        {
            if (_selectedIndicesChanging.IsSet)
                return;

            using (_selectedIndicesChanging.SetFlag())
            {
                // Any selection-change event from clearing reaches
                // UpdateSelectedRowIndexOnSelectionChange while the flag is set, so the row
                // properties aren't rewritten mid-update.
                ClearSelection();
                int selectionCount = selectedRows != null ? selectedRows.Count : 0;
                if (selectionCount == 0)
                {
                    return;
                }

                var rowStart = new TableIndex[selectionCount];
                var rowEnd = new TableIndex[selectionCount];
                for (int i = 0; i < selectionCount; i++)
                {
                    var index = selectedRows[i];
                    rowStart[i] = new TableIndex(index, 0);
                    // With no columns the end column is -1.
                    rowEnd[i] = new TableIndex(index, Columns.Count - 1);
                }

                // All rows are selected in one call from the paired start and end arrays.
                _selectionManager.Select(rowStart, rowEnd);
            }
        }

        /// <summary>
        /// -1 maps to a shared empty array, any other index to a one-element array.
        /// </summary>
        internal static int[] GetSelectedIndices(int index)
        {
            return index != NoSelectionIndex ? new[] { index } : Default<int>.EmptyArray; // preferred to use an array instead of IList for performance reasons
        }

        /// <summary>
        /// Copies the manager's selected rows into SelectedRowIndices and the first of them into
        /// SelectedRowIndex, or an empty array and -1 when nothing is selected.
        /// </summary>
        private void UpdateSelectedRowIndexOnSelectionChange()
        {
            if (_selectedIndicesChanging.IsSet)
                return;

            using (_selectedIndicesChanging.SetFlag())
            {
                // ToArray stores a fixed snapshot in the property rather than a live query.
                var selectedRows = _selectionManager.HasSelection
                    ? _selectionManager.GetSelectedRows().ToArray()
                    : Default<int>.EmptyArray;
                this.SafeSetCurrentValue(SelectedRowIndicesProperty, selectedRows);
                int firstSelected = selectedRows.Length > 0 ? selectedRows[0] : NoSelectionIndex;
                this.SafeSetCurrentValue(SelectedRowIndexProperty, firstSelected);
            }
        }

        /// <summary>
        /// Enters editing mode on the cell at the given <see cref="TableIndex"/>.
        /// If a cell is already in edit mode, the value is committed and the 
        /// editor increments row or begins editing at the cell provided.
        /// </summary>
        /// <param name="index">The index of the cell to be edited.</param>
        public bool BeginEdit(TableIndex index)
        {
            // The result and the commit-or-move behavior come from the interaction manager.
            return _interactionManager.BeginEdit(index);
        }

        /// <summary>
        /// Commits the current edit and exits editing mode.
        /// </summary>
        public void EndEdit()
        {
            _interactionManager.EndEdit(cancel: false);
        }

        /// <summary>
        /// If <paramref name="cancel"/> is false, commits the current edit and exits editing mode. 
        /// Otherwise the current edit is reverted and editing mode is exited.
        /// </summary>
        /// <param name="cancel">Whether to cancel the current editing session.</param>
        public void EndEdit(bool cancel)
        {
            _interactionManager.EndEdit(cancel);
        }

        /// <summary>
        /// When sorting is on and the view has a current item, and the edited row is the current
        /// row with keyboard focus in the viewport, the current cell moves to the row at
        /// CurrentPosition and the position resets to -1 so the move happens once.
        /// </summary>
        private void OnCellEditEnded(object sender, CellEditEventArgs e)
        {
            // Maintain logic for adding rows/removing rows -- does not reset viewport positioning or to top
            var index = CurrentCellIndex;
            if (CanUserSortColumns && ItemsSourceView != null && ItemsSourceView.CurrentPosition >= 0)
            {
                if (index.RowIndex == e.CellIndex.RowIndex && TabularView.Viewport.IsKeyboardFocusWithin)
                {
                    // Edits on rows at or past the item count leave the current cell where it is.
                    if (e.CellIndex.RowIndex < ItemsSourceView.Count)
                    {
                        // The column stays; only the row changes to
                        // ItemsSourceView.CurrentPosition.
                        CurrentCellIndex = new TableIndex(ItemsSourceView.CurrentPosition, CurrentCellIndex.ColumnIndex);
                        ItemsSourceView.MoveCurrentToPosition(-1);
                    }
                }
            }
        }

        /// <summary>
        /// Gets whether there is a cell in edit mode.
        /// </summary>
        public bool IsCurrentlyEditing { get { return _interactionManager.IsCurrentlyEditing; } }

        /// <summary>
        /// Invokes a data refresh for any non cached cells.
        /// </summary>
        public void RefreshLiveCells()
        {
            // Does nothing without a view.
            TabularView?.RefreshLiveCells();
        }

        /// <summary>
        /// Invokes a data refresh for a single cell given by the index. If the
        /// cell is cached, this method has no effect.
        /// </summary>
        public void RefreshLiveCell(TableIndex index)
        {
            // Unlike RefreshLiveCells, this uses TabularView without a null check, so it needs an
            // applied template.
            TabularView.RefreshLiveCell(index);
        }

        /// <summary>
        /// The interaction manager reaches back into the grid through these explicit
        /// IDataGridInteractionTarget members, which forward to the grid's own helpers and event
        /// raisers.
        /// </summary>
        DataGridInteraction IDataGridInteractionTarget.CurrentInteraction { get { return _interactionManager.CurrentInteraction; } }

        object IDataGridInteractionTarget.CreateRow(TableIndex index)
        {
            // A row is generated only at or past the end of ItemsSource and only when a
            // RowGenerator is set. null is returned when no row is made.
            if (RowGenerator == null || ItemsSource == null || index.RowIndex < ItemsSource.Count)
            {
                return null;
            }

            // The generator gets the column provider's ValueProperty; non-template columns or
            // columns without a provider give no row. With 10 items, row 9 gives null and row 10
            // calls the generator.
            var col = GetColumn(index.ColumnIndex) as DataGridTemplateColumn;
            var provider = col?.CellDataContextProvider;
            if (provider == null)
            {
                return null;
            }

            return RowGenerator.CreateRow(this, provider.ValueProperty, index.RowIndex);
        }

        void IDataGridInteractionTarget.EnqueueInteraction(DataGridInteraction interaction)
        {
            _interactionManager.EnqueueInteraction(interaction);
        }

        DataGridColumn IDataGridInteractionTarget.GetColumn(int index)
        {
            return GetColumn(index);
        }

        object IDataGridInteractionTarget.GetItem(int index)
        {
            return GetItem(index);
        }

        void IDataGridInteractionTarget.UpdateCurrentCellIndex(TableIndex value, bool isNavigableShiftDown)
        {
            UpdateCurrentCellIndex(value, isNavigableShiftDown);
        }

        void IDataGridInteractionTarget.OnCellBeginEdit(CellEditEventArgs e)
        {
            OnCellBeginEdit(e);
        }

        void IDataGridInteractionTarget.OnCellEditEnded(CellEditEventArgs e)
        {
            OnCellEditEnded(e);
        }

        void IDataGridInteractionTarget.OnPrepareCellForEdit(CellEditEventArgs e)
        {
            OnPrepareCellForEdit(e);
        }

        /// <summary>
        /// Exposes SelectedRowIndices to IRowControl callers, so setting it runs the same
        /// row-selection sync.
        /// </summary>
        IList<int> IRowControl.SelectedIndices
        {
            get { return SelectedRowIndices; }
            set { SelectedRowIndices = value; }
        }

        /// <summary>
        /// Exposes the template's TabularView to internal callers.
        /// </summary>
        internal TabularView TestTabularView { get { return TabularView; } }
    }
}
