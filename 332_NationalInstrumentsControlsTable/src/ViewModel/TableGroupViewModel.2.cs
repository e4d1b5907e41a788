using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.SCT.Resources;

namespace NationalInstruments.Controls.Tables.ViewModel
{
	/// <summary>
	/// Encapsulates data that relates a group in a data grid view to its corresponding data.
	/// </summary>
	public abstract class TableGroupViewModel : INotifyPropertyChanged, IWeakEventListener
	{
		private readonly IList<int> _visibleRowIndices = new List<int>();
		private bool _isHidden;
		private int _scrolledVerticalOffset;
		private int _scrolledHorizontalOffset;
		/// <summary>
		/// Groups start expanded, so a new group shows its grid.
		/// </summary>
		private bool _isExpanded = true;
		private bool _areColumnsFiltered;
		private Tuple<int, int> _currentCellIndex;
		private double _pushedUpPixels;

		/// <summary>
		/// Gets the collection of row view models.
		/// </summary>
		public abstract ITableRowViewModelCollection Rows { get; }

		/// <summary>
		/// Gets the collection of child view models.
		/// </summary>
		public IList<TableGroupViewModel> Children { get; } = new List<TableGroupViewModel>();

		/// <summary>
		/// Gets or sets the indent per level.
		/// </summary>
		public double IndentPerLevel { get; set; } = 10;

		/// <summary>
		/// Creates a new <see cref="TableGroupViewModel"/>.
		/// </summary>
		/// <param name="tableViewModel">The parent table view model.</param>
		/// <param name="groupDescription">The group description.</param>
		/// <param name="dataSource">The data source.</param>
		protected TableGroupViewModel(
			TableViewModel tableViewModel,
			GroupDescription groupDescription,
			IDataSource dataSource)
		{
			TableViewModel = tableViewModel;
			DataSource = dataSource;
			GroupDescription = groupDescription;
			ToggleExpansionCommand = new RelayCommand(_ => IsExpanded = !IsExpanded);
			ToggleTreeItemExpansionCommand = new RelayCommand(OnTreeItemExpandedOrCollapsed, CanTreeItemExpandOrCollapse);

			const string CollectionChanged = "CollectionChanged";
			SelectedRowRangesCollection = new BatchedNotifyingCollection<DataRowRange>();
			// The handler is registered through the weak event manager, so the subscription holds
			// no strong reference to this group.
			WeakEventManager<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>.AddHandler(
			   SelectedRowRangesCollection,
			   CollectionChanged,
			   SelectedRowRangesChanged);

			// The initial column set is the table's columns, limited only by the group's own
			// column filter and copied once into VisibleColumns.
			IEnumerable<ColumnDescriptor> columns = tableViewModel.AllColumns;
			if (groupDescription.ColumnFilter != null)
			{
				columns = columns.Where(cd => groupDescription.ColumnFilter(cd.Column));
			}

			VisibleColumns = new ColumnDescriptorCollection(columns.ToArray());

			// This must run after VisibleColumns is assigned, because it reads and edits it.
			ShowHideTreeColumn();
		}

		/// <summary>
		/// Gets the data source.
		/// </summary>
		public IDataSource DataSource { get; }

		/// <summary>
		/// Gets the tree column descriptor.
		/// </summary>
		public TreeColumnDescriptor TreeColumnDescriptor
		{
			get
			{
				var c = TableViewModel.AllColumns.OfType<TreeColumnDescriptor>();
				return c.FirstOrDefault();
			}
		}

		/// <summary>
		/// Gets whether or not the group header should be highlighted.
		/// </summary>
		public bool IsGroupHeaderHighlighted => !IsExpanded && SelectedRowRanges.Any();

		/// <summary>
		/// Gets whether the group is hidden by filters or scrolling and therefore removed from the display.
		/// </summary>
		public bool IsGroupHeaderVisible => TableViewModel.HasGroups && !IsHidden && !IsGroupFilteredOut;

		/// <summary>
		/// Gets or sets the parent group.
		/// </summary>
		public TableGroupViewModel Parent { get; set; }

		/// <summary>
		/// Gets the parent table view model.
		/// </summary>
		public TableViewModel TableViewModel { get; }

		/// <summary>
		/// Gets the group description.
		/// </summary>
		public GroupDescription GroupDescription { get; private set; }

		internal void ResetSingleGroupDescription()
		{
			// Single throws unless the data source has exactly one group description.
			GroupDescription = DataSource.GroupDescriptions.Single();
		}

