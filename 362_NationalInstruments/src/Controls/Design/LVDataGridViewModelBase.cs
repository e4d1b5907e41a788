/*
 * Design-time view model that ties an LVDataGrid view to its grid model. When a view is created or
 * bound, it hooks listeners that push model property changes onto the grid and write drag resizes,
 * ItemsSource changes and run results back into the model. SetupNewView has to run first, because
 * it captures the grid's column collection and subscribes to the events that the other members
 * depend on. Row and row header resizes go through HandleInteractiveResizeOperation. It keeps one
 * interactive transaction open for the whole drag, and mouse up ends it through
 * CompleteTransaction. When column view models are added or removed, the change is mirrored into
 * the grid's column collection, and column widths are then adapted again to ColumnSizeMode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.DataValues;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using Col = NationalInstruments.Controls.SourceModel.LVDataGridColumnModel;
using Element = NationalInstruments.SourceModel.Element;

namespace NationalInstruments.Controls.Design
{
    /// <summary>
    /// The View Model for <see cref="LVDataGrid" />.
    /// </summary>
    public abstract class LVDataGridViewModelBase : TabularControlViewModel, IInteractiveTransactionOwner, IClusterable, NationalInstruments.PanelCommon.SourceModel.IPanelLabelOwnerViewModel
    {
        /// <summary>
        /// These names are compared with identifier.Name in SetProperty to send these three
        /// properties to grid-specific handling instead of the base class.
        /// </summary>
        private const string ColumnSeparatorLockedPropertyName = "ColumnSeparatorLocked";
        private const string TypePropertyName = "Type";
        private const string RowHeightsPropertyName = "RowHeights";

        /// <summary>
        /// A set of columns reference. Adding, removing, or rearranging columns in this list will automatically modify the current <see cref="DataGrid.Columns"/> collection accordingly.
        /// </summary>
        private NotifyingCollection<DataGridColumn> _columnsBackingCollection;

        /// <summary>
        /// A listener for watching the <see cref="DataGrid.ItemsSourceProperty"/>, and watch for changes
        /// occuring at runtime.
        /// </summary>
        private DependencyPropertyListener _itemsSourceListener;

        /// <summary>
        /// A listener for watching the <see cref="DataGrid.RowHeaderWidthProperty"/>, and watch for changes
        /// occuring at runtime.
        /// </summary>
        private DependencyPropertyListener _rowHeaderWidthListener;

        /// <summary>
        /// The aggregated transaction for interactive resizing.
        /// </summary>
        private ICompletedTransaction _resizeTransaction;

        /// <summary>
        /// A flag we use to indicate if we're handling an interactive resize operation.
        /// </summary>
        private bool _inInteractiveResizeOperation;

        /// <summary>
        /// Gets the index of the currently selected column.  Returns -1 if none selected.
        /// </summary>
        protected int SelectedColumnIndex { get; set; } = -1;

        /// <summary>
        /// Initializes a new instance of the <see cref="LVDataGridViewModelBase"/> class.
        /// </summary>
        /// <param name="model">The model.</param>
        protected LVDataGridViewModelBase(LVDataGridModelBase model)
            : base(model)
        {
        }

        /// <inheritdoc/>
        public override object CreateView()
        {
            var newGrid = new LVDataGrid();
            SetupNewView(newGrid);
            return newGrid;
        }

        /// <inheritdoc/>
        public override void BindToView(PlatformVisual view)
        {
            base.BindToView(view);
            if (view.AsFrameworkElement is LVDataGrid positionableControl)
                SetupNewView(positionableControl);
        }

        /// <summary>
        /// Get the new/existing view ready for binding.
        /// </summary>
        /// <param name="dataGrid">The data grid.</param>
        protected virtual void SetupNewView(LVDataGrid dataGrid)
        {
            // Holds the grid's live Columns collection. ColumnAdded, ColumnRemoved, UpdateColumns
            // and GetColumnModelActualWidth all work on this reference, so changes made through it
            // appear directly in the grid.
            _columnsBackingCollection = dataGrid.Columns;

            // Pushes ItemsSource values set on the grid back into the model; see
            // ItemsSourceListenerOnChanged for when this is skipped.
            _itemsSourceListener = new DependencyPropertyListener(dataGrid, DataGrid.ItemsSourceProperty);
            _itemsSourceListener.Changed += ItemsSourceListenerOnChanged;

            // Row height and row header width changes both go to HandleInteractiveResizeOperation,
            // which records them only during a mouse drag.
            dataGrid.RowHeightChanged += DataGridOnRowHeightChanged;
            _rowHeaderWidthListener = new DependencyPropertyListener(dataGrid, DataGrid.RowHeaderWidthProperty);
            _rowHeaderWidthListener.Changed += DataGridOnRowHeaderWidthChanged;
            // Mouse up ends any pending resize transaction. Mouse down runs first, in the preview
            // phase, so the column selection is up to date before the grid handles the press.
            dataGrid.PreviewMouseLeftButtonUp += DataGridOnMouseLeftButtonUp;
            dataGrid.PreviewMouseLeftButtonDown += DataGridOnPreviewMouseDown;

            // Quick open view will not support allow add and AutoGenerateColumns
            dataGrid.AutoGenerateColumns = false;

            // Set selection to be compatible with legacy selection behavior.
            dataGrid.SelectionMode = DataGridSelectionMode.Single;
            dataGrid.SelectionUnit = DataGridSelectionUnit.Cell;

            // Keeps the grid's scale factor in step with the document editor's zoom, so grid
            // geometry matches the zoomed canvas.
            dataGrid.SetBinding(VirtualizedGrid.ScaleFactorProperty, 
                new System.Windows.Data.Binding(nameof(DocumentEditor.WindowZoom))
                {
                    Source = DocumentEditor
                });

            // Setup Context menu stuff
            LVDataGridContextMenuManager.SetAttachContextMenu(dataGrid, true);
            // The check is passed as a lambda, so it is evaluated each time a context menu is
            // about to open rather than once here.
            LVDataGridContextMenuManager.SetCanShowContextMenu(dataGrid, () => PanelContextMenuHelper.CanShowContextMenu(this));
        }

        /// <inheritdoc/>
        protected override ResourceUri ForegroundUri => new ResourceUri(typeof(LVDataGridViewModelBase), "Resources/FrontPanel/NeutralDataGrid");

        /// <summary>
        /// Gets the selected column model.
        /// </summary>
        /// <value>The selected column.</value>
        public Col SelectedColumn => LVDataGridModelBase.Columns.FirstOrDefault(x => x.Index == SelectedColumnIndex);

        /// <summary>
        /// Gets the selected column view model.
        /// </summary>
        /// <value>The selected column view model.</value>
        internal LVDataGridColumnViewModel SelectedColumnViewModel => (LVDataGridColumnViewModel)EditControl.TryGetViewModelForModel(SelectedColumn);

        /// <summary>
        /// Maps a press inside the grid to a column index under the pointer. If the index differs
        /// from the current one, this control is selected in the selection tool, the cell at row 0
        /// of that column is selected, and command content is refreshed synchronously so the pane
        /// shows column-specific content. For example, with no column selected (-1), a click in
        /// column 2 sets SelectedColumnIndex to 2 and selects cell (0, 2).
        /// </summary>
        private void DataGridOnPreviewMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs mouseButtonEventArgs)
        {
            var dataGrid = LVDataGridProxiedElement;
            var uiElement = mouseButtonEventArgs.OriginalSource as System.Windows.UIElement;

            // Ignores presses whose source is not a UIElement inside this grid, such as presses on
            // adorners or other controls.
            if (uiElement == null || !uiElement.IsDescendantOf(dataGrid))
                return;

            var column = dataGrid.GetTableIndex(mouseButtonEventArgs.GetPosition(dataGrid)).ColumnIndex;
            if (column != SelectedColumnIndex)
            {
                SelectedColumnIndex = column;

                var editSite = DocumentEditSite.GetEditSite(dataGrid);
                var selectionTool = SelectionToolViewModel.GetSelectionTool(this);
                selectionTool.SelectItem(Model, false);
                var gridIndex = new TableIndex(0, SelectedColumnIndex);
                dataGrid.Select(gridIndex, gridIndex);
                editSite.RefreshCommandContent(RefreshCommandOption.Synchronous);
            }
            else
            {
                // A click on the same column changes nothing, so no selection or command refresh
                // is needed.
                SelectedColumnIndex = column;
            }
        }

        /// <inheritdoc />
        public override void Deselect(bool wasHardSelected, bool deselectSoftSelectionOnly)
        {
            base.Deselect(wasHardSelected, deselectSoftSelectionOnly);

            // A full deselect resets the column to -1 and clears the grid selection, so
            // SelectedColumn becomes null and CreateCommandContent shows grid-level commands
            // again. A soft-only deselect keeps the column selection.
            if (!deselectSoftSelectionOnly)
            {
                SelectedColumnIndex = -1;
                LVDataGridProxiedElement?.ClearSelection();
            }
        }

        private void DataGridOnMouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs mouseButtonEventArgs)
        {
            // Commits (does not cancel) any transaction opened during a drag, such as the
            // interactive resize transaction.
            if (TransactionManager.IsTransacting)
                CompleteTransaction(cancel: false);
        }

        /// <summary>
        /// Records a grid-driven resize inside one interactive transaction for each drag. The guard
        /// lets it act only while the grid is loaded, the left button is held and the mouse is
        /// captured. Changes outside a drag, such as values that SetProperty pushes onto the grid,
        /// therefore create no transaction here.
        /// </summary>
        private void HandleInteractiveResizeOperation(string description, Action action)
        {
            var dataGrid = LVDataGridProxiedElement;
            if (dataGrid == null || !dataGrid.IsLoaded ||
                System.Windows.Input.Mouse.LeftButton != System.Windows.Input.MouseButtonState.Pressed ||
                System.Windows.Input.Mouse.Captured == null)
                return;

            var tm = TransactionManager;

            // Opens the interactive transaction only when none is active and no atomic action or
            // notification is running. It then sets the flag that makes SetProperty stop writing
            // RowHeights back to the grid during the drag.
            if (!tm.IsTransacting && !tm.InAtomicActionOrNotification)
            {
                tm.BeginInteractiveTransaction(description, this);
                _inInteractiveResizeOperation = true;
            }

            // If a different owner holds the interactive transaction, the change is not written to
            // the model here.
            if (tm.InteractiveTransactionOwner == this)
            {
                using (tm.BeginAtomicAction()) // Avoids wasting computation and preventing race conditions
                {
                    // Attempt to un-do the previous operation
                    if (_resizeTransaction != null && _resizeTransaction.CanRevertCommittedNestedTransaction)
                        _resizeTransaction.RevertCommittedNestedTransaction();

                    // Execute the intended operation
                    using (var transaction = tm.BeginTransaction($"{description} - nested", TransactionPurpose.Ephemeral))
                    {
                        // Each nested commit is stored so the next change in the same drag can
                        // revert it first. The open transaction therefore holds only the latest
                        // value: a drag from 20 to 25 to 30 pixels leaves a single change to 30.
                        action();
                        _resizeTransaction = transaction.Commit();
                    }
                }
            }
        }

        private void DataGridOnRowHeaderWidthChanged(object sender, EventArgs eventArgs)
        {
            var dataGrid = LVDataGridProxiedElement;
            // The grid's value is read inside the lambda, so the model gets the width current when
            // the action runs.
            HandleInteractiveResizeOperation(
                "Row Header Width Changed",
                () => LVDataGridModelBase.RowHeaderWidth = dataGrid.RowHeaderWidth);
        }

        private void DataGridOnRowHeightChanged(object sender, EventArgs eventArgs)
        {
            var dataGrid = LVDataGridProxiedElement;
            HandleInteractiveResizeOperation(
                "Row Height Changed"
                , () =>
                {
                    // RowHeightExceptions holds only rows whose height was set individually. It is
                    // turned into the model's RowHeights string, and SetProperty reverses that
                    // conversion.
                    var exceptions = dataGrid.RowHeightExceptions;
                    var converter = new IndexedDictionaryConverter<CellLength>();
                    LVDataGridModelBase.RowHeights = converter.ConvertToString(exceptions);
                });
        }

        /// <summary>
        /// Set the ItemsSource for the DataGrid when it is changed.
        /// </summary>
        /// <param name="sender">Original Sender</param>
        /// <param name="args">The args for the Dependency Property Changed</param>
        private void ItemsSourceListenerOnChanged(object sender, DependencyPropertyListenerChangedEventArgs args)
        {
            // It is very important to prevent updating in the case that an IList is not present
            // since it updating would updating the ItemsSource to null, wiping out
            // whatever was in the Cluster Array.
            if ((args.NewValue as IList<ICluster>) is IList<ICluster> newValue && 
                LVDataGridModelBase is LVDataGridModelBase dataGridModelBase && 
                !Equals(newValue, dataGridModelBase.ItemsSource))
            {
                // Not transacting: the value is set in its own NonUser transaction. Already
                // transacting: the value joins the open transaction. Any other state leaves the
                // model ItemsSource unchanged.
                var tm = dataGridModelBase.TransactionManager;
                switch (tm.ShouldBeginTransaction())
                {
                    case BeginTransactionState.NonTransacting:
                        using (var transaction = tm.BeginTransaction("Update value", TransactionPurpose.NonUser))
                        {
                            dataGridModelBase.ItemsSource = newValue;
                            transaction.Commit();
                        }
                        break;
                    case BeginTransactionState.Transacting:
                        dataGridModelBase.ItemsSource = newValue;
                        break;
                }
            }
        }

        /// <summary>
        /// Typed access to the model given to the constructor, used throughout for grid-specific
        /// properties.
        /// </summary>
        private LVDataGridModelBase LVDataGridModelBase => (LVDataGridModelBase)Model;
        
        /// <summary>
        /// Gets the LVDataGrid proxied element.
        /// </summary>
        protected internal LVDataGrid LVDataGridProxiedElement
            => ProxiedElement as LVDataGrid;

        /// <inheritdoc />
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            var panel = LVDataGridProxiedElement;
            // With no grid view, every property, including the three named ones, goes to the base
            // class.
            if (panel == null)
                base.SetProperty(identifier, value);
            else
            {
                switch (identifier.Name)
                {
                    case ColumnSeparatorLockedPropertyName:
                        // A locked column separator turns off user column resizing; the value is
                        // expected to be a bool.
                        panel.CanUserResizeColumns = !((bool)value);
                        break;
                    case TypePropertyName:
                        // During a user modification, the view refresh waits for
                        // UserModificationComplete. NeedUserModificationComplete is still
                        // requested, so the refresh runs once the modification ends.
                        if (!InUserModification)
                            UpdateView();
                        NeedUserModificationComplete();
                        break;
                    case RowHeightsPropertyName:
                        // Skipped during a drag, because the model change made by
                        // DataGridOnRowHeightChanged would otherwise be written straight back onto
                        // the grid. A null conversion result is replaced with an empty dictionary,
                        // so the grid has no row-specific heights.
                        if (!_inInteractiveResizeOperation)
                        {
                            var converter = new IndexedDictionaryConverter<CellLength>();
                            panel.RowHeightExceptions =
                                (Dictionary<int, CellLength>)converter.ConvertFromString((string)value) ??
                                new Dictionary<int, CellLength>();
                        }
                        break;
                    default:
                        base.SetProperty(identifier, value);
                        break;
                }
            }

        }

        /// <summary>
        /// Function called when user modification is complete.
        /// </summary>
        protected override void UserModificationComplete()
        {
            // Runs the view refresh that SetProperty deferred for Type changes made during a user
            // modification.
            base.UserModificationComplete();
            UpdateView();
        }

        private void UpdateView()
        {
            var panel = LVDataGridProxiedElement;
            if (panel != null)
            {
                // Copies the model's default row value to the grid, then puts the columns back in
                // index order.
                panel.DefaultRowValue = (IndexingCluster)LVDataGridModelBase.DefaultRowValue;
                UpdateColumns();
            }
        }

        /// <inheritdoc />
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            // While a column is selected, no grid-level commands are added here; the column's
            // content comes through QueryService and the column view model.
            if (SelectedColumn == null)
            {
                base.CreateCommandContent(context);
                using (context.AddConfigurationPaneContent())
                {
                    using (context.AddGroup(ConfigurationPaneCommands.LayoutGroupCommand))
                    {
                        // Column editing is offered only when exactly one item is selected, since
                        // the editor targets a single grid.
                        if (context.Selection.HasExactly(1))
                        {
                            context.Add(DataGridCommands.EditDataGridColumnsCommand,
                                        DataGridColumnsEditorVisualFactory.ForConfigurationPane);
                        }

                        // Column width commands are added without the single-selection check, so
                        // they also appear when more than one item is selected.
                        DataGridCommands.AddDataGridColumnWidthCommands(context);
                    }

                    // The adapt-to-source group appears only if every selected item passes
                    // ShouldAdaptToDiagramTypeBeVisible.
                    if (context.Selection.All(AdaptToTypeCommandsHelper.ShouldAdaptToDiagramTypeBeVisible))
                    {
                        using (context.AddGroup(ConfigurationPaneCommands.AdaptToSourceGroupCommand))
                            context.Add(AdaptToTypeCommands.AdaptToTypeCommand);
                    }

                    // Subclasses add their own commands here, inside the same configuration pane
                    // content scope.
                    CreateAdditionalConfigurationPaneCommandContent(context);
                }
            }
        }

        /// <summary>
        /// Add additional actions to configuration panel.
        /// </summary>
        public abstract void CreateAdditionalConfigurationPaneCommandContent(ICommandPresentationContext context);

        /// <inheritdoc />
        public override QueryResult<T> QueryService<T>()
        {
            // For IDataTypeGalleryEditor, a numeric column gallery editor for this grid is added
            // only when the base class offers none. For any other request, or when the base
            // already answers, the selected column view model's services are appended, so column
            // editors appear while a column is selected.
            var result = base.QueryService<T>();

            // Datagrid will support dialog edit mode. If currently selected column is numeric column, the configuration
            // pane will display IDataTypeGalleryEditor service instead of LVDataGridColumnViewModel.
            if (typeof(T) == typeof(IDataTypeGalleryEditor) && !result.Any())
                result = result.AppendedWith(new QueryResult<T>((new NumericColumnDataTypeGalleryEditor(this) as T)));
            else if (SelectedColumnViewModel != null)
                result = result.AppendedWith(SelectedColumnViewModel.QueryService<T>());

            return result;
        }

        /// <inheritdoc />
        public override IEnumerable<Type> SkinTypes
        {
            get
            {
                // Yields the grid's own skin types first, then those of each column element's view
                // model. Column view models are created on demand if they do not exist yet.
                foreach (var skinType in base.SkinTypes)
                    yield return skinType;

                foreach (var skinType in Model.Components.OfType<Col>()
                                                          .Select(column => FindOrCreateChildViewModel(column.ColumnElement))
                                                          .OfType<VisualViewModel>()
                                                          .SelectMany(vm => vm.SkinTypes))
                {
                    yield return skinType;
                }
            }
        }

        /// <inheritdoc />
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // Ignore all changes to column IsReadOnly.
            if ((!ReferenceEquals(modelElement, LVDataGridModelBase)) &&
                string.Equals(propertyName, nameof(LVDataGridColumnModel.IsReadOnly)))
                return;
            
            // Column IsReadOnly changes never reach the base handler. The same property changing
            // on the grid model itself still passes through.
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

            // Only the committed change runs the width adaptation, so it runs only for the
            // original change and is not applied again on undo, redo or document load.
            if (transactionItem.State != TransactionState.Committed)
                return;

            // ColumnSizeMode changes convert all column widths to the new mode.
            // "ControlIndicatorChange" refreshes command content synchronously, so the pane
            // reflects the change.
            switch (propertyName)
            {
                case nameof(LVDataGridModelBase.ColumnSizeMode):
                    TransactionManager.TransactViewControlsSizeBehavior("Adapt to Column Width model", () => AdaptToColumnWidthMode(LVDataGridModelBase.ColumnSizeMode));
                    break;
                case "ControlIndicatorChange":
                    EditSite.RefreshCommandContent(RefreshCommandOption.Synchronous);
                    break;
            }
        }

        /// <inheritdoc />
        public override void AddComponent(IUIViewModel componentViewModel)
        {
            // The component is registered with the base class before the column is wired into the
            // grid and widths are adapted.
            base.AddComponent(componentViewModel);
            if (componentViewModel is LVDataGridColumnViewModel viewModel)
            {
                ColumnAdded(viewModel);
                // Widths are adapted after the new column is added to the grid, so its rendered
                // width counts toward the result.
                TransactionManager.TransactViewControlsSizeBehavior("Adapt to Column Width mode", () => AdaptToColumnWidthMode(LVDataGridModelBase.ColumnSizeMode));
            }
        }

        /// <summary>
        /// Rewrites every model column width for the size mode. SizeToCells keeps the first
        /// star-width column (or else the first column) as 1* so the control keeps its size, and
        /// fixes all others at their rendered pixel widths. SizeToControl turns each rendered width
        /// into a star weight, so rendered widths of 80 and 120 become 80* and 120*, keeping a 2:3
        /// ratio. Any other mode fixes each width in pixels.
        /// </summary>
        private void AdaptToColumnWidthMode(DataGridColumnSizeMode mode)
        {
            var columns = LVDataGridModelBase.Columns;

            switch (mode)
            {
                case DataGridColumnSizeMode.SizeToCells:
                    // Change column widths to pixels, keeping one column with a star width
                    // so that the control is not resized
                    Col autoModelColumn = null;
                    Col firstModelColumn = null;
                    foreach (var model in columns)
                    {
                        if (firstModelColumn == null)
                            firstModelColumn = model;

                        // Only the first star column found is kept; later star columns are
                        // converted to pixels like the rest.
                        if (model.Width.IsStar && autoModelColumn == null)
                        {
                            autoModelColumn = model;
                        }
                        else
                        {
                            var actualWidth = GetColumnModelActualWidth(model);
                            model.Width = new DataGridLength(actualWidth);
                        }
                    }

                    // With no star column, the first column becomes the flexible one. With no
                    // columns at all, nothing is changed.
                    autoModelColumn = autoModelColumn ?? firstModelColumn;
                    if (autoModelColumn != null)
                        autoModelColumn.Width = new DataGridLength(1, DataGridLengthUnitType.Star);
                    break;
                default:
                    var widthUnitType = mode == DataGridColumnSizeMode.SizeToControl ? 
                        DataGridLengthUnitType.Star : 
                        DataGridLengthUnitType.Pixel;
                    foreach (var model in columns)
                    {
                        var actualWidth = GetColumnModelActualWidth(model);
                        model.Width = new DataGridLength(actualWidth, widthUnitType);
                    }
                    break;
            }
        }

        /// <summary>
        /// Finds the grid column whose ItemValueIndex matches the model Index and returns its
        /// rendered width. Without a view column, it returns Width.Value from the model, which for
        /// a star width is the weight rather than a pixel count.
        /// </summary>
        private double GetColumnModelActualWidth(Col model)
        {
            // Get corresponding PlatformVisual for child model.
            if (_columnsBackingCollection?
                .Cast<LVDataGridColumn>()
                .FirstOrDefault(c => c.ItemValueIndex == model.Index) is LVDataGridColumn column)
            {
                // PlatformVisual get created, map back to child model reference and measure from corresponding platform visual
                return column.ActualWidth;
            }

            // PlatformVisual does not exist, fallback to model value and hope it has reasonable value
            return model.Width.Value;
        }

        /// <inheritdoc />
        public override void RemoveComponent(IUIViewModel componentViewModel)
        {
            // The component is removed from the base class first; the grid column is then removed
            // and widths adapted to what is left.
            base.RemoveComponent(componentViewModel);
            if (componentViewModel is LVDataGridColumnViewModel viewModel)
            {
                ColumnRemoved(viewModel);
                TransactionManager.TransactViewControlsSizeBehavior("Adapt to Column Width mode", () => AdaptToColumnWidthMode(LVDataGridModelBase.ColumnSizeMode));
            }
        }

        /// <summary>
        /// Stops observing the column model, removes its grid column, and moves every later column
        /// down one index to close the gap. For example, removing index 1 from columns 0, 1, 2, 3
        /// renumbers the old 2 and 3 to 1 and 2.
        /// </summary>
        private void ColumnRemoved(LVDataGridColumnViewModel componentViewModel)
        {
            NotificationManager.RemoveObserver((Element)componentViewModel.Model, this);

            if (_columnsBackingCollection != null)
            {
                int pivotIndex = ((Col)componentViewModel.Model).Index;
                _columnsBackingCollection.Remove((LVDataGridColumn)componentViewModel.ProxiedElement);
                foreach (var c in _columnsBackingCollection.Cast<LVDataGridColumn>().Where(c => c.ItemValueIndex >= pivotIndex))
                    c.ItemValueIndex--;
            }
        }

        private void ColumnAdded(LVDataGridColumnViewModel componentViewModel)
        {
            // The grid observes each column model; ColumnRemoved removes this observer.
            NotificationManager.AddObserver((Element)componentViewModel.Model, this);
            // The column view must exist before ProxiedElement can be read as the grid column
            // below.
            componentViewModel.EnsureViewCreated();

            var newColumn = componentViewModel.ProxiedElement as LVDataGridColumn;
            if (newColumn != null)
            {
                newColumn.Header = ((Col)componentViewModel.Model).Header;
                // ItemValueIndex links the grid column to its model; width lookup, ordering,
                // removal and run-result copying all match on it.
                newColumn.ItemValueIndex = ((Col)componentViewModel.Model).Index;
            }

            // Ensure that editing cells of the column is done by a dynamic data template.
            componentViewModel.RegenerateDataTemplate();

            _columnsBackingCollection?.Add(newColumn);

            var view = View;
            // Layout is forced here, before the width adaptation that AddComponent runs next reads
            // ActualWidth values.
            view.UpdateLayout();
        }

        private void UpdateColumns()
        {
            // Sorting by ItemValueIndex makes the displayed column order follow the model indices.
            // For example, columns at 2, 0, 1 are shown as 0, 1, 2.
            var columnsInOrder = _columnsBackingCollection.Cast<LVDataGridColumn>().OrderBy(c => c.ItemValueIndex).ToList();
            _columnsBackingCollection.ReplaceAll(columnsInOrder);
        }

        /// <inheritdoc />
        public override void OnRunFinished(PlatformVisual runtimeVisual)
        {
            base.OnRunFinished(runtimeVisual);

            if (runtimeVisual.AsFrameworkElement is LVDataGrid runtimeDataGrid)
            {
                // Row heights, column widths and sort directions changed by the user during the
                // run are copied back into the model, so they persist after the run.
                var converter = new IndexedDictionaryConverter<CellLength>();
                LVDataGridModelBase.RowHeights =
                    converter.ConvertToString(runtimeDataGrid.RowHeightExceptions);

                var columns = runtimeDataGrid.Columns.Cast<LVDataGridColumn>().OrderBy(c => c.ItemValueIndex);
                foreach (var column in LVDataGridModelBase.Columns)
                {
                    // Each model column is matched to the run-time column that has the same index.
                    var actualColumn = columns.First(c => c.ItemValueIndex == column.Index);

                    column.Width = actualColumn.Width;
                    column.SortDirection = actualColumn.SortDirection;
                }
            }
        }

        /// <inheritdoc />
        public void CompleteTransaction(bool cancel)
        {
            var tm = TransactionManager;
            if (tm != null)
            {
                // Ends the interactive transaction this grid owns. If one of this grid's own
                // columns owns it instead, the call is passed to that column, since the grid's
                // mouse-up handler also ends column transactions.
                if (tm.InteractiveTransactionOwner == this)
                {
                    tm.EndInteractiveTransaction(this, cancel);
                }
                else if (tm.InteractiveTransactionOwner is LVDataGridColumnViewModel columnViewModel)
                {
                    // Its possible that our data grid is calling CompleteTransaction for one of its children.
                    if (ReferenceEquals(((Element)columnViewModel.Model).Owner, LVDataGridModelBase))
                        columnViewModel.CompleteTransaction(cancel);
                }

                // Resize state is reset whoever owned the transaction, so the next drag starts a
                // fresh nested transaction chain and SetProperty applies RowHeights again.
                _resizeTransaction = null;
                _inInteractiveResizeOperation = false;
            }
        }

        /// <inheritdoc />
        public TransactionTransferPolicy NewTransactionStarting(IInteractiveTransactionOwner newTransaction)
        {
            // None is returned for every new interactive transaction.
            return TransactionTransferPolicy.None;
        }

        /// <inheritdoc />
        public bool IsClusterable => false;

        /// <inheritdoc />
        public void ConnectLabelToOwnerViewModel(System.Windows.UIElement label)
        {
            // The label is passed to the context menu manager only when a grid view exists.
            if (LVDataGridProxiedElement is LVDataGrid dataGrid)
            {
                LVDataGridContextMenuManager.SetLabel(dataGrid, label);
            }
        }

        /// <summary>
        /// Lets tests set the selected column directly, without a mouse press.
        /// </summary>
        internal void SetSelectedColumnForTest(int index)
        {
            SelectedColumnIndex = index;
        }
    }
}
