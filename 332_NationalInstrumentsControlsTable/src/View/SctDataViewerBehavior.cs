/*
 * Attaches to a DataViewer grid as a WPF behavior and keeps it in step with one SctGroupViewModel
 * group of a scalable configuration table. Setting the group view model, either directly or
 * through the DataViewer's DataContext, removes the old listeners, rebuilds the grid columns from
 * the group's visible columns and points ItemsSource at the group's rows. From then on, weak event
 * listeners turn model changes into grid updates: columns added, removed or moved, selection
 * ranges, scroll offsets, sort directions and messages. In the other direction, mouse, keyboard,
 * selection, sort and clipboard events from the grid become calls on the group and table view
 * models, converting between the treeble row indices the grid shows and the local or global
 * indices the model uses. A one-time initialization flag guards the handler wiring, detaching or
 * disposing removes the handlers, and a periodic update callback refreshes live-data cells on the
 * UI thread.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;
using System.Windows.Media;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Core;
using PlatformCommandBinding = System.Windows.Input.CommandBinding;
using PlatformInputBinding = System.Windows.Input.InputBinding;
using DragDrop = NationalInstruments.Core.DragDrop;
using DragEventArgs = NationalInstruments.Core.DragEventArgs;
using DragDropEffects = System.Windows.DragDropEffects;

namespace NationalInstruments.Controls.Tables.View {
	using DataViewerLength = System.Windows.Controls.DataGridLength;
	using DataViewerLengthUnitType = System.Windows.Controls.DataGridLengthUnitType;

	/// <summary>
	/// DataViewerBehavior is the baseclass that bridges a ScalableConfigurationTable with the an instance of StationConfig.Model
	/// DataViewer is our version of the Grid control that allows us to have virtualization of the rows and columns.
	/// The behavior essentially implements functionality for DataViewer like changing column width, binding a new column etc.
	/// The behavior also handles column sorting, row selection etc
	/// </summary>
	public partial class SctDataViewerBehavior : Behavior<DataViewer>, IWeakEventListener, IColumnWidthProvider, IPeriodicUpdateListener, IDisposable {
		/// <summary>
		/// These strings name the delegating property descriptors handed to every template column,
		/// so cell and header templates bind to the values by these names rather than to real
		/// properties of the row.
		/// </summary>
		public const string RowViewModelPropertyName = "RowViewModel";
		public const string IsReadOnlyPropertyName = "IsReadOnly";
		public const string ContainingRowMessagesPropertyName = "ContainingRowMessages";
		public const string ContainingRowHasMessagesPropertyName = "ContainingRowHasMessages";
		public const string ContainingRowHasErrorsPropertyName = "ContainingRowHasErrors";
		public const string ContainingRowHasWarningsPropertyName = "ContainingRowHasWarnings";
		public const string CellHasErrorPropertyName = "HasError";
		public const string CellHasWarningPropertyName = "HasWarning";
		public const string CellIsFrozenPropertyName = "IsFrozen";
		public const string ToolTipPropertyName = "ToolTip";
		public const string ColumnHeaderValuePropertyName = "ColumnHeaderValue";

		/// <summary>
		/// Identifies the <see cref="SctGroupViewModel"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty SctGroupViewModelProperty = DependencyProperty.Register("SctGroupViewModel", typeof(SctGroupViewModel), typeof(SctDataViewerBehavior), new PropertyMetadata(null, SctGroupViewModelChanged));

		/// <summary>
		/// These row-level descriptors are shared by every column: each takes the row view model
		/// and returns the row itself, its message list, or whether it has any message, any error
		/// message or any warning message.
		/// </summary>
		protected static readonly PropertyDescriptor RowPropertyDescriptor = PropertyDescriptorHelpers.CreateDelegatingDescriptor<SctRowViewModel>(RowViewModelPropertyName, row => row);
		protected static readonly PropertyDescriptor RowHasMessagesPropertyDescriptor = PropertyDescriptorHelpers.CreateDelegatingDescriptor<SctRowViewModel>(ContainingRowHasMessagesPropertyName, row => row.Messages.Any());
		protected static readonly PropertyDescriptor RowHasErrorsPropertyDescriptor = PropertyDescriptorHelpers.CreateDelegatingDescriptor<SctRowViewModel>(ContainingRowHasErrorsPropertyName, row => row.Messages.Any(m => m.Severity == MessageSeverity.Error));
		protected static readonly PropertyDescriptor RowHasWarningsPropertyDescriptor = PropertyDescriptorHelpers.CreateDelegatingDescriptor<SctRowViewModel>(ContainingRowHasWarningsPropertyName, row => row.Messages.Any(m => m.Severity == MessageSeverity.Warning));
		protected static readonly PropertyDescriptor RowMessagesPropertyDescriptor = PropertyDescriptorHelpers.CreateDelegatingDescriptor<SctRowViewModel>(ContainingRowMessagesPropertyName, row => row.Messages);

		/// <summary>
		/// Stays true until BindToGroupViewModel first runs; Initialize reads it to decide whether
		/// a rebind of the current model is needed after its wiring.
		/// </summary>
		private bool _isFirstBind = true;
		/// <summary>
		/// Cell whose polymorphic cell button got the mouse-down; the button's Clicked only fires
		/// on mouse-up over a button in this same cell, and the field is then cleared.
		/// </summary>
		private SctDataViewerCell _clickedButtonCell;
		/// <summary>
		/// Taken from the TabularView inside the DataViewer; stays null until that visual child
		/// exists, and the ColumnWidthManager getter retries registration while it is null.
		/// </summary>
		private ICellLengthManager _columnWidthManager;

		/// <summary>
		/// Keeps one template column per descriptor, so a descriptor that is removed and added
		/// again reuses its template; BindToGroupViewModel clears it on every rebind.
		/// </summary>
		private readonly Dictionary<ColumnDescriptor, DataViewerTemplateColumn> _gridColumnCache = new Dictionary<ColumnDescriptor, DataViewerTemplateColumn>();
		/// <summary>
		/// Reusable buffer for hit-test results; the protected IsInlineEditControl clears it before
		/// each hit test and GatherHitTestResults appends to it.
		/// </summary>
		private readonly List<HitTestResult> _hitResultsList = new List<HitTestResult>();

		private ScalableConfigurationTable _scalableConfigurationTable;
		private ISctCellTemplateProvider _cellTemplateProvider;
		private IDragDropHandler _dragDropHandler;
		private AutoScrollHelper _autoScrollHelper;
		/// <summary>
		/// True between a left-button press on a drag-and-drop cell (when the mouse is captured)
		/// and either the mouse-up or the start of a drag, whichever comes first.
		/// </summary>
		private bool _mouseDown;
		/// <summary>
		/// Set once Initialize has wired handlers; never reset, so later Initialize calls on this
		/// instance return early.
		/// </summary>
		private bool _initialized;
		private PlatformVisual _header;
		/// <summary>
		/// True while grid selection is being pushed into the model, so the model's own selection
		/// notifications are not written back into the grid.
		/// </summary>
		private bool _userSelection;
		/// <summary>
		/// True while the behavior changes the grid selection itself, so
		/// DataViewer_OnSelectedCellsChanged does not copy that selection back into the model.
		/// </summary>
		private bool _programmaticSelection;
		/// <summary>
		/// Set when a live-data column value changes and consumed by the next periodic Update, so
		/// many value changes cause only one live-cell refresh per tick.
		/// </summary>
		private bool _needsLiveCellUpdate;
		/// <summary>
		/// Tracks registration with the periodic update manager so Register and Unregister stay
		/// balanced across Loaded, Unloaded and detach.
		/// </summary>
		private bool _updateProviderAttached;
		/// <summary>
		/// Created only for tree tables; a plain click on an already-selected tree cell starts it,
		/// and a double click or right click stops it before it fires.
		/// </summary>
		private PlatformDispatcherTimer _treeCellSingleClickTimer;
		private readonly DropAdornerManager _dropAdornerManager;
		/// <summary>
		/// The data column currently given star width when ExtendLastColumnToEdge is true;
		/// UpdateLastStarColumn reverts it to Auto before picking a new one.
		/// </summary>
		private IDataColumn _lastStarColumn;

		/// <summary>
		/// Dependency property callback: forwards both the new and old values to
		/// BindToGroupViewModel, so listeners move from the old model to the new one; a null value
		/// on either side is allowed.
		/// </summary>
		private static void SctGroupViewModelChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e) {
			var newViewModel = e.NewValue as SctGroupViewModel;
			var oldViewModel = e.OldValue as SctGroupViewModel;
			var behavior = dependencyObject as SctDataViewerBehavior;

			if (behavior != null) {
				behavior.BindToGroupViewModel(newViewModel, oldViewModel);
			}
		}

		/// <summary>
		/// Gets or sets the SCT view model.
		/// </summary>
		public SctGroupViewModel SctGroupViewModel {
			get { return (SctGroupViewModel)GetValue(SctGroupViewModelProperty); }
			set { SetValue(SctGroupViewModelProperty, value); }
		}

		/// <summary>
		/// Null whenever no group view model is bound; many handlers below dereference it and
		/// expect a bound model.
		/// </summary>
		public SctViewModel SctViewModel {
			get { return SctGroupViewModel?.SctViewModel; }
		}

		public DataViewer DataViewer {
			get { return AssociatedObject; }
		}

		/// <summary>
		/// Walks up the visual tree from the DataViewer once and caches the result; while no
		/// ancestor is found the cache stays null and each access searches again, and
		/// DataViewer_Unloaded clears the cache so a reload finds the current ancestor.
		/// </summary>
		public ScalableConfigurationTable ScalableConfigurationTable => _scalableConfigurationTable ?? (_scalableConfigurationTable = AssociatedObject.FindAncestorOfType<ScalableConfigurationTable>());

		/// <summary>
		/// Falls back to a DefaultCellTemplateProvider on first access and stores it, so every
		/// later call returns that same instance.
		/// </summary>
		public virtual ISctCellTemplateProvider CellTemplateProvider {
			get {
				var cellTemplateProvider = _cellTemplateProvider ?? new DefaultCellTemplateProvider();
				return _cellTemplateProvider = cellTemplateProvider;
			}
		}

		/// <summary>
		/// Sizes below are overridable defaults in device-independent units: ordinary columns get
		/// ColumnMinWidth, and the stretched last column gets StarColumnMinWidth.
		/// </summary>
		public virtual double ColumnMinWidth {
			get { return 10; }
		}

		public virtual double StarColumnMinWidth {
			get { return 70; }
		}

		/// <summary>
		/// Serves as the lower bound of the frozen column max width in UpdateFrozenColumnMaxWidths
		/// and as the max width of the tree column.
		/// </summary>
		public virtual double DefaultFrozenColumnMaxWidth {
			get { return 300; }
		}

		public virtual double TreeColumnMinWidth {
			get { return 150; }
		}

		/// <summary>
		/// Drag-and-drop columns get this as both MinWidth and MaxWidth, so their width is fixed.
		/// </summary>
		public virtual double DragDropColumnWidth {
			get { return 20; }
		}

		public virtual bool Focusable {
			get { return true; }
		}

		public virtual bool StyleFrozenColumnsLikeRowHeaders {
			get { return false; }
		}

		protected internal Dictionary<DataViewerColumn, ColumnDescriptor> GridColumnToColumnDescriptorMap { get; }

		protected internal IDragDropHandler DragDropHandler => _dragDropHandler;

		/// <summary>
		/// Each read while the manager is still null retries registration, so the first access
		/// after the TabularView appears picks up the manager and its width listener.
		/// </summary>
		internal ICellLengthManager ColumnWidthManager {
			get {
				if (_columnWidthManager == null) {
					// We haven't accessed the column width manager yet. In case we were supposed to register a column width listener
					// and we missed that because the DataViewer wasn't ready yet, we'll try again.
					RegisterColumnWidthListener();
				}
				return _columnWidthManager;
			}
		}

		/// <summary>
		/// Stamped by UpdateLastClickedCell on every recorded click; IsFirstClickOnBatchSelection
		/// compares it with the double-click delay.
		/// </summary>
		public DateTime LastClickTime { get; set; }

		/// <summary>
		/// Cleared when a delayed single-row selection is scheduled and set when a second click on
		/// the same selected cell arrives; the delayed task selects only if it is still false.
		/// </summary>
		public bool WasDoubleClick { get; set; }

		public IDataColumn FocusedColumn {
			get {
				// Returns null when the grid has no valid current column, for example when
				// CurrentCellIndex was set to TableIndex.Invalid.
				int focusedColumnIndex = DataViewer.CurrentCellIndex.ColumnIndex;
				if (focusedColumnIndex < 0 || focusedColumnIndex >= DataViewer.Columns.Count) {
					return null;
				}
				return DataViewer.Columns[DataViewer.CurrentCellIndex.ColumnIndex].GetDataColumn();
			}
		}

		public int FocusedRowIndex {
			get {
				// The grid's current row is a treeble index, counting rows as displayed in the
				// tree; it is converted to a local index and then to a global index for the whole
				// table.
				int focusedTreebleIndex = DataViewer.CurrentCellIndex.RowIndex;
				int focusedRowIndex;
				if (focusedTreebleIndex >= 0 && focusedTreebleIndex < SctGroupViewModel.GetTotalRowCount()) {
					// In a tree the treeble index is first mapped through the row view model's own
					// local index; in a flat table treeble and local indices are the same. For
					// example, current row 3 in a flat group becomes LocalToGlobalIndex(3); a
					// current row of -1 or past the last row yields -1.
					focusedRowIndex = SctViewModel.IsTree ? SctGroupViewModel.LocalToGlobalIndex(TreebleIndexToLocalIndex(focusedTreebleIndex)) : SctGroupViewModel.LocalToGlobalIndex(focusedTreebleIndex);
				} else {
					focusedRowIndex = -1;
				}

				return focusedRowIndex;
			}
		}

		public object FocusedCellValue {
			// Passes the focused column and row straight to the view model, which receives null
			// and -1 when nothing is focused.
			get { return SctViewModel.GetValue(FocusedColumn, FocusedRowIndex); }
		}

		protected SelectionAdornerManager SelectionAdornerManager { get; set; }

		protected virtual bool ExtendLastColumnToEdge {
			get { return false; }
		}

		protected virtual bool EnablePeriodicUpdates {
			get { return true; }
		}

		/// <summary>
		/// Controls whether users can resize star columns.
		/// </summary>
		/// <seealso cref="DataViewer.CanUserResizeColumns"/>
		public virtual bool AllowResizingStarColumns {
			get { return false; }
		}

		public SctDataViewerBehavior() {
			// Both adorner managers get this behavior at construction; the drop adorner manager is
			// read-only and is used by every drag handler.
			GridColumnToColumnDescriptorMap = new Dictionary<DataViewerColumn, ColumnDescriptor>();

			SelectionAdornerManager = new SelectionAdornerManager(this);
			_dropAdornerManager = new DropAdornerManager(this);
		}

		public virtual bool CellHasPopup(ICell cell) {
			// Inline-editable columns (bool columns by default) edit in place inside the cell, so
			// they never open a popup even when a popup editor would accept the cell.
			if (ColumnIsInlineEditable(cell.Column)) {
				return false;
			}
			return ComboBoxPopup.IsEditorFor(cell) || TextBoxPopup.IsEditorFor(cell) || IsEditableTreeColumnCell(cell);
		}

		protected static bool IsEditableTreeColumnCell(ICell cell) {
			return cell?.Column is TreeColumn && cell.IsEditable;
		}

		/// <summary>
		/// Checks the editors in the same order as CellHasPopup and returns the first match, or
		/// null when none applies; the tree popup shows icons only when the provider is a
		/// DefaultCellTemplateProvider whose UseIconsInTreeView is true.
		/// </summary>
		public virtual ICellPopup CreateCellPopup(IScalableConfigurationTable table, ICell cell) {
			if (ComboBoxPopup.IsEditorFor(cell)) {
				return new ComboBoxPopup(table, cell);
			}
			if (TextBoxPopup.IsEditorFor(cell)) {
				return new TextBoxPopup(table, cell);
			}
			if (IsEditableTreeColumnCell(cell)) {
				var useIconsInTreeView = (CellTemplateProvider as DefaultCellTemplateProvider)?.UseIconsInTreeView;
				return new TreeTextBoxPopup(table, cell, useIconsInTreeView.HasValue && useIconsInTreeView.Value);
			}
			return null;
		}

		public virtual IEnumerable<CellAdorner> CreateCellAdorners(IScalableConfigurationTable sct, UIElement adornedElement) {
			// Yields the two adorners lazily in this order, creating new instances on each
			// enumeration.
			yield return new ActiveCellsAdorner(sct, adornedElement);
			yield return new ComboBoxAdorner(sct, adornedElement);
		}

		public virtual double FocusVisualOpacity {
			get { return 1.0; }
		}

		protected internal virtual bool ColumnIsInlineEditable(IDataColumn column) {
			// By default only bool columns edit inline; a null column yields false.
			return column?.Type == typeof(bool);
		}

		protected internal virtual string ConvertColumnHeaderText(ColumnDescriptor columnDescriptor, string headerText) {
			return headerText;
		}

		protected override void OnAttached() {
			base.OnAttached();
			// Loaded is hooked here, before Initialize, so Initialize also runs from
			// DataViewer_Loaded when the view model is not yet available at attach time.
			WeakEventManager<DataViewer, RoutedEventArgs>.AddHandler(DataViewer, "Loaded", DataViewer_Loaded);
			// The behavior is attached after the DataContext has already been set on the DataViewer, which means
			// the DataContextChanged event won't fire.
			Initialize();
		}

		private void Initialize() {
			// A DataContext that is not an SctGroupViewModel sets the property to null, which
			// unbinds any previous model.
			if (DataViewer.DataContext != null) {
				SctGroupViewModel = DataViewer.DataContext as SctGroupViewModel;
			}
			// Returning before setting _initialized lets a later Loaded or DataContextChanged
			// retry once a view model is available.
			if (SctViewModel == null) {
				return;
			}
			if (_initialized) {
				// Avoid initializing more than once because of the data context changed handling: initializing the second
				// (or later) time would create two event handlers and we'd respond to each event multiple times.
				// The application can avoid this by binding the DataViewer deep inside the data model, so that assigning
				// the data context won't raise the event.
				return;
			}
			_initialized = true;

			// EnableDragDrop is read again in OnDetaching, so the handlers added here are removed
			// there only if it returns the same value both times.
			if (EnableDragDrop) {
				DragDrop.AddDropHandler(DataViewer, OnDrop);
				DragDrop.AddDragOverHandler(DataViewer, OnDragOver);
				DragDrop.AddDragLeaveHandler(DataViewer, OnDragLeave);
				DragDrop.SetAllowDrop(DataViewer, true);
				_autoScrollHelper = new AutoScrollHelper(ScalableConfigurationTable, AutoScrollHandler) {
					ScrollWhenOutsideContainer = false
				};
				// The header gets its own drop and drag-over handlers, which ask the drag handler
				// about dropping on the header instead of on a cell.
				_header = FindHeader();
				if (_header != null) {
					DragDrop.SetAllowDrop(_header, true);
					DragDrop.AddDropHandler(_header, OnDropOnHeader);
					DragDrop.AddDragOverHandler(_header, OnDragOverHeader);
				}
				_dragDropHandler = CreateDragDropHandler();
			}

			if (SctViewModel.IsTree) {
				// Fires ExecuteSingleClickTreeCell after the double-click delay at Send priority
				// unless a double click or right click stops it first.
				_treeCellSingleClickTimer = new PlatformDispatcherTimer(TimeSpan.FromMilliseconds(BehaviorHelpers.DoubleClickDelayMilliseconds), UIDispatcher, PlatformDispatcherPriority.Send, ExecuteSingleClickTreeCell);
			}

			// Columns come only from the view model, and extended mode allows Ctrl and Shift
			// multi-row selection in the grid.
			DataViewer.AutoGenerateColumns = false;
			DataViewer.SelectionMode = DataViewerSelectionMode.Extended;

			// Scrolling is driven by SetDataViewerOffset from the group view model's offsets
			// rather than by the grid's own scrollbars.
			DataViewer.VerticalScrollBarVisibility = ScrollBarVisibility.Hidden;
			DataViewer.HorizontalScrollBarVisibility = ScrollBarVisibility.Hidden;
			DataViewer.Focusable = Focusable;

			DataViewer.TrimToData &= ~TrimToDataModes.Rows;  // If TrimToData is enabled vertically, Groups won't be aligned with each other.

			// This sets the DataViewer to the correct offset as defined in the StationConfig Model
			SetDataViewerOffset();

			// All grid events use weak handlers, so the DataViewer does not keep the behavior
			// alive; OnDetaching removes this same set.
			WeakEventManager<DataViewer, SelectedCellsChangedEventArgs>.AddHandler(DataViewer, nameof(DataViewer.SelectedCellsChanged), DataViewer_OnSelectedCellsChanged);
			WeakEventManager<DataViewer, DataViewerSortingEventArgs>.AddHandler(DataViewer, nameof(DataViewer.PreviewSorting), DataViewer_OnPreviewSorting);
			WeakEventManager<DataViewer, DataViewerSortingEventArgs>.AddHandler(DataViewer, nameof(DataViewer.Sorting), DataViewer_OnSorting);
			WeakEventManager<DataViewer, MouseButtonEventArgs>.AddHandler(DataViewer, nameof(DataViewer.PreviewMouseLeftButtonDown), DataViewer_OnPreviewMouseLeftButtonDown);
			WeakEventManager<DataViewer, MouseButtonEventArgs>.AddHandler(DataViewer, nameof(DataViewer.PreviewMouseLeftButtonUp), DataViewer_OnPreviewMouseLeftButtonUp);
			WeakEventManager<DataViewer, MouseButtonEventArgs>.AddHandler(DataViewer, nameof(DataViewer.PreviewMouseRightButtonDown), DataViewer_OnPreviewMouseRightButtonDown);
			WeakEventManager<DataViewer, MouseButtonEventArgs>.AddHandler(DataViewer, nameof(DataViewer.PreviewMouseDoubleClick), DataViewer_OnPreviewMouseDoubleClick);
			WeakEventManager<DataViewer, EventArgs>.AddHandler(DataViewer, nameof(DataViewer.ViewportPositionChanged), DataViewer_OnViewportPositionChanged);
			WeakEventManager<DataViewer, CellEditEventArgs>.AddHandler(DataViewer, nameof(DataViewer.PrepareCellForEdit), DataViewer_OnPrepareCellForEdit);
			WeakEventManager<DataViewer, CellEditEventArgs>.AddHandler(DataViewer, nameof(DataViewer.CellBeginEdit), DataViewer_OnCellBeginEdit);
			WeakEventManager<DataViewer, MouseEventArgs>.AddHandler(DataViewer, nameof(DataViewer.MouseMove), DataViewer_OnMouseMove);
			WeakEventManager<DataViewer, EventArgs>.AddHandler(DataViewer, nameof(DataViewer.CurrentCellIndexChanged), DataViewer_OnCurrentCellIndexChanged);
			WeakEventManager<DataViewer, RoutedEventArgs>.AddHandler(DataViewer, nameof(DataViewer.GotFocus), DataViewer_GotFocus);
			WeakEventManager<DataViewer, EventArgs>.AddHandler(DataViewer, nameof(DataViewer.SizeChanged), DataViewer_OnSizeChanged);
			WeakEventManager<DataViewer, RequestBringIntoViewEventArgs>.AddHandler(DataViewer, nameof(DataViewer.RequestBringIntoView), DataViewer_RequestBringIntoView);

			// Unloaded is hooked only after initialization; DataViewer_Loaded registers for
			// periodic updates again if Unloaded had removed the registration.
			RegisterForPeriodicUpdates();
			WeakEventManager<DataViewer, RoutedEventArgs>.AddHandler(DataViewer, "Unloaded", DataViewer_Unloaded);

			// Ctrl+C, Ctrl+X and Ctrl+V are bound on the grid and executed against the focused
			// column and row through the view model.
			DataViewer.GetInputBindings().Add(new PlatformInputBinding(ApplicationCommands.Copy, new ShellKeyGesture(Key.C, PlatformModifierKeys.Control)));
			DataViewer.GetCommandBindings().Add(new PlatformCommandBinding(ApplicationCommands.Copy, DataViewer_HandleCopy, DataViewer_CanCopy));

			DataViewer.GetInputBindings().Add(new PlatformInputBinding(ApplicationCommands.Cut, new ShellKeyGesture(Key.X, PlatformModifierKeys.Control)));
			DataViewer.GetCommandBindings().Add(new PlatformCommandBinding(ApplicationCommands.Cut, DataViewer_HandleCut, DataViewer_CanCut));

			DataViewer.GetInputBindings().Add(new PlatformInputBinding(ApplicationCommands.Paste, new ShellKeyGesture(Key.V, PlatformModifierKeys.Control)));
			DataViewer.GetCommandBindings().Add(new PlatformCommandBinding(ApplicationCommands.Paste, DataViewer_HandlePaste, DataViewer_CanPaste));

			if (!_isFirstBind) {
				// This is needed when the DataContext on the DataViewer changes while the behavior is still attached; there
				// seems to be a DataContext leak if the property changed event handler below remains uncleaned.
				BindToGroupViewModel(SctGroupViewModel, SctGroupViewModel);
			}
		}

		private void RegisterForPeriodicUpdates() {
			// Registers at most once; the flag makes repeated calls from Initialize and Loaded
			// harmless.
			if (EnablePeriodicUpdates && !_updateProviderAttached) {
				DispatcherPeriodicUpdateManager.Register(this);
				_updateProviderAttached = true;
			}
		}

		/// <summary>
		/// Find the header visual (either the integrated one or the external one).
		/// </summary>
		/// <returns>The header visual.</returns>
		private PlatformVisual FindHeader() {
			// Treats the DataViewer parent's first visual child as the header; returns null when
			// the DataViewer has no parent yet, in which case no header drop handlers are added.
			var dataViewerParent = DataViewer.GetParent();
			if (dataViewerParent == null) {
				return null;
			}
			var firstChildOfDataViewerParent = dataViewerParent.GetChild(0);
			return firstChildOfDataViewerParent;
		}

		/// <summary>
		/// Gets UI thread dispatcher if exist.
		/// </summary>
		protected PlatformDispatcher UIDispatcher {
			get {
				// Returns null when there is no current Application; several callers use the
				// null-conditional operator on the result.
				if (Application.Current != null) {
					return PlatformDispatcher.UIDispatcher;
				}
				return null;
			}
		}

		protected override void OnDetaching() {
			// Mirrors Initialize by removing the same handlers, but leaves _initialized set, so
			// Initialize on this instance stays a no-op afterwards.
			base.OnDetaching();

			if (EnableDragDrop) {
				DragDrop.RemoveDropHandler(DataViewer, OnDrop);
				DragDrop.RemoveDragOverHandler(DataViewer, OnDragOver);
				DragDrop.RemoveDragLeaveHandler(DataViewer, OnDragLeave);
				_autoScrollHelper = null;
				if (_header != null) {
					DragDrop.RemoveDropHandler(_header, OnDropOnHeader);
					DragDrop.RemoveDragOverHandler(_header, OnDragOverHeader);
				}
				_header = null;
				_dragDropHandler = null;
			}

			// Stopping the timer here keeps a pending single-click action from firing after
			// detach.
			if (_treeCellSingleClickTimer != null) {
				_treeCellSingleClickTimer.Stop();
				_treeCellSingleClickTimer = null;
			}

			WeakEventManager<DataViewer, SelectedCellsChangedEventArgs>.RemoveHandler(DataViewer, nameof(DataViewer.SelectedCellsChanged), DataViewer_OnSelectedCellsChanged);
			WeakEventManager<DataViewer, DataViewerSortingEventArgs>.RemoveHandler(DataViewer, nameof(DataViewer.PreviewSorting), DataViewer_OnPreviewSorting);
			WeakEventManager<DataViewer, DataViewerSortingEventArgs>.RemoveHandler(DataViewer, nameof(DataViewer.Sorting), DataViewer_OnSorting);
			WeakEventManager<DataViewer, MouseButtonEventArgs>.RemoveHandler(DataViewer, nameof(DataViewer.PreviewMouseLeftButtonDown), DataViewer_OnPreviewMouseLeftButtonDown);
			WeakEventManager<DataViewer, MouseButtonEventArgs>.RemoveHandler(DataViewer, nameof(DataViewer.PreviewMouseLeftButtonUp), DataViewer_OnPreviewMouseLeftButtonUp);
			WeakEventManager<DataViewer, MouseButtonEventArgs>.RemoveHandler(DataViewer, nameof(DataViewer.PreviewMouseRightButtonDown), DataViewer_OnPreviewMouseRightButtonDown);
			WeakEventManager<DataViewer, MouseButtonEventArgs>.RemoveHandler(DataViewer, nameof(DataViewer.PreviewMouseDoubleClick), DataViewer_OnPreviewMouseDoubleClick);
			WeakEventManager<DataViewer, EventArgs>.RemoveHandler(DataViewer, nameof(DataViewer.ViewportPositionChanged), DataViewer_OnViewportPositionChanged);
			WeakEventManager<DataViewer, CellEditEventArgs>.RemoveHandler(DataViewer, nameof(DataViewer.PrepareCellForEdit), DataViewer_OnPrepareCellForEdit);
			WeakEventManager<DataViewer, CellEditEventArgs>.RemoveHandler(DataViewer, nameof(DataViewer.CellBeginEdit), DataViewer_OnCellBeginEdit);
			WeakEventManager<DataViewer, MouseEventArgs>.RemoveHandler(DataViewer, nameof(DataViewer.MouseMove), DataViewer_OnMouseMove);
			WeakEventManager<DataViewer, EventArgs>.RemoveHandler(DataViewer, nameof(DataViewer.CurrentCellIndexChanged), DataViewer_OnCurrentCellIndexChanged);
			WeakEventManager<DataViewer, RoutedEventArgs>.RemoveHandler(DataViewer, nameof(DataViewer.GotFocus), DataViewer_GotFocus);
			WeakEventManager<DataViewer, EventArgs>.RemoveHandler(DataViewer, nameof(DataViewer.SizeChanged), DataViewer_OnSizeChanged);
			WeakEventManager<DataViewer, RoutedEventArgs>.RemoveHandler(DataViewer, "Loaded", DataViewer_Loaded);
			WeakEventManager<DataViewer, RoutedEventArgs>.RemoveHandler(DataViewer, "Unloaded", DataViewer_Unloaded);
			WeakEventManager<DataViewer, RequestBringIntoViewEventArgs>.RemoveHandler(DataViewer, nameof(DataViewer.RequestBringIntoView), DataViewer_RequestBringIntoView);

			UnregisterForPeriodicUpdates();

			// Unbinding removes the model listeners and clears the grid columns, the column maps
			// and ItemsSource.
			UnbindSctGroupViewModel();
		}

		private void UnregisterForPeriodicUpdates() {
			if (_updateProviderAttached) {
				DispatcherPeriodicUpdateManager.Unregister(this);
				_updateProviderAttached = false;
			}
		}

		public double GetColumnWidth(int column) {
			// Returns 0 for indices past the last grid column; this is the IColumnWidthProvider
			// method the group view model receives at the end of BindToGroupViewModel.
			if (column >= DataViewer.Columns.Count) {
				return 0;
			}
			return DataViewer.Columns[column].ActualWidth;
		}

		protected virtual void PrepareCellForEdit(DataViewer dataViewer, ColumnDescriptor columnDescriptor, CellEditEventArgs editEventArgs) {
			// Numeric columns move keyboard focus to the NumericTextBoxDouble inside the cell so
			// typing goes straight into the editor.
			if (columnDescriptor.Column.IsNumericType()) {
				SetFocusOnCellForEdit<NumericTextBoxDouble>(editEventArgs.CellElement);
			}
		}

		/// <summary>
		/// Empty hook that subclasses can override; it is only called for mapped, writable,
		/// inline-editable columns.
		/// </summary>
		protected virtual void BeginCellEdit(DataViewer dataViewer, ColumnDescriptor columnDescriptor, CellEditEventArgs editEventArgs) {
		}

		/// <summary>
		/// Looks for the first visual child of type T inside a ContentControl and focuses it; does
		/// nothing if the element is not a ContentControl or holds no such child.
		/// </summary>
		protected static void SetFocusOnCellForEdit<T>(IInputElement inputElement) where T : Control {
			((inputElement as ContentControl)?.FindVisualChild<T>())?.Focus();
		}

		protected virtual bool IsInlineEditControl(MouseEventArgs mouseEventArgs) {
			// Hit-tests at the mouse position relative to the event source, collecting every
			// visual under the point; more than four hits counts as a click inside a control, so
			// five hits yields true and four yields false.
			var originalSource = (Visual)mouseEventArgs.Source;
			_hitResultsList.Clear();
			return IsInlineEditControl(originalSource, mouseEventArgs.GetPosition((IInputElement)originalSource));
		}

		/// <summary>
		/// Appends to _hitResultsList without clearing it, so callers must clear the buffer first,
		/// as the protected overload does.
		/// </summary>
		internal bool IsInlineEditControl(Visual referenceVisual, Point point) {
			VisualTreeHelper.HitTest(referenceVisual, null, GatherHitTestResults, new PointHitTestParameters(point));

			//If our common case has a +3 element depth, then that means that the mouse is directly in a control
			return _hitResultsList.Count > 4;
		}

		#region Drag and Drop

		/// <summary>
		/// Gets whether drag and drop editing is enabled for the SCT.
		/// </summary>
		/// <value><c>true</c> if drag and drop editing is enabled; <c>false</c> otherwise.</value>
		protected internal virtual bool EnableDragDrop {
			// Default off; Initialize and OnDetaching both read it, so the handlers they add and
			// remove match only if it returns the same value each time.
			get { return false; }
		}

		private bool IsDragDropCell(ICell cell) {
			// A cell counts as a drag-and-drop cell only when drag and drop is enabled and its
			// column is one of DragDropColumns.
			return EnableDragDrop && DragDropColumns.Contains(cell.Column);
		}

		/// <summary>
		/// Gets the columns which themselves are used as drag sources or drag targets.
		/// </summary>
		protected internal virtual IEnumerable<DragDropColumn> DragDropColumns {
			get { return Enumerable.Empty<DragDropColumn>(); }
		}

		/// <summary>
		/// Called once during Initialize when drag and drop is enabled; subclasses can return a
		/// different handler.
		/// </summary>
		protected virtual IDragDropHandler CreateDragDropHandler() {
			return new DefaultDragDropHandler(this);
		}

		private void HandleDragDropMouseUp(SctDataViewerCell cell) {
			// Only called when drag and drop is enabled, so the auto-scroll helper exists;
			// scrolling stops on every mouse-up.
			_autoScrollHelper.Stop();
			if (IsDragDropCell(cell)) {
				// A press that captured the mouse and ended without starting a drag selects only
				// the clicked row, collapsing a multi-row selection that was kept so it could be
				// dragged.
				if (_mouseDown) {
					_mouseDown = false;
					if (ScalableConfigurationTable != null && cell != null && !cell.IsColumnHeader) {
						PlatformMouse.ReleaseMouseCapture(DataViewer);
						cell.SelectOnlyThisRow();
					}
				}
			}
		}

		private void AutoScrollHandler(SMPoint scrollOffset) {
			// Stops itself once the drag operation has ended, so a stray timer tick after the drop
			// does not scroll.
			if (!DragDrop.InDragDrop) {
				_autoScrollHelper.Stop();
				return;
			}

			// The DataViewer scroll methods have bugs, so we're scrolling the SCT instead. The SCT scrolling only
			// supports vertical scrolling which is good enough for now.
			ScalableConfigurationTable?.ScrollVerticallyBy(scrollOffset.Y);
		}

		internal void OnDrop(object sender, DragEventArgs e) {
			// Drops on the grid find the cell under the pointer, convert the point to
			// cell-relative coordinates and ask CanDrop again before dropping; drops on any other
			// sender go to the blank-area path.
			e.Handled = true;
			_autoScrollHelper.Stop();
			if (sender is DataViewer) {
				Point mousePoint = e.GetPosition(DataViewer);
				SctDataViewerCell viewerCell = GetCellAtPoint(mousePoint);
				if (viewerCell != null) {
					Point mousePointRelativeToCell = GetMousePointRelativeToCell(mousePoint, viewerCell);
					if (_dragDropHandler.CanDrop(e.Data, viewerCell, mousePointRelativeToCell).CanDrop) {
						_dragDropHandler.OnDrop(e.Data, viewerCell, mousePointRelativeToCell, e.KeyStates);
					}
				}
			} else if (_dragDropHandler.CanDropOnBlankArea(e.Data)) {
				_dragDropHandler.OnDropOnBlankArea(e.Data, e.KeyStates);
			}

			// Tooltip and drop adorner are cleared after every drop, whether or not anything was
			// dropped.
			_dragDropHandler.HideToolTip();
			_dropAdornerManager.Clear();
		}

		private void OnDropOnHeader(object sender, DragEventArgs e) {
			e.Handled = true;
			_autoScrollHelper.Stop();
			if (_dragDropHandler.CanDropOnHeader(e.Data)) {
				_dragDropHandler.OnDropOnHeader(e.Data, e.KeyStates);
			}
			_dropAdornerManager.Clear();
		}

		internal void OnDragOver(object sender, DragEventArgs e) {
			// Effects are set to Move only when a drop is allowed; the adorner is updated with the
			// result even when the drop is refused, so refused targets can still be shown.
			e.Handled = true;
			if (sender is DataViewer) {
				Point mousePoint = e.GetPosition(DataViewer);
				var viewerCell = GetCellAtPoint(mousePoint);
				if (viewerCell != null) {
					Point mousePointRelativeToCell = GetMousePointRelativeToCell(mousePoint, viewerCell);
					DropResult result = _dragDropHandler.CanDrop(e.Data, viewerCell, mousePointRelativeToCell);
					if (result.CanDrop) {
						e.Effects = DragDropEffects.Move;
					}
					_dropAdornerManager.Update(result);
				}
			} else {
				if (_dragDropHandler.CanDropOnBlankArea(e.Data)) {
					e.Effects = DragDropEffects.Move;
				}
				_dropAdornerManager.Clear();
			}
		}

		private Point GetMousePointRelativeToCell(Point point, ICell cell) {
			// Cell bounds are in ItemsControl coordinates, so the translation of the DataViewer
			// relative to the ItemsControl is added before subtracting the cell's top-left. For
			// example, point (50, 30), offset (100, 200) and cell bounds at left 120, top 210 give
			// (30, 20); only the translation part of the matrix is used.
			var matrixTransform = (MatrixTransform)DataViewer.TransformToVisual(ScalableConfigurationTable.ItemsControl);
			return new Point(point.X + matrixTransform.Matrix.OffsetX - cell.Bounds.Left, point.Y + matrixTransform.Matrix.OffsetY - cell.Bounds.Top);
		}

		private void OnDragOverHeader(object sender, DragEventArgs e) {
			// Header drag-over never shows a cell adorner; it only sets Move when the handler
			// accepts a header drop.
			e.Handled = true;
			if (_dragDropHandler.CanDropOnHeader(e.Data)) {
				e.Effects = DragDropEffects.Move;
			}
			_dropAdornerManager.Clear();
		}

		internal void OnDragLeave(object sender, DragEventArgs e) {
			// Leaving the grid clears the adorner and tooltip so neither stays behind after the
			// pointer moves away.
			_dropAdornerManager.Clear();
			_dragDropHandler.HideToolTip();
		}

		#endregion

		#region Binding

		protected virtual void BindToGroupViewModel(SctGroupViewModel newViewModel, SctGroupViewModel oldViewModel) {
			// Clears all column state and ItemsSource before touching listeners, so no grid column
			// can outlive the model it came from.
			_isFirstBind = false;
			GridColumnToColumnDescriptorMap.Clear();
			_gridColumnCache.Clear();
			if (DataViewer != null) {
				DataViewer.Columns.Clear();
				DataViewer.ItemsSource = null;
			}

			// Removals mirror the additions below exactly, including the string-named MessageCount
			// property and the RowColumnValueChanged event.
			if (oldViewModel != null) {
				CollectionChangedEventManager.RemoveListener(oldViewModel.VisibleColumns, this);
				CollectionChangedEventManager.RemoveListener(oldViewModel.SelectedRowRangesCollection, this);
				PropertyChangedEventManager.RemoveListener(oldViewModel, this, nameof(SctGroupViewModel.ScrolledVerticalOffset));
				PropertyChangedEventManager.RemoveListener(oldViewModel, this, nameof(SctGroupViewModel.ScrolledHorizontalOffset));
				PropertyChangedEventManager.RemoveListener(oldViewModel, this, nameof(SctGroupViewModel.IsExpanded));
				PropertyChangedEventManager.RemoveListener(oldViewModel, this, nameof(SctGroupViewModel.IsHidden));
				PropertyChangedEventManager.RemoveListener(oldViewModel.SctViewModel, this, nameof(SctGroupViewModel.SctViewModel.SelectedRowCount));
				PropertyChangedEventManager.RemoveListener(oldViewModel.SctViewModel, this, nameof(SctGroupViewModel.SctViewModel.FrozenColumnCount));
				PropertyChangedEventManager.RemoveListener(oldViewModel.SctViewModel, this, "MessageCount");
				WeakEventManager<ISctRowViewModelCollection, RowColumnValueChangedEventArgs>.RemoveHandler(oldViewModel.Rows, "RowColumnValueChanged", OnRowColumnValueChanged);
				WeakEventManager<SctGroupViewModel, EventArgs>.RemoveHandler(oldViewModel, nameof(SctGroupViewModel.SortDirectionChanged), SctGroupViewModel_OnSortDirectionChanged);
				WeakEventManager<SctGroupViewModel, EventArgs>.RemoveHandler(oldViewModel, nameof(SctGroupViewModel.Filtered), SctGroupViewModel_OnFiltered);
				WeakEventManager<SctGroupViewModel, CellFocusEventArgs>.RemoveHandler(oldViewModel, nameof(SctGroupViewModel.RequestFocus), SctGroupViewModel_OnRequestFocus);
			}

			// New listeners are added only while a DataViewer is attached, so an unbind after
			// detach just removes listeners.
			if (newViewModel != null && DataViewer != null) {
				CollectionChangedEventManager.AddListener(newViewModel.VisibleColumns, this);
				CollectionChangedEventManager.AddListener(newViewModel.SelectedRowRangesCollection, this);
				PropertyChangedEventManager.AddListener(newViewModel, this, nameof(SctGroupViewModel.ScrolledVerticalOffset));
				PropertyChangedEventManager.AddListener(newViewModel, this, nameof(SctGroupViewModel.ScrolledHorizontalOffset));
				PropertyChangedEventManager.AddListener(newViewModel, this, nameof(SctGroupViewModel.IsExpanded));
				PropertyChangedEventManager.AddListener(newViewModel, this, nameof(SctGroupViewModel.IsHidden));
				PropertyChangedEventManager.AddListener(newViewModel.SctViewModel, this, nameof(SctGroupViewModel.SctViewModel.SelectedRowCount));
				PropertyChangedEventManager.AddListener(newViewModel.SctViewModel, this, nameof(SctGroupViewModel.SctViewModel.FrozenColumnCount));
				PropertyChangedEventManager.AddListener(newViewModel.SctViewModel, this, "MessageCount");
				WeakEventManager<ISctRowViewModelCollection, RowColumnValueChangedEventArgs>.AddHandler(newViewModel.Rows, "RowColumnValueChanged", OnRowColumnValueChanged);
				WeakEventManager<SctGroupViewModel, EventArgs>.AddHandler(newViewModel, nameof(SctGroupViewModel.SortDirectionChanged), SctGroupViewModel_OnSortDirectionChanged);
				WeakEventManager<SctGroupViewModel, EventArgs>.AddHandler(newViewModel, nameof(SctGroupViewModel.Filtered), SctGroupViewModel_OnFiltered);
				WeakEventManager<SctGroupViewModel, CellFocusEventArgs>.AddHandler(newViewModel, nameof(SctGroupViewModel.RequestFocus), SctGroupViewModel_OnRequestFocus);

				// Rows is read by reflection on the runtime type of the model and cast to IList
				// for the grid.
				DataViewer.ItemsSource = (IList)newViewModel.GetType().GetProperty(nameof(SctGroupViewModel.Rows)).GetValue(newViewModel, null);

				// Each visible column is appended (index -1), and then the state derived from the
				// full column set is rebuilt: the star column, sort arrows, frozen widths and live
				// cells; finally this behavior becomes the model's column width provider.
				foreach (var visibleColumn in newViewModel.VisibleColumns) {
					AddGridColumn(visibleColumn, -1);
				}

				UpdateLastStarColumn();
				UpdateColumnSortDirections();
				UpdateFrozenColumnMaxWidths();
				SetupLiveDataColumns();
				newViewModel.ColumnWidthProvider = this;
			}
		}

		private void UnbindSctGroupViewModel() {
			// Passing null as the new model removes the listeners and clears the columns without
			// binding anything new.
			BindToGroupViewModel(null, SctGroupViewModel);
		}
		#endregion

		private static void DataViewer_OnPreviewSorting(object sender, DataViewerSortingEventArgs e) {
			// Sorting requests whose source is the column's SortDirection property are marked
			// handled so they are not processed as sorts.
			if (e.SourceName == DataViewerColumn.SortDirectionProperty.Name) {
				e.Handled = true;
			}
		}

		private void DataViewer_OnSorting(object sender, DataViewerSortingEventArgs e) {
			// Holding Shift makes the sort secondary (primarySort false), adding to the existing
			// sort instead of replacing it.
			e.Handled = OnSorting(e.Column, !Keyboard.Modifiers.HasFlag(ModifierKeys.Shift));
		}

		internal bool OnSorting(DataViewerColumn column, bool primarySort) {
			Debug.Assert(column != null);
			bool sortHandled = false;
			if (column != null) {
				ColumnDescriptor columnDescriptor;
				if (GridColumnToColumnDescriptorMap.TryGetValue(column, out columnDescriptor)) {
					// A column with no sort direction is treated as ascending when passed to the
					// descriptor, and the column then shows whatever direction PerformSort
					// returns; an unmapped column leaves the event unhandled.
					ListSortDirection currentSortDirection = column.SortDirection ?? ListSortDirection.Ascending;
					column.SortDirection = columnDescriptor.PerformSort(currentSortDirection, SctGroupViewModel, primarySort);
					sortHandled = true;
				}
			}
			return sortHandled;
		}

		private void OnRowColumnValueChanged(object sender, RowColumnValueChangedEventArgs rowColumnValueChangedEventArgs) {
			// Changes in live-data columns only set a flag for the next periodic update; any other
			// change, including the null arguments passed for MessageCount, resets the whole rows
			// collection so every row is rendered again.
			if (rowColumnValueChangedEventArgs?.DataColumn != null && rowColumnValueChangedEventArgs.DataColumn.LiveDataColumn) {
				//Flag a need for an live update for the next periodic update if this was a live data column
				_needsLiveCellUpdate = true;
			} else {
				SctGroupViewModel.Rows.NotifyCollectionReset();
			}
		}

		#region IPeriodicUpdateListener implementation

		public virtual void Update(PeriodicUpdateCondition condition) {
			// Both steps run only on the UI thread; the live-cell refresh happens once per tick
			// however many live values changed since the last one.
			if (_needsLiveCellUpdate && UIDispatcher.CheckAccess() && DataViewer != null) {
				DataViewer.RefreshLiveCells();
				_needsLiveCellUpdate = false;
			}

			var groupsPanel = ScalableConfigurationTable?.GroupsPanel;
			// The groups panel's scroll info is invalidated only when it has an external scroll
			// owner and has flagged the need, and the flag is then cleared.
			if (groupsPanel != null && UIDispatcher.CheckAccess() &&
				groupsPanel.HasExternalScrollOwner && groupsPanel.NeedsInvalidateScrollInfo) {
				groupsPanel.InvalidateScrollInfo();
				groupsPanel.NeedsInvalidateScrollInfo = false;
			}
		}

		#endregion

		#region EventHandlers

		private void DataViewer_Unloaded(object sender, RoutedEventArgs e) {
			// Removes what DataViewer_Loaded added; the cached table is cleared last, after the
			// virtualized check still needs it.
			if (ScalableConfigurationTable != null) {
				WeakEventManager<ScalableConfigurationTable, KeyEventArgs>.RemoveHandler(ScalableConfigurationTable, nameof(UIElement.PreviewKeyDown), ScalableConfigurationTable_OnPreviewKeyDown);
			}
			DataViewer.DataContextChanged -= DataViewerDataContextChanged;
			UnregisterForPeriodicUpdates();
			UnregisterColumnWidthListener();
			// Dispose the behavior if the tabular view is virtualized.
			if (ScalableConfigurationTable?.IsVirtualized == true) {
				Dispose();
			}

			_scalableConfigurationTable = null;
		}

		private void DataViewer_Loaded(object sender, RoutedEventArgs e) {
			// Re-adds what Unloaded removed, then restores scroll position, selection and focus
			// from the model, since a reloaded grid starts without them.
			if (ScalableConfigurationTable != null) {
				WeakEventManager<ScalableConfigurationTable, KeyEventArgs>.AddHandler(ScalableConfigurationTable, nameof(UIElement.PreviewKeyDown), ScalableConfigurationTable_OnPreviewKeyDown);
			}
			Initialize();
			DataViewer.DataContextChanged += DataViewerDataContextChanged;
			RegisterForPeriodicUpdates();
			RegisterColumnWidthListener();
			InitializeScrolling();
			InitializeSelection();
			InitializeFocus();
		}

		private void InitializeScrolling() {
			// The table's saved vertical offset is restored before the grid is moved to the
			// model's offsets.
			ScalableConfigurationTable?.RestoreVerticalOffset();
			//The KeepCurrentCellInView comes into play when scrolling horizontally back and forth on the DataViewer
			//Without setting this to false the inital or middle column the focus was left at would always be in the view regardless of the scrolling of the DataViewer...
			//Beyond that if a middle column was focused and the SCT horizontally scrolled away and then scrolled back, focus would be left on that middle column...
			//This rectifies that
			DataViewer.KeepCurrentCellInView = false;
			SetDataViewerOffset();
		}

		private void InitializeSelection() {
			// Replays the model's selected ranges into a freshly loaded grid; each range start is
			// mapped to a treeble index and the end is start plus length minus one, so a range
			// starting at local row 2 with length 3 that maps to treeble row 5 selects rows 5 to
			// 7.
			if (SctGroupViewModel == null) {
				return;
			}
			// Prevents the grid's SelectedCellsChanged from writing this replayed selection back
			// into the model.
			_programmaticSelection = true;
			foreach (var range in SctGroupViewModel.SelectedRowRanges) {
				int firstChildIndex = SctGroupViewModel.LocalToLocalTreebleIndex(range.StartIndex);
				var rangeStart = new TableIndex(firstChildIndex, 0);
				var rangeEnd = new TableIndex(firstChildIndex + range.Length - 1, 0);
				DataViewer.Select(rangeStart, rangeEnd);
			}
			_programmaticSelection = false;
		}

		private void InitializeFocus() {
			// Focuses the cell the model asked for when it is given; nothing happens when no index
			// is set.
			var cellIndexToFocusWhenBehaviorAttaches = SctGroupViewModel?.CellIndexToFocusWhenBehaviorAttaches;
			if (cellIndexToFocusWhenBehaviorAttaches != null) {
				ScalableConfigurationTable.CreateCell(DataViewer, cellIndexToFocusWhenBehaviorAttaches.Value).Focus();
			}
		}

		private void DataViewerDataContextChanged(object sender, DependencyPropertyChangedEventArgs e) {
			// DataContext changes rerun Initialize, which binds the new model; only the first
			// successful call wires handlers.
			Initialize();
		}

		private void DataViewer_OnSelectedCellsChanged(object sender, SelectedCellsChangedEventArgs selectedCellsChangedEventArgs) {
			// The selection adorner is refreshed for every change, even for the ones ignored
			// below.
			SelectionAdornerManager?.DelayedUpdate();
			if (SctViewModel == null || _programmaticSelection || SctViewModel.CellPopupIsOpen) {
				// Ignore selection while a popup is open to avoid firing property changed events while
				// the popup is being closed
				return;
			}
			// Blocks the model's selection notifications from being echoed back into the grid
			// while the grid selection is copied into the model.
			_userSelection = true;
			var sctViewModel = SctGroupViewModel.SctViewModel;
			// All model selection changes in this block are grouped under one selection-change
			// scope.
			using (sctViewModel.BeginSelectionChange()) {
				// A plain click clears selection in other groups; with Ctrl or Shift held the
				// other groups keep theirs. This group's own selection is always cleared and
				// rebuilt from the grid.
				if (!Keyboard.Modifiers.HasFlag(ModifierKeys.Control) && !Keyboard.Modifiers.HasFlag(ModifierKeys.Shift)) {
					sctViewModel.ClearSelectionInOtherGroups(SctGroupViewModel);
				}
				sctViewModel.ClearSelectionInGroup(SctGroupViewModel);
				int offset = SctGroupViewModel.GroupOffset;
				// With a negative group offset nothing is re-added, so this group's model
				// selection stays empty.
				if (offset >= 0) {
					int totalRowCount = SctGroupViewModel.GetTotalRowCount();
					foreach (Range<int> range in DataViewer.SelectedRowRanges) {
						if (range.Minimum < 0 || range.Maximum >= totalRowCount) {
							// Ignore any out of bound indices to avoid crashing
							continue;
						}
						// Both ends are converted from treeble to local indices through the row
						// view models, then the range is passed through Offset with the group's
						// offset before being selected in the table model.
						sctViewModel.SelectRange(DataRowRange.Create(TreebleIndexToLocalIndex(range.Minimum), TreebleIndexToLocalIndex(range.Maximum)).Offset(offset));
					}
				}
			}
			_userSelection = false;
		}

		private void DataViewer_OnViewportPositionChanged(object sender, EventArgs eventArgs) {
			// Scrolling moves the rows, so the selection adorner has to be repositioned.
			SelectionAdornerManager?.DelayedUpdate();
		}

		private void DataViewer_OnPrepareCellForEdit(object sender, CellEditEventArgs editEventArgs) {
			// Edit hooks run only for mapped, writable, inline-editable columns; other cells are
			// left to popups or stay read-only.
			var columnDescriptor = GetColumnDescriptor(editEventArgs);
			if (CanInlineEditCell(columnDescriptor)) {
				PrepareCellForEdit(sender as DataViewer, columnDescriptor, editEventArgs);
			}
		}

		private void DataViewer_OnCellBeginEdit(object sender, CellEditEventArgs editEventArgs) {
			var columnDescriptor = GetColumnDescriptor(editEventArgs);
			if (CanInlineEditCell(columnDescriptor)) {
				BeginCellEdit(sender as DataViewer, columnDescriptor, editEventArgs);
			}
		}

		private ColumnDescriptor GetColumnDescriptor(CellEditEventArgs editEventArgs) {
			// Returns null when the edited cell has no grid column or the column is not in the
			// map.
			ColumnDescriptor columnDescriptor = null;
			//If this is a direct PrepareCellForEdit, the main CellInfo may not have a column which means we are editing a groupcolumn
			if (editEventArgs.CellInfo.Column != null) {
				GridColumnToColumnDescriptorMap.TryGetValue(editEventArgs.CellInfo.Column, out columnDescriptor);
			}
			return columnDescriptor;
		}

		private bool CanInlineEditCell(ColumnDescriptor columnDescriptor) {
			return columnDescriptor != null && !columnDescriptor.Column.IsReadOnly && ColumnIsInlineEditable(columnDescriptor.Column);
		}

		private static void DataViewer_RequestBringIntoView(object sender, RequestBringIntoViewEventArgs e) {
			// We don't want to bring selected items into view since the 'ViewportPositionChanged'
			// event fires when we do this and this is a costly operation
			e.Handled = true;
		}

		internal void UpdateSelectionAdorner() {
			SelectionAdornerManager?.Update();
		}

		/// <summary>
		/// Given a treeble index, returns the corresponding local row index. If no such row can be found -1 is returned.
		/// </summary>
		private int TreebleIndexToLocalIndex(int treebleIndex) {
			// Indexes ItemsSource directly, so the treeble index must be within the row count;
			// returns -1 when the item there is not an SctRowViewModel.
			var rowViewModel = DataViewer.ItemsSource[treebleIndex] as SctRowViewModel;
			if (rowViewModel != null) {
				return rowViewModel.GetLocalIndex();
			}
			return -1;
		}
		#endregion
		private void SctGroupViewModel_OnSelectedRowRangesChanged(NotifyCollectionChangedEventArgs e) {
			// Changes caused by the grid's own selection handler are ignored so they are not
			// applied twice.
			if (_userSelection) {
				return;
			}

			_programmaticSelection = true;
			// Removed ranges are deselected, added ones are selected and scrolled into view, and a
			// Reset clears the grid selection together with its current cell.
			if (e.OldItems != null) {
				DeselectBatch(e.OldItems.OfType<DataRowRange>());
			}
			if (e.NewItems != null) {
				SelectBatch(e.NewItems.OfType<DataRowRange>());
				BehaviorHelpers.ScrollToRows(DataViewer, SctGroupViewModel, e.NewItems.OfType<DataRowRange>(), false);
			}
			if (e.Action == NotifyCollectionChangedAction.Reset) {
				ClearSelection(true);
			}
			_programmaticSelection = false;

		}

		private void SctGroupViewModel_OnVisibleColumnsChanged(NotifyCollectionChangedEventArgs e) {
			// Grid columns follow the model's visible-column changes; afterwards live cells, the
			// star column and the selection adorner are recomputed, since each depends on column
			// positions.
			switch (e.Action) {
				case NotifyCollectionChangedAction.Add:
					// ToList copies the changed items before the grid columns are modified.
					AddGridColumns(e.NewItems.OfType<ColumnDescriptor>().ToList(), e.NewStartingIndex);
					break;
				case NotifyCollectionChangedAction.Remove:
					RemoveGridColumns(e.OldItems.OfType<ColumnDescriptor>().ToList(), e.OldStartingIndex);
					break;
				case NotifyCollectionChangedAction.Move:
					var columnToMove = DataViewer.Columns[e.OldStartingIndex];
					DataViewer.Columns.RemoveAt(e.OldStartingIndex);
					DataViewer.Columns.Insert(e.NewStartingIndex, columnToMove);
					break;
				case NotifyCollectionChangedAction.Reset:
					// A Reset clears the map and the grid columns but keeps the template cache, so
					// columns added later reuse their templates.
					GridColumnToColumnDescriptorMap.Clear();
					DataViewer.Columns.Clear();
					break;
			}
			SetupLiveDataColumns();
			UpdateLastStarColumn();
			SelectionAdornerManager?.DelayedUpdate();
		}

		private void SetupLiveDataColumns() {
			// A table that is live everywhere needs no per-column regions, so they are left alone.
			if (DataViewer.LiveCells.IsEntireTable) {
				//Don't attempt to adjust live cells if they are live for the entire table
				return;
			}

			//Start by clearing out the live cells for the dataviewer
			DataViewer.LiveCells = TabularCellRegion.Empty;

			// Live regions are addressed by column index, so this rebuild must run after every
			// column insert, remove or move; every grid column must be present in the map or the
			// indexer throws.
			for (int i = 0; i < DataViewer.Columns.Count; i++) {
				DataViewerColumn column = DataViewer.Columns[i];
				//If this column is defined as a "LiveDataColumn" make sure its cells are in the dataviewers' list
				//Generally, LiveDataColumns are a subset of all possible cells, which is why we need to indicate what they are at all
				if (GridColumnToColumnDescriptorMap[column].Column.LiveDataColumn) {
					DataViewer.LiveCells += TabularCellRegion.FromColumn(i);
				}
			}
			//Any changes to the viewer will then be reflected in subsequent row and column rendering
		}

		private void UpdateLastStarColumn() {
			// Only used when the last column should stretch to the edge; otherwise every column
			// keeps its own width.
			if (!ExtendLastColumnToEdge) {
				return;
			}
			// For example, with visible columns A, B and C, C is the star column; adding D turns C
			// back to Auto with ColumnMinWidth and gives D one star with StarColumnMinWidth.
			if (_lastStarColumn != null) {
				SetDataViewerColumnWidth(_lastStarColumn, DataViewerLength.Auto, ColumnMinWidth);
			}

			_lastStarColumn = SctGroupViewModel.VisibleColumns.LastOrDefault()?.Column;

			if (_lastStarColumn != null) {
				var starLength = new DataViewerLength(1, DataViewerLengthUnitType.Star);
				SetDataViewerColumnWidth(_lastStarColumn, starLength, StarColumnMinWidth);
			}
		}

		private void SetDataViewerColumnWidth(IDataColumn dataColumn, DataViewerLength width, double minWidth) {
			// The DataViewerColumn is the column representing the DataViewer; the ColumnDescriptor is the model object we're showing
			// in the DataViewerColumn.
			if (dataColumn == DataColumn.BlankDataColumn) {
				minWidth = 0;
			}
			var dataViewerColumn = GetViewColumn(dataColumn);
			// Does nothing when the data column has no grid column.
			if (dataViewerColumn != null) {
				dataViewerColumn.MinWidth = minWidth;
				dataViewerColumn.Width = width;
			}
		}

		private void SctGroupViewModel_OnRequestFocus(object sender, CellFocusEventArgs e) {
			if (DataViewer == null || ScalableConfigurationTable == null) {
				return;
			}
			// The request's first tuple item is the row and the second the column of the cell to
			// focus.
			ScalableConfigurationTable.CreateCell(DataViewer, new TableIndex(e.CellIndex.Item1, e.CellIndex.Item2)).Focus();
		}

		private void SctGroupViewModel_OnSortDirectionChanged(object sender, EventArgs e) {
			// All arrows are cleared before the model's sort state is reapplied, and the
			// virtualization cache is dropped so cached cells are rebuilt with the new order.
			ResetColumnSortDirections();
			UpdateColumnSortDirections();
			DataViewer.ClearVirtualizationCache();
		}

		private void SctGroupViewModel_OnFiltered(object sender, EventArgs e) {
			var sct = ScalableConfigurationTable;
			if (sct != null) {
				// When filtering does not follow group row changes, the table is scrolled back to
				// its origin after a filter.
				var fixedOffsetAlignment = !sct.SctViewModel.FilterOnGroupRowChanges;
				if (fixedOffsetAlignment) {
					sct.SetHorizontalOffset(0);
					sct.SetVerticalOffset(0);
				}
			}
		}

		private void DataViewer_OnPreviewMouseDoubleClick(object sender, MouseButtonEventArgs e) {
			// Adorners are refreshed before the double-clicked cell is located.
			ScalableConfigurationTable.RefreshAdorners();
			var mousePoint = e.GetPosition(DataViewer);
			var niCell = ScalableConfigurationTable.CreateCell(DataViewer, mousePoint);
			if (niCell != null) {
				OnPreviewMouseDoubleClick(niCell, e);
			}
		}

		protected virtual void OnPreviewMouseDoubleClick(SctDataViewerCell niCell, MouseButtonEventArgs e) {
			// A double click on a tree cell stops the pending single-click action, and for rows
			// with children toggles the expander found in the Grid containing the click source;
			// the shift-selection anchor is reset either way.
			if (!niCell.IsColumnHeader && niCell.Column is TreeColumn) {
				_treeCellSingleClickTimer.Stop();
				if (niCell.RowViewModel.HasChildren()) {
					var hyperlinkGrid = ((DependencyObject)e.OriginalSource).FindSelfOrAncestorOfType<Grid>();
					var toggleButton = hyperlinkGrid?.GetTreebleExpander();
					if (toggleButton != null) {
						BehaviorHelpers.ExpandCollapseTreebleRowContainer(niCell, toggleButton);
						e.Handled = true;
					}
				}
			}
			ResetRowIndicesForShiftClick(niCell);
		}

		private void ScalableConfigurationTable_OnPreviewKeyDown(object sender, KeyEventArgs keyEventArgs) {
			if (!keyEventArgs.Handled) {
				// Only keys no one has handled yet are processed; since each group's behavior
				// listens on the same table, the first group that handles a key stops the rest.
				keyEventArgs.Handled = OnPreviewKeyDown(keyEventArgs.Key, ((Keyboard.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift), ((Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control));
			}
		}

		private HitTestResultBehavior GatherHitTestResults(HitTestResult result) {
			_hitResultsList.Add(result);
			// Continue makes the hit test collect every visual under the point, not just the
			// topmost one.
			return HitTestResultBehavior.Continue;
		}

		internal bool OnPreviewMouseLeftButtonDown(SctDataViewerCell niCell, DependencyObject source, MouseButton changedButton, ModifierKeys modifierKeys, bool isInlineEditControl) {

			// Order matters: an expander click consumes the event; a cell without a column is
			// ignored; a cell-button press returns false so the button still receives the click.
			if (HandleExpanderButtonClickBehavior(niCell, source)) {
				return true;
			}
			if (niCell.Column == null) {
				return false;
			}
			if (HandleCellButtonMouseDown(niCell, source)) {
				return false;
			}
			// Clicks on the edit control of an inline-editable cell still update selection but
			// never report handled, so the checkbox or other control also receives the click.
			bool isInlineEditableArea = IsInlineEditCell(niCell) && isInlineEditControl;
			bool handled = false;

			// A plain left click on a tree cell with children starts the single-click timer only
			// if the cell is already selected and no timer is running, so a later edit or select
			// happens only if no double click follows.
			if (niCell.Column is TreeColumn && changedButton == MouseButton.Left && modifierKeys == ModifierKeys.None && niCell.RowViewModel.HasChildren()) {
				if (niCell.IsSelected && !_treeCellSingleClickTimer.IsEnabled) {
					_treeCellSingleClickTimer.Start();
				}
				ResetRowIndicesForShiftClick(niCell);
			} else if (!niCell.IsColumnHeader) {
				bool selectionHandled = false;
				if (!isInlineEditableArea) {
					selectionHandled = HandleDoubleClickToEdit(niCell);
				}
				if (!selectionHandled) {
					// The row is selected through the model with the Ctrl and Shift state, unless
					// the double-click-to-edit logic already dealt with the click.
					selectionHandled = BehaviorHelpers.HandleSelection(niCell.LocalRowIndex, SctGroupViewModel, modifierKeys.HasFlag(ModifierKeys.Control), modifierKeys.HasFlag(ModifierKeys.Shift), isInlineEditableArea);
				}
				if (!isInlineEditableArea) {
					handled = selectionHandled;
				}
			}

			// These steps run for every click that reaches this point, whether or not selection
			// handled it.
			HandlePolymorphicCellClickBehavior(niCell, source);
			HandleLiveDataCellClickBehavior(niCell, source);
			UpdateLastClickedCell(niCell);
			HandleDragDropCellClickBehavior(niCell, isInlineEditableArea);
			return handled;
		}

		private void ResetRowIndicesForShiftClick(SctDataViewerCell niCell) {
			// Anchors the next Shift selection at the clicked row's global index; an end index of
			// -1 means no range has been extended yet.
			SctViewModel.ShiftSelectStartRowIndex = SctGroupViewModel.LocalToGlobalIndex(niCell.LocalRowIndex);
			SctViewModel.ShiftSelectEndRowIndex = -1;
		}

		private void DataViewer_OnPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs mouseButtonEventArgs) {
			var mousePoint = mouseButtonEventArgs.GetPosition(DataViewer);
			var niCell = GetCellAtPoint(mousePoint);
			if (niCell != null) {
				// Clicks that land outside any cell leave the event alone.
				mouseButtonEventArgs.Handled = OnPreviewMouseLeftButtonDown(niCell, (DependencyObject)mouseButtonEventArgs.OriginalSource, mouseButtonEventArgs.ChangedButton, Keyboard.Modifiers, IsInlineEditControl(mouseButtonEventArgs));
			}
		}

		private bool HandleExpanderButtonClickBehavior(SctDataViewerCell niCell, DependencyObject source) {
			// A click on a treeble expander toggles the row container and records the click, and
			// the caller then marks the event handled.
			var toggleButton = source?.GetTreebleExpander();
			if (toggleButton != null) {
				BehaviorHelpers.ExpandCollapseTreebleRowContainer(niCell, toggleButton);
				UpdateLastClickedCell(niCell);
				return true;
			}
			return false;
		}

		private bool HandleCellButtonMouseDown(SctDataViewerCell cell, DependencyObject source) {
			// Remembers the cell so mouse-up can fire the button only when it is released over the
			// same cell; the cell is selected first so the button acts on it.
			if (cell.Column.IsPolymorphic() && cell.CellButtonViewModel != null && UserClickedOnControl<Button>(source)) {
				EnsureCellIsSelected(cell);
				_clickedButtonCell = cell;
				return true;
			}
			return false;
		}

		private static bool UserClickedOnControl<T>(DependencyObject source) where T : class {
			// True when the source or one of its ancestors is a T.
			return source != null && GetSelfOrAncestorControl<T>(source) != null;
		}

		private static T GetSelfOrAncestorControl<T>(DependencyObject source) where T : class {
			T control = source as T;
			if (control == null) {
				control = source.FindAncestorOfType<T>();
			}
			return control;
		}

		private bool IsInlineEditCell(SctDataViewerCell niCell) {
			var columnEditable = ColumnIsInlineEditable(niCell.Column);
			// A polymorphic column counts as inline-editable for cells that currently hold a bool
			// value.
			var polymorphicBooleanColumn = niCell.Column.IsPolymorphic() && (niCell.Value is bool);
			return columnEditable || polymorphicBooleanColumn;
		}

		/// <summary>
		/// Only polymorphic cells holding a bool react: a click on the checkbox selects just this
		/// row and writes the negated value through the view model for the cell's column.
		/// </summary>
		private void HandlePolymorphicCellClickBehavior(SctDataViewerCell cell, DependencyObject source) {
			if (!cell.Column.IsPolymorphic()) {
				return;
			}
			var cellValue = cell.Value;
			var boolValue = cellValue as bool?;
			if (boolValue != null) {
				var currentState = boolValue.Value;
				if (UserClickedOnControl<CheckBox>(source)) {
					cell.SelectOnlyThisRow();
					SctViewModel.SetValue(cell.Column, !currentState);
				}
			}
		}

		/// <summary>
		/// Perform actions in response to a mouse click on a live data cell: its text box takes the focus and its
		/// text is selected.
		/// </summary>
		private void HandleLiveDataCellClickBehavior(SctDataViewerCell niCell, DependencyObject source) {
			if (niCell.Column.LiveDataColumn && source != null) {
				var textBox = VisualTreeWalker.FindAncestorOfType<TextBox>(source);
				if (textBox != null) {
					textBox.Focus();
					// Text selection is deferred through the dispatcher, so it runs after the
					// current mouse event has been processed.
					UIDispatcher?.BeginInvoke(PlatformDispatcherPriority.Input, () => true, () => textBox.SelectAll(), nameof(HandleLiveDataCellClickBehavior));
				}
			}
		}

		private void HandleDragDropCellClickBehavior(SctDataViewerCell niCell, bool isInlineEditableArea) {
			// Capturing the mouse keeps MouseMove events coming while the pointer leaves the grid,
			// which drag detection in DataViewer_OnMouseMove needs.
			if (IsDragDropCell(niCell) && niCell.ColumnDescriptor is DragDropColumnDescriptor && !isInlineEditableArea && !KeyboardHelpers.IsShiftKeyDown() && !niCell.IsColumnHeader) {
				_mouseDown = true;
				PlatformMouse.Capture(DataViewer, true);
				EnsureCellIsSelected(niCell);
			}
		}

		private void EnsureCellIsSelected(SctDataViewerCell niCell) {
			// An already-selected cell is left alone, so pressing on a multi-row selection keeps
			// it for dragging; with Ctrl held the row is added, otherwise it replaces the
			// selection.
			if(!niCell.IsSelected && KeyboardHelpers.IsCtrlKeyDown()) {
				//Allows selection of a new cell while leaving existing cells as selected
				SctViewModel.SelectRow(niCell.RowViewModel);
			} else if (!niCell.IsSelected) {
				niCell.SelectOnlyThisRow();
			}
		}

		private bool HandleDoubleClickToEdit(ICell cell) {
			int clickedRow = cell.LocalRowIndex;
			int clickIndex = SctGroupViewModel.LocalToGlobalIndex(clickedRow);
			// Every call counts a click, including ones that do not lead to an edit.
			ScalableConfigurationTable.ClicksSinceLastEdit++;

			// A negative local row skips the edit logic entirely but the click is still counted.
			if (clickedRow >= 0) {
				if (IsNormalClickOnCell(cell)) {
					// A plain click on a selected cell is treated as the first of a pair when
					// batch selection is stale, when fewer than two clicks were counted since the
					// last edit, or when it is on a different cell; for example, a second click on
					// the same selected cell within the delay edits it when it is editable.
					if (IsFirstClickOnBatchSelection || IsFirstClickSinceLastEdit || LastClickWasOnDifferentCell(cell, clickIndex)) {
						SelectRowIfThisDoesNotBecomeDoubleClick(cell);
					} else {
						// Set before checking editability, so a pending delayed single-row
						// selection is cancelled even for read-only cells.
						WasDoubleClick = true;
						if (cell.IsEditable) {
							ScalableConfigurationTable.EditCell(cell);
							return true;
						}
					}
				}
			}
			return false;
		}

		private void DataViewer_OnPreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs mouseButtonEventArgs) {
			var mousePoint = mouseButtonEventArgs.GetPosition(DataViewer);
			var niCell = GetCellAtPoint(mousePoint);
			if (niCell != null) {
				// The point is taken relative to the table so the checkbox area test can use it.
				var sctMousePoint = mouseButtonEventArgs.GetPosition(ScalableConfigurationTable);
				DependencyObject source = (DependencyObject)mouseButtonEventArgs.OriginalSource;
				OnPreviewMouseLeftButtonUp(niCell, source, sctMousePoint);
			}
		}

		internal void OnPreviewMouseLeftButtonUp(SctDataViewerCell cell, DependencyObject source) {
			// Passing an invalid point disables the click-anywhere-in-the-cell checkbox fallback.
			OnPreviewMouseLeftButtonUp(cell, source, SMPoint.InvalidSMPoint);
		}

		internal void OnPreviewMouseLeftButtonUp(SctDataViewerCell cell, DependencyObject source, SMPoint mousePoint) {
			// Drag handling runs first so the mouse capture is released before button and checkbox
			// clicks are processed.
			if (EnableDragDrop) {
				HandleDragDropMouseUp(cell);
			}
			HandleCellButtonMouseUp(cell, source);
			if (cell.IsInlineEditable() && cell.Value is bool) {
				HandleCheckboxPreviewMouseLeftButtonUp(cell, source, mousePoint);
			}
		}

		private void HandleCheckboxPreviewMouseLeftButtonUp(ICell cell, DependencyObject source, SMPoint mousePoint) {
			// A click on a checkbox with a definite state writes the opposite of its IsChecked to
			// the cell; a three-state checkbox showing null changes nothing.
			var checkbox = source != null ? GetSelfOrAncestorControl<CheckBox>(source) : null;
			if (checkbox?.IsChecked.HasValue == true) {
				var newValue = !checkbox.IsChecked.Value;
				cell.Value = newValue;
				// Header checkboxes are set again later at Background priority so the shown state
				// matches the new value after the current input has been processed.
				if (cell.IsColumnHeader) {
					var currentDispatcher = UIDispatcher;
					currentDispatcher?.BeginInvoke(PlatformDispatcherPriority.Background, () => true, () => {
						checkbox.IsChecked = newValue;
					}, nameof(HandleCheckboxPreviewMouseLeftButtonUp));
				}
			} else if (checkbox == null && !mousePoint.IsInvalid && !cell.IsColumnHeader && IsPointWithinCheckboxRect(cell, mousePoint)) {
				//Clicking inside of the checkbox column, but anywhere else up to an edge
				cell.Value = !((bool)cell.Value);
			}
			// The cell takes focus after every such mouse-up, whether or not its value changed.
			cell.Focus();
		}

		private static bool IsPointWithinCheckboxRect(ICell cell, SMPoint point) {
			// The target rectangle starts 7 units left of and 7 units above the cell's center and
			// has the theme's default checkbox size.
			var topLeftCheckboxPoint = cell.Bounds.GetCenter().Offseted(-7, -7);
			var targetRect = new Rect(topLeftCheckboxPoint, CheckBoxThemeProperties.DefaultCheckboxSize);
			return targetRect.Contains(point);
		}

		private void HandleCellButtonMouseUp(SctDataViewerCell cell, DependencyObject source) {
			if (cell.Column.IsPolymorphic()) {
				var button = cell.CellButtonViewModel;
				// The button fires only if the release is over a button in the same cell as the
				// press; otherwise _clickedButtonCell stays as it was.
				if (button != null && UserClickedOnControl<Button>(source) && !cell.IsDifferent(_clickedButtonCell)) {
					button.Clicked(cell.RowViewModel, cell.Column);
					_clickedButtonCell = null;
				}
			}
		}

		private void ExecuteSingleClickTreeCell(object sender, EventArgs eventArgs) {
			// Stopping first makes the timer one-shot; the target row is the focused row converted
			// to a global treeble index.
			_treeCellSingleClickTimer.Stop();
			var expanderClickedTreebleIndex = SctGroupViewModel.GlobalToGlobalTreebleIndex(FocusedRowIndex);
			// The tree column's grid index is shifted by one when drag and drop is enabled.
			var tempTreeIndex = EnableDragDrop ? SctViewModel.TreeColumnIndex + 1 : SctViewModel.TreeColumnIndex;
			SctDataViewerCell newCell = ScalableConfigurationTable.CreateCell(DataViewer, new TableIndex(expanderClickedTreebleIndex, tempTreeIndex));
			// An editable tree cell opens for editing; otherwise the click only selects that row.
			if (newCell.IsEditable) {
				ScalableConfigurationTable.EditCell(newCell);
			} else {
				newCell.SelectOnlyThisRow();
			}
		}

		private void SelectRowIfThisDoesNotBecomeDoubleClick(ICell cell) {
			// If multiple rows are selected and we immediately select a request (as we normally would), we break the batch selection
			// behavior in Windows. In that case, we need to wait a small amount of time to see if a double click comes through,
			// in which case we do not want to select the row to avoid breaking the batch selection.
			if (SctViewModel.SelectedRowCount == 1 || IsDragDropCell(cell)) {
				return;
			}

			WasDoubleClick = false;
			// The wait runs off the UI thread; the selection itself is posted back through the
			// dispatcher at Background priority and skipped if a double click arrived meanwhile.
			Task.Delay(BehaviorHelpers.DoubleClickDelayMilliseconds)
				.ContinueWith(_ => {
					if (!WasDoubleClick) {
						var currentDispatcher = UIDispatcher;
						currentDispatcher?.BeginInvoke(PlatformDispatcherPriority.Background, () => true, () => cell.SelectOnlyThisRow(), nameof(SelectRowIfThisDoesNotBecomeDoubleClick));
					}
				});
		}

		private static bool IsNormalClickOnCell(ICell cell) {
			// A normal click has neither Ctrl nor Shift held and lands on a cell that is already
			// selected.
			return !Keyboard.Modifiers.HasFlag(ModifierKeys.Control) && !Keyboard.Modifiers.HasFlag(ModifierKeys.Shift) && cell.IsSelected;
		}

		private bool IsFirstClickOnBatchSelection {
			// True when more than one row is selected and the double-click delay has passed since
			// the last click; for a delay of D milliseconds and a last click at time t, any click
			// after t + D qualifies.
			get { return SctViewModel.SelectedRowCount > 1 && LastClickTime.AddMilliseconds(BehaviorHelpers.DoubleClickDelayMilliseconds) < DateTime.Now; }
		}

		private bool IsFirstClickSinceLastEdit {
			// Fewer than two counted clicks since the last edit means this click cannot be the
			// second of a double click.
			get { return ScalableConfigurationTable.ClicksSinceLastEdit < 2; }
		}

		private bool LastClickWasOnDifferentCell(ICell cell, int clickIndex) {
			// Compares both the global row index and the column with the last recorded click.
			return SctViewModel.LastClickedRowIndex != clickIndex || SctViewModel.LastClickedColumn != cell.Column;
		}

		private void DataViewer_OnPreviewMouseRightButtonDown(object sender, MouseButtonEventArgs mouseButtonEventArgs) {
			// A right click cancels any pending tree single-click action.
			_treeCellSingleClickTimer?.Stop();
			SctDataViewerCell niCell = GetCellUnderMouse(mouseButtonEventArgs);
			if (niCell != null) {
				OnPreviewMouseRightButtonDown(niCell);
			}
		}

		internal void OnPreviewMouseRightButtonDown(SctDataViewerCell niCell) {
			// Right clicks record the cell and the shift anchor but leave the selection as it is.
			UpdateLastClickedCell(niCell);
			ResetRowIndicesForShiftClick(niCell);
		}

		private SctDataViewerCell GetCellUnderMouse(MouseEventArgs args) {
			return GetCellAtPoint(args.GetPosition(DataViewer));
		}

		protected SctDataViewerCell GetCellAtPoint(Point point) {
			// Null when there is no table ancestor or no cell at the point.
			return ScalableConfigurationTable?.CreateCell(DataViewer, point);
		}

		internal void UpdateLastClickedCell(SctDataViewerCell niCell) {
			// The clicked global row becomes both the last clicked and last selected row; syncing
			// the current cell is posted at Send priority, after the grid has handled the click.
			int localRowIndex = niCell.LocalRowIndex;
			int globalRowIndex = SctGroupViewModel.LocalToGlobalIndex(localRowIndex);
			SctViewModel.LastClickedRowIndex = globalRowIndex;
			SctViewModel.LastSelectedRowIndex = globalRowIndex;
			SctViewModel.LastClickedColumn = niCell.Column;
			UIDispatcher?.BeginInvoke(PlatformDispatcherPriority.Send, () => true, () => UpdateCurrentCellIndexIfNeeded(localRowIndex), nameof(UpdateLastClickedCell));
			LastClickTime = DateTime.Now;
		}

		private void UpdateCurrentCellIndexIfNeeded(int localRowIndex) {
			// The grid column index is -1 when the last clicked column has no grid column.
			var currentTableIndex = new TableIndex(SctGroupViewModel.LocalToLocalTreebleIndex(localRowIndex),
				GetViewColumnIndex(SctViewModel.LastClickedColumn));
			// We avoid setting the current cell index to invalid, because many control templates assume the current column is valid
			if (DataViewer.CurrentCellIndex != currentTableIndex && currentTableIndex.RowIndex >= 0) {
				DataViewer.CurrentCellIndex = currentTableIndex;
			}
			// The model's current cell is brought up to date whenever it differs, even when the
			// grid's index was left unchanged.
			if (SctGroupViewModel.CurrentCellIndex != currentTableIndex) {
				UpdateCurrentCellIndex();
			}
		}

		private void DataViewer_OnMouseMove(object sender, MouseEventArgs mouseEventArgs) {
			// Any mouse movement refreshes the selection adorner and clears drop feedback.
			UpdateSelectionAdorner();
			_dropAdornerManager.Clear();
			// Once the pointer moves far enough during a press on a drag cell, the flag is cleared
			// so only one drag starts per press, and capture is released whether or not dragging
			// was allowed.
			if (EnableDragDrop && _mouseDown && PlatformMouse.UserStartedDrag(mouseEventArgs)) {
				_mouseDown = false;
				if (_dragDropHandler.CanDrag(SctViewModel.SelectedRowRanges)) {
					_autoScrollHelper.Start();
					_dragDropHandler.OnDrag();
					mouseEventArgs.Handled = true;
				}
				PlatformMouse.ReleaseMouseCapture(DataViewer);
			}
		}

		private void DataViewer_GotFocus(object sender, RoutedEventArgs e) {
			// Keeps the model's current cell in step when the grid gains focus.
			UpdateCurrentCellIndex();
		}

		private void DataViewer_CanCopy(object sender, CanExecuteRoutedEventArgs e) {
			// Clipboard commands ask the table view model whether they can run and execute against
			// the focused column and row, which are null and -1 when nothing is focused.
			e.CanExecute = SctViewModel.CanCopy();
		}

		private void DataViewer_HandleCopy(object sender, ExecutedRoutedEventArgs e) {
			e.Handled = SctViewModel.HandleCopy(FocusedColumn, FocusedRowIndex);
		}

		private void DataViewer_CanCut(object sender, CanExecuteRoutedEventArgs e) {
			e.CanExecute = SctViewModel.CanCut();
		}

		private void DataViewer_HandleCut(object sender, ExecutedRoutedEventArgs e) {
			e.Handled = SctViewModel.HandleCut(FocusedColumn, FocusedRowIndex);
		}

		private void DataViewer_CanPaste(object sender, CanExecuteRoutedEventArgs e) {
			e.CanExecute = SctViewModel.CanPaste();
		}

		private void DataViewer_HandlePaste(object sender, ExecutedRoutedEventArgs e) {
			e.Handled = SctViewModel.HandlePaste(FocusedColumn, FocusedRowIndex);
		}

		private void DataViewer_OnCurrentCellIndexChanged(object sender, EventArgs eventArgs) {
			UpdateCurrentCellIndex();
		}

		private void UpdateCurrentCellIndex() {
			// Copies the grid's current cell to the model, then, for a valid column, its
			// Width.Value, which is the numeric part of the grid length rather than pixels for
			// star or auto widths.
			SctGroupViewModel.CurrentCellIndex = DataViewer.CurrentCellIndex;
			int columnIndex = DataViewer.CurrentCellIndex.ColumnIndex;
			if (columnIndex >= 0 && columnIndex < DataViewer.Columns.Count) {
				SctGroupViewModel.CurrentColumnWidth = DataViewer.Columns[columnIndex].Width.Value;
				var viewportColumns = DataViewer.ColumnsInViewport.ToArray();
				if (viewportColumns.Any()) {
					// With viewport columns 3 to 8, columns up to 4 count as first fully visible
					// and columns from 7 on count as last fully visible; with no viewport columns
					// both are false.
					SctGroupViewModel.CurrentColumnIsFirstFullyVisible = ((viewportColumns.First().Index + 1) >= columnIndex);
					SctGroupViewModel.CurrentColumnIsLastFullyVisible = ((viewportColumns.Last().Index - 1) <= columnIndex);
				} else {
					SctGroupViewModel.CurrentColumnIsFirstFullyVisible = false;
					SctGroupViewModel.CurrentColumnIsLastFullyVisible = false;
				}
			}
		}

		private void DataViewer_OnSizeChanged(object sender, EventArgs sizeChangedEventArgs) {
			// Resizing changes both the frozen column limits and the adorner geometry.
			UpdateFrozenColumnMaxWidths();
			UpdateSelectionAdorner();
		}

		/// <summary>
		/// Align the columns also when te SCT is resized.
		/// </summary>
		protected virtual void UpdateFrozenColumnMaxWidths() {
			// Each frozen column except drag-and-drop ones gets a max width equal to the larger of
			// the table width divided by one more than the frozen count and
			// DefaultFrozenColumnMaxWidth; for example, 1200 wide with 2 frozen gives 400, while
			// 600 wide gives 300.
			if (DataViewer == null || SctViewModel == null || ScalableConfigurationTable == null) {
				return;
			}

			// Setting the max width of a column automatically updates the other columns.
			for (int i = 0; i < SctViewModel.FrozenColumnCount && i < DataViewer.Columns.Count; i++) {
				var dataColumn = DataViewer.Columns[i];
				if (dataColumn != null && !(GridColumnToColumnDescriptorMap[dataColumn] is DragDropColumnDescriptor)) {
					var maxWidth = Math.Max(ScalableConfigurationTable.ActualWidth / ((double)SctViewModel.FrozenColumnCount + 1), DefaultFrozenColumnMaxWidth);
					dataColumn.MaxWidth = maxWidth;
				}
			}
		}

		#region Keyboard handling

		protected internal virtual bool OnPreviewKeyDown(Key key, bool shift, bool ctrl) {
			// Ctrl+Shift+A always selects every row in the table; Ctrl+A does the same when
			// nothing is selected or the table has no groups.
			if ((key == Key.A) && ctrl && shift) {
				SelectAllRows();
				return true;
			}
			if ((key == Key.A) && ctrl) {
				if (!SctViewModel.SelectedRowRanges.Any() || !SctViewModel.HasGroups) {
					SelectAllRows();
					return true;
				}

				// Otherwise Ctrl+A selects only this group's rows, but only in the group that
				// holds the last clicked row; other groups return false so the key can reach them.
				if (SctGroupViewModel.GroupOffset >= 0 && IsLastClickedGroup(SctGroupViewModel)) {
					SctViewModel.SelectRangeOnly(SctGroupViewModel.GlobalRowRange);
					return true;
				}
			}
			return false;
		}

		private bool IsLastClickedGroup(SctGroupViewModel group) {
			// True when any selected local index of the group maps to the last clicked global row.
			return group.SelectedRowRanges.Indices().Any(i => group.LocalToGlobalIndex(i) == SctViewModel.LastClickedRowIndex);
		}

		private void SelectAllRows() {
			// The range is created from 0 to the last row index, inclusive, so it covers every
			// row.
			SctViewModel.SelectRange(DataRowRange.Create(0, SctViewModel.TotalRowCount - 1));
		}

		#endregion

		#region Property changed handling

		private void SctGroupViewModel_OnPropertyChanged(PropertyChangedEventArgs e) {
			// Group and table property changes arrive here by name; offsets move the grid, expand
			// and hide changes move the adorner, and a selected-row count change rebuilds the grid
			// selection from the model unless the grid itself caused it.
			switch (e.PropertyName) {
			case nameof(SctGroupViewModel.ScrolledVerticalOffset):
			case nameof(SctGroupViewModel.ScrolledHorizontalOffset):
				SetDataViewerOffset();
				break;
			case nameof(SctGroupViewModel.IsExpanded):
			case nameof(SctGroupViewModel.IsHidden):
				UpdateSelectionAdorner();
				break;
			case nameof(SctViewModel.SelectedRowCount):
				if (!_userSelection) {
					_programmaticSelection = true;
					// The current cell is kept here, unlike a Reset of the selected ranges, which
					// also clears it.
					ClearSelection(false);
					SelectBatch(SctGroupViewModel.SelectedRowRanges);
					_programmaticSelection = false;
				}
				break;
			case nameof(SctViewModel.FrozenColumnCount):
				// Frozen columns render differently, so cached cells are discarded.
				DataViewer.ClearVirtualizationCache();
				break;
			case "MessageCount":
				// Message changes reuse the non-live path, which resets the rows so every row's
				// message state is rendered again.
				OnRowColumnValueChanged(null, null);
				break;
			}
		}

		private void SetDataViewerOffset() {
			if (SctGroupViewModel == null) {
				return;
			}

			// With a NaN row height the grid scrolls by row index and keeps its column index; with
			// a fixed height it scrolls by pixels, so a row height of 20 and a vertical offset of
			// 15 give Y = 300, while the horizontal offset is used as is.
			if (PlatformSupport.IsNaN(DataViewer.RowHeight)) {
				DataViewer.ViewportIndex = new TableIndex(SctGroupViewModel.ScrolledVerticalOffset, DataViewer.ViewportIndex.ColumnIndex);
			} else {
				DataViewer.ViewportPosition = new Point(SctGroupViewModel.ScrolledHorizontalOffset, DataViewer.RowHeight * SctGroupViewModel.ScrolledVerticalOffset);
			}
		}
		#endregion
		#region Selection helpers
		private void ClearSelection(bool clearCurrentCellIndex) {
			// Ranges are deselected before ClearSelection; the current cell is cleared only when
			// asked.
			if (DataViewer.SelectedRowRanges.Any()) {
				DeselectBatch(DataViewer.SelectedRowRanges);
				DataViewer.ClearSelection();
			}
			if (clearCurrentCellIndex) {
				DataViewer.CurrentCellIndex = TableIndex.Invalid;
			}
		}

		/// <summary>
		/// These ranges come from the grid and are already treeble indices, so they are used
		/// without conversion.
		/// </summary>
		private void DeselectBatch(IEnumerable<Range<int>> ranges) {
			TableIndex[] startIndices, endIndices;
			ToTableIndices(ranges, out startIndices, out endIndices);
			if (startIndices.Length > 0) {
				DataViewer.Deselect(startIndices, endIndices);
			}
		}

		private static void ToTableIndices(IEnumerable<Range<int>> ranges, out TableIndex[] startIndices, out TableIndex[] endIndices) {
			var startIndicesArray = new List<TableIndex>();
			var endIndicesArray = new List<TableIndex>();
			foreach (Range<int> range in ranges) {
				// Every range is expressed as rows addressed at column 0.
				startIndicesArray.Add(new TableIndex(range.Minimum, 0));
				endIndicesArray.Add(new TableIndex(range.Maximum, 0));
			}
			startIndices = startIndicesArray.ToArray();
			endIndices = endIndicesArray.ToArray();
		}

		/// <summary>
		/// Model ranges are converted to treeble indices before being selected in the grid.
		/// </summary>
		private void SelectBatch(IEnumerable<DataRowRange> ranges) {
			TableIndex[] startIndices, endIndices;
			ToTableIndices(ranges, out startIndices, out endIndices);
			if (startIndices.Length > 0) {
				DataViewer.Select(startIndices, endIndices);
			}
		}

		private void DeselectBatch(IEnumerable<DataRowRange> ranges) {
			TableIndex[] startIndices, endIndices;
			ToTableIndices(ranges, out startIndices, out endIndices);
			if (startIndices.Length > 0) {
				DataViewer.Deselect(startIndices, endIndices);
			}
		}

		private void ToTableIndices(IEnumerable<DataRowRange> ranges, out TableIndex[] startIndices, out TableIndex[] endIndices) {
			var startIndicesArray = new List<TableIndex>();
			var endIndicesArray = new List<TableIndex>();
			foreach (var range in ranges) {
				// Only the start is mapped; the end is start plus length minus one, so a range at
				// local row 4 of length 2 mapping to treeble row 6 covers rows 6 and 7.
				int localStartTreebleIndex = SctGroupViewModel.LocalToLocalTreebleIndex(range.StartIndex);
				startIndicesArray.Add(new TableIndex(localStartTreebleIndex, 0));
				endIndicesArray.Add(new TableIndex(localStartTreebleIndex + range.Length - 1, 0));
			}
			startIndices = startIndicesArray.ToArray();
			endIndices = endIndicesArray.ToArray();
		}

		#endregion

		#region Columns

		private void AddGridColumn(ColumnDescriptor columnDescriptor, int index) {
			// The same descriptor always yields the same cached template instance, so adding a
			// descriptor that is already shown throws instead of inserting one column twice.
			var gridColumn = GetOrCreateGridColumnTemplate(columnDescriptor);
			if (GridColumnToColumnDescriptorMap.ContainsKey(gridColumn)) {
				throw new NotSupportedException("DataViewer already has the " + columnDescriptor.Column.DisplayName + " column. Duplicate columns are not supported.");
			}
			SetColumnProperties(columnDescriptor, gridColumn);
			AddGridColumnToMaps(columnDescriptor, gridColumn);
			// The actual insertion index is needed because a companion drag-and-drop column is
			// added at that same index, pushing this column one place right.
			index = InsertGridColumn(columnDescriptor, index, gridColumn);
			SetupDragDropColumn(columnDescriptor, index);
			gridColumn.SetColumnDescriptor(columnDescriptor);
		}

		/// <summary>
		/// Creates a property descriptor for the read-only state on a cell basis.
		/// </summary>
		/// <param name="columnDescriptor">The column descriptor.</param>
		protected PropertyDescriptor CreateIsReadOnlyPropertyDescriptor(ColumnDescriptor columnDescriptor) {
			// A cell is read-only when its column is read-only or its row reports the column as
			// not editable.
			return PropertyDescriptorHelpers.CreateDelegatingDescriptor<SctRowViewModel>(IsReadOnlyPropertyName, row => IsReadOnly(row, columnDescriptor));
		}

		internal bool IsReadOnly(SctRowViewModel row, ColumnDescriptor columnDescriptor) {
			return columnDescriptor.Column.IsReadOnly || !row.IsEditable(columnDescriptor.Column);
		}

		protected PropertyDescriptor CreateCellHasErrorPropertyDescriptor(ColumnDescriptor columnDescriptor) {
			// Counts only error messages whose hint column is this column, so row-level errors do
			// not mark every cell.
			return PropertyDescriptorHelpers.CreateDelegatingDescriptor<SctRowViewModel>(CellHasErrorPropertyName,
					 row => row.Messages.Any(msg => msg.Severity == MessageSeverity.Error && Equals(msg.HintColumn, columnDescriptor.Column)));
		}

		protected PropertyDescriptor CreateCellHasWarningPropertyDescriptor(ColumnDescriptor columnDescriptor) {
			return PropertyDescriptorHelpers.CreateDelegatingDescriptor<SctRowViewModel>(CellHasWarningPropertyName,
					 row => row.Messages.Any(msg => msg.Severity == MessageSeverity.Warning && Equals(msg.HintColumn, columnDescriptor.Column)));
		}

		protected PropertyDescriptor CreateColumnToolTipPropertyDescriptor(ColumnDescriptor columnDescriptor) {
			// A delegating descriptor that redirects to the column? That's like a dictionary that constructs its own key when the value gets requested...
			return PropertyDescriptorHelpers.CreateDelegatingDescriptor<DataViewerTemplateColumn>(ToolTipPropertyName, item => columnDescriptor.Column.ToolTip);
		}

		protected PropertyDescriptor CreateCellToolTipPropertyDescriptor(ColumnDescriptor columnDescriptor) {
			return PropertyDescriptorHelpers.CreateDelegatingDescriptor<SctRowViewModel>(ToolTipPropertyName, row => row.GetToolTip(columnDescriptor.Column));
		}

		protected PropertyDescriptor CreateColumnHeaderValuePropertyDescriptor(ColumnDescriptor columnDescriptor) {
			// Reads and writes of the header value are both forwarded to the data column.
			return PropertyDescriptorHelpers.CreateDelegatingDescriptor<DataViewerTemplateColumn>(ColumnHeaderValuePropertyName, column => columnDescriptor.Column.GetColumnHeaderValue(),
				 (column, value) => columnDescriptor.Column.SetColumnHeaderValue(value));
		}

		protected virtual DataViewerTemplateColumn CreateGridColumnTemplate(ColumnDescriptor columnDescriptor) {
			return new DataViewerTemplateColumn(columnDescriptor, GetColumnPropertyDescriptors(columnDescriptor));
		}

		private DataViewerTemplateColumn GetOrCreateGridColumnTemplate(ColumnDescriptor columnDescriptor) {
			DataViewerTemplateColumn template;
			// A template is created on the first request for a descriptor and reused afterwards.
			if (!_gridColumnCache.TryGetValue(columnDescriptor, out template)) {
				template = CreateGridColumnTemplate(columnDescriptor);
				_gridColumnCache[columnDescriptor] = template;
			}
			return template;
		}

		internal DataViewerTemplateColumn GetGridColumn(ColumnDescriptor columnDescriptor) {
			DataViewerTemplateColumn column;
			// Returns null when no template has been created for the descriptor.
			_gridColumnCache.TryGetValue(columnDescriptor, out column);
			return column;
		}

		protected internal virtual IEnumerable<PropertyDescriptor> GetColumnPropertyDescriptors(ColumnDescriptor columnDescriptor) {
			// Shared row-level descriptors come first, then the per-column ones built for this
			// descriptor, then those from the four column property providers in this order.
			var propertyDescriptors = new List<PropertyDescriptor>() {
				RowPropertyDescriptor,
				RowMessagesPropertyDescriptor,
				RowHasMessagesPropertyDescriptor,
				RowHasErrorsPropertyDescriptor,
				RowHasWarningsPropertyDescriptor,
				CreateCellToolTipPropertyDescriptor(columnDescriptor),
				CreateColumnToolTipPropertyDescriptor(columnDescriptor),
				CreateIsReadOnlyPropertyDescriptor(columnDescriptor),
				CreateCellHasErrorPropertyDescriptor(columnDescriptor),
				CreateCellHasWarningPropertyDescriptor(columnDescriptor),
			};
			propertyDescriptors.AddRange(new CommonColumnPropertyProvider(this).GetColumnPropertyDescriptors(columnDescriptor));
			propertyDescriptors.AddRange(new CellTextColumnPropertyProvider(this).GetColumnPropertyDescriptors(columnDescriptor));
			propertyDescriptors.AddRange(new PolymorphicColumnPropertyProvider(this).GetColumnPropertyDescriptors(columnDescriptor));
			propertyDescriptors.AddRange(new RowStyleTypeColumnPropertyProvider(this).GetColumnPropertyDescriptors(columnDescriptor));

			return propertyDescriptors;
		}

		protected virtual void SetColumnProperties(ColumnDescriptor columnDescriptor, DataViewerTemplateColumn column) {
			var dataColumn = columnDescriptor.Column;
			column.CellTemplate = CellTemplateProvider.GetCellTemplate(dataColumn);
			column.HeaderTemplate = CellTemplateProvider.GetHeaderTemplate(dataColumn);
			column.Header = dataColumn.DisplayName;
			column.CanUserSort = dataColumn.IsSortable;
			// Every column starts Auto-sized; UpdateLastStarColumn may later give the last one
			// star width.
			column.Width = DataViewerLength.Auto;
			column.MinWidth = ColumnMinWidth;
			// The grid's own editing is allowed only for writable, non-polymorphic,
			// inline-editable columns; other cells are edited through popups or cell controls.
			column.IsReadOnly = dataColumn.IsReadOnly || dataColumn.IsPolymorphic() || !ColumnIsInlineEditable(dataColumn);
			if (columnDescriptor is TreeColumnDescriptor) {
				column.MinWidth = TreeColumnMinWidth;
				column.MaxWidth = DefaultFrozenColumnMaxWidth;
			} else if (columnDescriptor is DragDropColumnDescriptor) {
				column.MaxWidth = DragDropColumnWidth;
				column.MinWidth = DragDropColumnWidth;
			}
		}

		public virtual bool ColumnHasDividerBar(ColumnDescriptor columnDescriptor) {
			// Neither the last column nor any frozen column draws a divider bar.
			if (IsLastColumn(columnDescriptor) || IsFrozenColumn(columnDescriptor)) {
				return false;
			}
			return true;
		}


		/// <summary>
		/// Determines whether or not the given column descriptor targets the last column.
		/// </summary>
		/// <param name="columnDescriptor">The column descriptor to check.</param>
		/// <returns><see langword="true"/> if the given column targets the last column; otherwise, <see langword="false"/>.</returns>
		protected bool IsLastColumn(ColumnDescriptor columnDescriptor) {
			// Compares the grid index of the data column, or -1 when it has no grid column, with
			// the index of the last grid column.
			return GetViewColumnIndex(columnDescriptor.Column) == (DataViewer.Columns.Count - 1);
		}

		/// <summary>
		/// Determines whether or no the given column descriptor targets the last frozen column.
		/// </summary>
		/// <param name="columnDescriptor">The column descriptor to check.</param>
		/// <returns><see langword="true"/> if the given column targets the last frozen column; otherwise, <see langword="false"/>.</returns>
		protected bool IsFrozenColumn(ColumnDescriptor columnDescriptor) {
			// Compares the grid index, or -1 when not shown, with the grid's frozen column count.
			return GetViewColumnIndex(columnDescriptor.Column) < DataViewer.FrozenColumnCount;
		}

		private void AddGridColumnToMaps(ColumnDescriptor columnDescriptor, DataViewerTemplateColumn gridColumn) {
			GridColumnToColumnDescriptorMap[gridColumn] = columnDescriptor;
		}


		private int InsertGridColumn(ColumnDescriptor columnDescriptor, int index, DataViewerTemplateColumn gridColumn) {
			// The tree column always goes to the model's tree column index regardless of the
			// requested index; other columns are appended when the index is negative.
			if (columnDescriptor is TreeColumnDescriptor) {
				index = SctViewModel.TreeColumnIndex;
				DataViewer.Columns.Insert(index, gridColumn);
			} else if (columnDescriptor is DragDropColumnDescriptor) {
				DataViewer.Columns.Insert(index, gridColumn);
			} else if (index >= 0) {
				DataViewer.Columns.Insert(index, gridColumn);
			} else {
				index = DataViewer.Columns.Count;
				DataViewer.Columns.Add(gridColumn);
			}
			return index;
		}

		private void SetupDragDropColumn(ColumnDescriptor columnDescriptor, int index) {
			// Adds the companion drag-and-drop column of a regular column at the same index, so it
			// lands just before it, and counts it in the group model.
			if (EnableDragDrop && !(columnDescriptor is DragDropColumnDescriptor)) {
				// Regular column: see if we have to add a DragDrop column
				DragDropColumn dragDropColumn = DragDropColumns.FirstOrDefault(dragDropColumnDefinition => dragDropColumnDefinition.AssociatedDataColumn == columnDescriptor.Column);
				if (dragDropColumn != null) {
					DragDropColumnDescriptor descriptor = DragDropColumnDescriptor.CreateNewDescriptor(dragDropColumn);
					AddGridColumn(descriptor, index);
					SctGroupViewModel.DragDropColumnCount++;
				}
			}
		}

		internal void AddGridColumns(IEnumerable<ColumnDescriptor> columnDescriptorsToAdd, int startingIndex) {
			// Inserting each descriptor at the same index in reverse order keeps the original
			// order; for example, X and Y added at 2 insert Y at 2 and then X at 2, giving X, Y.
			if (startingIndex >= 0) {
				columnDescriptorsToAdd = columnDescriptorsToAdd.Reverse();
			}
			foreach (var columnDescriptor in columnDescriptorsToAdd) {
				int newIndex = startingIndex;
				// With drag and drop, grid and model indices differ, so the position is taken from
				// the grid column just after the previous visible column.
				if (EnableDragDrop && newIndex > 0) {
					var previousColumn = (ColumnDescriptor)SctGroupViewModel.VisibleColumns[newIndex - 1];
					newIndex = DataViewer.Columns.IndexOf(GetViewColumn(previousColumn.Column)) + 1;
				}
				AddGridColumn(columnDescriptor, newIndex);
			}
		}

		private void RemoveGridColumns(IList<ColumnDescriptor> columnDescriptorsToRemove, int startingIndex) {
			// Scans grid columns from the starting index, removing each matching column, its map
			// entry and its descriptor from the list, and stops once the list is empty; template
			// cache entries are kept.
			startingIndex = (startingIndex < 0) ? 0 : startingIndex;
			for (int i = startingIndex; i < DataViewer.Columns.Count && columnDescriptorsToRemove.Any(); i++) {
				var column = DataViewer.Columns[i];
				for (int j = 0; j < columnDescriptorsToRemove.Count; j++) {
					var columnDescriptor = columnDescriptorsToRemove[j];
					if (Equals(GridColumnToColumnDescriptorMap[column], columnDescriptor)) {
						DataViewer.Columns.RemoveAt(i);
						GridColumnToColumnDescriptorMap.Remove(column);
						columnDescriptorsToRemove.RemoveAt(j);
						// A removed companion column sat before the current one, so the index
						// steps back twice in total and the next iteration rechecks the column
						// that moved into place.
						if (RemoveDragDropColumnIfExists(columnDescriptor)) {
							i--;
						}
						i--;
						break;
					}
				}
			}
		}

		private bool RemoveDragDropColumnIfExists(ColumnDescriptor columnDescriptor) {
			// Returns true only when a companion drag-and-drop column was found in the grid and
			// removed, so the caller can adjust its loop index.
			if (!(columnDescriptor is DragDropColumnDescriptor)) {
				// Regular column: see if we have to remove a DragDrop column
				var dragDropColumn = DragDropColumns.FirstOrDefault(dragDropColumnDefinition => dragDropColumnDefinition.AssociatedDataColumn == columnDescriptor.Column);
				if (dragDropColumn != null) {
					var viewColumn = GetViewColumn(dragDropColumn);
					if (DataViewer.Columns.Remove(viewColumn)) {
						GridColumnToColumnDescriptorMap.Remove(viewColumn);
						SctGroupViewModel.DragDropColumnCount--;
						return true;
					}
				}
			}
			return false;
		}

		internal DataViewerColumn GetViewColumn(IDataColumn dataColumn) {
			// Linear search over the map; returns the first grid column whose descriptor holds the
			// data column, or null when there is none.
			return GridColumnToColumnDescriptorMap.FirstOrDefault(pair => pair.Value.Column == dataColumn).Key;
		}

		public int GetViewColumnIndex(IDataColumn dataColumn) {
			var dataViewerColumn = GetViewColumn(dataColumn);
			return dataViewerColumn == null ? -1 : DataViewer.Columns.IndexOf(dataViewerColumn);
		}

		private void ResetColumnSortDirections() {
			// Clears the sort arrow on every mapped grid column.
			GridColumnToColumnDescriptorMap.ForEach(kvp => kvp.Key.SortDirection = null);
		}

		private void UpdateColumnSortDirections() {
			var sortDescriptions = SctGroupViewModel.GetSortDescriptionsForGroup();
			foreach (var sortDescription in sortDescriptions) {
				SetColumnSortDirection(sortDescription.Column, sortDescription.Direction);
			}

			// If the table's first sort description is on a PathColumn, its arrow is shown on the
			// group's tree column instead.
			var sctSortDescription = SctGroupViewModel.SctViewModel.SortDescriptions.FirstOrDefault();
			if (sctSortDescription != default && sctSortDescription.Column is PathColumn) {
				var treeColumn = SctGroupViewModel.VisibleColumns.OfType<TreeColumnDescriptor>().SingleOrDefault()?.Column;
				SetColumnSortDirection(treeColumn, sctSortDescription.Direction);
			}
		}

		private void SetColumnSortDirection(IDataColumn column, ListSortDirection direction) {
			if (column != null) {
				var viewColumn = GetViewColumn(column);
				// Arrows are set only on sortable columns that are shown.
				if (viewColumn != null && viewColumn.CanUserSort) {
					viewColumn.SortDirection = direction;
				}
			}
		}

		#endregion

		#region ColumnWidthManager

		private void RegisterColumnWidthListener() {
			// Unregistering first guarantees at most one handler; if the TabularView is not in the
			// visual tree yet the manager stays null and the ColumnWidthManager getter retries
			// later.
			UnregisterColumnWidthListener();
			var tabularView = DataViewer.FindVisualChild<TabularView>();
			if (tabularView != null) {
				_columnWidthManager = tabularView.ColumnWidthManager;
				// The column width changed event gets raised every time the size of a visible cell changes. Fortunately virtualized cells are still
				// measured when they aren't visible, so we'll never miss any column width changes, even if they happen outsde of the viewport.
				WeakEventManager<ICellLengthManager, EventArgs>.AddHandler(_columnWidthManager, nameof(ICellLengthManager.CellLengthChanged), DataViewer_OnColumnWidthChanged);
			}
		}

		private void UnregisterColumnWidthListener() {
			if (_columnWidthManager != null) {
				WeakEventManager<ICellLengthManager, EventArgs>.RemoveHandler(_columnWidthManager, nameof(ICellLengthManager.CellLengthChanged), DataViewer_OnColumnWidthChanged);
				_columnWidthManager = null;
			}
		}

		private void DataViewer_OnColumnWidthChanged(object sender, EventArgs e) {
			// Any cell width change remeasures the groups panel and repositions the selection
			// adorner.
			ScalableConfigurationTable?.GroupsPanel?.InvalidateMeasure();
			UpdateSelectionAdorner();
		}

		#endregion

		#region IWeakEventListener

		public virtual bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e) {
			// Collection events are routed by which collection sent them; every property event
			// goes to one handler that switches on the property name; the result is always true.
			if (managerType == typeof(CollectionChangedEventManager)) {
				if (Equals(sender, SctGroupViewModel.VisibleColumns)) {
					SctGroupViewModel_OnVisibleColumnsChanged((NotifyCollectionChangedEventArgs)e);
				} else if (Equals(sender, SctGroupViewModel.SelectedRowRangesCollection)) {
					SctGroupViewModel_OnSelectedRowRangesChanged((NotifyCollectionChangedEventArgs)e);
				}
			} else if (managerType == typeof(PropertyChangedEventManager)) {
				SctGroupViewModel_OnPropertyChanged((PropertyChangedEventArgs)e);
			}
			return true;
		}

		#endregion

		#region IDisposable
		public void Dispose() {
			// Calls Dispose(true) and suppresses finalization.
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing) {
			if (disposing) {
				// OnDetaching runs directly here, even while the behavior is still attached;
				// DataViewer_Unloaded calls Dispose this way for virtualized tables.
				OnDetaching();
				if (_treeCellSingleClickTimer != null) {
					_treeCellSingleClickTimer.Dispose();
					_treeCellSingleClickTimer = null;
				}
			}
		}
		#endregion
	}
}