		/// <summary>
		/// Gets or sets the group title.
		/// </summary>
		public string Label
		{
			get { return GroupDescription.Label; }
			set
			{
				GroupDescription.Label = value;
				OnPropertyChanged(nameof(Label));
			}
		}

		/// <summary>
		/// Gets the label indicating how visible rows and total rows.
		/// </summary>
		public string VisibleRowCountLabel
		{
			// The format arguments are the shown row count, then the group's total row count.
			get { return string.Format(CultureInfo.CurrentCulture, LocalizedStrings.VisibleRowCountLabel, _visibleRowIndices.Count, GroupDescription.RowRange.Length); }
		}

		/// <summary>
		/// Gets the visible column descriptors.
		/// </summary>
		public ColumnDescriptorCollection VisibleColumns { get; }

		/// <summary>
		/// Gets a collection of row indices actually shown in the display (using scrolling offset and all.)
		/// </summary>
		public IEnumerable<int> VisibleRowIndices => _visibleRowIndices;

		internal int DragDropColumnCount { get; set; }

		/// <summary>
		/// Gets the count of errors in the errors list.
		/// </summary>
		public int MessageCount => Rows.Cast<TableRowViewModel>().Sum(row => row.MessageCount);

		internal void OnMessageCountChanged()
		{
			OnPropertyChanged(nameof(MessageCount));
		}

		/// <summary>
		/// Returns the index after the last visible row.
		/// </summary>
		/// <param name="scrollBarRange">The range displayed within the scroll bar range</param>
		/// <param name="groupScrollOffset">The scroll offset of the group</param>
		/// <returns>The first index (not visible), in the group.</returns>
		public int CalculateVisibleRowIndices(DataRowRange scrollBarRange, int groupScrollOffset)
		{
			_visibleRowIndices.Clear();
			int unitsVisible;
			if (TableViewModel.IsTree)
			{
				var visibleRows = 0;
				// In tree mode only expanded rows take up display positions. visibleRows is the
				// running display position tested against scrollBarRange, while i is the row index
				// that gets stored. The return value here is the expanded-row count and does not
				// include groupScrollOffset.
				for (int i = 0; i < this.GetTotalRowCount(); i++)
				{
					if (this.IsRowExpanded(i))
					{
						if (scrollBarRange.Contains(visibleRows))
						{
							_visibleRowIndices.Add(i);
						}
						visibleRows++;
					}
				}

				unitsVisible = visibleRows;
			}
			else
			{
				var visibleRows = DataRowRange.CreateWithLength(groupScrollOffset, this.GetVisibleRowCount());

				// The group occupies rows [groupScrollOffset, groupScrollOffset + visible count)
				// of the scroll space. Only the part inside scrollBarRange is kept, and it is
				// shifted back to group-relative indices. For example, offset 100, 30 rows and
				// range 110..149 intersect to 110..129, which is stored as 10..29, and the method
				// returns 130.
				foreach (int rowIndex in visibleRows.Intersection(scrollBarRange).Offset(-groupScrollOffset).Indices)
				{
					_visibleRowIndices.Add(rowIndex);
				}

				unitsVisible = groupScrollOffset + this.GetVisibleRowCount();
			}

			OnPropertyChanged(nameof(VisibleRowIndices));
			OnPropertyChanged(nameof(VisibleRowCountLabel));
			OnPropertyChanged(nameof(DataGridVisibility));
			OnPropertyChanged(nameof(IsExpandable));

			return unitsVisible;
		}

