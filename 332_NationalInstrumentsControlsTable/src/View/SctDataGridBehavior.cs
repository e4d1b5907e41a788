/*
 * Binds a DataGrid to a TableGroupViewModel and keeps the two in step in both directions. Setting
 * the model, either directly or from the grid's DataContext in Initialize, leads to
 * BindToGroupViewModel, which builds one grid column per visible column descriptor and subscribes
 * weak listeners; ReceiveWeakEvent then routes collection and property changes back into the grid.
 * Mouse, keyboard and clipboard input on the grid is turned into selection, editing, tree
 * expansion and drag-drop calls on the view models. The _userSelection and _programmaticSelection
 * flags are shared by both directions and stop each selection update from echoing back to its
 * source. OnAttached or Loaded runs Initialize, whose main setup runs once; Unloaded and
 * OnDetaching undo the subscriptions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.ViewModel;
using DataGridColumn = NationalInstruments.Controls.Primitives.Tables.DataGridColumn;
using DragDrop = NationalInstruments.Core.DragDrop;
using DragDropEffects = NationalInstruments.Core.DragDropEffects;
using DragEventArgs = NationalInstruments.Core.DragEventArgs;

namespace NationalInstruments.Controls.Tables.View
{
    /// <summary>
    /// Behavior that implements the SCT's DataGrid control.
    /// </summary>
    public class SctDataGridBehavior : Behavior<DataGrid>, IBehavior, IWeakEventListener, IColumnWidthProvider, IPeriodicUpdateListener, IDisposable
    {
        /// <summary>
        /// Registered with a change callback, so every new value is forwarded to
        /// BindToGroupViewModel along with the previous one, which is unsubscribed.
        /// </summary>
        public static readonly DependencyProperty TableGroupViewModelProperty = DependencyProperty.Register("TableGroupViewModel", typeof(TableGroupViewModel), typeof(SctDataGridBehavior), new PropertyMetadata(null, TableGroupViewModelChanged));
        /// <summary>
        /// Names under which the property descriptors below expose row and cell state to the cell
        /// and header templates; a template binding must use the same string.
        /// </summary>
        public const string RowViewModelPropertyName = "RowViewModel";
        public const string IsReadOnlyPropertyName = "IsReadOnly";
        public const string ContainingRowMessagesPropertyName = "ContainingRowMessages";
        public const string ContainingRowHasMessagesPropertyName = "ContainingRowHasMessages";
        public const string CellHasErrorPropertyName = "HasError";
        public const string CellHasWarningPropertyName = "HasWarning";
        public const string CellIsFrozenPropertyName = "IsFrozen";
        public const string ToolTipPropertyName = "ToolTip";
        public const string ColumnHeaderValuePropertyName = "ColumnHeaderValue";
        /// <summary>
        /// Returns the row itself, so a template can bind to the whole row view model through a
        /// single named property.
        /// </summary>
        protected static readonly PropertyDescriptor RowPropertyDescriptor = PropertyDescriptorHelpers.CreateDelegatingDescriptor<TableRowViewModel>(RowViewModelPropertyName, row => row);
        /// <summary>
        /// Computed again on each read, so the flag follows the row's current messages without any
        /// cached state.
        /// </summary>
        protected static readonly PropertyDescriptor RowHasMessagesPropertyDescriptor = PropertyDescriptorHelpers.CreateDelegatingDescriptor<TableRowViewModel>(ContainingRowHasMessagesPropertyName, row => row.Messages.Any());
        protected static readonly PropertyDescriptor RowMessagesPropertyDescriptor = PropertyDescriptorHelpers.CreateDelegatingDescriptor<TableRowViewModel>(ContainingRowMessagesPropertyName, row => row.Messages);

        /// <summary>
        /// Filled lazily by the ScalableConfigurationTable getter and cleared on Unloaded, so the
        /// next access walks the visual tree again.
        /// </summary>
        private ScalableConfigurationTable _scalableConfigurationTable;
        private ITableCellTemplateProvider _cellTemplateProvider;
        private IDragDropHandler _dragDropHandler;
        private AutoScrollHelper _autoScrollHelper;
        /// <summary>
        /// Set when a left press lands on a drag-drop cell; cleared on mouse up or as soon as a
        /// drag starts, so one press starts at most one drag.
        /// </summary>
        private bool _mouseDown;
        private PlatformVisual _header;
        /// <summary>
        /// Set by OnRowColumnValueChanged for live data columns and consumed by the next periodic
        /// Update, which refreshes the live cells once and clears it.
        /// </summary>
        private bool _needsLiveCellUpdate;
        /// <summary>
        /// Guards DispatcherPeriodicUpdateManager registration so Initialize and Loaded can both
        /// call RegisterForPeriodicUpdates without registering twice.
        /// </summary>
        private bool _updateProviderAttached;
        /// <summary>
        /// Created only for tree tables; runs the single-click action for a tree cell after the
        /// double-click delay unless a double click or right click stops it first.
        /// </summary>
        private PlatformDispatcherTimer _treeCellSingleClickTimer;
        private readonly DropAdornerManager _dropAdornerManager;
        /// <summary>
        /// The column currently given a star width by UpdateLastStarColumn; it is set back to Auto
        /// when a different column becomes last.
        /// </summary>
        private IDataColumn _lastStarColumn;
        /// <summary>
        /// The cell that received mouse down on a cell button; the button's Clicked runs on mouse
        /// up only when the release is on the same cell.
        /// </summary>
        private SctDataGridCell _clickedButtonCell;
        /// <summary>
        /// Width manager of the TabularView inside the grid, with a width-changed handler attached;
        /// null until RegisterColumnWidthListener finds one.
        /// </summary>
        private ICellLengthManager _columnWidthManager;

        #region TableGroupViewModel Dependency Property

        /// <summary>
        /// Stays true until the first BindToGroupViewModel call. When a bind has already happened,
        /// Initialize binds the same model again so its columns and listeners are rebuilt after the
        /// one-time setup.
        /// </summary>
        private bool _isFirstBind = true;
        /// <summary>
        /// Set once the one-time setup in Initialize has run; later calls only sync the DataContext
        /// into TableGroupViewModel.
        /// </summary>
        private bool _initialized;
        /// <summary>
        /// True while DataGrid_OnSelectedCellsChanged writes grid selection into the view model, so
        /// the resulting selected-ranges and SelectedRowCount notifications are ignored.
        /// </summary>
        private bool _userSelection;
        /// <summary>
        /// True while view model selection is being copied into the grid, so
        /// DataGrid_OnSelectedCellsChanged does not write it back.
        /// </summary>
        private bool _programmaticSelection;

        /// <summary>
        /// A null new value is allowed: BindToGroupViewModel then only clears the grid and
        /// unsubscribes from the old model.
        /// </summary>
        private static void TableGroupViewModelChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            var behavior = dependencyObject as SctDataGridBehavior;
            var newTableGroupViewModel = (TableGroupViewModel)e.NewValue;
            var oldTableGroupViewModel = (TableGroupViewModel)e.OldValue;
            if (behavior != null)
            {
                behavior.BindToGroupViewModel(newTableGroupViewModel, oldTableGroupViewModel);
            }
        }

        /// <summary>
        /// Gets or sets the group to control the table from.
        /// </summary>
        public TableGroupViewModel TableGroupViewModel
        {
            get { return (TableGroupViewModel)GetValue(TableGroupViewModelProperty); }
            set { SetValue(TableGroupViewModelProperty, value); }
        }

        /// <summary>
        /// Gets the associated table view model
        /// </summary>
        public TableViewModel TableViewModel => TableGroupViewModel?.TableViewModel;

        /// <summary>
        /// Gets the associated data grid behavior should not be heavily customized.
        /// </summary>
        public DataGrid DataGrid => AssociatedObject;

        /// <summary>
        /// Gets the table.
        /// </summary>
        public ScalableConfigurationTable ScalableConfigurationTable
        {
            // Looks up the nearest ScalableConfigurationTable ancestor of the grid. A null result
            // is not cached, so the walk is repeated on each access until the grid sits inside
            // one.
            get
            {
                if (_scalableConfigurationTable == null)
                {
                    _scalableConfigurationTable = VisualTreeWalker.FindAncestorOfType<ScalableConfigurationTable>(DataGrid);
                }
                return _scalableConfigurationTable;
            }
        }

        /// <summary>
        /// Gets the cell template provider.
        /// </summary>
        /// <value>The cell template provider.</value>
        public virtual ITableCellTemplateProvider CellTemplateProvider => _cellTemplateProvider = _cellTemplateProvider ?? new DefaultCellTemplateProvider();

        /// <summary>
        /// Gets the column min width.
        /// </summary>
        /// <value>The column min width.</value>
        public virtual double ColumnMinWidth => 10;

        /// <summary>
        /// Minimum width UpdateLastStarColumn applies to the column given star width.
        /// </summary>
        public virtual double StarColumnMinWidth => 70;

        /// <summary>
        /// Maximum width of the tree column, and the lowest value UpdateFrozenColumnMaxWidths will
        /// use as a frozen column's maximum.
        /// </summary>
        public virtual double DefaultFrozenColumnMaxWidth => 300;

        /// <summary>
        /// Minimum width SetColumnProperties gives the tree column.
        /// </summary>
        public virtual double TreeColumnMinWidth => 150;

        /// <summary>
        /// Used as both the minimum and the maximum of drag-drop columns, so their width cannot
        /// change.
        /// </summary>
        public virtual double DragDropColumnWidth => 20;

        /// <summary>
        /// Gets whether the control gets focus or not.
        /// </summary>
        public virtual bool Focusable => true;

        /// <summary>
        /// If true then the background and forground of a frozen column cell will match thoses
        /// of normal unselected row header cells.
        /// </summary>
        public virtual bool StyleFrozenColumnsLikeRowHeaders => false;

        /// <summary>
        /// Gets a map of DataGridColumns to ColumnDescriptors.
        /// </summary>
        protected internal Dictionary<DataGridColumn, ColumnDescriptor> GridColumnToColumnDescriptorMap { get; } = new Dictionary<DataGridColumn, ColumnDescriptor>();

        /// <summary>
        /// Gets the drag-drop handler.
        /// </summary>
        protected internal IDragDropHandler DragDropHandler => _dragDropHandler;

        /// <summary>
        /// Gets the ColumnWidthManager associated with the table if any exists. Otherwise it returns null.
        /// </summary>
        internal ICellLengthManager ColumnWidthManager
        {
            // Registers the listener lazily; the result is still null if no TabularView exists
            // inside the grid yet.
            get
            {
                if (_columnWidthManager == null)
                {
                    RegisterColumnWidthListener();
                }

                return _columnWidthManager;
            }
        }

        /// <summary>
        /// Gets or sets the time of the last click on a cell.
        /// </summary>
        public DateTime LastClickTime { get; set; }

        /// <summary>
        /// Gets or sets whether the last click became a double click.
        /// </summary>
        public bool WasDoubleClick { get; set; }

        /// <summary>
        /// Gets the data column of the current cell, or null if there is none.
        /// </summary>
        public IDataColumn FocusedColumn
        {
            // The range check returns null when there is no current cell (index -1) or when the
            // index points past the columns, for example after a column was removed.
            get
            {
                var columnIndex = DataGrid.CurrentCellIndex.ColumnIndex;
                if (columnIndex < 0 || columnIndex >= DataGrid.Columns.Count)
                {
                    return null;
                }
                return BehaviorHelpers.GetDataColumn(DataGrid.Columns[DataGrid.CurrentCellIndex.ColumnIndex]);
            }
        }

        /// <summary>
        /// Gets the row index of the current cell, or -1 if there is none.
        /// </summary>
        public int FocusedRowIndex
        {
            // A grid row index is converted in two ways: for a tree through the row view model's
            // own local index, otherwise by mapping the local index to a global one. For example,
            // with a non-tree group starting at global row 10, grid row 2 gives 12. Anything out
            // of range gives -1.
            get
            {
                var rowIndex = DataGrid.CurrentCellIndex.RowIndex;
                if (rowIndex >= 0 && rowIndex < TableGroupViewModel.GetTotalRowCount())
                {
                    rowIndex = TableViewModel.IsTree ? TreebleIndexToLocalIndex(rowIndex) : TableGroupViewModel.LocalToGlobalIndex(rowIndex);
                }
                else
                {
                    rowIndex = -1;
                }
                return rowIndex;
            }
        }

        /// <summary>
        /// Gets the value of the current cell.
        /// </summary>
        public object FocusedCellValue => TableViewModel.GetValue(FocusedColumn, FocusedRowIndex);

        /// <summary>
        /// Created in the constructor; every use goes through ?. so a subclass may set it to null.
        /// </summary>
        protected SelectionAdornerManager SelectionAdornerManager { get; set; }

        /// <summary>
        /// When true, UpdateLastStarColumn gives the last visible column a star width so it fills
        /// the remaining space.
        /// </summary>
        protected virtual bool ExtendLastColumnToEdge => false;

        /// <summary>
        /// Read by RegisterForPeriodicUpdates; returning false keeps the behavior out of
        /// DispatcherPeriodicUpdateManager, so live cells are not refreshed by Update.
        /// </summary>
        protected virtual bool EnablePeriodicUpdates => true;

        #endregion TableGroupViewModel Dependency Property

        /// <summary>
        /// Both adorner managers receive this behavior in the constructor, before any grid is
        /// attached.
        /// </summary>
        public SctDataGridBehavior()
        {
            SelectionAdornerManager = new SelectionAdornerManager(this);
            _dropAdornerManager = new DropAdornerManager(this);
        }

        /// <summary>
        /// Gets whether the table cell has a popup.
        /// </summary>
        public virtual bool CellHasPopup(ICell cell)
        {
            // Columns that edit inline, booleans by default, never get a popup; otherwise the same
            // three tests that CreateCellPopup uses decide.
            if (ColumnIsInlineEditable(cell.Column))
            {
                return false;
            }
            return ComboBoxPopup.IsEditorFor(cell) || TextBoxPopup.IsEditorFor(cell) || IsEditableTreeColumnCell(cell);
        }

        /// <summary>
        /// Gets whether or not the cell belongs to the editable tree column. This code is encapsulated to reduce
        /// duplication if we decide to make a different design decision, such as enabling editing of non-leaf child names.
        /// </summary>
        /// <param name="cell">A cell</param>
        /// <returns>True if it is a cell in an editable tree column.</returns>
        protected static bool IsEditableTreeColumnCell(ICell cell)
        {
            // The ?. makes a null cell give false instead of throwing.
            return cell?.Column is TreeColumn && cell.IsEditable;
        }

        /// <summary>
        /// Creates the cell popup for the cell, or null if the cell has no popup
        /// </summary>
        /// <param name="table">The table.</param>
        /// <param name="cell">The cell.</param>
        /// <returns></returns>
        public virtual ICellPopup CreateCellPopup(ITable table, ICell cell)
        {
            // Tests run in the same order as in CellHasPopup and the first match wins, so a cell
            // accepted by both editors gets a combo box popup.
            if (ComboBoxPopup.IsEditorFor(cell))
            {
                return new ComboBoxPopup(table, cell);
            }
            if (TextBoxPopup.IsEditorFor(cell))
            {
                return new TextBoxPopup(table, cell);
            }
            if (IsEditableTreeColumnCell(cell))
            {
                // Icons are used in the tree popup only when the provider is a
                // DefaultCellTemplateProvider with UseIconsInTreeView set; any other provider
                // gives false.
                return new TreeTextBoxPopup(table, cell, (CellTemplateProvider as DefaultCellTemplateProvider)?.UseIconsInTreeView ?? false);
            }
            return null;
        }

        /// <summary>
        /// Creates the cell editors for the cell.
        /// </summary>
        public virtual IEnumerable<CellAdorner> CreateCellAdorners(ITable table, UIElement adornedElement)
        {
            // Yielded lazily, so each enumeration creates new adorner instances.
            yield return new ActiveCellsAdorner(table, adornedElement);
            yield return new ComboBoxAdorner(table, adornedElement);
        }

        public virtual double FocusVisualOpacity => 1;

        /// <summary>
        /// Determines if the given column is editable inline. This is used to determine if a checkbox will appear inline
        /// for the given column when bound to a column of this type.
        /// </summary>
        protected internal virtual bool ColumnIsInlineEditable(IDataColumn column)
        {
            // A null column gives false, because null?.Type is null and so differs from
            // typeof(Boolean).
            return column?.Type == typeof(Boolean);
        }

        /// <summary>
        /// Converts the header text of a column. By default the text is returned unchanged.
        /// </summary>
        protected internal virtual string ConvertColumnHeaderText(ColumnDescriptor columnDescriptor, string headerText)
        {
            // Override hook; the base returns the text unchanged.
            return headerText;
        }

        /// <summary>
        /// Loaded is subscribed before Initialize runs, because Initialize returns early when the
        /// DataContext is not yet a TableGroupViewModel and the Loaded handler retries it.
        /// </summary>
        protected override void OnAttached()
        {
            base.OnAttached();

            WeakEventManager<DataGrid, RoutedEventArgs>.AddHandler(DataGrid, nameof(FrameworkElement.Loaded), DataGrid_Loaded);
            Initialize();
        }

        #region Initialize

        /// <summary>
        /// This method accounts for the fact that the DataContext is not set correctly or may be cleared possibly many times.
        /// Most of the logic in this method needs to happen only once, so we use a flag to disable it on future passes.
        /// This method is call at the end of initialization (usually waiting until this behavior handles the grid's Loaded
        /// event). Any time it encounters a valid data context when it hasn't done one of its first-run initializations,
        /// it will execute the initialization steps.
        ///
        /// We additionally listen to updates of the data context so we can update any "first run" data when necessary.
        /// </summary>
        private void Initialize()
        {
            // A non-null DataContext of another type sets the property to null, which unbinds the
            // grid; a null DataContext leaves the current value alone.
            if (DataGrid.DataContext != null)
            {
                SetValue(TableGroupViewModelProperty, DataGrid.DataContext as TableGroupViewModel);
            }

            // Everything below runs at most once per behavior instance, and only after a view
            // model exists.
            if (TableViewModel == null || _initialized)
            {
                return;
            }

            _initialized = true;

            // Drag-drop handlers go on both the grid and its header; the header handlers deal with
            // drops onto the header area.
            if (EnableDragDrop)
            {
                DragDrop.AddDropHandler(DataGrid, OnDrop);
                DragDrop.AddDragOverHandler(DataGrid, OnDragOver);
                DragDrop.AddDragLeaveHandler(DataGrid, OnDragLeave);
                DragDrop.SetAllowDrop(DataGrid, true);

                // The helper scrolls the table by the delta it reports through AutoScrollHandler;
                // it is started when a drag begins and stopped on drop or mouse up.
                _autoScrollHelper = new AutoScrollHelper(ScalableConfigurationTable, delta => AutoScrollHandler(delta));
                _autoScrollHelper.ScrollWhenOutsideContainer = false;

                // The header is taken to be the first visual child of the grid's parent; if there
                // is no parent, header drag-drop is not set up.
                _header = FindHeader();
                if (_header != null)
                {
                    DragDrop.SetAllowDrop(_header, true);
                    DragDrop.AddDropHandler(_header, OnDropOnHeader);
                    DragDrop.AddDragOverHandler(_header, OnDragOverHeader);
                }

                _dragDropHandler = CreateDragDropHandler();
            }

            if (TableViewModel.IsTree)
            {
                // The interval equals the double-click delay, so ExecuteSingleClickTreeCell runs
                // only if no double click stops the timer first; non-tree tables keep a null
                // timer.
                _treeCellSingleClickTimer = new PlatformDispatcherTimer(TimeSpan.FromMilliseconds(BehaviorHelpers.DoubleClickDelayMilliseconds), UIDispatcher, PlatformDispatcherPriority.Render, ExecuteSingleClickTreeCell);
            }

            DataGrid.AutoGenerateColumns = false;
            DataGrid.SelectionMode = DataGridSelectionMode.Extended;
            DataGrid.VerticalScrollBarVisibility = ScrollBarVisibility.Hidden;
            DataGrid.HorizontalScrollBarVisibility = ScrollBarVisibility.Hidden;
            DataGrid.Focusable = Focusable;
            // Clears one flag bit and keeps any other TrimToData modes that were already set.
            DataGrid.TrimToData &= ~TrimToDataModes.UseSystemColumnWidth; // Disable any use of default automatic sizing which may use system column-width.

            // Weak subscriptions let the grid raise events without holding a strong reference to
            // the behavior; OnDetaching removes each one again.
            WeakEventManager<DataGrid, SelectedCellsChangedEventArgs>.AddHandler(DataGrid, nameof(DataGrid.SelectedCellsChanged), DataGrid_OnSelectedCellsChanged);
            WeakEventManager<DataGrid, DataGridSortingEventArgs>.AddHandler(DataGrid, nameof(DataGrid.PreviewSorting), DataGrid_OnPreviewSorting);
            WeakEventManager<DataGrid, DataGridSortingEventArgs>.AddHandler(DataGrid, nameof(DataGrid.Sorting), DataGrid_OnSorting);
            WeakEventManager<DataGrid, MouseButtonEventArgs>.AddHandler(DataGrid, nameof(DataGrid.PreviewMouseLeftButtonDown), DataGrid_OnPreviewMouseLeftButtonDown);
            WeakEventManager<DataGrid, MouseButtonEventArgs>.AddHandler(DataGrid, nameof(DataGrid.PreviewMouseLeftButtonUp), DataGrid_OnPreviewMouseLeftButtonUp);
            WeakEventManager<DataGrid, MouseButtonEventArgs>.AddHandler(DataGrid, nameof(DataGrid.PreviewMouseRightButtonDown), DataGrid_OnPreviewMouseRightButtonDown);
            WeakEventManager<DataGrid, MouseButtonEventArgs>.AddHandler(DataGrid, nameof(DataGrid.PreviewMouseDoubleClick), DataGrid_OnPreviewMouseDoubleClick);
            WeakEventManager<DataGrid, EventArgs>.AddHandler(DataGrid, nameof(DataGrid.ViewportPositionChanged), DataGrid_OnViewportPositionChanged);
            WeakEventManager<DataGrid, CellEditEventArgs>.AddHandler(DataGrid, nameof(DataGrid.PrepareCellForEdit), DataGrid_OnPrepareCellForEdit);
            WeakEventManager<DataGrid, CellEditEventArgs>.AddHandler(DataGrid, nameof(DataGrid.CellBeginEdit), DataGrid_OnCellBeginEdit);
            WeakEventManager<DataGrid, MouseEventArgs>.AddHandler(DataGrid, nameof(DataGrid.MouseMove), DataGrid_OnMouseMove);
            WeakEventManager<DataGrid, EventArgs>.AddHandler(DataGrid, nameof(DataGrid.CurrentCellIndexChanged), DataGrid_OnCurrentCellIndexChanged);
            WeakEventManager<DataGrid, RoutedEventArgs>.AddHandler(DataGrid, nameof(DataGrid.GotFocus), DataGrid_GotFocus);
            WeakEventManager<DataGrid, EventArgs>.AddHandler(DataGrid, nameof(FrameworkElement.SizeChanged), DataGrid_OnSizeChanged);
            WeakEventManager<DataGrid, RequestBringIntoViewEventArgs>.AddHandler(DataGrid, nameof(DataGrid.RequestBringIntoView), DataGrid_RequestBringIntoView);

            // Unloaded is subscribed here instead of in OnAttached, so it is only observed once
            // the one-time setup has run.
            RegisterForPeriodicUpdates();

            WeakEventManager<DataGrid, RoutedEventArgs>.AddHandler(DataGrid, nameof(FrameworkElement.Unloaded), DataGrid_Unloaded);

            // Ctrl+C, Ctrl+X and Ctrl+V are bound to the standard commands; each command's
            // CanExecute and Executed handlers defer to the TableViewModel.
            DataGrid.GetInputBindings().Add(new InputBinding(ApplicationCommands.Copy, new ShellKeyGesture(Key.C, PlatformModifierKeys.Control)));
            DataGrid.GetCommandBindings().Add(new CommandBinding(ApplicationCommands.Copy, DataGrid_HandleCopy, DataGrid_CanCopy));
            DataGrid.GetInputBindings().Add(new InputBinding(ApplicationCommands.Cut, new ShellKeyGesture(Key.X, PlatformModifierKeys.Control)));
            DataGrid.GetCommandBindings().Add(new CommandBinding(ApplicationCommands.Cut, DataGrid_HandleCut, DataGrid_CanCut));
            DataGrid.GetInputBindings().Add(new InputBinding(ApplicationCommands.Paste, new ShellKeyGesture(Key.V, PlatformModifierKeys.Control)));
            DataGrid.GetCommandBindings().Add(new CommandBinding(ApplicationCommands.Paste, DataGrid_HandlePaste, DataGrid_CanPaste));

            // Repeats the bind with the same model as both new and old, so the subscriptions made
            // before setup are removed and made again, and the columns are rebuilt.
            if (!_isFirstBind)
            {
                BindToGroupViewModel(TableGroupViewModel, TableGroupViewModel);
            }

            // During the initialization some selections may occur. An example is programmatic selection of the first
            // cell to focus on if the application has requested table focus. Because of this, we queue the following
            // block to execute after the rest of the current initialization events are done, so selection can complete
            // first.
            UIDispatcher?.BeginInvoke(PlatformDispatcherPriority.Input, () => DataGrid != null, () =>
            {
                if (TableViewModel == null)
                {
                    return;
                }

                // Set the scroll here since the binding may not have been complete during the selection event above if more
                // time was required for the table and its columns.
                BehaviorHelpers.ScrollToRows(DataGrid, TableGroupViewModel, TableGroupViewModel.SelectedRowRanges, false);
                // Turned off after the initial scroll so that later changes of the current cell do
                // not scroll the grid.
                DataGrid.KeepCurrentCellInView = false;

                // Each view model range starts at a local index and is converted to a grid
                // (treeble) index. For example, a range starting at 3 with length 2 whose start
                // maps to 5 selects grid rows 5 to 6 in column 0.
                _programmaticSelection = true;
                foreach (var range in TableGroupViewModel.SelectedRowRanges)
                {
                    var index = TableGroupViewModel.LocalToLocalTreebleIndex(range.StartIndex);
                    DataGrid.Select(new TableIndex(index, 0), new TableIndex(index + range.Length - 1, 0));
                }
                _programmaticSelection = false;

                // Item1 is the row and Item2 the column of the cell the view model asked to focus
                // once the behavior is attached.
                var cellToFocus = TableGroupViewModel.CellIndexToFocusWhenBehaviorAttaches;
                if (cellToFocus != null)
                {
                    var niCell = ScalableConfigurationTable.CreateCell(DataGrid, new TableIndex(cellToFocus.Item1, cellToFocus.Item2));
                    niCell.Focus();
                }
            }, nameof(Initialize));
        }

        /// <summary>
        /// Registers only when periodic updates are enabled and not already registered.
        /// </summary>
        private void RegisterForPeriodicUpdates()
        {
            if (EnablePeriodicUpdates && !_updateProviderAttached)
            {
                DispatcherPeriodicUpdateManager.Register(this);
                _updateProviderAttached = true;
            }
        }

        /// <summary>
        /// Returns null when the grid has no visual parent.
        /// </summary>
        private PlatformVisual FindHeader()
        {
            var parent = VisualTreeWalker.GetParent(DataGrid);
            if (parent == null)
            {
                return null;
            }

            return VisualTreeWalker.GetChild(parent, 0);
        }

        /// <summary>
        /// Null when no Application exists, which is why callers use ?. on it.
        /// </summary>
        protected PlatformDispatcher UIDispatcher => Application.Current == null ? null : PlatformDispatcher.UIDispatcher;

        #endregion Initialize

        #region Uninitialize

        /// <summary>
        /// Mirrors Initialize: drag-drop handlers, the tree timer, every weak grid handler,
        /// periodic updates and finally the model binding are released in turn.
        /// </summary>
        protected override void OnDetaching()
        {
            base.OnDetaching();

            if (EnableDragDrop)
            {
                DragDrop.RemoveDropHandler(DataGrid, OnDrop);
                DragDrop.RemoveDragOverHandler(DataGrid, OnDragOver);
                DragDrop.RemoveDragLeaveHandler(DataGrid, OnDragLeave);

                // Clearing the helper here means drag-drop handlers must not run after detaching,
                // since they call it without a null check.
                _autoScrollHelper = null;

                if (_header != null)
                {
                    DragDrop.RemoveDropHandler(_header, OnDropOnHeader);
                    DragDrop.RemoveDragOverHandler(_header, OnDragOverHeader);
                }

                _header = null;
                _dragDropHandler = null;
            }

            // The timer is stopped before it is dropped, so a pending single-click action does not
            // run on a detached behavior.
            if (_treeCellSingleClickTimer != null)
            {
                _treeCellSingleClickTimer.Stop();
                _treeCellSingleClickTimer = null;
            }

            WeakEventManager<DataGrid, SelectedCellsChangedEventArgs>.RemoveHandler(DataGrid, nameof(DataGrid.SelectedCellsChanged), DataGrid_OnSelectedCellsChanged);
            WeakEventManager<DataGrid, DataGridSortingEventArgs>.RemoveHandler(DataGrid, nameof(DataGrid.PreviewSorting), DataGrid_OnPreviewSorting);
            WeakEventManager<DataGrid, DataGridSortingEventArgs>.RemoveHandler(DataGrid, nameof(DataGrid.Sorting), DataGrid_OnSorting);
            WeakEventManager<DataGrid, MouseButtonEventArgs>.RemoveHandler(DataGrid, nameof(DataGrid.PreviewMouseLeftButtonDown), DataGrid_OnPreviewMouseLeftButtonDown);
            WeakEventManager<DataGrid, MouseButtonEventArgs>.RemoveHandler(DataGrid, nameof(DataGrid.PreviewMouseLeftButtonUp), DataGrid_OnPreviewMouseLeftButtonUp);
            WeakEventManager<DataGrid, MouseButtonEventArgs>.RemoveHandler(DataGrid, nameof(DataGrid.PreviewMouseRightButtonDown), DataGrid_OnPreviewMouseRightButtonDown);
            WeakEventManager<DataGrid, MouseButtonEventArgs>.RemoveHandler(DataGrid, nameof(DataGrid.PreviewMouseDoubleClick), DataGrid_OnPreviewMouseDoubleClick);
            WeakEventManager<DataGrid, EventArgs>.RemoveHandler(DataGrid, nameof(DataGrid.ViewportPositionChanged), DataGrid_OnViewportPositionChanged);
            WeakEventManager<DataGrid, CellEditEventArgs>.RemoveHandler(DataGrid, nameof(DataGrid.PrepareCellForEdit), DataGrid_OnPrepareCellForEdit);
            WeakEventManager<DataGrid, CellEditEventArgs>.RemoveHandler(DataGrid, nameof(DataGrid.CellBeginEdit), DataGrid_OnCellBeginEdit);
            WeakEventManager<DataGrid, MouseEventArgs>.RemoveHandler(DataGrid, nameof(DataGrid.MouseMove), DataGrid_OnMouseMove);
            WeakEventManager<DataGrid, EventArgs>.RemoveHandler(DataGrid, nameof(DataGrid.CurrentCellIndexChanged), DataGrid_OnCurrentCellIndexChanged);
            WeakEventManager<DataGrid, RoutedEventArgs>.RemoveHandler(DataGrid, nameof(DataGrid.GotFocus), DataGrid_GotFocus);
            WeakEventManager<DataGrid, EventArgs>.RemoveHandler(DataGrid, nameof(FrameworkElement.SizeChanged), DataGrid_OnSizeChanged);
            WeakEventManager<DataGrid, RoutedEventArgs>.RemoveHandler(DataGrid, nameof(FrameworkElement.Loaded), DataGrid_Loaded);
            WeakEventManager<DataGrid, RoutedEventArgs>.RemoveHandler(DataGrid, nameof(FrameworkElement.Unloaded), DataGrid_Unloaded);
            WeakEventManager<DataGrid, RequestBringIntoViewEventArgs>.RemoveHandler(DataGrid, nameof(DataGrid.RequestBringIntoView), DataGrid_RequestBringIntoView);

            // UnbindTableGroupViewModel binds null against the current model, which clears the
            // columns and ItemsSource and removes every model listener.
            UnregisterForPeriodicUpdates();
            UnbindTableGroupViewModel();
        }

        /// <summary>
        /// Unregisters only when registered, so Unloaded and OnDetaching can both call it.
        /// </summary>
        private void UnregisterForPeriodicUpdates()
        {
            if (_updateProviderAttached)
            {
                DispatcherPeriodicUpdateManager.Unregister(this);
                _updateProviderAttached = false;
            }
        }
        #endregion Uninitialize

        /// <summary>
        /// Part of IColumnWidthProvider; the view model reaches it through ColumnWidthProvider. An
        /// index past the last column gives 0; negative indices are not checked.
        /// </summary>
        public double GetColumnWidth(int column)
        {
            if (column >= DataGrid.Columns.Count)
            {
                return 0;
            }
            return DataGrid.Columns[column].ActualWidth;
        }

        #region DataGrid Events

        /// <summary>
        /// Prepares the cell for edit.
        /// </summary>
        protected virtual void PrepareCellForEdit(DataGrid dataGrid, ColumnDescriptor columnDescriptor, CellEditEventArgs editEventArgs)
        {
            // Reached only for columns that CanInlineEditCell accepts; numeric ones get focus
            // moved into their NumericTextBoxDouble.
            if (columnDescriptor.Column.IsNumericType())
            {
                // NumericTextBox doesn't raise a notification when the value changes programatically, so we can't catch it and reset the focus. We need to set the focus again here so that the user can
                // immediately tab out of the textbox.

                SetFocusOnCellForEdit<NumericTextBoxDouble>(editEventArgs.CellElement);
            }
        }

        /// <summary>
        /// At the point when BeginCellEdit is raised to allow a client to start inline editing, you can still replace
        /// the inline editor. This is useful if you want to use a popup editor, that way you can create the popup
        /// editor using the provided contextable element, and leave the inline editor in phase with a valid binding on
        /// the Tag property.
        /// </summary>
        protected virtual void BeginCellEdit(DataGrid dataGrid, ColumnDescriptor columnDescriptor, CellEditEventArgs editEventArgs)
        {
            // nop
        }

        // Since the DataGrid doesn't accept focus until inline editing is triggered, we need to focus the numeric text box as soon as the editing starts.

        protected static void SetFocusOnCellForEdit<T>(IInputElement inputElement) where T : Control
        {
            // An element that is not a ContentControl is passed on as null; focus is set only when
            // a visual child of type T is found.
            var control = VisualTreeWalker.FindVisualChild<T>(inputElement as ContentControl);
            var element = control as UIElement;
            element?.Focus();
        }

        /// <summary>
        /// The list is cleared first because GatherHitTestResults appends to the same reused field
        /// on each hit test.
        /// </summary>
        protected virtual bool IsInlineEditControl(MouseEventArgs mouseEventArgs)
        {
            var source = mouseEventArgs.Source;
            _hitResultsList.Clear();
            return IsInlineEditControl((Visual)source, mouseEventArgs.GetPosition((IInputElement)source));
        }

        /// <summary>
        /// Collects every visual hit at the point and returns true when more than four visuals were
        /// hit.
        /// </summary>
        internal bool IsInlineEditControl(Visual referenceVisual, Point point)
        {
            VisualTreeHelper.HitTest(referenceVisual, null, GatherHitTestResults, new PointHitTestParameters(point));
            return _hitResultsList.Count > 4;
        }

        #region Drag-Drop

        /// <summary>
        /// By default we do not enable drag-drop. If this is overriden and set to true then the Drag-Drop implementation defaults will be used.
        /// </summary>
        protected internal virtual bool EnableDragDrop => false;

        /// <summary>
        /// False whenever drag-drop is disabled, even if DragDropColumns lists the cell's column.
        /// </summary>
        private bool IsDragDropCell(ICell cell)
        {
            return EnableDragDrop && DragDropColumns.Contains(cell.Column);
        }

        /// <summary>
        /// Gets the columns having drag-drop enabled.
        /// </summary>
        protected internal virtual IEnumerable<DragDropColumn> DragDropColumns => Enumerable.Empty<DragDropColumn>();

        /// <summary>
        /// Override hook; the default handler receives this behavior.
        /// </summary>
        protected virtual IDragDropHandler CreateDragDropHandler()
        {
            return new DefaultDragDropHandler(this);
        }

        /// <summary>
        /// Stops auto-scrolling first. If the press began on a drag-drop cell and no drag started,
        /// mouse capture is released and the click becomes a plain single-row selection.
        /// </summary>
        private void HandleDragDropMouseUp(SctDataGridCell cell)
        {
            _autoScrollHelper.Stop();

            if (IsDragDropCell(cell) && _mouseDown)
            {
                _mouseDown = false;

                if (ScalableConfigurationTable != null && cell != null && !cell.IsColumnHeader)
                {
                    PlatformMouse.ReleaseMouseCapture(DataGrid);

                    cell.SelectOnlyThisRow();
                }
            }
        }

        /// <summary>
        /// Called by the auto-scroll helper; once no drag is in progress the helper is stopped,
        /// otherwise the table scrolls vertically by the reported Y delta.
        /// </summary>
        private void AutoScrollHandler(SMPoint scrollOffset)
        {
            if (!DragDrop.InDragDrop)
            {
                _autoScrollHelper.Stop();
                return;
            }

            if (ScalableConfigurationTable != null)
            {
                ScalableConfigurationTable.ScrollVerticallyBy(scrollOffset.Y);
            }
        }

        /// <summary>
        /// A drop on the grid targets the cell under the pointer, with the point made relative to
        /// that cell, and CanDrop is checked again before OnDrop. Drops from any other sender count
        /// as drops on the blank area. The tooltip and drop adorner are cleared in every case.
        /// </summary>
        internal void OnDrop(object sender, DragEventArgs e)
        {
            e.Handled = true;
            _autoScrollHelper.Stop();

            if (sender is DataGrid)
            {
                var point = (Point)e.GetPosition(DataGrid);
                var cell = GetCellAtPoint(point);

                if (cell != null)
                {
                    var mousePoint = GetMousePointRelativeToCell(point, cell);

                    if (_dragDropHandler.CanDrop(e.Data, cell, mousePoint).CanDrop)
                    {
                        _dragDropHandler.OnDrop(e.Data, cell, mousePoint, e.KeyStates);
                    }
                }
            }
            else if (_dragDropHandler.CanDropOnBlankArea(e.Data))
            {
                _dragDropHandler.OnDropOnBlankArea(e.Data, e.KeyStates);
            }

            _dragDropHandler.HideToolTip();
            _dropAdornerManager.Clear();
        }

        /// <summary>
        /// Marks the event handled, stops auto-scroll, lets the handler accept the data for the
        /// header, then clears the drop adorner.
        /// </summary>
        private void OnDropOnHeader(object sender, DragEventArgs e)
        {
            e.Handled = true;

            _autoScrollHelper.Stop();

            if (_dragDropHandler.CanDropOnHeader(e.Data))
            {
                _dragDropHandler.OnDropOnHeader(e.Data, e.KeyStates);
            }

            _dropAdornerManager.Clear();
        }

        /// <summary>
        /// Effects become Move only when a drop is allowed; otherwise they are left as they are.
        /// Over a cell the drop adorner is updated with the CanDrop result whether or not the drop
        /// is allowed.
        /// </summary>
        internal void OnDragOver(object sender, DragEventArgs e)
        {
            e.Handled = true;

            if (sender is DataGrid)
            {
                var point = (Point)e.GetPosition(DataGrid);
                var cell = GetCellAtPoint(point);

                if (cell != null)
                {
                    var dropPoint = GetMousePointRelativeToCell(point, cell);

                    var result = _dragDropHandler.CanDrop(e.Data, cell, dropPoint);

                    if (result.CanDrop)
                    {
                        e.Effects = DragDropEffects.Move;
                    }

                    _dropAdornerManager.Update(result);
                }
            }
            else
            {
                if (_dragDropHandler.CanDropOnBlankArea(e.Data))
                {
                    e.Effects = DragDropEffects.Move;
                }
                _dropAdornerManager.Clear();
            }
        }

        /// <summary>
        /// Moves the grid point into ItemsControl coordinates and subtracts the cell's top-left
        /// corner. For example, point (50,30) with an offset of (0,100) and a cell at left 40, top
        /// 120 gives (10,10).
        /// </summary>
        private Point GetMousePointRelativeToCell(Point point, ICell cell)
        {
            var offset = (MatrixTransform)DataGrid.TransformToVisual(ScalableConfigurationTable.ItemsControl);
            return new Point(point.X + offset.Matrix.OffsetX - cell.Bounds.Left, point.Y + offset.Matrix.OffsetY - cell.Bounds.Top);
        }

        /// <summary>
        /// Allows a Move over the header when the handler accepts the data; no drop adorner is
        /// shown there.
        /// </summary>
        private void OnDragOverHeader(object sender, DragEventArgs e)
        {
            e.Handled = true;

            if (_dragDropHandler.CanDropOnHeader(e.Data))
            {
                e.Effects = DragDropEffects.Move;
            }

            _dropAdornerManager.Clear();
        }

        /// <summary>
        /// Clears the drop adorner and hides the handler's tooltip once the drag leaves the grid.
        /// </summary>
        internal void OnDragLeave(object sender, DragEventArgs e)
        {
            _dropAdornerManager.Clear();
            _dragDropHandler.HideToolTip();
        }

        #endregion Drag-Drop


        /// <summary>
        /// Always resets the column map, the grid column cache and the grid's columns and items
        /// first, so even rebinding the same model rebuilds every column from scratch.
        /// </summary>
        protected virtual void BindToGroupViewModel(TableGroupViewModel newViewModel, TableGroupViewModel oldViewModel)
        {
            _isFirstBind = false;
            // reset the behavior and disconnect from the old view model, if there was an old view model.
            GridColumnToColumnDescriptorMap.Clear();
            _gridColumnCache.Clear();

            if (DataGrid != null)
            {
                DataGrid.Columns.Clear();
                DataGrid.ItemsSource = null;
            }

            // Unsubscribes with the same property names and events used when subscribing below;
            // the names must match for the removal to take effect.
            if (oldViewModel != null)
            {
                CollectionChangedEventManager.RemoveListener(oldViewModel.VisibleColumns, this);
                CollectionChangedEventManager.RemoveListener(oldViewModel.SelectedRowRangesCollection, this);
                PropertyChangedEventManager.RemoveListener(oldViewModel, this, "ScrolledVerticalOffset");
                PropertyChangedEventManager.RemoveListener(oldViewModel, this, "ScrolledHorizontalOffset");
                PropertyChangedEventManager.RemoveListener(oldViewModel, this, "IsExpanded");
                PropertyChangedEventManager.RemoveListener(oldViewModel, this, "IsHidden");
                PropertyChangedEventManager.RemoveListener(oldViewModel.TableViewModel, this, "SelectedRowCount");
                PropertyChangedEventManager.RemoveListener(oldViewModel.TableViewModel, this, "FrozenColumnCount");
                PropertyChangedEventManager.RemoveListener(oldViewModel.TableViewModel, this, "MessageCount");

                WeakEventManager<ITableRowViewModelCollection, RowColumnValueChangedEventArgs>.RemoveHandler(oldViewModel.Rows, nameof(TableGroupViewModel.Rows.RowColumnValueChanged), OnRowColumnValueChanged);
                WeakEventManager<TableGroupViewModel, EventArgs>.RemoveHandler(oldViewModel, nameof(TableGroupViewModel.SortDirectionChanged), TableGroupViewModel_OnSortDirectionChanged);
                WeakEventManager<TableGroupViewModel, EventArgs>.RemoveHandler(oldViewModel, nameof(TableGroupViewModel.Filtered), TableGroupViewModel_OnFiltered);
                WeakEventManager<TableGroupViewModel, CellFocusEventArgs>.RemoveHandler(oldViewModel, nameof(TableGroupViewModel.RequestFocus), TableGroupViewModel_OnRequestFocus);
            }

            // Nothing is subscribed without a grid, so a model set before attaching is bound later
            // through Initialize.
            if (newViewModel != null && DataGrid != null)
            {
                CollectionChangedEventManager.AddListener(newViewModel.VisibleColumns, this);
                CollectionChangedEventManager.AddListener(newViewModel.SelectedRowRangesCollection, this);
                PropertyChangedEventManager.AddListener(newViewModel, this, "ScrolledVerticalOffset");
                PropertyChangedEventManager.AddListener(newViewModel, this, "ScrolledHorizontalOffset");
                PropertyChangedEventManager.AddListener(newViewModel, this, "IsExpanded");
                PropertyChangedEventManager.AddListener(newViewModel, this, "IsHidden");
                PropertyChangedEventManager.AddListener(newViewModel.TableViewModel, this, "SelectedRowCount");
                PropertyChangedEventManager.AddListener(newViewModel.TableViewModel, this, "FrozenColumnCount");
                PropertyChangedEventManager.AddListener(newViewModel.TableViewModel, this, "MessageCount");

                WeakEventManager<ITableRowViewModelCollection, RowColumnValueChangedEventArgs>.AddHandler(newViewModel.Rows, nameof(TableGroupViewModel.Rows.RowColumnValueChanged), OnRowColumnValueChanged);
                WeakEventManager<TableGroupViewModel, EventArgs>.AddHandler(newViewModel, nameof(TableGroupViewModel.SortDirectionChanged), TableGroupViewModel_OnSortDirectionChanged);
                WeakEventManager<TableGroupViewModel, EventArgs>.AddHandler(newViewModel, nameof(TableGroupViewModel.Filtered), TableGroupViewModel_OnFiltered);
                WeakEventManager<TableGroupViewModel, CellFocusEventArgs>.AddHandler(newViewModel, nameof(TableGroupViewModel.RequestFocus), TableGroupViewModel_OnRequestFocus);

                // Reads the Rows property by reflection on the model's runtime type and casts it
                // to IList for the items source.
                DataGrid.ItemsSource = (IList)newViewModel.GetType().GetProperty("Rows").GetValue(newViewModel, null);
                // An index of -1 appends each column in VisibleColumns order, except that tree
                // columns always go first.
                foreach (ColumnDescriptor descriptor in newViewModel.VisibleColumns)
                {
                    AddGridColumn(descriptor, -1);
                }

                UpdateLastStarColumn();
                UpdateColumnSortDirections();
                UpdateFrozenColumnMaxWidths();

                // Lets the view model query actual grid column widths through GetColumnWidth.
                newViewModel.ColumnWidthProvider = this;
            }
        }

        /// <summary>
        /// Uses the current model as the old value so its listeners are removed.
        /// </summary>
        private void UnbindTableGroupViewModel()
        {
            BindToGroupViewModel(null, TableGroupViewModel);
        }

        /// <summary>
        /// Sort notifications raised by a change of the column's SortDirection property are marked
        /// handled here, so the grid's default Shift handling does not run for them.
        /// </summary>
        private void DataGrid_OnPreviewSorting(object sender, DataGridSortingEventArgs e)
        {
            // BUG379940: It appears that the DataGrid is not giving us proper control for custom sorting. The
            // DataGridSortingEventArgs.Handled = false will be ignored in its current implementation (in SilverLight at least),
            // and the defined value will always be set at the end there. To get around this, prevent the default Shift
            // handling of PreviewSorting by taking advantage of the way it calls it.
            if (e.SourceName == DataGridColumn.SortDirectionProperty.Name) // Triggered by SortDirection change
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Shift makes the click a secondary sort instead of a new primary sort; the event is
        /// handled whenever the column maps to a descriptor.
        /// </summary>
        private void DataGrid_OnSorting(object sender, DataGridSortingEventArgs e)
        {
            // Always handle the sorting event.
            e.Handled = OnSorting(e.Column, !Keyboard.Modifiers.HasFlag(ModifierKeys.Shift));
        }

        /// <summary>
        /// A column with no SortDirection is treated as default(ListSortDirection), which is
        /// Ascending. PerformSort returns the new direction, which is written back to the header.
        /// Columns without a descriptor give false.
        /// </summary>
        internal bool OnSorting(DataGridColumn column, bool primarySort)
        {
            var result = false;

            ColumnDescriptor columnDescriptor;
            if (column != null && GridColumnToColumnDescriptorMap.TryGetValue(column, out columnDescriptor))
            {
                var currentDirection = column.SortDirection ?? default(ListSortDirection);
                column.SortDirection = BehaviorHelpers.PerformSort(columnDescriptor, currentDirection, TableGroupViewModel, primarySort);
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Changes in live data columns are deferred to the next periodic Update; any other change,
        /// or null arguments as sent for MessageCount, resets the row collection right away.
        /// </summary>
        private void OnRowColumnValueChanged(object sender,
            RowColumnValueChangedEventArgs rowColumnValueChangedEventArgs)
        {
            if (rowColumnValueChangedEventArgs != null &&
                rowColumnValueChangedEventArgs.DataColumn?.LiveDataColumn == true)
            {
                _needsLiveCellUpdate = true;
            }
            else
            {
                TableGroupViewModel.Rows.NotifyCollectionReset();
            }
        }

        #region IPeriodicUpdateListener members

        /// <summary>
        /// Runs on each periodic tick and does its UI work only on the UI thread. Live cells are
        /// refreshed at most once per tick.
        /// </summary>
        public virtual void Update(PeriodicUpdateCondition condition)
        {
            if (_needsLiveCellUpdate && UIDispatcher.CheckAccess() && DataGrid != null)
            {
                DataGrid.RefreshLiveCells();
                _needsLiveCellUpdate = false;
            }

            // Scroll up / scroll down didnt change the height, so need to force it
            var groupsPanel = ScalableConfigurationTable?.FindGroupsPanel();
            if (groupsPanel != null && UIDispatcher.CheckAccess() && groupsPanel.HasExternalScrollOwner && groupsPanel.NeedsInvalidateScrollInfo)
            {
                groupsPanel.InvalidateScrollInfo();
                groupsPanel.NeedsInvalidateScrollInfo = false;
            }
        }

        #endregion IPeriodicUpdateListener members

        /// <summary>
        /// The cached table is dropped so Loaded finds it again. DataContextChanged is a direct
        /// subscription added in Loaded, so it is removed here.
        /// </summary>
        private void DataGrid_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ScalableConfigurationTable != null)
            {
                WeakEventManager<ScalableConfigurationTable, KeyEventArgs>.RemoveHandler(ScalableConfigurationTable, nameof(UIElement.PreviewKeyDown), ScalableConfigurationTable_OnPreviewKeyDown);
            }

            _scalableConfigurationTable = null;
            DataGrid.DataContextChanged -= DataGridDataContextChanged;
            UnregisterForPeriodicUpdates();
            UnregisterColumnWidthListener();
        }

        /// <summary>
        /// Calls Initialize again; once setup is done that only syncs the DataContext into
        /// TableGroupViewModel. Periodic updates and the width listener are restored after an
        /// earlier unload.
        /// </summary>
        private void DataGrid_Loaded(object sender, RoutedEventArgs e)
        {
            if (ScalableConfigurationTable != null)
            {
                WeakEventManager<ScalableConfigurationTable, KeyEventArgs>.AddHandler(ScalableConfigurationTable, nameof(UIElement.PreviewKeyDown), ScalableConfigurationTable_OnPreviewKeyDown);
            }

            Initialize();
            DataGrid.DataContextChanged += DataGridDataContextChanged;
            RegisterForPeriodicUpdates();
            RegisterColumnWidthListener();
        }

        /// <summary>
        /// Each DataContext change goes through Initialize, which pushes the new context into
        /// TableGroupViewModel and so triggers a rebind.
        /// </summary>
        private void DataGridDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            Initialize();
        }

        /// <summary>
        /// The selection adorner is always refreshed. Grid selection is then written to the model
        /// unless it came from code or a cell popup is open.
        /// </summary>
        private void DataGrid_OnSelectedCellsChanged(object sender, SelectedCellsChangedEventArgs selectedCellsChangedEventArgs)
        {
            SelectionAdornerManager?.DelayedUpdate();

            if (TableViewModel == null || _programmaticSelection || TableViewModel.CellPopupIsOpen)
            {
                return;
            }

            // This will modify the group, triggering a collection change on the selected rows.
            _userSelection = true;

            var tableViewModel = TableGroupViewModel.TableViewModel;
            // The clear and the re-selection both happen inside one selection-change scope opened
            // by the using block.
            using (tableViewModel.BeginSelectionChange())
            {
                // Without Ctrl or Shift, a click in this group removes the selection in every
                // other group.
                if (!Keyboard.Modifiers.HasFlag(ModifierKeys.Control) && !Keyboard.Modifiers.HasFlag(ModifierKeys.Shift))
                {
                    tableViewModel.ClearSelectionInOtherGroups(TableGroupViewModel);
                }

                tableViewModel.ClearSelectionInGroup(TableGroupViewModel);

                // Grid ranges are mapped from grid (treeble) indices to local indices and then
                // shifted by the group offset. For example, with offset 20 and grid rows 2 to 4
                // mapping to local 2 to 4, global rows 22 to 24 are selected.
                var groupOffset = TableGroupViewModel.GetGroupOffset();
                if (groupOffset >= 0)
                {
                    var rowCount = TableGroupViewModel.GetTotalRowCount();
                    foreach (var range in DataGrid.SelectedRowRanges)
                    {
                        // Ranges reaching outside the group's row count are skipped.
                        if (range.Minimum >= 0 && range.Maximum < rowCount)
                        {
                            tableViewModel.SelectRange(DataRowRange.Create(TreebleIndexToLocalIndex(range.Minimum), TreebleIndexToLocalIndex(range.Maximum)).Offset(groupOffset));
                        }
                    }
                }
            }
            _userSelection = false;
        }

        /// <summary>
        /// Scrolling moves cells on screen, so the selection adorner is refreshed after a delay.
        /// </summary>
        private void DataGrid_OnViewportPositionChanged(object sender, EventArgs eventArgs)
        {
            SelectionAdornerManager?.DelayedUpdate();
        }

        /// <summary>
        /// Handles the OnPrepareCellForEdit event of the DataGrid.
        /// This event occurs when a cell has an inline editor that was applied to it (such as checkbox or
        /// numeric text box). It lets us customize whether inline editing is turned on, and other behaviors.
        /// </summary>
        private void DataGrid_OnPrepareCellForEdit(object sender, CellEditEventArgs editEventArgs)
        {
            // Inline-edit customization applies only to columns with a descriptor that are
            // writable and inline-editable.
            var columnDescriptor = GetColumnDescriptor(editEventArgs);
            if (CanInlineEditCell(columnDescriptor))
            {
                PrepareCellForEdit(sender as DataGrid, columnDescriptor, editEventArgs);
            }
        }

        private void DataGrid_OnCellBeginEdit(object sender, CellEditEventArgs editEventArgs)
        {
            // Same check as for PrepareCellForEdit before the BeginCellEdit hook runs.
            var columnDescriptor = GetColumnDescriptor(editEventArgs);
            if (CanInlineEditCell(columnDescriptor))
            {
                BeginCellEdit(sender as DataGrid, columnDescriptor, editEventArgs);
            }
        }

        /// <summary>
        /// Returns null if the column doesn't belong to a ColumnDescriptor. This is a normal case because the
        /// RowNumberColumn or any custom columns can exist that don't have matching descriptors.
        /// </summary>
        private ColumnDescriptor GetColumnDescriptor(CellEditEventArgs editEventArgs)
        {
            // A missing map entry leaves the result null.
            ColumnDescriptor columnDescriptor = null;
            if (editEventArgs.CellInfo.Column != null)
            {
                GridColumnToColumnDescriptorMap.TryGetValue(editEventArgs.CellInfo.Column, out columnDescriptor);
            }

            return columnDescriptor;
        }

        private bool CanInlineEditCell(ColumnDescriptor columnDescriptor)
        {
            return columnDescriptor != null && !columnDescriptor.Column.IsReadOnly && ColumnIsInlineEditable(columnDescriptor.Column);
        }

        private void DataGrid_RequestBringIntoView(object sender, RequestBringIntoViewEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Updates right away, unlike the DelayedUpdate used by the selection and viewport
        /// handlers.
        /// </summary>
        internal void UpdateSelectionAdorner()
        {
            SelectionAdornerManager?.Update();
        }

        /// <summary>
        /// Maps an index into the DataGrid's items to the local row index of that row, or -1 if the item
        /// is not a row view model.
        /// </summary>
        private int TreebleIndexToLocalIndex(int treebleIndex)
        {
            // The index is not range-checked here; callers check it against the row count first.
            return (DataGrid.ItemsSource[treebleIndex] as TableRowViewModel)?.GetLocalIndex() ?? -1;
        }

        #endregion DataGrid Events

        #region TableGroupViewModel Events

        /// <summary>
        /// Ignores changes this behavior caused itself. Removed ranges are deselected in the grid;
        /// added ones are selected and scrolled into view; a Reset clears the grid selection and
        /// the current cell.
        /// </summary>
        private void TableGroupViewModel_OnSelectedRowRangesChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (_userSelection)
            {
                return;
            }

            _programmaticSelection = true;
            if (e.OldItems != null)
            {
                DeselectBatch(e.OldItems.OfType<DataRowRange>());
            }
            if (e.NewItems != null)
            {
                SelectBatch(e.NewItems.OfType<DataRowRange>());
                BehaviorHelpers.ScrollToRows(DataGrid, TableGroupViewModel, e.NewItems.OfType<DataRowRange>(), false);
            }

            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                ClearSelection(true);
            }
            _programmaticSelection = false;
        }

        /// <summary>
        /// View model indices are used directly as grid column indices for Move, and Reset clears
        /// the columns and map but keeps the grid column cache.
        /// </summary>
        private void TableGroupViewModel_OnVisibleColumnsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    AddGridColumns(e.NewItems.OfType<ColumnDescriptor>().ToList(), e.NewStartingIndex);
                    break;
                case NotifyCollectionChangedAction.Remove:
                    RemoveGridColumns(e.OldItems.OfType<ColumnDescriptor>().ToList(), e.OldStartingIndex);
                    break;
                case NotifyCollectionChangedAction.Move:
                    var column = DataGrid.Columns[e.OldStartingIndex];
                    DataGrid.Columns.RemoveAt(e.OldStartingIndex);
                    DataGrid.Columns.Insert(e.NewStartingIndex, column);
                    break;
                case NotifyCollectionChangedAction.Reset:
                    GridColumnToColumnDescriptorMap.Clear();
                    DataGrid.Columns.Clear();
                    break;
            }

            UpdateLastStarColumn();
            SelectionAdornerManager?.DelayedUpdate();
        }

        /// <summary>
        /// For example, with columns A, B, C where C has the star width, adding D sets C back to
        /// Auto with ColumnMinWidth, and D gets one star with StarColumnMinWidth.
        /// </summary>
        private void UpdateLastStarColumn()
        {
            if (!ExtendLastColumnToEdge)
            {
                return;
            }

            if (_lastStarColumn != null)
            {
                SetDataGridColumnWidth(_lastStarColumn, DataGridLength.Auto, ColumnMinWidth);
            }

            _lastStarColumn = TableGroupViewModel.VisibleColumns.LastOrDefault()?.Column;

            if (_lastStarColumn != null)
            {
                DataGridLength width = new DataGridLength(1, DataGridLengthUnitType.Star);
                SetDataGridColumnWidth(_lastStarColumn, width, StarColumnMinWidth);
            }
        }

        /// <summary>
        /// The blank column gets a minimum width of 0. A column with no grid column is ignored.
        /// </summary>
        private void SetDataGridColumnWidth(IDataColumn column, DataGridLength width, double minWidth)
        {
            // In TABS 2015, we change the way blank column is resized in order to fix CAR 802127.
            if (column == DataColumn.BlankDataColumn)
            {
                minWidth = 0;
            }
            var gridColumn = GetDataGridColumn(column);
            if (gridColumn != null)
            {
                gridColumn.MinWidth = minWidth;
                gridColumn.Width = width;
            }
        }

        /// <summary>
        /// Creates the cell wrapper for the requested row and column and focuses it; nothing
        /// happens without a grid or table.
        /// </summary>
        private void TableGroupViewModel_OnRequestFocus(object sender, CellFocusEventArgs e)
        {
            if (DataGrid == null || ScalableConfigurationTable == null)
            {
                return;
            }

            var niCell = ScalableConfigurationTable.CreateCell(DataGrid, new TableIndex(e.CellIndex.Item1, e.CellIndex.Item2));
            niCell.Focus();
        }

        /// <summary>
        /// Every header is cleared before the current sorts are applied again, so a column no
        /// longer sorted loses its arrow; the virtualization cache is cleared so cells are rendered
        /// again.
        /// </summary>
        private void TableGroupViewModel_OnSortDirectionChanged(object sender, EventArgs e)
        {
            ResetColumnSortDirections();
            UpdateColumnSortDirections();
            DataGrid.ClearVirtualizationCache();
        }

        /// <summary>
        /// After filtering, the table scrolls back to the top-left.
        /// </summary>
        private void TableGroupViewModel_OnFiltered(object sender, EventArgs e)
        {
            var stc = ScalableConfigurationTable;
            if (stc != null)
            {
                stc.SetHorizontalOffset(0);
                stc.SetVerticalOffset(0);
            }
        }

        /// <summary>
        /// Adorners are refreshed first; the double click is handed on only when a cell lies under
        /// the pointer.
        /// </summary>
        private void DataGrid_OnPreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            ScalableConfigurationTable.RefreshAdorners();

            Point point = e.GetPosition(DataGrid);
            SctDataGridCell niCell = ScalableConfigurationTable.CreateCell(DataGrid, point);
            if (niCell != null)
            {
                OnPreviewMouseDoubleClick(niCell, e);
            }
        }

        /// <summary>
        /// On a tree cell the pending single-click action is cancelled. For a row with children,
        /// the click toggles expansion through the expander in the cell's Grid and is marked
        /// handled. The shift-select anchor always moves to this row.
        /// </summary>
        protected virtual void OnPreviewMouseDoubleClick(SctDataGridCell niCell, MouseButtonEventArgs e)
        {
            if (!niCell.IsColumnHeader && niCell.Column is TreeColumn)
            {
                _treeCellSingleClickTimer.Stop();

                if (niCell.RowViewModel.HasChildren())
                {
                    var treeCellGrid = GetTreeCellGrid((DependencyObject)e.OriginalSource);
                    var expander = treeCellGrid?.GetTreebleExpander();
                    if (expander != null)
                    {
                        niCell.ExpandCollapseTreebleRowContainer(expander);
                        e.Handled = true;
                    }
                }
            }

            ResetRowIndicesForShiftClick(niCell);
        }

        /// <summary>
        /// Runs only when nothing earlier handled the key, and reads Shift and Ctrl from the
        /// current keyboard state.
        /// </summary>
        private void ScalableConfigurationTable_OnPreviewKeyDown(object sender, KeyEventArgs keyEventArgs)
        {
            if (!keyEventArgs.Handled)
            {
                keyEventArgs.Handled = OnPreviewKeyDown(keyEventArgs.Key, (Keyboard.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift, (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control);
            }
        }

        // Don't want to unnecessarily allocate this for mouse moves
        private readonly List<HitTestResult> _hitResultsList = new List<HitTestResult>();

        /// <summary>
        /// Continue makes the hit test report every visual under the point, not only the topmost.
        /// </summary>
        private HitTestResultBehavior GatherHitTestResults(HitTestResult result)
        {
            _hitResultsList.Add(result);
            return HitTestResultBehavior.Continue;
        }

        /// <summary>
        /// The result becomes Handled on the mouse event, so true stops the grid's own click
        /// handling. An expander click is handled fully; a click on a cell button is left to the
        /// button. Otherwise it returns true only when a popup edit or selection started outside an
        /// inline editor.
        /// </summary>
        internal bool OnPreviewMouseLeftButtonDown(SctDataGridCell niCell, DependencyObject source, MouseButton changedButton, ModifierKeys modifierKeys, bool isInlineEditControl)
        {
            if (HandleExpanderButtonClickBehavior(niCell, source))
            {
                return true;
            }
            if (niCell.Column == null)
            {
                return false;
            }

            if (HandleCellButtonMouseDown(niCell, source))
            {
                return false;
            }

            bool mouseDownIsInlineEditable = IsInlineEditCell(niCell) && isInlineEditControl;

            // Only modify the DataGrid.CurrentCellIndex with explicit user clicks
            bool setCurrentCellIndex = false;

            // Only a plain left click on a tree cell of a row with children takes this path, which
            // defers its action to the timer instead of selecting immediately.
            if (niCell.Column is TreeColumn && changedButton == MouseButton.Left && modifierKeys == ModifierKeys.None && niCell.RowViewModel.HasChildren())
            {
                // The timer starts only when the row is already selected, so a second slow click
                // on a selected parent row edits or selects it after the delay.
                if (niCell.IsSelected && !_treeCellSingleClickTimer.IsEnabled)
                {
                    _treeCellSingleClickTimer.Start();
                }

                ResetRowIndicesForShiftClick(niCell);
            }
            else if (!niCell.IsColumnHeader)
            {
                bool isEditingCell = false;

                // Inline editing handles double click at either this point or the checkbox state change
                // point. We don't want to handle false double-clicks when inline editing is involved.

                // Double click to edit
                if (!mouseDownIsInlineEditable)
                {
                    // Skipped over inline editors so a checkbox toggle is not also read as a
                    // double click.
                    isEditingCell = HandleDoubleClickToEdit(niCell);
                }

                // Selection
                if (!isEditingCell)
                {
                    // HandleSelection's result is stored in isEditingCell and decides below
                    // whether the current cell index is set.
                    isEditingCell = BehaviorHelpers.HandleSelection(niCell.LocalRowIndex, TableGroupViewModel,
                        modifierKeys.HasFlag(ModifierKeys.Control), modifierKeys.HasFlag(ModifierKeys.Shift),
                        mouseDownIsInlineEditable);
                }

                // Setting the DataGrid.CurrentCellIndex is necessary for the PopupEditors to show up.
                // Inline editors will handle this later themselves by querying the click point.
                if (!mouseDownIsInlineEditable)
                {
                    setCurrentCellIndex = isEditingCell;
                }
            }

            // These run for every click that gets this far, header cells included; each helper
            // checks its own conditions.
            HandlePolymorphicCellClickBehavior(niCell, source);
            HandleLiveDataCellClickBehavior(niCell, source);

            UpdateLastClickedCell(niCell);

            HandleDragDropCellClickBehavior(niCell, mouseDownIsInlineEditable);

            return setCurrentCellIndex;
        }

        /// <summary>
        /// Makes this row the anchor for the next Shift-click range, stored as a global index, with
        /// no end yet.
        /// </summary>
        private void ResetRowIndicesForShiftClick(SctDataGridCell niCell)
        {
            TableViewModel.ShiftSelectStartRowIndex = TableGroupViewModel.LocalToGlobalIndex(niCell.LocalRowIndex);
            TableViewModel.ShiftSelectEndRowIndex = -1;
        }

        /// <summary>
        /// Detects and performs various actions for the cell in response to user clicks
        /// </summary>
        private void DataGrid_OnPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs mouseButtonEventArgs)
        {
            // Clicks outside any cell are left untouched.
            var point = mouseButtonEventArgs.GetPosition(DataGrid);
            var cell = GetCellAtPoint(point);
            if (cell != null)
            {
                mouseButtonEventArgs.Handled = OnPreviewMouseLeftButtonDown(cell, (DependencyObject)mouseButtonEventArgs.OriginalSource, mouseButtonEventArgs.ChangedButton, Keyboard.Modifiers,
                    IsInlineEditControl(mouseButtonEventArgs));
            }
        }

        /// <summary>
        /// A click on a tree expander toggles that row and records it as the last clicked cell.
        /// </summary>
        private bool HandleExpanderButtonClickBehavior(SctDataGridCell niCell, DependencyObject source)
        {
            var expander = source?.GetTreebleExpander();
            if (expander != null)
            {
                niCell.ExpandCollapseTreebleRowContainer(expander);
                UpdateLastClickedCell(niCell);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Remembers the cell so HandleCellButtonMouseUp can tell whether the release is on the
        /// same cell, and makes sure the row is selected.
        /// </summary>
        private bool HandleCellButtonMouseDown(SctDataGridCell cell, DependencyObject source)
        {
            if (cell.Column.IsPolymorphic())
            {
                var cellButtonViewModel = cell.CellButtonViewModel;
                if (cellButtonViewModel != null && UserClickedOnControl<Button>(source))
                {
                    EnsureCellIsSelected(cell);
                    _clickedButtonCell = cell;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True when the source itself or one of its visual ancestors is of type T.
        /// </summary>
        private bool UserClickedOnControl<T>(DependencyObject source) where T : class
        {
            return source != null && GetSelfOrAncestorControl<T>(source) != null;
        }

        /// <summary>
        /// Finds the control that was clicked on.
        /// </summary>
        private T GetSelfOrAncestorControl<T>(DependencyObject source) where T : class
        {
            // Tests the source itself first, since FindAncestorOfType is only used for its
            // ancestors.
            if (source is T)
            {
                return source as T;
            }
            return VisualTreeWalker.FindAncestorOfType<T>(source);
        }

        /// <summary>
        /// A cell edits inline if its column type does, or if it is a polymorphic column that
        /// currently holds a boolean.
        /// </summary>
        private bool IsInlineEditCell(SctDataGridCell niCell)
        {
            var inlineEditableType = ColumnIsInlineEditable(niCell.Column);
            var inlineEditableCheckbox = niCell.Column.IsPolymorphic() && niCell.Value is Boolean;
            return inlineEditableType || inlineEditableCheckbox;
        }

        /// <summary>
        /// Inline editable checkboxes are a special case. If a checkbox is shown inside the cell, then it captures
        /// the left mouse button-down event and grabs focus, preventing us from setting selection to just this cell.
        /// </summary>
        private void HandlePolymorphicCellClickBehavior(SctDataGridCell cell, DependencyObject source)
        {
            // Only polymorphic cells showing a boolean are toggled here, and only when the click
            // hit the checkbox; the row is made the only selection before the negated value is
            // written through TableViewModel.SetValue.
            if (!cell.Column.IsPolymorphic())
            {
                return;
            }

            var value = cell.Value;
            if (value is Boolean && UserClickedOnControl<CheckBox>(source))
            {
                cell.SelectOnlyThisRow();
                TableViewModel.SetValue(cell.Column, !(bool)value);
            }
        }

        /// <summary>
        /// Perform actions in response to a mouse click on a live data cell. This is a custom type of cell that
        /// updates in the background while the UI is still responsive (because it uses a dispatcher priority).
        /// </summary>
        private void HandleLiveDataCellClickBehavior(SctDataGridCell niCell, DependencyObject source)
        {
            // Focuses the TextBox around the click; SelectAll is queued at Input priority so it
            // runs after the current input handling instead of during it.
            if (niCell.Column.LiveDataColumn && source != null)
            {
                var textBox = VisualTreeWalker.FindAncestorOfType<TextBox>(source);
                if (textBox != null)
                {
                    textBox.Focus();

                    UIDispatcher?.BeginInvoke(PlatformDispatcherPriority.Input, () => true, () => textBox.SelectAll(), nameof(HandleLiveDataCellClickBehavior));
                }
            }
        }

        /// <summary>
        /// The mouse is captured so later moves and the release reach the grid even outside its
        /// bounds; Shift clicks, header cells and inline editors never start a drag.
        /// </summary>
        private void HandleDragDropCellClickBehavior(SctDataGridCell niCell, bool isInlineEditableArea)
        {
            // Captured the drag-drop cell
            if (IsDragDropCell(niCell)
                && niCell.ColumnDescriptor is DragDropColumnDescriptor
                && !isInlineEditableArea
                && !KeyboardHelpers.IsShiftKeyDown()
                && !niCell.IsColumnHeader)
            {
                _mouseDown = true;

                PlatformMouse.Capture(DataGrid, true);

                EnsureCellIsSelected(niCell);
            }
        }

        /// <summary>
        /// An already selected row is left alone, so pressing on a multi-row selection keeps it;
        /// Ctrl adds the row, otherwise the row replaces the selection.
        /// </summary>
        private void EnsureCellIsSelected(SctDataGridCell niCell)
        {
            if (!niCell.IsSelected && KeyboardHelpers.IsCtrlKeyDown())
            {
                TableViewModel.SelectRow(niCell.RowViewModel);
            }
            else if (!niCell.IsSelected)
            {
                niCell.SelectOnlyThisRow();
            }
        }

        /// <summary>
        /// Returns true only when editing started. The click counter goes up even for invalid rows.
        /// On a selected cell clicked without modifiers, a repeat click on the same cell, when no
        /// other condition counts it as a first click, is taken as a double click and edits the
        /// cell if it is editable.
        /// </summary>
        private bool HandleDoubleClickToEdit(ICell cell)
        {
            var localIndex = cell.LocalRowIndex;
            var globalIndex = localIndex + TableGroupViewModel.GetGroupOffset();

            // Record that a click happened. This will let us check if we're starting
            // a batch of edits as a first-click or not.
            ScalableConfigurationTable.ClicksSinceLastEdit++;

            if (localIndex < 0)
            {
                return false;
            }

            // When a normal click happens on a cell, the first click should be used to
            // get at the currently selected cell. However if we're editing the batch
            // selection, the first click shouldn't exclude the other rows.
            if (IsNormalClickOnCell(cell))
            {
                if (IsFirstClickOnBatchSelection
                    || IsFirstClickSinceLastEdit
                    || LastClickWasOnDifferentCell(cell, globalIndex))
                {
                    SelectRowIfThisDoesNotBecomeDoubleClick(cell);
                }
                else
                {
                    WasDoubleClick = true;
                    if (cell.IsEditable)
                    {
                        ScalableConfigurationTable.EditCell(cell);
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// The point is taken relative to the table because HandleCheckboxPreviewMouseLeftButtonUp
        /// compares it with cell bounds in that space.
        /// </summary>
        private void DataGrid_OnPreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs mouseButtonEventArgs)
        {
            var point = mouseButtonEventArgs.GetPosition(DataGrid);
            var cell = GetCellAtPoint(point);
            if (cell != null)
            {
                var mousePoint = mouseButtonEventArgs.GetPosition(ScalableConfigurationTable);
                var source = (DependencyObject)mouseButtonEventArgs.OriginalSource;
                OnPreviewMouseLeftButtonUp(cell, source, (SMPoint)mousePoint);
            }
        }

        /// <summary>
        /// Passes an invalid point, which turns off the checkbox rectangle fallback in
        /// HandleCheckboxPreviewMouseLeftButtonUp.
        /// </summary>
        internal void OnPreviewMouseLeftButtonUp(SctDataGridCell cell, DependencyObject source)
        {
            OnPreviewMouseLeftButtonUp(cell, source, SMPoint.InvalidSMPoint);
        }

        /// <summary>
        /// Drag-drop mouse up runs first, then cell buttons, then the boolean checkbox toggle for
        /// inline-editable cells.
        /// </summary>
        internal void OnPreviewMouseLeftButtonUp(SctDataGridCell cell, DependencyObject source, SMPoint mousePoint)
        {
            if (EnableDragDrop)
            {
                HandleDragDropMouseUp(cell);
            }

            HandleCellButtonMouseUp(cell, source);

            if (cell.IsInlineEditable() && cell.Value is Boolean)
            {
                HandleCheckboxPreviewMouseLeftButtonUp(cell, source, mousePoint);
            }
        }

        /// <summary>
        /// A hit checkbox with a known state writes its negated value; an indeterminate checkbox
        /// changes nothing. With no checkbox hit, a valid point inside the checkbox area of a body
        /// cell toggles the value directly. The cell is focused in every case.
        /// </summary>
        private void HandleCheckboxPreviewMouseLeftButtonUp(ICell cell, DependencyObject source, SMPoint mousePoint)
        {
            CheckBox checkbox = source is null ? null : GetSelfOrAncestorControl<CheckBox>(source);

            if (checkbox?.IsChecked is object)
            {
                bool newValue = !(bool)checkbox.IsChecked;
                cell.Value = newValue;
                // CAR 759257: Value doesn't automatically propagate to UI for the column header.
                if (cell.IsColumnHeader)
                {
                    // Header checkboxes are set again at Background priority so the new value
                    // shows on screen.
                    UIDispatcher?.BeginInvoke(PlatformDispatcherPriority.Background, () => true, () => checkbox.IsChecked = newValue, nameof(HandleCheckboxPreviewMouseLeftButtonUp));
                }
            }
            else if (checkbox is null && !mousePoint.IsInvalid && !cell.IsColumnHeader
                && IsPointWithinCheckboxRect(cell, mousePoint))
            {
                // Cell content area did not receive the click
                cell.Value = !(bool)cell.Value;
            }
            cell.Focus();
        }

        /// <summary>
        /// The square has the default checkbox size, with its top-left corner 7 units left of and
        /// above the cell center. For example, center (100,50) gives a corner at (93,43).
        /// </summary>
        private bool IsPointWithinCheckboxRect(ICell cell, SMPoint point)
        {
            var cellCenter = cell.Bounds.GetCenter();
            var checkboxLocation = cellCenter.OffsetBy(-7d, -7d);
            var checkboxRect = new Rect((Point)checkboxLocation, CheckBoxThemeProperties.DefaultCheckboxSize);
            var isPointWithinRect = checkboxRect.Contains((Point)point);
            return isPointWithinRect;
        }

        /// <summary>
        /// Clicked runs only when mouse up lands on the same cell that received mouse down on the
        /// button, and that stored cell is then cleared.
        /// </summary>
        private void HandleCellButtonMouseUp(SctDataGridCell cell, DependencyObject source)
        {
            if (cell.Column.IsPolymorphic())
            {
                var cellButtonViewModel = cell.CellButtonViewModel;
                if (cellButtonViewModel != null && UserClickedOnControl<Button>(source))
                {
                    if (!cell.IsDifferent(_clickedButtonCell))
                    {
                        cellButtonViewModel.Clicked(cell.RowViewModel, cell.Column);
                        _clickedButtonCell = null;
                    }
                }
            }
        }

        /// <summary>
        /// Walks up from the source itself and returns the first Grid, or null at the top of the
        /// tree.
        /// </summary>
        private Grid GetTreeCellGrid(DependencyObject source)
        {
            while (source != null && !(source is Grid))
            {
                source = VisualTreeHelper.GetParent(source);
            }

            return source as Grid;
        }

        /// <summary>
        /// Fires once per start, because the timer is stopped right away. Editable tree cells of
        /// the focused row open an editor; others just become the only selected row.
        /// </summary>
        private void ExecuteSingleClickTreeCell(object sender, EventArgs eventArgs)
        {
            _treeCellSingleClickTimer.Stop();

            var index = TableGroupViewModel.GlobalToGlobalTreebleIndex(FocusedRowIndex);

            SctDataGridCell niCell = ScalableConfigurationTable.CreateCell(DataGrid, new TableIndex(index, TreeColumnIndex));

            if (niCell.IsEditable)
            {
                ScalableConfigurationTable.EditCell(niCell);
            }
            else
            {
                niCell.SelectOnlyThisRow();
            }
        }

        /// <summary>
        /// With drag-drop on, a drag-drop column made for the tree column is inserted at the tree
        /// column's index, which moves the tree column to 1.
        /// </summary>
        private int TreeColumnIndex => EnableDragDrop ? 1 : 0;

        /// <summary>
        /// Skipped when exactly one row is selected or on drag-drop cells. Otherwise WasDoubleClick
        /// is cleared, and after the double-click delay the row is made the only selection on the
        /// UI thread unless HandleDoubleClickToEdit has set the flag in the meantime.
        /// </summary>
        private void SelectRowIfThisDoesNotBecomeDoubleClick(ICell cell)
        {
            // Do not start editing cell on the first click, wait to
            // see if the user double clicks. If the user double clicks, then
            // start editing the cell. If not then select the cell.

            if (TableViewModel.SelectedRowCount != 1 && !IsDragDropCell(cell))
            {
                WasDoubleClick = false;
                Task.Delay(BehaviorHelpers.DoubleClickDelayMilliseconds).ContinueWith(_ =>
                {
                    if (!WasDoubleClick)
                    {
                        UIDispatcher?.BeginInvoke(PlatformDispatcherPriority.Background,
                            () => true, cell.SelectOnlyThisRow, nameof(SelectRowIfThisDoesNotBecomeDoubleClick));
                    }
                });
            }
        }

        /// <summary>
        /// A normal click has neither Ctrl nor Shift held and lands on an already selected cell.
        /// </summary>
        private bool IsNormalClickOnCell(ICell cell)
        {
            return !Keyboard.Modifiers.HasFlag(ModifierKeys.Control) &&
                   !Keyboard.Modifiers.HasFlag(ModifierKeys.Shift) &&
                   cell.IsSelected;
        }

        /// <summary>
        /// Only with more than one row selected: true when the last click was longer ago than the
        /// double-click delay, so a slow click starts a new click sequence instead of a double
        /// click.
        /// </summary>
        private bool IsFirstClickOnBatchSelection
        {
            get
            {
                if (TableViewModel.SelectedRowCount > 1)
                {
                    return LastClickTime.AddMilliseconds(BehaviorHelpers.DoubleClickDelayMilliseconds) < DateTime.Now;
                }
                return false;
            }
        }

        /// <summary>
        /// HandleDoubleClickToEdit increments the counter before reading it, so a value of 1 means
        /// this click is the only one counted.
        /// </summary>
        private bool IsFirstClickSinceLastEdit => ScalableConfigurationTable.ClicksSinceLastEdit < 2;

        /// <summary>
        /// Compares the global row index and the column object with those of the last click.
        /// </summary>
        private bool LastClickWasOnDifferentCell(ICell cell, int clickIndex)
        {
            return TableViewModel.LastClickedRowIndex != clickIndex || TableViewModel.LastClickedColumn != cell.Column;
        }

        /// <summary>
        /// A right click cancels a pending tree single-click action; it moves the click record and
        /// the shift anchor but not the selection.
        /// </summary>
        private void DataGrid_OnPreviewMouseRightButtonDown(object sender, MouseButtonEventArgs mouseButtonEventArgs)
        {
            _treeCellSingleClickTimer?.Stop();
            var cell = GetCellUnderMouse(mouseButtonEventArgs);
            if (cell != null)
            {
                OnPreviewMouseRightButtonDown(cell);
            }
        }

        /// <summary>
        /// Updates the last clicked cell and the shift-select anchor only.
        /// </summary>
        internal void OnPreviewMouseRightButtonDown(SctDataGridCell niCell)
        {
            UpdateLastClickedCell(niCell);
            ResetRowIndicesForShiftClick(niCell);
        }

        private SctDataGridCell GetCellUnderMouse(MouseEventArgs args)
        {
            return GetCellAtPoint(args.GetPosition(DataGrid));
        }

        /// <summary>
        /// Null when the table has not been found or no cell lies at the point.
        /// </summary>
        protected SctDataGridCell GetCellAtPoint(Point point)
        {
            return ScalableConfigurationTable?.CreateCell(DataGrid, point);
        }

        /// <summary>
        /// Row indices are stored as global indices (local index plus group offset) in both the
        /// clicked and the selected fields; the click time is used by IsFirstClickOnBatchSelection.
        /// </summary>
        internal void UpdateLastClickedCell(SctDataGridCell niCell)
        {
            var localIndex = niCell.LocalRowIndex;
            var globalIndex = localIndex + TableGroupViewModel.GetGroupOffset();
            TableViewModel.LastClickedRowIndex = globalIndex;
            TableViewModel.LastSelectedRowIndex = globalIndex;
            TableViewModel.LastClickedColumn = niCell.Column;

            // The updating of TableGroup.CurrentCellIndex has been separated from the time at which LastClickedRowIndex
            // is being set. This is because LastClickedRowIndex is used to set the current cell index, which forces the
            // DataGrid to lose its collapsed/expanded state, since the layout in the DataGrid gets confused from changing
            // the index. Therefore, at least on mouse-down, we want to wait and allow some time to pass so the automatic
            // layout refresh happens and then the current cell index can be updated afterward.
            UIDispatcher?.BeginInvoke(PlatformDispatcherPriority.Render, () => true, () =>
            {
                UpdateCurrentCellIndexIfNeeded(localIndex);
            }, nameof(UpdateLastClickedCell));

            LastClickTime = DateTime.Now;
        }

        /// <summary>
        /// The local row is converted to a grid index and paired with the grid index of the last
        /// clicked column. The grid's current cell changes only when different and the row is
        /// valid; the model's copy is then brought up to date if it differs.
        /// </summary>
        private void UpdateCurrentCellIndexIfNeeded(int localRowIndex)
        {
            var rowIndex = TableGroupViewModel.LocalToLocalTreebleIndex(localRowIndex);
            var newIndex = new TableIndex(rowIndex, GetDataGridColumnIndex(TableViewModel.LastClickedColumn));
            if (DataGrid.CurrentCellIndex != newIndex && newIndex.RowIndex >= 0)
            {
                DataGrid.CurrentCellIndex = newIndex;
            }
            if (TableGroupViewModel.CurrentCellIndex == null || TableGroupViewModel.CurrentCellIndex.Item1 != newIndex.RowIndex || TableGroupViewModel.CurrentCellIndex.Item2 != newIndex.ColumnIndex)
            {
                UpdateCurrentCellIndex();
            }
        }

        /// <summary>
        /// Each move refreshes the selection adorner and clears the drop adorner. A drag starts
        /// only after a press on a drag-drop cell and once the platform reports drag movement;
        /// capture is released whether or not the handler allowed the drag.
        /// </summary>
        private void DataGrid_OnMouseMove(object sender, MouseEventArgs mouseEventArgs)
        {
            UpdateSelectionAdorner();
            _dropAdornerManager.Clear();

            if (EnableDragDrop && _mouseDown && PlatformMouse.UserStartedDrag(mouseEventArgs))
            {
                _mouseDown = false;

                if (_dragDropHandler.CanDrag(TableViewModel.SelectedRowRanges))
                {
                    _autoScrollHelper.Start();
                    _dragDropHandler.OnDrag();
                    mouseEventArgs.Handled = true;
                }

                PlatformMouse.ReleaseMouseCapture(DataGrid);
            }
        }

        /// <summary>
        /// Focus can arrive without a click, so the model's current cell is synced here as well.
        /// </summary>
        private void DataGrid_GotFocus(object sender, RoutedEventArgs e)
        {
            UpdateCurrentCellIndex();
        }

        /// <summary>
        /// The clipboard handlers all defer to the TableViewModel; Executed passes the focused
        /// column and row from FocusedColumn and FocusedRowIndex.
        /// </summary>
        private void DataGrid_CanCopy(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = TableViewModel.CanCopy();
        }

        private void DataGrid_HandleCopy(object sender, ExecutedRoutedEventArgs e)
        {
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

        /// <summary>
        /// Keeps the model's current cell in step with every current-cell change in the grid.
        /// </summary>
        private void DataGrid_OnCurrentCellIndexChanged(object sender, EventArgs eventArgs)
        {
            UpdateCurrentCellIndex();
        }

        /// <summary>
        /// The raw grid indices, including -1 for none, are copied into the model. For a valid
        /// column, the first and last checks allow one column of slack. For example, with viewport
        /// columns 3 to 8, column 4 counts as first visible (3+1 &gt;= 4) and column 7 as last (8-1
        /// &lt;= 7).
        /// </summary>
        private void UpdateCurrentCellIndex()
        {
            TableGroupViewModel.CurrentCellIndex = new Tuple<int, int>(DataGrid.CurrentCellIndex.RowIndex, DataGrid.CurrentCellIndex.ColumnIndex);
            int columnIndex = DataGrid.CurrentCellIndex.ColumnIndex;
            if (columnIndex >= 0 && columnIndex < DataGrid.Columns.Count)
            {
                TableGroupViewModel.CurrentColumnWidth = DataGrid.Columns[columnIndex].Width.Value;
                CellLocation[] columnsInView = DataGrid.ColumnsInViewport.ToArray();
                if (columnsInView.Any())
                {
                    TableGroupViewModel.CurrentColumnIsFirstFullyVisible = columnsInView.First().Index + 1 >= columnIndex;
                    TableGroupViewModel.CurrentColumnIsLastFullyVisible = columnsInView.Last().Index - 1 <= columnIndex;
                }
                else
                {
                    TableGroupViewModel.CurrentColumnIsFirstFullyVisible = false;
                    TableGroupViewModel.CurrentColumnIsLastFullyVisible = false;
                }
            }
        }

        /// <summary>
        /// Frozen column limits depend on the table width, so they are recalculated on resize.
        /// </summary>
        private void DataGrid_OnSizeChanged(object sender, EventArgs sizeChangedEventArgs)
        {
            UpdateFrozenColumnMaxWidths();
            UpdateSelectionAdorner();
        }

        /// <summary>
        /// Each frozen column except drag-drop ones gets the table width divided by the frozen
        /// count plus one, but never less than DefaultFrozenColumnMaxWidth. For example, with 800
        /// width and 3 frozen columns, 800/4 is 200, so 300 is used; with 1600 width, 400 is used.
        /// </summary>
        private void UpdateFrozenColumnMaxWidths()
        {
            if (DataGrid == null || TableViewModel == null || ScalableConfigurationTable == null)
            {
                return;
            }

            for (var i = 0; i < TableViewModel.FrozenColumnCount && i < DataGrid.Columns.Count; i++)
            {
                var column = DataGrid.Columns[i];
                if (column != null &&
                    !(GridColumnToColumnDescriptorMap[column] is DragDropColumnDescriptor))
                {
                    // Set the max width of the frozen columns to be equal size for each column.
                    // Additionally, enforce each columns size to be atleast the size as DefaultFrozenColumnMaxWidth.
                    var colWidth = ScalableConfigurationTable.ActualWidth / (TableViewModel.FrozenColumnCount + 1);
                    var maxWidth = Math.Max(colWidth, DefaultFrozenColumnMaxWidth);
                    column.MaxWidth = maxWidth;
                }
            }
        }

        /// <summary>
        /// Returns whether the key was handled. Ctrl+A selects every row when nothing is selected
        /// or the table has no groups; otherwise it selects only this group, and only when the last
        /// click was in this group. In any other case the key is left to other handlers.
        /// </summary>
        internal bool OnPreviewKeyDown(Key key, bool shift, bool ctrl)
        {
            if (key == Key.A && ctrl && shift)
            {
                // Shift+Ctrl+A should always select all the rows in all the groups.
                SelectAllRows();
                return true;
            }

            if (key == Key.A && ctrl)
            {
                if (!TableViewModel.SelectedRowRanges.Any() || TableViewModel.HasGroups == false)
                {
                    SelectAllRows();
                    return true;
                }

                var groupOffset = TableGroupViewModel.GetGroupOffset();
                if (groupOffset >= 0 && IsLastClickedGroup(TableGroupViewModel))
                {
                    // The range starts at the group offset and covers all of the group's rows,
                    // given as global indices.
                    TableViewModel.SelectRangeOnly(DataRowRange.CreateWithLength(groupOffset, TableGroupViewModel.GetTotalRowCount()));
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Checks every selected index of the group one by one, so the cost grows with the number
        /// of selected rows.
        /// </summary>
        private bool IsLastClickedGroup(TableGroupViewModel group)
        {
            return group.SelectedRowRanges.Indices().Any(i => group.LocalToGlobalIndex(i) == TableViewModel.LastClickedRowIndex);
        }

        /// <summary>
        /// Selects global rows 0 to TotalRowCount-1, so every group is covered.
        /// </summary>
        private void SelectAllRows()
        {
            TableViewModel.SelectRange(DataRowRange.CreateWithLength(0, TableViewModel.TotalRowCount));
        }

        /// <summary>
        /// Listeners on the group and the table view model both arrive here and are told apart only
        /// by property name. The vertical offset is counted in rows and multiplied by RowHeight;
        /// for example, offset 5 with height 20 gives 100. The horizontal offset is used as it is.
        /// </summary>
        private void TableGroupViewModel_OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ScrolledVerticalOffset") // In the event the programmer modifies the vertical offset from the binding, this will kick in.
            {
                DataGrid.ViewportPosition = new Point(DataGrid.ViewportPosition.X, DataGrid.RowHeight * TableGroupViewModel.ScrolledVerticalOffset);
            }
            if (e.PropertyName == "ScrolledHorizontalOffset") // In the event the programmer modifies the horizontal offset from the binding, this will kick in.
            {
                DataGrid.ViewportPosition = new Point(TableGroupViewModel.ScrolledHorizontalOffset, DataGrid.ViewportPosition.Y);
            }
            if (e.PropertyName == "IsExpanded" ||
                e.PropertyName == "IsHidden")
            {
                UpdateSelectionAdorner();
            }
            if (e.PropertyName == "SelectedRowCount") // In the event the programmer modifies table selection from the binding, this will kick in.
            {
                if (_userSelection)
                {
                    return; // The PropertyChanged may have been triggered by a user selection
                }

                // The grid selection is rebuilt from the group's ranges while the flag blocks the
                // write-back in DataGrid_OnSelectedCellsChanged.
                _programmaticSelection = true;
                ClearSelection(false);
                SelectBatch(TableGroupViewModel.SelectedRowRanges);
                _programmaticSelection = false;
            }

            if (e.PropertyName == "FrozenColumnCount") // In the event the programmer modifies the frozen column from the binding, this will kick in.
            {
                DataGrid.ClearVirtualizationCache();
            }

            if (e.PropertyName == "MessageCount")
            {
                // Null arguments make OnRowColumnValueChanged reset the rows, so message markers
                // are re-evaluated.
                OnRowColumnValueChanged(null, null);
            }
        }

        /// <summary>
        /// Deselects the grid's own ranges explicitly before clearing; the current cell is reset
        /// only on request.
        /// </summary>
        private void ClearSelection(bool clearCurrentCellIndex)
        {
            if (DataGrid.SelectedRowRanges.Any())
            {
                DeselectBatch(DataGrid.SelectedRowRanges);
                DataGrid.ClearSelection();
            }
            if (clearCurrentCellIndex)
            {
                DataGrid.CurrentCellIndex = TableIndex.Invalid;
            }
        }

        /// <summary>
        /// These ranges already use grid row indices, so they are passed on without conversion.
        /// </summary>
        private void DeselectBatch(IEnumerable<Range<int>> ranges)
        {
            TableIndex[] startIndices, endIndices;
            ToTableIndices(ranges, out startIndices, out endIndices);
            if (startIndices.Length != 0)
            {
                DataGrid.Deselect(startIndices, endIndices);
            }
        }

        /// <summary>
        /// Minimum and Maximum become inclusive start and end indices in column 0.
        /// </summary>
        private static void ToTableIndices(IEnumerable<Range<int>> ranges, out TableIndex[] startIndices, out TableIndex[] endIndices)
        {
            var startIndicesList = new List<TableIndex>();
            var endIndicesList = new List<TableIndex>();
            foreach (var range in ranges)
            {
                startIndicesList.Add(new TableIndex(range.Minimum, 0));
                endIndicesList.Add(new TableIndex(range.Maximum, 0));
            }
            startIndices = startIndicesList.ToArray();
            endIndices = endIndicesList.ToArray();
        }

        /// <summary>
        /// Unlike the Range&lt;int&gt; overload, these ranges hold local indices and are converted
        /// to grid indices first.
        /// </summary>
        private void SelectBatch(IEnumerable<DataRowRange> ranges)
        {
            TableIndex[] startIndicesList, endIndicesList;
            ToTableIndices(ranges, out startIndicesList, out endIndicesList);
            if (startIndicesList.Length != 0)
            {
                DataGrid.Select(startIndicesList, endIndicesList);
            }
        }

        private void DeselectBatch(IEnumerable<DataRowRange> ranges)
        {
            TableIndex[] startIndicesList, endIndicesList;
            ToTableIndices(ranges, out startIndicesList, out endIndicesList);
            if (startIndicesList.Length != 0)
            {
                DataGrid.Deselect(startIndicesList, endIndicesList);
            }
        }

        /// <summary>
        /// Only the start is converted, and the range is taken to stay contiguous in grid rows. For
        /// example, start 4 with length 3, where 4 maps to 6, gives grid rows 6 to 8.
        /// </summary>
        private void ToTableIndices(IEnumerable<DataRowRange> ranges, out TableIndex[] startIndices, out TableIndex[] endIndices)
        {
            var startIndicesList = new List<TableIndex>();
            var endIndicesList = new List<TableIndex>();
            foreach (var range in ranges)
            {
                var treebleIndex = TableGroupViewModel.LocalToLocalTreebleIndex(range.StartIndex);
                startIndicesList.Add(new TableIndex(treebleIndex, 0));
                endIndicesList.Add(new TableIndex(treebleIndex + range.Length - 1, 0));
            }
            startIndices = startIndicesList.ToArray();
            endIndices = endIndicesList.ToArray();
        }

        #endregion TableGroupViewModel Events

        #region Behavior's Grid Columns Management

        /// <summary>
        /// The cached column object for a descriptor is reused, so adding the same descriptor twice
        /// finds it in the map and throws. The insertion index may change (tree columns go to 0),
        /// and the final index is used for the live cell region and the drag-drop companion column.
        /// </summary>
        private void AddGridColumn(ColumnDescriptor columnDescriptor, int index)
        {
            DataGridTemplateColumn gridColumn = GetOrCreateGridColumnTemplate(columnDescriptor);
            if (GridColumnToColumnDescriptorMap.ContainsKey(gridColumn))
            {
                throw new NotSupportedException("DataGrid already has the " + columnDescriptor.Column.DisplayName + " column. Duplicate columns are not supported.");
            }

            SetColumnProperties(columnDescriptor, gridColumn);

            AddGridColumnToMaps(columnDescriptor, gridColumn);

            index = InsertGridColumn(columnDescriptor, index, gridColumn);

            SetupLiveDataColumn(columnDescriptor, index);

            SetupDragDropColumn(columnDescriptor, index);

            BehaviorHelpers.SetColumnDescriptor(gridColumn, columnDescriptor);
        }

        /// <summary>
        /// Evaluated per row, so one column can be editable in some rows and read-only in others.
        /// </summary>
        protected PropertyDescriptor CreateIsReadOnlyPropertyDescriptor(ColumnDescriptor columnDescriptor)
        {
            return PropertyDescriptorHelpers.CreateDelegatingDescriptor<TableRowViewModel>(IsReadOnlyPropertyName, row => IsReadOnly(row, columnDescriptor));
        }

        internal bool IsReadOnly(TableRowViewModel row, ColumnDescriptor columnDescriptor)
        {
            return columnDescriptor.Column.IsReadOnly || !row.IsEditable(columnDescriptor.Column);
        }

        /// <summary>
        /// A cell shows an error when any message of its row has Error severity and names this
        /// column as its hint column.
        /// </summary>
        protected PropertyDescriptor CreateCellHasErrorPropertyDescriptor(ColumnDescriptor columnDescriptor)
        {
            return PropertyDescriptorHelpers.CreateDelegatingDescriptor<TableRowViewModel>(CellHasErrorPropertyName, row => row.Messages.Any(msg => msg.Severity == MessageSeverity.Error && Equals(msg.HintColumn, columnDescriptor.Column)));
        }

        /// <summary>
        /// Same test as for errors, with Warning severity.
        /// </summary>
        protected PropertyDescriptor CreateCellHasWarningPropertyDescriptor(ColumnDescriptor columnDescriptor)
        {
            return PropertyDescriptorHelpers.CreateDelegatingDescriptor<TableRowViewModel>(CellHasWarningPropertyName, row => row.Messages.Any(msg => msg.Severity == MessageSeverity.Warning && Equals(msg.HintColumn, columnDescriptor.Column)));
        }

        /// <summary>
        /// Returns the column's tooltip and ignores the item it is read from.
        /// </summary>
        protected PropertyDescriptor CreateColumnToolTipPropertyDescriptor(ColumnDescriptor columnDescriptor)
        {
            return PropertyDescriptorHelpers.CreateDelegatingDescriptor<DataGridTemplateColumn>(ToolTipPropertyName, item => columnDescriptor.Column.ToolTip);
        }

        protected PropertyDescriptor CreateCellToolTipPropertyDescriptor(ColumnDescriptor columnDescriptor)
        {
            return PropertyDescriptorHelpers.CreateDelegatingDescriptor<TableRowViewModel>(ToolTipPropertyName, row => row.GetToolTip(columnDescriptor.Column));
        }

        /// <summary>
        /// Reads and writes go straight to the data column, so a header control can edit the header
        /// value.
        /// </summary>
        protected PropertyDescriptor CreateColumnHeaderValuePropertyDescriptor(ColumnDescriptor columnDescriptor)
        {
            return PropertyDescriptorHelpers.CreateDelegatingDescriptor<DataGridTemplateColumn>(ColumnHeaderValuePropertyName,
                column => columnDescriptor.Column.GetColumnHeaderValue(), (column, value) => columnDescriptor.Column.SetColumnHeaderValue(value));
        }

        /// <summary>
        /// Creates the grid column template. User can provide its own logic and return a column of his choice.
        /// </summary>
        /// <param name="columnDescriptor">The column descriptor.</param>
        protected virtual DataGridTemplateColumn CreateGridColumnTemplate(ColumnDescriptor columnDescriptor)
        {
            // Override hook; the column gets every property descriptor from
            // GetColumnPropertyDescriptors.
            return new DataGridTemplateColumn(columnDescriptor, GetColumnPropertyDescriptors(columnDescriptor));
        }

        /// <summary>
        /// Keyed by descriptor and cleared on each bind, so a descriptor removed and added again
        /// within one binding reuses its grid column object.
        /// </summary>
        private readonly Dictionary<ColumnDescriptor, DataGridTemplateColumn> _gridColumnCache = new Dictionary<ColumnDescriptor, DataGridTemplateColumn>();

        /// <summary>
        /// Creates the column only on first request for a descriptor.
        /// </summary>
        private DataGridTemplateColumn GetOrCreateGridColumnTemplate(ColumnDescriptor columnDescriptor)
        {
            if (!_gridColumnCache.TryGetValue(columnDescriptor, out var gridColumn))
            {
                gridColumn = CreateGridColumnTemplate(columnDescriptor);
                _gridColumnCache[columnDescriptor] = gridColumn;
            }

            return gridColumn;
        }

        /// <summary>
        /// Returns null for a descriptor that has no column created since the last bind.
        /// </summary>
        internal DataGridTemplateColumn GetGridColumn(ColumnDescriptor columnDescriptor)
        {
            _gridColumnCache.TryGetValue(columnDescriptor, out var result);
            return result;
        }

        /// <summary>
        /// Shared row and cell descriptors come first, then those from the four providers, in this
        /// order.
        /// </summary>
        protected internal virtual IEnumerable<PropertyDescriptor> GetColumnPropertyDescriptors(ColumnDescriptor columnDescriptor)
        {
            var properties = new List<PropertyDescriptor>
            {
                // These behaviors are shared by all columns.
                RowPropertyDescriptor,
                RowMessagesPropertyDescriptor,
                RowHasMessagesPropertyDescriptor,
                CreateCellToolTipPropertyDescriptor(columnDescriptor),
                CreateColumnToolTipPropertyDescriptor(columnDescriptor),
                CreateIsReadOnlyPropertyDescriptor(columnDescriptor),
                CreateCellHasErrorPropertyDescriptor(columnDescriptor),
                CreateCellHasWarningPropertyDescriptor(columnDescriptor)
            };

            properties.AddRange(new CommonColumnPropertyProvider(this).GetColumnPropertyDescriptors(columnDescriptor));
            properties.AddRange(new CellTextColumnPropertyProvider(this).GetColumnPropertyDescriptors(columnDescriptor));
            properties.AddRange(new PolymorphicColumnPropertyProvider(this).GetColumnPropertyDescriptors(columnDescriptor));
            properties.AddRange(new RowStyleTypeColumnPropertyProvider(this).GetColumnPropertyDescriptors(columnDescriptor));

            return properties;
        }

        /// <summary>
        /// The grid's own editing is disabled unless the column is writable, not polymorphic and
        /// inline-editable. Tree columns get the tree limits, and drag-drop columns get a fixed
        /// width.
        /// </summary>
        protected virtual void SetColumnProperties(ColumnDescriptor columnDescriptor, DataGridTemplateColumn column)
        {
            var dataColumn = columnDescriptor.Column;

            column.CellTemplate = CellTemplateProvider.GetCellTemplate(dataColumn);
            column.HeaderTemplate = CellTemplateProvider.GetHeaderTemplate(dataColumn);
            column.Header = dataColumn.DisplayName;
            column.CanUserSort = dataColumn.IsSortable;
            column.Width = DataGridLength.Auto;
            column.MinWidth = ColumnMinWidth;
            column.IsReadOnly = dataColumn.IsReadOnly || dataColumn.IsPolymorphic() || ! ColumnIsInlineEditable(dataColumn);

            if (columnDescriptor is TreeColumnDescriptor)
            {
                column.MinWidth = TreeColumnMinWidth;
                column.MaxWidth = DefaultFrozenColumnMaxWidth;
            }
            else  if (columnDescriptor is DragDropColumnDescriptor)
            {
                column.MaxWidth = DragDropColumnWidth;
                column.MinWidth = DragDropColumnWidth;
            }
        }

        /// <summary>
        /// Determines whether the column has a divider bar. The frozen columns and the last column only
        /// have a divider bar on the right.
        /// </summary>
        public virtual bool ColumnHasDividerBar(ColumnDescriptor columnDescriptor)
        {
            // False for the last and for frozen columns, true for all others.
            if (IsLastColumn(columnDescriptor) || IsFrozenColumn(columnDescriptor))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// An unmapped column gives -1, which also equals Count-1 when the grid has no columns.
        /// </summary>
        protected bool IsLastColumn(ColumnDescriptor columnDescriptor)
        {
            var index = GetDataGridColumnIndex(columnDescriptor.Column);
            return index == DataGrid.Columns.Count - 1;
        }

        /// <summary>
        /// An unmapped column gives -1, which is below any non-negative frozen count, so it counts
        /// as frozen.
        /// </summary>
        protected bool IsFrozenColumn(ColumnDescriptor columnDescriptor)
        {
            var index = GetDataGridColumnIndex(columnDescriptor.Column);
            return index < DataGrid.FrozenColumnCount;
        }

        /// <summary>
        /// The map lets grid events find the descriptor behind a grid column.
        /// </summary>
        private void AddGridColumnToMaps(ColumnDescriptor columnDescriptor, DataGridTemplateColumn gridColumn)
        {
            GridColumnToColumnDescriptorMap[gridColumn] = columnDescriptor;
        }

        /// <summary>
        /// Tree columns always go first; drag-drop columns go at the index given; others are
        /// inserted at a non-negative index or appended. The index actually used is returned.
        /// </summary>
        private int InsertGridColumn(ColumnDescriptor columnDescriptor, int index, DataGridTemplateColumn gridColumn)
        {
            if (columnDescriptor is TreeColumnDescriptor)
            {
                index = 0;
                DataGrid.Columns.Insert(index, gridColumn);
            }
            else if (columnDescriptor is DragDropColumnDescriptor)
            {
                DataGrid.Columns.Insert(index, gridColumn);
            }
            else if (index >= 0)
            {
                DataGrid.Columns.Insert(index, gridColumn);
            }
            else
            {
                index = DataGrid.Columns.Count;
                DataGrid.Columns.Add(gridColumn);
            }

            return index;
        }

        /// <summary>
        /// Registers this column index as a live region, so RefreshLiveCells covers it.
        /// </summary>
        private void SetupLiveDataColumn(ColumnDescriptor columnDescriptor, int index)
        {
            if (columnDescriptor.Column.LiveDataColumn)
            {
                DataGrid.LiveCells += TabularCellRegion.FromColumn(index);
            }
        }

        /// <summary>
        /// Adds the companion drag-drop column through a recursive AddGridColumn at the same index,
        /// which leaves it directly left of the data column, and increments the group's drag-drop
        /// column count.
        /// </summary>
        private void SetupDragDropColumn(ColumnDescriptor columnDescriptor, int index)
        {
            if (EnableDragDrop && !(columnDescriptor is DragDropColumnDescriptor))
            {
                var dragDropColumn = DragDropColumns.FirstOrDefault(d => d.AssociatedDataColumn == columnDescriptor.Column);

                if (dragDropColumn != null)
                {
                    var dragDropColumnDescriptor = DragDropColumnDescriptor.CreateNewDescriptor(dragDropColumn);
                    AddGridColumn(dragDropColumnDescriptor, index);
                    TableGroupViewModel.DragDropColumnCount++;
                }
            }
        }

        /// <summary>
        /// Columns inserted at one index are added in reverse, since each insert pushes the
        /// previous one right. For example, adding X and Y at 2 inserts Y, then X, giving X, Y.
        /// With drag-drop on, the index is recalculated as the grid position just after the
        /// previous visible column.
        /// </summary>
        internal void AddGridColumns(IEnumerable<ColumnDescriptor> columnDescriptorsToAdd, int startingIndex)
        {
            // If the newItems are being added at a different index, we should insert them
            // in the reverse order.
            if (startingIndex >= 0)
            {
                columnDescriptorsToAdd = columnDescriptorsToAdd.Reverse();
            }

            foreach (var descriptor in columnDescriptorsToAdd)
            {
                var index = startingIndex;
                if (EnableDragDrop && index > 0)
                {
                    var previousDescriptor = (ColumnDescriptor)TableGroupViewModel.VisibleColumns[index - 1];
                    index = DataGrid.Columns.IndexOf(GetDataGridColumn(previousDescriptor.Column)) + 1;
                }

                AddGridColumn(descriptor, index);
            }
        }

        /// <summary>
        /// Scans grid columns from the starting index and removes each match together with its live
        /// region and map entry. The index is stepped back once for the removed column and once
        /// more when a drag-drop companion to its left was also removed, so no column is skipped.
        /// </summary>
        private void RemoveGridColumns(IList<ColumnDescriptor> columnDescriptorsToRemove, int startingIndex)
        {
            startingIndex = startingIndex < 0 ? 0 : startingIndex;

            for (var i = startingIndex; i < DataGrid.Columns.Count && columnDescriptorsToRemove.Any(); i++)
            {
                var column = DataGrid.Columns[i];
                for (var j = 0; j < columnDescriptorsToRemove.Count; j++)
                {
                    var columnDescriptor = columnDescriptorsToRemove[j];
                    if (Equals(GridColumnToColumnDescriptorMap[column], columnDescriptor))
                    {
                        // We need to remove the live cell region from the DataGrid because of the way it uses a
                        // SharedResourceKeyStore to track refcounts. If the DataGrid contains this column, but not
                        // the live cell, then it does not know the reference count left over here, and will not
                        // remove the module.

                        DataGrid.LiveCells -= TabularCellRegion.FromColumn(i);
                        DataGrid.Columns.RemoveAt(i);
                        GridColumnToColumnDescriptorMap.Remove(column);
                        columnDescriptorsToRemove.RemoveAt(j);

                        if (RemoveDragDropColumnIfExists(columnDescriptor))
                        {
                            i--;
                        }

                        i--;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when a companion grid column existed and was removed; the drag-drop
        /// count is lowered to match.
        /// </summary>
        private bool RemoveDragDropColumnIfExists(ColumnDescriptor columnDescriptor)
        {
            if (!(columnDescriptor is DragDropColumnDescriptor))
            {
                var dragDropColumn = DragDropColumns.FirstOrDefault(d => d.AssociatedDataColumn == columnDescriptor.Column);

                if (dragDropColumn != null)
                {
                    var gridColumn = GetDataGridColumn(dragDropColumn);
                    if (DataGrid.Columns.Remove(gridColumn))
                    {
                        GridColumnToColumnDescriptorMap.Remove(gridColumn);
                        TableGroupViewModel.DragDropColumnCount--;
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Linear search over the map by reference; when nothing matches, the default pair gives a
        /// null key.
        /// </summary>
        internal DataGridColumn GetDataGridColumn(IDataColumn dataColumn)
        {
            return GridColumnToColumnDescriptorMap.FirstOrDefault(pair => pair.Value.Column == dataColumn).Key;
        }

        /// <summary>
        /// Gives -1 for a column with no grid column.
        /// </summary>
        public int GetDataGridColumnIndex(IDataColumn dataColumn)
        {
            var column = GetDataGridColumn(dataColumn);
            if (column == null)
            {
                return -1;
            }

            var index = DataGrid.Columns.IndexOf(column);

            return index;
        }

        /// <summary>
        /// Clears the header arrow of every mapped column before UpdateColumnSortDirections sets
        /// them again.
        /// </summary>
        private void ResetColumnSortDirections()
        {
            GridColumnToColumnDescriptorMap.ForEach(kvp => { kvp.Key.SortDirection = null; });
        }

        private void UpdateColumnSortDirections()
        {
            // Mark which of the DataGridColumns are sorted by looking at the group view model's sort descriptors,
            // and matching them to the columns. Only include valid sorts that are visible (i.e. show
            // the sort icon in the column header. If the sort column is the tree column, then look for
            // a tree column with that hierarchy name as its path. Usually the tree column is the name in the
            // hierarchy, but groups and other columns can bring in different paths anyway. 
            foreach (var sortDescription in TableGroupViewModel.GetSortDescriptionsForGroup())
            {
                SetColumnSortDirection(sortDescription.Column, sortDescription.Direction);
            }

            // Now if the table sort is for the tree hierarchy name and the tree column isn't listed somewhere in the group
            // sorts, set the direction manually. This is a bit hacky, but it's all we can do without creating a
            // mechanism to get the headers to redraw automatically.
            var tableSortDescription = TableGroupViewModel.TableViewModel.SortDescriptions.FirstOrDefault();
            // A table-wide sort by a path column is shown on the tree column's header;
            // SingleOrDefault gives null when there is no tree column.
            if (tableSortDescription != null && tableSortDescription.Column is PathColumn)
            {
                var treeColumnDescriptor = TableGroupViewModel.VisibleColumns.OfType<TreeColumnDescriptor>().SingleOrDefault();
                var treeColumn = treeColumnDescriptor?.Column;
                SetColumnSortDirection(treeColumn, tableSortDescription.Direction);
            }
        }

        /// <summary>
        /// Only mapped columns that allow user sorting get an arrow.
        /// </summary>
        private void SetColumnSortDirection(IDataColumn column, ListSortDirection direction)
        {
            if (column != null)
            {
                var gridColumn = GetDataGridColumn(column);
                if (gridColumn != null && gridColumn.CanUserSort)
                {
                    gridColumn.SortDirection = direction;
                }
            }
        }

        #endregion Behavior's Grid Columns Management

        #region Column width managment

        /// <summary>
        /// Unregisters first so at most one width handler exists; if no TabularView is found, the
        /// manager stays null.
        /// </summary>
        private void RegisterColumnWidthListener()
        {
            UnregisterColumnWidthListener();
            var tabularView = VisualTreeWalker.FindVisualChild<TabularView>(DataGrid);
            if (tabularView != null)
            {
                _columnWidthManager = tabularView.ColumnWidthManager;
                WeakEventManager<ICellLengthManager, EventArgs>.AddHandler(_columnWidthManager, nameof(ICellLengthManager.CellLengthChanged), DataGrid_OnColumnWidthChanged);
            }
        }

        /// <summary>
        /// Removes the handler and clears the field, so the next access to ColumnWidthManager
        /// registers again.
        /// </summary>
        private void UnregisterColumnWidthListener()
        {
            if (_columnWidthManager != null)
            {
                WeakEventManager<ICellLengthManager, EventArgs>.RemoveHandler(_columnWidthManager, nameof(ICellLengthManager.CellLengthChanged), DataGrid_OnColumnWidthChanged);
                _columnWidthManager = null;
            }
        }

        /// <summary>
        /// A column width change re-measures the groups panel and refreshes the selection adorner.
        /// </summary>
        private void DataGrid_OnColumnWidthChanged(object sender, EventArgs e)
        {
            ScalableConfigurationTable?.FindGroupsPanel().InvalidateMeasure();
            UpdateSelectionAdorner();
        }

        #endregion Column width managment

        /// <summary>
        /// Collection events are matched to the current model's collections by sender, and events
        /// from any other collection are dropped. Every property event goes to one handler that
        /// filters by name. True is returned in every case.
        /// </summary>
        public virtual bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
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

            if (managerType == typeof(PropertyChangedEventManager))
            {
                TableGroupViewModel_OnPropertyChanged(sender, (PropertyChangedEventArgs)e);
            }

            return true;
        }

        #region IDisposable support

        /// <summary>
        /// To detect redundant calls.
        /// </summary>
        private bool _isDispose;

        /// <summary>
        /// Public dispose method. Do not override this method. Override Dispose(bool) instead.
        /// </summary>
        public void Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool) method.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose method. Do not call this method in constructor or destructor.
        /// </summary>
        /// <param name="disposing">
        /// Indicating whether this method is invoked among disposing three methods.
        /// This parameter also could be treated as whether Garbage Collector invokes this method.
        /// No difference in "Dispose()".
        /// </param>
        protected virtual void Dispose(bool disposing)
        {
            // A second call returns at once.
            if (_isDispose)
            {
                return;
            }

            // Disposing runs the whole detach cleanup, so calling Dispose after a normal detach
            // runs it a second time.
            if (disposing)
            {
                // In Behavior, OnDetaching can do all Dispose work. However, variables
                // declared in dervied class which includes IDisposable should be
                // disposed here.
                OnDetaching();

                if (_treeCellSingleClickTimer != null)
                {
                    _treeCellSingleClickTimer.Dispose();
                    _treeCellSingleClickTimer = null;
                }
            }
            // Set even when disposing is false, so a later call does nothing.
            _isDispose = true;
        }

        #endregion IDisposable support
    }
}
