/*
 * Attaches to a WPF DataGrid and keeps it in step with a TableGroupViewModel in both directions:
 * columns, row selection, sort arrows and scroll offsets. Changes in the view model arrive as weak
 * events through ReceiveWeakEvent. From there they add, remove or move DataGridColumns and copy
 * selected row ranges into the grid's SelectedItems. Grid events for selection, mouse clicks,
 * keys, sorting, editing and copy, cut and paste become calls on the TableViewModel instead. The
 * flags _programaticSelection and _userSelection stop a selection change made in one direction
 * from echoing back in the other. ColumnMap ties each generated DataGridColumn to its
 * ColumnDescriptor, and sorting, edit checks and FocusedColumn all look columns up there.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;
using System.Windows.Media;
using System.Windows.Threading;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Core;
using DataFormats = System.Windows.DataFormats;
using DataObject = System.Windows.DataObject;

namespace NationalInstruments.Controls.Tables.View
{
    /// <summary>
    /// Provides the WPF managed data grid specific behaviors for the scalable configuration table.
    /// </summary>
    public class WpfDataGridBehavior : Behavior<DataGrid>, IBehavior, IWeakEventListener, IColumnWidthProvider
    {
        /// <summary>
        /// Name of the ScrollViewer in the grid's template that FindDataGridScrollViewer searches
        /// for; the first match is cached in _dataGridScrollViewer.
        /// </summary>
        private static readonly string DataGridScrollViewerName = "DG_ScrollViewer";

        /// <summary>
        /// True while the behavior itself writes to DataGrid.SelectedItems (view model to grid), so
        /// OnSelectedRowsChanged ignores the SelectionChanged events those writes raise instead of
        /// pushing them back to the view model.
        /// </summary>
        private bool _programaticSelection;
        /// <summary>
        /// True while grid selection is being pushed into the view model, so
        /// TableGroupViewModelSelectedRowRangesChanged ignores the range changes that SelectRow and
        /// DeselectRow raise in turn.
        /// </summary>
        private bool _userSelection;

        /// <summary>
        /// Found on the first scroll-offset change, then reused; OnDetaching clears it.
        /// </summary>
        private ScrollViewer _dataGridScrollViewer;

        /// <summary>
        /// DependencyProperty for TableGroupViewModel
        /// </summary>
        public static readonly DependencyProperty TableGroupViewModelProperty = DependencyProperty.Register("TableGroupViewModel", typeof(TableGroupViewModel), typeof(WpfDataGridBehavior), new PropertyMetadata(null, OnTableGroupViewModelChanged));

        /// <summary>
        /// Table-wide index of the row last acted on with Space, used as the anchor for
        /// Shift+Space. It starts at 0, so a first Shift+Space selects from row 0. Example: anchor
        /// 7 and Shift+Space on row 3 selects rows 3 to 7.
        /// </summary>
        private int _lastSpacedRow;

        /// <summary>
        /// The managed DataGrid
        /// </summary>
        public DataGrid DataGrid => AssociatedObject;

        /// <summary>
        /// The containing ScalableConfigurationTable
        /// </summary>
        private ScalableConfigurationTableBase ScalableConfigurationTable
            => VisualTreeWalker.FindAncestorOfType<ScalableConfigurationTableBase>(DataGrid);

        /// <summary>
        /// The TableGroupViewModel from the data context
        /// </summary>
        public TableGroupViewModel TableGroupViewModel
        {
            get { return (TableGroupViewModel)GetValue(TableGroupViewModelProperty); }
            // Setting this runs OnTableGroupViewModelChanged, which moves every weak listener from
            // the old view model to the new one.
            set { SetValue(TableGroupViewModelProperty, value); }
        }

        /// <summary>
        /// Read through TableGroupViewModel on every access, so it needs a non-null
        /// TableGroupViewModel.
        /// </summary>
        private TableViewModel TableViewModel => TableGroupViewModel.TableViewModel;

        /// <summary>
        /// The map between DataGridColumns and their columns descriptors.
        /// </summary>
        protected Dictionary<DataGridColumn, ColumnDescriptor> ColumnMap { get; }

        /// <summary>
        /// Enumerates in dictionary order, which is not necessarily the grid's display order.
        /// </summary>
        internal IEnumerable<DataGridColumn> DataGridColumns => ColumnMap.Keys;

        /// <summary>
        /// The current IDataColumn focused on in the grid
        /// </summary>
        public IDataColumn FocusedColumn => DataGrid.CurrentColumn != null ? ColumnMap[DataGrid.CurrentColumn].Column : null;

        /// <summary>
        /// The current row index focused on in the grid
        /// </summary>
        public int FocusedRowIndex
        {
            get
            {
                var row = DataGrid.CurrentItem as TableRowViewModel;
                // Gives -1 when there is no current item or it is not a TableRowViewModel;
                // otherwise the row's GetGlobalIndex result, which the copy, cut and paste
                // handlers pass to the view model.
                return row == null ? -1 : row.GetGlobalIndex();
            }
        }

        /// <summary>
        /// Stores when the mouse was last clicked
        /// </summary>
        public DateTime LastClickTime { get; set; }

        /// <summary>
        /// True when last mouse event was a double click
        /// </summary>
        public bool WasDoubleClick { get; set; }

        /// <summary>
        /// Default constructor for WpfDataGridBehavior
        /// </summary>
        public WpfDataGridBehavior()
        {
            // Starts empty; GenerateDataGridColumn adds entries and the visible-columns handler
            // removes them.
            ColumnMap = new Dictionary<DataGridColumn, ColumnDescriptor>();
        }

        /// <summary>
        /// Receive events
        /// </summary>
        /// <param name="managerType"></param>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // Collection events are told apart by which of the current view model's two
            // collections raised them. Property events count only when they come from the current
            // TableGroupViewModel, so events still arriving from a replaced view model are
            // ignored. The method returns true for every event it receives.
            if (managerType == typeof(CollectionChangedEventManager))
            {
                if (Equals(sender, TableGroupViewModel.VisibleColumns))
                {
                    TableGroupViewModel_OnVisibleColumnsChanged(sender, (NotifyCollectionChangedEventArgs)e);
                }
                else if (Equals(sender, TableGroupViewModel.SelectedRowRangesCollection))
                {
                    TableGroupViewModel_OnSelectedRowRangesChanged(sender, (NotifyCollectionChangedEventArgs)e);
                }
            }
            else if (managerType == typeof(PropertyChangedEventManager)
                    && Equals(sender, TableGroupViewModel))
            {
                TableGroupViewModel_OnPropertyChanged(sender, (PropertyChangedEventArgs)e);
            }

            return true;
        }

        /// <summary>
        /// Hooks event handlers to the grid.
        /// </summary>
        protected override void OnAttached()
        {
            base.OnAttached();
            // Both scroll bars are hidden; the scroll position is set from the view model's
            // ScrolledVerticalOffset and ScrolledHorizontalOffset in
            // TableGroupViewModel_OnPropertyChanged.
            DataGrid.VerticalScrollBarVisibility = ScrollBarVisibility.Hidden;
            DataGrid.HorizontalScrollBarVisibility = ScrollBarVisibility.Hidden;
            EnsureMatchingHighlightColors();

            // Every grid event is hooked through WeakEventManager, so the grid's handler lists
            // keep no strong reference to the behavior. OnDetaching removes each one again, and
            // Loaded removes itself when it fires.
            WeakEventManager<DataGrid, DataGridAutoGeneratingColumnEventArgs>
                .AddHandler(DataGrid, "AutoGeneratingColumn", DataGrid_OnAutoGeneratingColumn);

            WeakEventManager<DataGrid, EventArgs>
                .AddHandler(DataGrid, "AutoGeneratedColumns", DataGrid_OnAutoGeneratedColumns);

            WeakEventManager<DataGrid, SelectionChangedEventArgs>
                .AddHandler(DataGrid, "SelectionChanged", DataGrid_OnSelectionChanged);

            WeakEventManager<DataGrid, DataGridBeginningEditEventArgs>
                .AddHandler(DataGrid, "BeginningEdit", DataGrid_OnBeginningEdit);

            WeakEventManager<DataGrid, DataGridSortingEventArgs>
                .AddHandler(DataGrid, "Sorting", DataGrid_OnSorting);

            WeakEventManager<DataGrid, MouseButtonEventArgs>
                .AddHandler(DataGrid, "PreviewMouseDoubleClick", DataGrid_OnPreviewMouseDoubleClick);

            WeakEventManager<DataGrid, MouseButtonEventArgs>
                .AddHandler(DataGrid, "PreviewMouseLeftButtonDown", DataGrid_OnPreviewMouseLeftButtonDown);

            WeakEventManager<DataGrid, KeyEventArgs>
                .AddHandler(DataGrid, "PreviewKeyDown", DataGrid_OnPreviewKeyDown);

            //Currently the loaded event needs to be handled since a WPF managed datagrid does not generate a ScrollContentPresenter until
            //after it has been loaded into the visual tree. This event is unregistered as soon as it is triggered (ie, only called once)
            WeakEventManager<DataGrid, RoutedEventArgs>
                .AddHandler(DataGrid, "Loaded", DataGrid_OnLoaded);

            WeakEventManager<DataGrid, EventArgs>
                .AddHandler(DataGrid, "CurrentCellChanged", DataGrid_OnCurrentCellChanged);

            #region Copy Paste

            // Ctrl+C, Ctrl+X and Ctrl+V are bound as routed commands on the grid. Both the
            // CanExecute and the Executed handlers delegate to the TableViewModel, and the
            // Executed ones pass the focused column and row.
            DataGrid.GetInputBindings().Add(new InputBinding(ApplicationCommands.Copy, new ShellKeyGesture((Key.C), PlatformModifierKeys.Control)));
            DataGrid.GetCommandBindings().Add(new CommandBinding(ApplicationCommands.Copy, DataGrid_HandleCopy, DataGrid_CanCopy));

            DataGrid.GetInputBindings().Add(new InputBinding(ApplicationCommands.Cut, new ShellKeyGesture((Key.X), PlatformModifierKeys.Control)));
            DataGrid.GetCommandBindings().Add(new CommandBinding(ApplicationCommands.Cut, DataGrid_HandleCut, DataGrid_CanCut));

            DataGrid.GetInputBindings().Add(new InputBinding(ApplicationCommands.Paste, new ShellKeyGesture((Key.V), PlatformModifierKeys.Control)));
            DataGrid.GetCommandBindings().Add(new CommandBinding(ApplicationCommands.Paste, DataGrid_HandlePaste, DataGrid_CanPaste));

            #endregion

            // Brings the view model's current selection into view as soon as the grid is attached;
            // this reads TableGroupViewModel.SelectedRowRanges, so it assumes the view model is
            // already set when attaching.
            BehaviorHelpers.ScrollToRows(DataGrid, TableGroupViewModel, TableGroupViewModel.SelectedRowRanges, false);
        }

        /// <summary>
        /// Unhooks event handlers.
        /// </summary>
        protected override void OnDetaching()
        {
            // AssociatedObject is still set while OnDetaching runs, so DataGrid below still refers
            // to the attached grid.
            base.OnDetaching();

            WeakEventManager<DataGrid, DataGridAutoGeneratingColumnEventArgs>
                .RemoveHandler(DataGrid, "AutoGeneratingColumn", DataGrid_OnAutoGeneratingColumn);

            WeakEventManager<DataGrid, EventArgs>
                .RemoveHandler(DataGrid, "AutoGeneratedColumns", DataGrid_OnAutoGeneratedColumns);

            WeakEventManager<DataGrid, SelectionChangedEventArgs>
                .RemoveHandler(DataGrid, "SelectionChanged", DataGrid_OnSelectionChanged);

            WeakEventManager<DataGrid, DataGridBeginningEditEventArgs>
                .RemoveHandler(DataGrid, "BeginningEdit", DataGrid_OnBeginningEdit);

            WeakEventManager<DataGrid, DataGridSortingEventArgs>
                .RemoveHandler(DataGrid, "Sorting", DataGrid_OnSorting);

            WeakEventManager<DataGrid, MouseButtonEventArgs>
                .RemoveHandler(DataGrid, "PreviewMouseDoubleClick", DataGrid_OnPreviewMouseDoubleClick);

            WeakEventManager<DataGrid, MouseButtonEventArgs>
                .RemoveHandler(DataGrid, "PreviewMouseLeftButtonDown", DataGrid_OnPreviewMouseLeftButtonDown);

            WeakEventManager<DataGrid, KeyEventArgs>
                .RemoveHandler(DataGrid, "PreviewKeyDown", DataGrid_OnPreviewKeyDown);

            WeakEventManager<DataGrid, EventArgs>
                .RemoveHandler(DataGrid, "CurrentCellChanged", DataGrid_OnCurrentCellChanged);

            // DataGrid_OnLoaded hooked RequestBringIntoView on the first ScrollContentPresenter
            // under the grid; the same lookup finds it again to unhook it, and nothing is done
            // when none exists.
            var presenter = VisualTreeWalker.FindVisualChild<ScrollContentPresenter>(DataGrid);

            if (presenter != null)
            {
                WeakEventManager<ScrollContentPresenter, RequestBringIntoViewEventArgs>
                    .RemoveHandler(presenter, "RequestBringIntoView", ScrollContentPresenter_OnRequestBringIntoView);
            }
            // With the cache cleared, the next scroll after a re-attach searches the current
            // template for the ScrollViewer again.
            _dataGridScrollViewer = null;
        }

        /// <summary>
        /// Override to provide your own implementation of a column generator
        /// </summary>
        /// <param name="columnDescriptor">The descriptor for the column</param>
        /// <param name="currentColumn">The current column information, accessible through your binding.Path.PathParameters</param>
        /// <returns>An automatically generated column for the given descriptor</returns>
        protected virtual DataGridColumn GenerateDataGridColumn(ColumnDescriptor columnDescriptor, DataGridColumn currentColumn)
        {
            var dataGridTemplateColumn = currentColumn;
            // A bool property, or a column WPF made as a check box column, gets a template column
            // whose CellTemplateSelector picks the check box template per cell, in place of the
            // stock DataGridCheckBoxColumn.
            if (currentColumn is DataGridCheckBoxColumn ||
                columnDescriptor.PropertyType == typeof(bool))
            {
                var templateColumn = new DataGridTemplateColumn();
                var checkBoxTemplateSelector = new CheckBoxTemplateSelector(columnDescriptor.Column);
                templateColumn.CellTemplateSelector = checkBoxTemplateSelector;

                // The CheckBoxTemplateSelector properties change depending on the cell being generated.  Since binding sort
                // on the DataGrid for the template column respects the CellTemplate, we cannot be guaranteed the sort binding
                // will respect the correct CheckBoxTemplateSelector.
                templateColumn.SortMemberPath = columnDescriptor.Column.GetBindableName();

                dataGridTemplateColumn = templateColumn;
            }

            // Runs after the bool check, so a tree column always ends up as the read-only
            // TreeItemTemplate column, even if its property type is bool.
            if (columnDescriptor.Column is TreeColumn)
            {
                var templateColumn = new DataGridTemplateColumn();
                // The template is looked up in the grid's own Resources; a missing key or a
                // resource that is not a DataTemplate leaves CellTemplate null.
                templateColumn.CellTemplate = DataGrid.Resources["TreeItemTemplate"] as DataTemplate;
                templateColumn.IsReadOnly = true;
                templateColumn.SortMemberPath = columnDescriptor.Column.GetBindableName();
                dataGridTemplateColumn = templateColumn;
            }
            else if (dataGridTemplateColumn == null)
            {
                var binding = new System.Windows.Data.Binding(columnDescriptor.Column.GetBindableName());
                dataGridTemplateColumn = new DataGridTextColumn
                {
                    Binding = binding
                };
            }

            // MinWidth is the width BehaviorHelpers computes for the header text, so the user
            // cannot drag a column narrower than its header.
            dataGridTemplateColumn.Header = columnDescriptor.Column.DisplayName;
            dataGridTemplateColumn.MinWidth = BehaviorHelpers.WpfDesiredColumnWidth(
                columnDescriptor.Column.DisplayName, DataGrid);

            // The indexer overwrites an existing entry instead of throwing. Registering here is
            // what lets sorting, edit checks, FocusedColumn and GetDataGridColumn find the
            // descriptor, and SetColumnDescriptor also attaches it to the column itself.
            ColumnMap[dataGridTemplateColumn] = columnDescriptor;
            dataGridTemplateColumn.SetColumnDescriptor(columnDescriptor);
            return dataGridTemplateColumn;
        }

        private static void OnTableGroupViewModelChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            // Static property-changed callback; the dependency object is always the behavior that
            // owns the property.
            var behavior = (WpfDataGridBehavior)dependencyObject;
            var viewModel = (TableGroupViewModel)e.NewValue;
            var oldValue = (TableGroupViewModel)e.OldValue;
            // Unsubscribes from the old view model first, so a replaced view model stops driving
            // this grid. Property listeners are registered per property name, so only those four
            // names reach ReceiveWeakEvent.
            if (oldValue != null)
            {
                CollectionChangedEventManager.RemoveListener(oldValue.VisibleColumns, behavior);
                CollectionChangedEventManager.RemoveListener(oldValue.SelectedRowRangesCollection, behavior);
                PropertyChangedEventManager.RemoveListener(oldValue, behavior, "ScrolledVerticalOffset");
                PropertyChangedEventManager.RemoveListener(oldValue, behavior, "ScrolledHorizontalOffset");
                PropertyChangedEventManager.RemoveListener(oldValue, behavior, "VisibleRowIndices");
                PropertyChangedEventManager.RemoveListener(oldValue, behavior, "IsExpanded");
                WeakEventManager<TableGroupViewModel, EventArgs>.RemoveHandler(oldValue, "SortDirectionChanged", behavior.TableGroupViewModel_OnSortDirectionChanged);
            }

            if (viewModel != null)
            {
                CollectionChangedEventManager.AddListener(viewModel.VisibleColumns, behavior);
                CollectionChangedEventManager.AddListener(viewModel.SelectedRowRangesCollection, behavior);
                PropertyChangedEventManager.AddListener(viewModel, behavior, "ScrolledVerticalOffset");
                PropertyChangedEventManager.AddListener(viewModel, behavior, "ScrolledHorizontalOffset");
                PropertyChangedEventManager.AddListener(viewModel, behavior, "VisibleRowIndices");
                PropertyChangedEventManager.AddListener(viewModel, behavior, "IsExpanded");
                WeakEventManager<TableGroupViewModel, EventArgs>.AddHandler(viewModel, "SortDirectionChanged", behavior.TableGroupViewModel_OnSortDirectionChanged);

                // Makes the view model ask this behavior, through GetColumnWidth, for the rendered
                // widths of the grid's columns.
                viewModel.ColumnWidthProvider = behavior;
                
            }
        }

        /// <summary>
        /// Adds entries to the given resource dictionary with the values of the Highlight colors so that resource binding to these highlight
        /// colors may be done automatically. Additionally, this ensures that there is an entry for Highlight as well as HighlightText in the
        /// SystemColors class. This allows the RowColor setting to control the BACKGROUND color of the selected row regardless of what the
        /// Windows System Highlight color is set to. The only side-effect is that column text color will be the same for either selected
        /// or not-selected column cells.
        /// </summary>
        private void EnsureMatchingHighlightColors()
        {
            // Entries are added only when missing, so brushes already placed in the grid's
            // resources are kept. The default highlight text brush is opaque white.
            if (!DataGrid.Resources.Contains(SystemColors.HighlightBrushKey))
            {
                DataGrid.Resources.Add(SystemColors.HighlightBrushKey, SystemColors.HighlightBrush);
            }

            if (!DataGrid.Resources.Contains(SystemColors.HighlightTextBrushKey))
            {
                DataGrid.Resources.Add(SystemColors.HighlightTextBrushKey, new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0xFF, 0xFF)));
            }

            //We set these resource values so that the DataGrid highlight colors will be the same wether it has focus
            //or not. Copied to Inactive Selection colors [really really sneaky], DataGrids use InactiveSelectionHighlightBrush for fully hiding selection colors
            DataGrid.Resources[SystemColors.InactiveSelectionHighlightBrushKey] = DataGrid.Resources[SystemColors.HighlightBrushKey];
            // Both copies read entries guaranteed to exist by the two checks above.
            DataGrid.Resources[SystemColors.InactiveSelectionHighlightTextBrushKey] = DataGrid.Resources[SystemColors.HighlightTextBrushKey];
        }

        /// <summary>
        /// Clears the sort arrow on every mapped column before UpdateColumnSortDirections applies
        /// the current sorts again; without it, a column that is no longer sorted would keep its
        /// arrow.
        /// </summary>
        private void ResetColumnSortDirections()
        {
            ColumnMap.ForEach((kvp) => kvp.Key.SortDirection = null);
        }

        private void UpdateColumnSortDirections()
        {
            // Applies each sort of this group to the grid column that shows its data column; sorts
            // on columns that have no grid column here are skipped.
            foreach (var sortDescription in TableGroupViewModel.GetSortDescriptionsForGroup())
            {
                var column = GetDataGridColumn(sortDescription.Column);
                if (column != null)
                {
                    column.SortDirection = sortDescription.Direction;
                }
            }

            // Extra case: when the table's first sort is on a PathColumn, its direction is also
            // shown on the grid's first column, but only if that column maps to a
            // TreeColumnDescriptor. Example: an ascending path sort puts an ascending arrow on the
            // tree column.
            var firstGridSort = TableGroupViewModel.TableViewModel.SortDescriptions.FirstOrDefault();
            if (firstGridSort != null && firstGridSort.Column is PathColumn)
            {
                var firstColumn = DataGrid.Columns.FirstOrDefault();
                ColumnDescriptor columnDescriptor;
                if (firstColumn != null && ColumnMap.TryGetValue(firstColumn, out columnDescriptor) && columnDescriptor is TreeColumnDescriptor)
                {
                    firstColumn.SortDirection = firstGridSort.Direction;
                }
            }
        }

        private void OnSelectedRowsChanged(IEnumerable<TableRowViewModel> selectedRows, IEnumerable<TableRowViewModel> deselectedRows)
        {
            // Skips echoes of the behavior's own writes, changes made during row synchronization,
            // and events that add and remove nothing.
            if (_programaticSelection || TableViewModel.RowSynchronizationInProgress ||
                (!selectedRows.Any() && !deselectedRows.Any()))
            {
                return;
            }

            // The flag covers every SelectRow and DeselectRow call, so the range changes they
            // raise are not copied back onto the grid.
            _userSelection = true;

            // Deselections run before selections, so a row that appears in both lists ends up
            // selected.
            foreach (var row in deselectedRows)
            {
                TableViewModel.DeselectRow(row);
            }

            foreach (TableRowViewModel itemToSelect in selectedRows)
            {
                TableViewModel.SelectRow(itemToSelect);
            }

            _userSelection = false;
        }

        private void TableGroupViewModel_OnSelectedRowRangesChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Forwards to the virtual method so a subclass can change how the grid selection
            // follows the view model.
            TableGroupViewModelSelectedRowRangesChanged(e);
        }

        /// <summary>
        /// Synchronizes the DataGrid selection with the view model selection.
        /// </summary>
        protected virtual void TableGroupViewModelSelectedRowRangesChanged(NotifyCollectionChangedEventArgs e)
        {
            // Ignores range changes raised while grid selection is being pushed into the view
            // model, and ones raised during row synchronization.
            if (_userSelection || TableViewModel.RowSynchronizationInProgress)
            {
                return;
            }

            _programaticSelection = true;

            // Old ranges are removed before new ones are added. VisibleRows is lazy, so its
            // lookups run inside these loops while _programaticSelection is set, and only rows at
            // indices in VisibleRowIndices are touched.
            foreach (var row in VisibleRows(e.OldItems))
            {
                DataGrid.SelectedItems.Remove(row);
            }

            foreach (var row in VisibleRows(e.NewItems))
            {
                DataGrid.SelectedItems.Add(row);
            }

            // If its a reset (normally due to item sources changed), clear the selected items collection to remove
            // all of the prior items no longer in the source
            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                // A Reset event carries no OldItems or NewItems, so the two loops above do nothing
                // for it, and this Clear is what empties the grid's selection.
                DataGrid.SelectedItems.Clear();
            }

            if (e.NewItems != null)
            {
                // Only newly selected ranges are scrolled into view; removals never scroll.
                BehaviorHelpers.ScrollToRows(DataGrid, TableGroupViewModel, e.NewItems.OfType<DataRowRange>(), false);
            }

            _programaticSelection = false;
        }

        /// <summary>
        /// Returns all DataGridRow's in the view that have a range in the given list
        /// </summary>
        /// <param name="list">List of ranges</param>
        /// <returns>All DataGridRows in the description range</returns>
        protected IEnumerable<TableRowViewModel> VisibleRows(System.Collections.IEnumerable list)
        {
            // A null list yields nothing.
            if (list != null)
            {
                // A list with no DataRowRange ends at once, without reading VisibleRowIndices.
                if
                    (
                    !list.OfType<DataRowRange>().Any())
                {
                    yield break;
                }

                var ranges = list.OfType<DataRowRange>();
                var visibles = TableGroupViewModel.VisibleRowIndices;
                // Every visible index is tested against every range, so the cost is visible rows
                // times ranges. Example: a range covering index 3, with visible indices 0 to 9,
                // yields only the row at 3.
                foreach (var index in visibles)
                {
                    if (ranges.Any(r => r.Contains(index)))
                    {
                        // A visible index for which GetRow returns null is skipped.
                        var row = TableGroupViewModel.GetRow(index);
                        if (row != null)
                        {
                            yield return row;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The rebuild is queued on the dispatcher at Input priority instead of running inside the
        /// property-changed handler. It clears SelectedItems and adds every visible row that lies
        /// in one of the SelectedRowRanges.
        /// </summary>
        private void RefreshSelection()
        {
            Dispatcher.BeginInvoke(DispatcherPriority.Input, (ThreadStart)(() =>
            {
                // The flag is set inside the queued delegate because that is when the writes to
                // SelectedItems happen.
                _programaticSelection = true;
                DataGrid.SelectedItems.Clear();
                foreach (var localVisibleIndex in TableGroupViewModel.VisibleRowIndices)
                {
                    if (TableGroupViewModel.SelectedRowRanges.Any((range) => range.Contains(localVisibleIndex)))
                        DataGrid.SelectedItems.Add(TableGroupViewModel.GetRow(localVisibleIndex));
                }

                _programaticSelection = false;
            }));
        }

        private ScrollViewer FindDataGridScrollViewer()
        {
            // Matching by name picks the ScrollViewer from the grid's template instead of any
            // other ScrollViewer found below the grid.
            return VisualTreeWalker.FindVisualChild<ScrollViewer>(DataGrid, (sv) => (sv.Name == DataGridScrollViewerName));
        }

        private void TableGroupViewModel_OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A change to either offset applies both offsets from the view model.
            if (e.PropertyName == "ScrolledVerticalOffset" || e.PropertyName == "ScrolledHorizontalOffset")
            {
                if (_dataGridScrollViewer == null)
                {
                    _dataGridScrollViewer = FindDataGridScrollViewer();
                }

                _dataGridScrollViewer.ScrollToVerticalOffset(TableGroupViewModel.ScrolledVerticalOffset);
                _dataGridScrollViewer.ScrollToHorizontalOffset(TableGroupViewModel.ScrolledHorizontalOffset);
            }

            // A new set of visible rows means SelectedItems has to be rebuilt from the selected
            // ranges.
            if (e.PropertyName == "VisibleRowIndices")
            {
                RefreshSelection();
            }
        }

        private void TableGroupViewModel_OnSortDirectionChanged(object sender, EventArgs e)
        {
            // The order matters: reset all arrows first, then set those of the current sorts.
            ResetColumnSortDirections();
            UpdateColumnSortDirections();
        }

        private void TableGroupViewModel_OnVisibleColumnsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Each added descriptor is inserted at the same NewStartingIndex, through
            // CreateColumn, which also adds it to ColumnMap.
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (var columnDescriptor in e.NewItems.OfType<ColumnDescriptor>())
                {
                    CreateColumn(columnDescriptor, e.NewStartingIndex);
                }
            }
            else if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                // Normal change Path: column removal only
                if (e.OldStartingIndex >= 0)
                {
                    // The view-model index is used directly as the grid index, so grid column
                    // order is taken to match VisibleColumns order; the single column at that
                    // index is removed from both the grid and the map.
                    DataGridColumn dataGridColumn = DataGrid.Columns[e.OldStartingIndex];
                    DataGrid.Columns.RemoveAt(e.OldStartingIndex);
                    ColumnMap.Remove(dataGridColumn);
                    return;
                }

                // Reset Path (Happens in some ICollectionView scenarios, which replace the entire view model)
                var columnDescriptors = e.OldItems.OfType<ColumnDescriptor>().ToList();
                // Without an index, columns are matched by descriptor, and each matched descriptor
                // leaves the list, so it removes at most one column. Example: columns A, B, C and
                // removed B: B at i=1 is removed, i steps back to 0, the list is then empty and
                // the loop stops.
                for (int i = 0; i < DataGrid.Columns.Count; i++)
                {
                    DataGridColumn dataGridColumn = DataGrid.Columns[i];
                    for (var j = 0; j < columnDescriptors.Count; j++)
                    {
                        var columnDescriptor = columnDescriptors[j];
                        if (Equals(ColumnMap[dataGridColumn], columnDescriptor))
                        {
                            DataGrid.Columns.RemoveAt(i);
                            ColumnMap.Remove(dataGridColumn);
                            columnDescriptors.RemoveAt(j);

                            //Backup one index so we don't skip an index
                            i--;
                            break;
                        }
                    }

                    //No matches left: bail from checking columns
                    if (!columnDescriptors.Any())
                    {
                        break;
                    }
                }
            }
            else if (e.Action == NotifyCollectionChangedAction.Move)
            {
                // The move is applied only when both indices are below the grid's column count.
                // ColumnMap needs no change because the same DataGridColumn object is moved.
                if (e.OldStartingIndex < DataGrid.Columns.Count && e.NewStartingIndex < DataGrid.Columns.Count)
                {
                    var column = DataGrid.Columns[e.OldStartingIndex];
                    DataGrid.Columns.RemoveAt(e.OldStartingIndex);
                    DataGrid.Columns.Insert(e.NewStartingIndex, column);
                }
            }
            else if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                // Drops every grid column and mapping; columns come back only through later Add
                // events or auto-generation.
                DataGrid.Columns.Clear();
                ColumnMap.Clear();
            }
        }

        internal DataGridColumn GenerateDataGridColumn(ColumnDescriptor columnDescriptor)
        {
            return GenerateDataGridColumn(columnDescriptor, (DataGridColumn)null);
        }

        #region event handlers

        private void DataGrid_OnLoaded(object sender, RoutedEventArgs routedEventArgs)
        {
            // Removing itself here makes the handler run only on the first Loaded event.
            WeakEventManager<DataGrid, RoutedEventArgs>
                .RemoveHandler(DataGrid, "Loaded", DataGrid_OnLoaded);

            // nulls are valid because PresentationHostScrollViewer is null when hosted in XBAP.
            var presenter = VisualTreeWalker.FindVisualChild<ScrollContentPresenter>(DataGrid);

            // Hooked only now because the presenter first exists after the grid is loaded; see
            // ScrollContentPresenter_OnRequestBringIntoView.
            WeakEventManager<ScrollContentPresenter, RequestBringIntoViewEventArgs>
                .AddHandler(presenter, "RequestBringIntoView", ScrollContentPresenter_OnRequestBringIntoView);
        }

        private void DataGrid_OnCurrentCellChanged(object sender, EventArgs eventArgs)
        {
            // Nothing happens when GetDataGridCell finds no cell for the current cell.
            DataGridCell cell = (sender as DataGrid).CurrentCell.GetDataGridCell();
            if (cell == null)
                return;

            // scroll the table to make sure the focused row is visible 
            ScalableConfigurationTable.ScrollTo(DataRowRange.CreateSingleRange(cell.GetGlobalRowIndex()));

            // Shift adds the row to the selection. Without Shift, the selection moves to this row
            // only when exactly one row is selected and Ctrl is not held, so moving the current
            // cell keeps a multi-row selection.
            if (Keyboard.Modifiers.HasFlag(ModifierKeys.Shift))
            {
                cell.AddThisRowToSelection();
            }
            else
            {
                if (TableViewModel.SelectedRowCount == 1 && !Keyboard.Modifiers.HasFlag(ModifierKeys.Control))
                    cell.SelectOnlyThisRow();
            }

        }

        private void ScrollContentPresenter_OnRequestBringIntoView(object sender, RequestBringIntoViewEventArgs e)
        {
            // Marking every bring-into-view request handled keeps the enclosing ScrollViewer from
            // scrolling the grid by itself when a cell gets focus; DataGrid_OnCurrentCellChanged
            // scrolls through ScalableConfigurationTable.ScrollTo instead.
            e.Handled = true;
        }

        private void DataGrid_OnAutoGeneratingColumn(object sender, DataGridAutoGeneratingColumnEventArgs e)
        {
            // Properties not described by a ColumnDescriptor keep WPF's default column.
            // Descriptors missing from VisibleColumns are cancelled, so no column is created for
            // them.
            var columnDescriptor = e.PropertyDescriptor as ColumnDescriptor;

            if (columnDescriptor != null)
            {
                if (TableGroupViewModel.VisibleColumns.Contains(columnDescriptor))
                {
                    e.Column = GenerateDataGridColumn(columnDescriptor, e.Column);
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }

        private void DataGrid_OnAutoGeneratedColumns(object sender, EventArgs eventArgs)
        {
            // Newly generated columns have no sort arrows, so the current sorts are applied again;
            // this is skipped while no view model is set.
            if (TableGroupViewModel != null)
            {
                UpdateColumnSortDirections();
            }
        }

        private void DataGrid_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A null AddedItems or RemovedItems becomes an empty sequence, and items that are not
            // TableRowViewModel are filtered out.
            OnSelectedRowsChanged(e.AddedItems == null ? Enumerable.Empty<TableRowViewModel>() : e.AddedItems.OfType<TableRowViewModel>(),
                                  e.RemovedItems == null ? Enumerable.Empty<TableRowViewModel>() : e.RemovedItems.OfType<TableRowViewModel>());
        }

        private void DataGrid_OnBeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            // This event does not fire for TemplateColumns e.g. the Tree Column or the CheckBox column.

            // Prevent editing at the row level.
            var tableRow = e.Row.Item as TableRowViewModel;
            // Only TableRowViewModel items are checked; edits on other items are not cancelled
            // here.
            if (tableRow != null)
            {
                if (tableRow.IsLocked)
                {
                    // A locked row cancels every edit before any column check.
                    e.Cancel = tableRow.IsLocked;
                    return;
                }

                ColumnDescriptor columnDescriptor;
                // Columns missing from ColumnMap are not checked further; mapped ones cancel for
                // read-only columns or cells the row reports as not editable.
                if (ColumnMap.TryGetValue(e.Column, out columnDescriptor))
                {
                    var dataColumn = columnDescriptor.Column;
                    e.Cancel = dataColumn.IsReadOnly || !tableRow.IsEditable(dataColumn);
                }
            }
        }

        private void DataGrid_OnPreviewMouseDoubleClick(object sender, MouseButtonEventArgs mouseButtonEventArgs)
        {
            // This event fires on many elements: DataGrid fires, DataGridRow fires, the table fires, etc. We need
            // to walk the visual tree of the original source to see if the grid auto-resize is required.
            DependencyObject visual = (DependencyObject)mouseButtonEventArgs.OriginalSource;
            DataGridColumnHeader header = null;
            do
            {
                if (visual is DataGridColumnHeader)
                {
                    header = visual as DataGridColumnHeader;
                    break;
                }

                // Walks the parents of the clicked element up to the visual root, looking for a
                // column header; a double click anywhere else is left unhandled so the grid
                // processes it.
                visual = VisualTreeHelper.GetParent(visual);
            } while (visual != null);

            if (header == null)
            {
                mouseButtonEventArgs.Handled = false;
                return;
            }

            // Sizes the column to fit its header text, which is why Content is cast to string, and
            // then refreshes the table's adorners so they follow the new width; Handled stops the
            // double click from going further.
            header.Column.Width = BehaviorHelpers.WpfDesiredColumnWidth((string)header.Content, DataGrid);
            ScalableConfigurationTable.RefreshAdorners();

            mouseButtonEventArgs.Handled = true;
        }

        private void DataGrid_OnPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs mouseButtonEventArgs)
        {
            // just to allow internal testing
            mouseButtonEventArgs.Handled = OnPreviewMouseLeftButtonDown((DependencyObject)mouseButtonEventArgs.OriginalSource, mouseButtonEventArgs.ChangedButton, mouseButtonEventArgs.ClickCount);
        }

        //when messing with this method make sure nothing breaks for the Performance Test method
        internal bool OnPreviewMouseLeftButtonDown(System.Windows.DependencyObject source, MouseButton changedButton, int clickCount)
        {
            // Walk until we find a DataGridCell, generally, it.
            DataGridCell dataGridCell = null;
            System.Windows.Controls.Primitives.ToggleButton treebleExpander = null;
            CheckBox checkBox = null;

            do
            {
                if (source is System.Windows.Controls.Primitives.ToggleButton)
                { 
                    // A ToggleButton on the way up is passed to GetTreebleExpander, and its result
                    // is kept as the tree expander.
                    treebleExpander = source.GetTreebleExpander();
                }

                if(source is CheckBox)
                {
                    checkBox = source as CheckBox;
                }

                // Only elements between the click target and its cell are checked, because the
                // walk stops at the cell; a ComboBox there keeps the click so it can open.
                if (source is ComboBox)
                {
                    //We want to use the combo box as our selection mechanism
                    return false;
                }

                if (source is DataGridCell)
                {
                    dataGridCell = source as DataGridCell;
                    break;
                }

                source = VisualTreeHelper.GetParent(source);
            } while (source != null);

            // Clicks outside any cell, such as in headers or empty space, are left to the grid.
            if (dataGridCell == null)
            {
                return false;
            }

            //check first: the button inside the scalable configuration table acts around these statemnts
            if (checkBox != null)
            {
                // A check box is just clipped when it hits the edge of the cell.
                //Just clicking on the row when the checkbox is clipped/trimmed populates the view model's selected
                //Elements weirdly.
                if (!dataGridCell.IsSelected && !Keyboard.Modifiers.HasFlag(ModifierKeys.Control)
                    && !Keyboard.Modifiers.HasFlag(ModifierKeys.Shift))
                {
                    TableViewModel.ClearSelection();
                }
                return false;
            }

            // Wraps the cell together with the table's ItemsControl to get its group-local row
            // index and its data column.
            var dataGridCellContext = WpfDataGridCell.Create(dataGridCell, ScalableConfigurationTable.ItemsControl);

            // A click on an expander, or a double (or triple) left click on a tree cell, toggles
            // the row's expansion and consumes the click, so the selection does not change.
            bool sourceIsTreeItemAndDoubleClicked = dataGridCellContext.Column is TreeColumn && changedButton == MouseButton.Left && clickCount > 1;
            if (treebleExpander != null || sourceIsTreeItemAndDoubleClicked)
            {
                dataGridCellContext.ExpandCollapseTreebleRowContainer(treebleExpander);
                return true;
            }

            // HandleSelection applies the Ctrl and Shift rules to the group-local row index; its
            // result becomes the return value, so the grid's own click handling runs only when it
            // is false.
            bool isSelected = BehaviorHelpers.HandleSelection(dataGridCellContext.LocalRowIndex,
                TableGroupViewModel, Keyboard.Modifiers.HasFlag(ModifierKeys.Control),
                Keyboard.Modifiers.HasFlag(ModifierKeys.Shift), false);

            // A plain click that HandleSelection did not select clears the whole selection.
            if (!isSelected && Keyboard.Modifiers == ModifierKeys.None)
            {
                TableViewModel.ClearSelection();
            }


            // Stored as a table-wide index, group offset plus local index. Example: offset 100 and
            // local row 5 give 105. LastClickTime is set only for clicks that reach this point.
            TableViewModel.LastClickedRowIndex = dataGridCellContext.LocalRowIndex + TableGroupViewModel.GetGroupOffset();
            TableViewModel.LastClickedColumn = dataGridCellContext.Column;
            LastClickTime = DateTime.Now;
            return isSelected;
        }

        private void DataGrid_OnPreviewKeyDown(object sender, KeyEventArgs keyEventArgs)
        {
            // The bitwise tests report Shift or Ctrl as held even when other modifiers are held
            // too.
            keyEventArgs.Handled = OnPreviewKeyDown(
                keyEventArgs.Key,
                (ModifierKeys.Shift == (Keyboard.Modifiers & ModifierKeys.Shift)),
                (ModifierKeys.Control == (Keyboard.Modifiers & ModifierKeys.Control)));
        }

        //when making changes make sure nothing breaks when running the PerformaceTestMethod
        internal bool OnPreviewKeyDown(Key key, bool shift, bool ctrl)
        {
            // Tested before plain Ctrl+A, since Ctrl+Shift+A also matches that test; it selects
            // rows 0 to TotalRowCount across the whole table.
            if ((key == Key.A) && ctrl && shift)
            {
                // Select All (including hidden)
                TableViewModel.SelectRange(DataRowRange.CreateWithLength(0, TableViewModel.TotalRowCount));
                return true;
            }

            if ((key == Key.A) && ctrl)
            {
                // Select All visible rows
                var group = TableGroupViewModel;
                // Covers only this group, starting at its offset. Example: offset 100 and 20 rows
                // select rows 100 to 119.
                TableViewModel.SelectRange(DataRowRange.CreateWithLength(group.GetGroupOffset(), group.GetTotalRowCount()));
                return true;
            }

            // Every other key needs a current cell; without one the key goes to the grid.
            DataGridCell dataGridCell = this.DataGrid.CurrentCell.GetDataGridCell();
            if (dataGridCell == null)
            {
                return false;
            }

            // Space outside edit mode: Ctrl toggles the row, Shift selects from the _lastSpacedRow
            // anchor to this row, and no modifier selects only this row.
            if ((key == Key.Space) && !dataGridCell.IsEditing)
            {
                TableRowViewModel row = dataGridCell.GetRow();
                if (ctrl == true)
                {
                    if (TableViewModel.IsRowSelected(row))
                    {
                        TableViewModel.DeselectRow(row);
                    }
                    else
                    {
                        TableViewModel.SelectRow(row);
                    }
                }
                else if (shift == true)
                {
                    int firstRow = Math.Min(_lastSpacedRow, dataGridCell.GetGlobalRowIndex());
                    int lastRow = Math.Max(_lastSpacedRow, dataGridCell.GetGlobalRowIndex());
                    TableViewModel.SelectRange(DataRowRange.Create(firstRow, lastRow));
                }
                else
                {
                    dataGridCell.SelectOnlyThisRow();
                }

                // Every Space press moves the anchor to this row, whichever branch ran.
                _lastSpacedRow = dataGridCell.GetGlobalRowIndex();
                return true;
            }

            if (key == Key.Left)
            {
                // Arrow keys move focus from the cell itself and are consumed, so the grid's own
                // arrow navigation does not run; the focus change to another cell is what leads to
                // DataGrid_OnCurrentCellChanged.
                dataGridCell.MoveFocus(new TraversalRequest(FocusNavigationDirection.Left));
                return true;
            }

            if (key == Key.Right)
            {
                dataGridCell.MoveFocus(new TraversalRequest(FocusNavigationDirection.Right));
                return true;
            }

            if (key == Key.Up)
            {
                dataGridCell.MoveFocus(new TraversalRequest(FocusNavigationDirection.Up));
                return true;
            }

            if (key == Key.Down)
            {
                dataGridCell.MoveFocus(new TraversalRequest(FocusNavigationDirection.Down));
                return true;
            }

            // Any other key pressed without modifiers, except Escape, on an unselected cell
            // selects only that row; returning false still lets the grid handle the key.
            if (!ctrl && !shift && key != Key.Escape && !dataGridCell.IsSelected)
            {
                // Only select this new row if the arrow keys move us there.
                dataGridCell.SelectOnlyThisRow();
            }

            return false;
        }

        private void DataGrid_OnSorting(object sender, DataGridSortingEventArgs e)
        {
            // primarySort is false while Shift is held.
            e.Handled = OnSorting(e.Column, (!Keyboard.Modifiers.HasFlag(ModifierKeys.Shift)));
        }

        internal bool OnSorting(DataGridColumn column, bool primarySort)
        {
            bool handled = false;
            ColumnDescriptor columnDescriptor;
            if (column != null && ColumnMap.TryGetValue(column, out columnDescriptor))
            {
                // Toggles direction: unsorted or descending becomes ascending, and ascending
                // becomes descending.
                var dir = (column.SortDirection == null || column.SortDirection == System.ComponentModel.ListSortDirection.Descending) ?
                    System.ComponentModel.ListSortDirection.Ascending : System.ComponentModel.ListSortDirection.Descending;

                BehaviorHelpers.PerformSort(columnDescriptor, dir, TableGroupViewModel, primarySort);

                // Handled blocks the DataGrid's built-in sorting; columns missing from ColumnMap
                // fall through to it.
                handled = true;
            }

            return handled;
        }

        private DataGridColumn GetDataGridColumn(IDataColumn dataColumn)
        {
            // A linear search comparing data columns by reference; gives null when no grid column
            // shows the data column.
            return ColumnMap.Keys.FirstOrDefault((gridColumn) => ColumnMap[gridColumn].Column == dataColumn);
        }

        #endregion

        /// <summary>
        /// Create the column for a column descriptor that is added
        /// </summary>
        /// <param name="columnDescriptor">The column descriptor of the column added</param>
        /// <param name="index">The index where the new column is requested to be</param>
        private void CreateColumn(ColumnDescriptor columnDescriptor, int index)
        {
            // GenerateDataGridColumn also registers the new column in ColumnMap.
            DataGridColumn column = GenerateDataGridColumn(columnDescriptor);
            // A tree column always goes first, whatever the index; any index outside the current
            // columns, including -1 or one equal to the count, appends. Example: with 3 columns,
            // index 3 adds at the end.
            if (columnDescriptor is TreeColumnDescriptor)
            {
                DataGrid.Columns.Insert(0, column);
            }
            else if (index >= 0 && index < DataGrid.Columns.Count)
            {
                DataGrid.Columns.Insert(index, column);
            }
            else
            {
                DataGrid.Columns.Add(column);
            }
        }

        private void DataGrid_CanCopy(object sender, CanExecuteRoutedEventArgs e)
        {
            // WPF queries CanExecute repeatedly, so each query asks the view model again.
            e.CanExecute = TableViewModel.CanCopy();
        }

        private void DataGrid_HandleCopy(object sender, ExecutedRoutedEventArgs e)
        {
            // Handled comes from the view model's result, so when it is false the command keeps
            // routing.
            e.Handled = TableViewModel.HandleCopy(FocusedColumn, FocusedRowIndex);
        }

        private void DataGrid_CanCut(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = TableViewModel.CanCut();
        }

        private void DataGrid_HandleCut(object sender, ExecutedRoutedEventArgs e)
        {
            e.Handled = TableViewModel.HandleCut(FocusedColumn, FocusedRowIndex);
        }

        private void DataGrid_CanPaste(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = TableViewModel.CanPaste();
        }

        private void DataGrid_HandlePaste(object sender, ExecutedRoutedEventArgs e)
        {
            e.Handled = TableViewModel.HandlePaste(FocusedColumn, FocusedRowIndex);
        }

        #region IColumnWidthProvider

        /// <summary>
        /// Returns the actual width of the given column
        /// </summary>
        /// <param name="column">Column index to lookup</param>
        /// <returns>Actual width of the column</returns>
        public double GetColumnWidth(int column)
        {
            // The index refers to DataGrid.Columns in collection order and has to be inside its
            // range; ActualWidth is the rendered width.
            return DataGrid.Columns[column].ActualWidth;
        }

        #endregion
    }
}