		/// <summary>
		/// Updates state when rows are added to the DataTable.
		/// </summary>
		/// <param name="addedRowViewModels">The collection of added rows.</param>
		/// <param name="indices">The indices of added rows, in the same order as the addedRowsViewModels.</param>
		/// <param name="updateSelectedRowRanges">Whether to update the group's selected ranges when rows are added above (assuming that other rows are being shifted down).</param>
		public void OnRowsAdded(IReadOnlyCollection<TableRowViewModel> addedRowViewModels, int[] indices, bool updateSelectedRowRanges)
		{
			Rows.OnRowsAdded(addedRowViewModels.ToArray(), indices);

			// Rows are always updated, but the selection is kept in place only when the table
			// allows it.
			if (!TableViewModel.UpdateSelectionWhenRowsAreAdded)
			{
				// Don't update the selection
				return;
			}

			if (updateSelectedRowRanges)
			{
				// Add any selection above the index, and shift down all selections below the index
				bool selectionChanged = false;
				var preInsertionSelection = SelectedRowRanges.ToList();

				SuppressSelectionNotifications();
				foreach (var rowIndex in indices)
				{
					// The inner snapshot lets ranges be removed and re-added while looping. Ranges
					// added for this index are not visited again for the same index. Each index is
					// applied to the selection as already shifted by the earlier indices.
					foreach (var selectedRowRange in SelectedRowRanges.ToList())
					{
						// A range containing the insertion point is split, and the part from the
						// index onward moves down one. For example, 5..9 with an insert at 7
						// becomes 5..6 and 8..10, so the new row 7 is not selected. An insert at 5
						// moves the whole range to 6..10. Ranges that end above the index are left
						// unchanged.
						if (selectedRowRange.Contains(rowIndex))
						{
							SelectedRowRangesCollection.Remove(selectedRowRange);
							if (rowIndex != selectedRowRange.StartIndex)
							{
								AddRangeToSelection(selectedRowRange.StartIndex, rowIndex - 1);
							}

							// Shifted ranges are clipped to the group, so a range pushed past the
							// group's last row loses its tail.
							AddRangeToSelection(rowIndex + 1, selectedRowRange.EndIndex + 1);
							selectionChanged = true;
						}
						else if (selectedRowRange.StartIndex > rowIndex)
						{
							SelectedRowRangesCollection.Remove(selectedRowRange);
							AddRangeToSelection(selectedRowRange.StartIndex + 1, selectedRowRange.EndIndex + 1);
							selectionChanged = true;
						}
					}
				}

				UnsuppressSelectionNotifications(selectionChanged, preInsertionSelection);
			}
		}

		private void AddRangeToSelection(int startIndex, int endIndex)
		{
			var newRange = DataRowRange.Create(startIndex, endIndex);
			SelectedRowRangesCollection.Add(ConstrainRangeToGroup(newRange));
		}

		private DataRowRange ConstrainRangeToGroup(DataRowRange selectionRange)
		{
			return selectionRange.Intersection(this.GetAllRowRange());
		}

		/// <summary>
		/// Remove rows from the selection.
		/// </summary>
		/// <param name="indices">The indices relative to the start of the table (global indices)</param>
		public void RemoveRowsFromSelection(int[] indices)
		{
			// This is an expensive operation, so be suspicious
			bool selectionChanged = false;
			var preDeletionSelection = SelectedRowRanges.ToList();

			SuppressSelectionNotifications();

			foreach (int rowIndex in indices)
			{
				foreach (var selectedRowRange in SelectedRowRanges.ToList())
				{
					// No shifting happens here. The removed row simply leaves a gap, so 5..9 minus
					// 7 gives 5..6 and 8..9, and a single-row range 7..7 disappears. The break
					// assumes at most one range holds a given index.
					if (selectedRowRange.Contains(rowIndex))
					{
						SelectedRowRangesCollection.Remove(selectedRowRange);
						if (rowIndex != selectedRowRange.StartIndex)
						{
							AddRangeToSelection(selectedRowRange.StartIndex, rowIndex - 1);
						}

						if (rowIndex != selectedRowRange.EndIndex)
						{
							AddRangeToSelection(rowIndex + 1, selectedRowRange.EndIndex);
						}

						selectionChanged = true;
						break;
					}
				}
			}

			UnsuppressSelectionNotifications(selectionChanged, preDeletionSelection);
		}

		/// <summary>
		/// Remove the deleted rows and shift up the selected rows that follow.
		/// </summary>
		/// <param name="indices">The indices of the deleted rows.</param>
		public void RemoveRowsFromSelectionAndShiftUp(int[] indices)
		{
			var selectionChanged = false;
			var preDeletionSelection = SelectedRowRanges.ToList();

			SuppressSelectionNotifications();
			foreach (var rowIndex in indices)
			{
				foreach (var selectedRowRange in SelectedRowRanges.ToList())
				{
					// Deleting a row shortens the containing range by one and keeps its start. For
					// example, 5..9 with row 7 deleted becomes 5..8, and a range of length 1 is
					// dropped. Ranges that start after the deleted row move up by one.
					if (selectedRowRange.Contains(rowIndex))
					{
						SelectedRowRangesCollection.Remove(selectedRowRange);
						if (selectedRowRange.Length > 1)
						{
							AddRangeToSelectionWithLength(selectedRowRange.StartIndex, selectedRowRange.Length - 1);
						}

						selectionChanged = true;
					}
					else if (selectedRowRange.StartIndex > rowIndex)
					{
						SelectedRowRangesCollection.Remove(selectedRowRange);
						AddRangeToSelectionWithLength(selectedRowRange.StartIndex - 1, selectedRowRange.Length);
						selectionChanged = true;
					}
				}
			}

			UnsuppressSelectionNotifications(selectionChanged, preDeletionSelection);
		}

		private void AddRangeToSelectionWithLength(int startIndex, int length)
		{
			var newRange = DataRowRange.CreateWithLength(startIndex, length);
			SelectedRowRangesCollection.Add(ConstrainRangeToGroup(newRange));
		}

		private void SuppressSelectionNotifications()
		{
			SelectedRowRangesCollection.SuppressNotifications = true;
		}

		/// <summary>
		/// All three bulk edits end here. On a change, the collection is rebuilt from the current
		/// ranges clipped to the group. Notifications are switched back on only after the rebuild
		/// and are followed by one refresh. The table then receives the before and after
		/// selections.
		/// </summary>
		private void UnsuppressSelectionNotifications(bool selectionChanged, IEnumerable<DataRowRange> preSuppressionSelection)
		{
			if (selectionChanged)
			{
				var currentSelection = SelectedRowRanges.ToList();

				SelectedRowRangesCollection.Clear();

				SelectedRowRangesCollection.AddItems(currentSelection.Select(selectedRange => ConstrainRangeToGroup(selectedRange)));
				SelectedRowRangesCollection.SuppressNotifications = false;
				SelectedRowRangesCollection.RefreshAllItems();

				TableViewModel.OnSelectionChanged(preSuppressionSelection, currentSelection);
			}
			else
			{
				SelectedRowRangesCollection.SuppressNotifications = false;
			}
		}

		/// <summary>
		/// Updates state when rows are removed from the DataTable.
		/// </summary>
		/// <param name="removedRowViewModels">The collection of removed rows.</param>
		/// <param name="indices">The indices of removed rows, in the same order as removedRowViewModels.</param>.
		public void OnRowsRemoved(IReadOnlyCollection<TableRowViewModel> removedRowViewModels, int[] indices)
		{
			Rows.OnRowsRemoved(removedRowViewModels.ToArray(), indices);
		}

		internal BatchedNotifyingCollection<DataRowRange> SelectedRowRangesCollection { get; }

		/// <summary>
		/// Gets the collection of selected ranges.
		/// </summary>
		public IEnumerable<DataRowRange> SelectedRowRanges => SelectedRowRangesCollection;

		internal void ClearSelection()
		{
			// Callers must be inside the table's selection change, or InvalidOperationException is
			// thrown.
			VerifySelectionChangeInProgress();

			// Clear is skipped on an empty collection so no change notification is raised.
			if (SelectedRowRangesCollection.Any())
			{
				SelectedRowRangesCollection.Clear();
			}
		}

		private void VerifySelectionChangeInProgress()
		{
			if (!TableViewModel.IsSelectionChanging)
			{
				throw new InvalidOperationException("Must be in a SelectionChange");
			}
		}

		internal void AddSelectedRange(DataRowRange range)
		{
			VerifySelectionChangeInProgress();

			SelectedRowRangesCollection.Add(ConstrainRangeToGroup(range));
		}

		internal void RemoveSelectedRange(DataRowRange range)
		{
			VerifySelectionChangeInProgress();

			// Unlike AddSelectedRange, the range is not clipped here, so it has to equal the range
			// as it was stored.
			SelectedRowRangesCollection.Remove(range);
		}

		internal void RefreshSelectedRowRangesCollection()
		{
			SelectedRowRangesCollection.RefreshAllItems();
		}

		/// <summary>
		/// Gets the total number of selected rows.
		/// </summary>
		public int SelectedRowCount => SelectedRowRanges.Sum(r => r.Length);

		/// <summary>
		/// Gets whether or not a group can be expanded.
		/// </summary>
		public bool IsExpandable => !this.IsEmpty() || Children.Any();

		/// <summary>
		/// Gets or sets whether the group is expanded.
		/// </summary>
		public bool IsExpanded
		{
			get { return _isExpanded; }
			set
			{
				// This runs even when the value is unchanged, so setting it again reapplies the
				// hidden state to descendants. Children are hidden when this group is collapsed or
				// itself hidden.
				SetChildrenHidden(!value || IsHidden);
				if (_isExpanded != value)
				{
					_isExpanded = value;

					OnPropertyChanged(nameof(IsExpanded));
					OnPropertyChanged(nameof(IsGroupHeaderHighlighted));
					OnPropertyChanged(nameof(DataGridVisibility));
				}
			}
		}

		private void SetChildrenHidden(bool hidden)
		{
			foreach (var child in Children)
			{
				child.IsHidden = hidden;
				// Recursion stops at collapsed children, whose descendants keep the state set by
				// their own collapse.
				if (child.IsExpanded)
				{
					child.SetChildrenHidden(hidden);
				}
			}
		}

		/// <summary>
		/// Gets whether or not a group is hidden.
		/// </summary>
		public bool IsHidden
		{
			get
			{
				return _isHidden;
			}
			// This changes only through a parent's SetChildrenHidden.
			private set
			{
				if (_isHidden != value)
				{
					_isHidden = value;
					OnPropertyChanged(nameof(IsHidden));
					OnPropertyChanged(nameof(IsGroupHeaderVisible));
					OnPropertyChanged(nameof(DataGridVisibility));
					OnPropertyChanged(nameof(GroupHeaderVisibility));
				}
			}
		}

		/// <summary>
		/// Gets whether the entire group is filtered out.
		/// </summary>
		public bool IsGroupFilteredOut
		{
			get
			{
				// Only a data source grouped by path can filter out a whole group; every other
				// source reports false.
				var source = DataSource as AdvancedGroupingDataSource;
				if (source == null || !source.IsGroupedByPath)
				{
					return false;
				}

				var groupPath = this.GetGroupPath();
				return source.IsGroupFilteredOut(groupPath);
			}
		}

		/// <summary>
		/// Gets whether or not the data grid should be shown.
		/// </summary>
		public Visibility DataGridVisibility
		{
			get
			{
				if (IsExpanded && !IsHidden && !IsGroupFilteredOut && !this.IsEmpty())
				{
					return Visibility.Visible;
				}

				return Visibility.Collapsed;
			}
		}

		/// <summary>
		/// Gets whether or not the header should be shown.
		/// </summary>
		public Visibility GroupHeaderVisibility => IsGroupHeaderVisible ? Visibility.Visible : Visibility.Collapsed;

		/// <summary>
		/// Gets the indend distance.
		/// </summary>
		public double Indent => (Parent?.Indent + IndentPerLevel) ?? 0.0;

		/// <summary>
		/// Gets or sets the desired height of the header/footer. If null, the value of <see cref="TableViewModel.HeaderFooterHeight"/> is used.
		/// </summary>
		[TypeConverter(typeof(NullableConverter<double>))]
		public double? CustomHeaderFooterHeight { get; set; }

		internal void SetPushedUpPixels(double pushedUpPixels)
		{
			// An exact compare skips notifications when nothing changed.
			if (pushedUpPixels == _pushedUpPixels)
			{
				return;
			}

			_pushedUpPixels = pushedUpPixels;
			OnPropertyChanged(nameof(HeaderShadowVisibility));
			OnPropertyChanged(nameof(HeaderShadowOpacity));
		}

		/// <summary>
		/// Gets whether the group is pushed up.
		/// </summary>
		public bool IsPushedUp => _pushedUpPixels > 0;

		/// <summary>
		/// Gets whether or not the header should be visible.
		/// </summary>
		public Visibility HeaderShadowVisibility => IsPushedUp && Parent != null ? Visibility.Visible : Visibility.Hidden;

		/// <summary>
		/// Gets the opacity of the shadow.
		/// </summary>
		public double HeaderShadowOpacity => _pushedUpPixels / 10;

		/// <summary>
		/// Gets the command to toggle the expanded state of the group.
		/// </summary>
		public ICommand ToggleExpansionCommand { get; }

		/// <summary>
		/// Fires when the group is filtered.
		/// </summary>
		public event EventHandler<EventArgs> Filtered;

		/// <summary>
		/// Raises the <see cref="Filtered"/> event.
		/// </summary>
		protected virtual void OnFiltered()
		{
			Filtered?.Invoke(this, null);

			// Column filtering can change sorting.
			if (TableViewModel.SortDescriptions.Any())
			{
				OnSortDirectionChanged();
			}

			OnPropertyChanged(nameof(IsGroupHeaderVisible));
			OnPropertyChanged(nameof(GroupHeaderVisibility));
			OnPropertyChanged(nameof(DataGridVisibility));
		}

		/// <summary>
		/// Gets whether there are any column filters.
		/// </summary>
		protected bool HasColumnFilterDescriptions => TableViewModel.FilterDescriptions.Any(fd => fd.ColumnFilter != null);

		/// <summary>
		/// Call this to respond to a new filter being added.
		/// </summary>
		public virtual void OnFilterDescriptionAdded()
		{
			if (HasColumnFilterDescriptions)
			{
				// Clearing the flag makes the next Filter call recompute the columns.
				_areColumnsFiltered = false;
			}
		}

		/// <summary>
		/// Call this to respond to a group row change. This will force a recalculation
		/// of the visible column descriptors if the group description has an associated
		/// column filter.
		/// </summary>
		public virtual void OnGroupRowChange()
		{
			if (GroupDescription.ColumnFilter != null)
			{
				_areColumnsFiltered = false;
			}
		}

		/// <summary>
		/// Forces a filter of the visible columns.
		/// </summary>
		public virtual void Filter()
		{
			if (!_areColumnsFiltered)
			{
				// With no column filters and no tree, the column set is left untouched and the
				// flag stays false. OnFiltered still runs below.
				if (HasColumnFilterDescriptions || GroupDescription.ColumnFilter != null || TableViewModel.IsTree)
				{
					var i = 0;
					foreach (var cd in TableViewModel.AllColumns)
					{
						if (FilterColumn(cd.Column))
						{
							// This is a merge walk in AllColumns order, where i is the matching
							// position in VisibleColumns. It relies on VisibleColumns being kept
							// in AllColumns order. A failing column is removed only if it sits at
							// position i.
							if (i >= VisibleColumns.Count || !Equals(cd, VisibleColumns[i]))
							{
								VisibleColumns.Insert(i, cd);
							}

							i++;
						}
						else if (i < VisibleColumns.Count && Equals(cd, VisibleColumns[i]))
						{
								VisibleColumns.RemoveAt(i);
						}
					}

					// Tree columns always fail FilterColumn, so the walk can drop the tree column.
					// This call then decides whether it returns at index 0.
					ShowHideTreeColumn();
					_areColumnsFiltered = true;
				}
			}

			OnFiltered();
		}

		/// <summary>
		/// Forces a column filter clear.
		/// </summary>
		public virtual void ClearFilter()
		{
			if (_areColumnsFiltered)
			{
				var i = 0;
				foreach (var cd in TableViewModel.AllColumns)
				{
					// Only the group's own column filter still applies here, and columns are only
					// inserted, never removed.
					if (GroupDescription.ColumnFilter == null || GroupDescription.ColumnFilter(cd.Column))
					{
						if (i >= VisibleColumns.Count || !Equals(cd, VisibleColumns[i]))
						{
							VisibleColumns.Insert(i, cd);
						}

						i++;
					}
				}

				_areColumnsFiltered = false;
			}

			ShowHideTreeColumn();
			OnFiltered();
		}

		/// <summary>
		/// Filters a column.
		/// </summary>
		/// <param name="column">The column.</param>
		/// <returns>Whether or not the column is to be filtered.</returns>
		protected virtual bool FilterColumn(IDataColumn column)
		{
			// Tree columns never pass, whatever the filters. ShowHideTreeColumn alone controls
			// them.
			var match = !(column is TreeColumn);
			if (match)
			{
				// Global (table level) filters.
				match = TableViewModel.FilterDescriptions.All(fd =>
				{
					if (fd.ColumnFilter != null)
					{
						// A global filter applies to every group unless it is tied to a different
						// group's description.
						if (fd.AssociatedGroup == null || fd.AssociatedGroup == GroupDescription)
						{
							return fd.ColumnFilter(column);
						}
					}

					return true;
				});
			}

			// A group specific filter can further restrict but not override the global filters (columns filtered out remain so).
			if (GroupDescription.ColumnFilter != null)
			{
				match &= GroupDescription.ColumnFilter(column);
			}

			return match;
		}

		/// <summary>
		/// Occurs when the keyboard focus request occurs.
		/// </summary>
		public event EventHandler<CellFocusEventArgs> RequestFocus;

		/// <summary>
		/// Raises the <see cref="RequestFocus"/> event.
		/// </summary>
		/// <param name="row">The row to focus.</param>
		/// <param name="column">The column to focus.</param>
		protected virtual void OnRequestFocus(int row, int column)
		{
			RequestFocus?.Invoke(this, new CellFocusEventArgs { CellIndex = new Tuple<int, int>(row, column) });
		}

		/// <summary>
		/// Forces the focus of a given row/column.
		/// </summary>
		/// <param name="row">The row to focus.</param>
		/// <param name="column">The column to focus.</param>
		public void SetKeyboardFocus(int row, int column)
		{
			OnRequestFocus(row, column);
		}

		/// <summary>
		/// Gets or sets the current cell index.
		/// </summary>
		public Tuple<int, int> CurrentCellIndex
		{
			get
			{
				return _currentCellIndex;
			}

			set
			{
				_currentCellIndex = value;
				// Every set, including null, also makes this group the table's current group.
				TableViewModel.CurrentGroup = this;
			}
		}

		/// <summary>
		/// Gets or sets the current column width.
		/// </summary>
		public double CurrentColumnWidth { get; set; }

		/// <summary>
		/// Gets or sets the value indicating if the column is the first fully visible one.
		/// </summary>
		public bool CurrentColumnIsFirstFullyVisible { get; set; }

		/// <summary>
		/// Gets or sets the value indicating if the column is the last fully visible one.
		/// </summary>
		public bool CurrentColumnIsLastFullyVisible { get; set; }

		/// <summary>
		/// Gets or sets the requested cell index to focus when behavior is attached.
		/// Needed when trying to move focus to a grid when the behaviors might not be attached yet.
		/// </summary>
		public Tuple<int, int> CellIndexToFocusWhenBehaviorAttaches { get; set; }

		/// <summary>
		/// Gets or sets the column width provider.
		/// </summary>
		public IColumnWidthProvider ColumnWidthProvider { get; set; }

		/// <summary>
		/// Fires when the sort direction changes.
		/// </summary>
		public event EventHandler<EventArgs> SortDirectionChanged;

		/// <summary>
		/// Raises the <see cref="SortDirectionChanged"/> event.
		/// </summary>
		protected virtual void OnSortDirectionChanged()
		{
			SortDirectionChanged?.Invoke(this, null);
		}

		/// <summary>
		/// Call this method when the rows have been sorted.
		/// </summary>
		public virtual void RowsSorted()
		{
			ShowHideTreeColumn();

			OnSortDirectionChanged();
		}

		/// <summary>
		/// Gets or sets the vertical scroll offset.
		/// </summary>
		public int ScrolledVerticalOffset
		{
			get
			{
				return _scrolledVerticalOffset;
			}

			set
			{
				if (_scrolledVerticalOffset != value)
				{
					_scrolledVerticalOffset = value;
					OnPropertyChanged(nameof(ScrolledVerticalOffset));
					OnPropertyChanged(nameof(RowShadowVisibility));
				}
			}
		}

		/// <summary>
		/// Gets whether or not the shadow is visible.
		/// </summary>
		public Visibility RowShadowVisibility
		{
			get
			{
				// The shadow appears only when the group is scrolled and its grid is shown.
				if (ScrolledVerticalOffset == 0 || DataGridVisibility != Visibility.Visible)
				{
					return Visibility.Collapsed;
				}
				else
				{
					return Visibility.Visible;
				}
			}
		}

		/// <summary>
		/// Gets or sets the horizontal scroll offset.
		/// </summary>
		public int ScrolledHorizontalOffset
		{
			get
			{
				return _scrolledHorizontalOffset;
			}

			set
			{
				if (_scrolledHorizontalOffset != value)
				{
					_scrolledHorizontalOffset = value;
					OnPropertyChanged(nameof(ScrolledHorizontalOffset));
				}
			}
		}

		/// <summary>
		/// Fires when a property changes.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raises the <see cref="PropertyChanged"/> event.
		/// </summary>
		/// <param name="propertyName">The property name.</param>
		protected virtual void OnPropertyChanged(string propertyName)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		private void SelectedRowRangesChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			OnPropertyChanged(nameof(IsGroupHeaderHighlighted));
		}

		/// <summary>
		/// Receives events from the centralized event manager.
		/// </summary>
		/// <param name="managerType">The type of the <see cref="T:System.Windows.WeakEventManager"/> calling this method.</param>
		/// <param name="sender">Object that originated the event.</param>
		/// <param name="e">Event data.</param>
		/// <returns>
		/// true if the listener handled the event; otherwise, false.
		/// </returns>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
			Justification = "ReceiveWeakEvent is required by the IWeakEventListener interface.  There is significant operation done during the action type validations which results in complexity.  Breaking this into three methods did little to improve this.")]
		public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
		{
			if (Equals(sender, TableViewModel.AllColumns) && (managerType == typeof(CollectionChangedEventManager)))
			{
				var args = (NotifyCollectionChangedEventArgs)e;

				if (args.Action == NotifyCollectionChangedAction.Remove)
				{
					VisibleColumns.RemoveItems(args.OldItems.OfType<ColumnDescriptor>().ToList());
				}
				else if (args.Action == NotifyCollectionChangedAction.Add)
				{
					var newVisibleColumns = args.NewItems.OfType<ColumnDescriptor>().ToList();
					// Columns already filtered: each new column is checked against the full
					// filter.
					if (_areColumnsFiltered)
					{
						newVisibleColumns.RemoveWhere(c => !FilterColumn(c.Column));
					}
					else if (!_areColumnsFiltered && TableViewModel.IsFiltered && HasColumnFilterDescriptions)
					{
						// The table is filtered but this group has not been yet. A full Filter
						// pass already inserts the new columns, so the list is cleared to avoid
						// adding them twice.
						Filter();
						newVisibleColumns.Clear();
					}
					else if (GroupDescription.ColumnFilter != null)
					{
						newVisibleColumns.RemoveWhere(c => !GroupDescription.ColumnFilter(c.Column));
					}

					if (newVisibleColumns.Any())
					{
						VisibleColumns.AddWeightedItems(newVisibleColumns);
					}
				}
				else if (args.Action == NotifyCollectionChangedAction.Move)
				{
					// A moved descriptor that is not among the visible columns is ignored.
					if (args.NewStartingIndex < VisibleColumns.Count)
					{
						var cd = args.NewItems.OfType<ColumnDescriptor>().First();
						var oldIndex = VisibleColumns.IndexOf(cd);
						if (oldIndex >= 0)
						{
							VisibleColumns.Move(oldIndex, args.NewStartingIndex);
						}
					}
				}
				else if (args.Action == NotifyCollectionChangedAction.Reset)
				{
					VisibleColumns.Clear();
				}
			}

			// This returns true for every event, including ones from other senders that were
			// ignored.
			return true;
		}

		private void ShowHideTreeColumn()
		{
			// Tree display follows the first sort description only. When it is on a PathColumn,
			// the tree column goes to index 0 (only while the table is not filtered) and the
			// sorted path column is hidden. A tree column is recognized only at index 0.
			var sortDescription = TableViewModel.SortDescriptions.FirstOrDefault();
			var firstVisibleColumn = VisibleColumns.Count > 0 ? VisibleColumns.First().Column : null;
			var currentTreeColumn = firstVisibleColumn as TreeColumn;
			var pathColumn = sortDescription?.Column as PathColumn;
			var hasPathColumn = pathColumn != null;

			if (hasPathColumn)
			{
				if (currentTreeColumn == null)
				{
					if (!TableViewModel.IsFiltered)
					{
						VisibleColumns.Insert(0, TreeColumnDescriptor);
					}
				}
				else if (currentTreeColumn.AssociatedPathColumnDescriptor != null && currentTreeColumn.AssociatedPathColumnDescriptor.Column != pathColumn && VisibleColumns.IndexOf(currentTreeColumn.AssociatedPathColumnDescriptor) < 0)
				{
					// The tree column was tied to a different path column, so that column is shown
					// again.
					ShowHidePathColumn(currentTreeColumn.AssociatedPathColumnDescriptor, true);
				}

				if (!TableViewModel.IsFiltered)
				{
					ShowHidePathColumn(sortDescription.ColumnDescriptor, false);
				}
			}
			else if (currentTreeColumn != null)
			{
				// Sorting is no longer by path, so the tree column's path column is restored and
				// the tree column itself is removed.
				ShowHidePathColumn(currentTreeColumn.AssociatedPathColumnDescriptor, true);
				VisibleColumns.RemoveAt(0);
			}
		}

		private void ShowHidePathColumn(ColumnDescriptor pathColumnDescriptor, bool show)
		{
			if (pathColumnDescriptor != null)
			{
				if (show)
				{
					// The path column is restored at its position in the data source's columns. A
					// descriptor not found there stays hidden.
					var index = DataSource.AllColumns.IndexOf(pathColumnDescriptor);
					if (index >= 0)
					{
						var visibleIndex = 0;
						while (visibleIndex < VisibleColumns.Count && DataSource.AllColumns.IndexOf(VisibleColumns[visibleIndex]) < index)
						{
							visibleIndex++;
						}

						VisibleColumns.Insert(visibleIndex, pathColumnDescriptor);
					}
				}
				else
				{
					var visibleColumnIndex = VisibleColumns.IndexOf(pathColumnDescriptor);
					if (visibleColumnIndex >= 0)
					{
						VisibleColumns.RemoveAt(visibleColumnIndex);
					}
				}
			}
		}

		/// <summary>
		/// Gets the command to toggle the expansion state of a group described by the row view models.
		/// </summary>
		public ICommand ToggleTreeItemExpansionCommand { get; }

		private static bool CanTreeItemExpandOrCollapse(object rowViewModel)
		{
			// Only rows that have child rows can be expanded or collapsed.
			return rowViewModel is TableRowViewModel &&
				((TableRowViewModel)rowViewModel).Children.Any();
		}

		private void OnTreeItemExpandedOrCollapsed(object rowViewModel)
		{
			var tableRowViewModel = (TableRowViewModel)rowViewModel;
			
			TableViewModel.ExpandCollapseRowContainer(tableRowViewModel, tableRowViewModel.AreChildrenCollapsed);
		}
	}
}
