namespace NationalInstruments.Controls.Tables.ViewModel
{
    #region Using directives

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Windows;
    using NationalInstruments;
    using NationalInstruments.Controls.Tables.Model;
    using GroupDescription = NationalInstruments.Controls.Tables.Model.GroupDescription;
    using SortDescription = NationalInstruments.Controls.Tables.Model.SortDescription;
    using NationalInstruments.Controls.Tables.ViewModel;
    using System.Windows.Input;
    using NationalInstruments.Controls.Primitives.Tables;
    using NationalInstruments.Core;
    #endregion

    /// <summary>
    /// SctViewModel acts as base class for an SCT view model.
    /// </summary>
    public abstract partial class SctViewModel : INotifyPropertyChanged, IWeakEventListener
    {
        private readonly IDataSource _dataSource;
        private int _frozenColumnCount;
        private bool _frozenColumnRemovedByFilter;
        private IDataColumn _lastSetColumn;
        private DataRowRange _lastScrollBarRange;
        private bool _isInBatchExpansionOperation;

        #region Abstract Members

        /// <summary>
        /// Gets the total number of rows including hidden rows.
        /// </summary>
        /// <value>The total number of rows.</value>
        public abstract int TotalRowCount { get; }

        /// <summary>        
        /// Gets a row view model for the row at the index passed in.
        /// </summary>
        /// <param name="index">The index to retrieve the table row.</param>
        /// <returns>Returns a SctRowViewModel if a SctRowViewModel exists at that index; null otherwise.</returns>
        /// <remarks>The returned row view model may be cached by the table data source or it may be created when requested.</remarks>
        public abstract SctRowViewModel GetRowViewModel(int index);

        /// <summary>        
        /// Gets the global (non-grouped) index of a row view model.
        /// </summary>
        /// <param name="row">A SctRowViewModel to get the global index of.</param>
        /// <returns>Returns the global index or -1 if the row is not in the view.</returns>
        public abstract int GetGlobalRowIndex(SctRowViewModel row);

        /// <summary>
        /// Determines if the row is selected.
        /// </summary>
        /// <param name="row">The SctRowViewModel to determine if it is currently selected.</param>
        /// <returns>Returns true if the row is currently selected; false otherwise.</returns>
        public abstract bool IsRowSelected(SctRowViewModel row);

        /// <summary>
        /// Creates a group view model that validates the provided group description.
        /// </summary>
        /// <param name="groupDescription">The SctGroupViewModel to validate.</param>
        /// <param name="index">The index in the collection of visible groups the new group view model should be inserted. Use -1 to append to the end.</param>
        /// <returns>SctGroupViewModel that validates the group description passed in.</returns>
        protected abstract SctGroupViewModel CreateGroupViewModel(GroupDescription groupDescription, int index);

        /// <summary>
        /// Get the CopyCommand property.
        /// </summary>
        /// <value>The ICommand value.</value>
        public ICommandEx CopyCommand { get; } = new RelayCommandEx(OnExecuteCopy, CanExecuteCopy) { UniqueId = "TableViewModel.Copy", LabelTitle = NationalInstruments.SCT.Resources.LocalizedStrings.Copy };

        /// <summary>
        /// Get the CutCommand property.
        /// </summary>
        /// <value>The ICommand value.</value>
        public ICommandEx CutCommand { get; } = new RelayCommandEx(OnExecuteCut, CanExecuteCut) { UniqueId = "TableViewModel.Cut", LabelTitle = NationalInstruments.SCT.Resources.LocalizedStrings.Cut };

        /// <summary>
        /// Get the PasteCommand property.
        /// </summary>
        /// <value>The ICommand value.</value>
        public ICommandEx PasteCommand { get; } = new RelayCommandEx(OnExecutePaste, CanExecutePaste) { UniqueId = "TableViewModel.Paste", LabelTitle = NationalInstruments.SCT.Resources.LocalizedStrings.Paste };
        #endregion

        /// <summary>
        /// Constructs a table view model using the provided data source.
        /// </summary>
        /// <param name="dataSource">The data source to use in this SCT view model.</param>
        protected SctViewModel(IDataSource dataSource)
        {
            _dataSource = dataSource;
            VisibleGroups = new BatchedNotifyingCollection<SctGroupViewModel>();
            // GroupCount is derived from VisibleGroups, so any change to the collection announces
            // it.
            VisibleGroups.CollectionChanged += (sender, e) => OnPropertyChanged(nameof(GroupCount));
        }

        protected SctViewModel(IDataSource dataSource, int treeColumnIndex) : this(dataSource)
        {
            TreeColumnIndex = treeColumnIndex;
        }

        internal TreeHelper TreeHelper { get; set; }

        internal IEnumerable<int> VisibleRowIndices => this.GetVisibleRowIndices();

        /// <summary>
        /// Gets the column index at which the tree column is assigned.
        /// </summary>
        public virtual int TreeColumnIndex { get; protected set; }

        /// <summary>
        /// Gets the expanded row count.
        /// </summary>
        /// <value>
        /// The expanded row count.
        /// </value>
        public int ExpandedRowCount => VisibleGroups.Sum(group => group.GetExpandedRowCount());

        /// <summary>
        /// Gets all the columns.
        /// </summary>
        public IEnumerable<ColumnDescriptor> AllColumns => _dataSource.AllColumns;

        /// <summary>
        /// Gets or sets the number of columns to freeze (not scroll) when scrolling the table.
        /// </summary>
        public int FrozenColumnCount
        {
            get { return _frozenColumnCount; }
            set
            {
                // PropertyChanged is raised only when the value actually changes.
                if (_frozenColumnCount != value)
                {
                    _frozenColumnCount = value;
                    OnPropertyChanged(nameof(FrozenColumnCount));
                }
            }
        }

        /// <summary>
        /// Gets the message count, which is the sum of the message counts of all the <see cref="SctGroupViewModel"/>s managed by this view model.
        /// </summary>
        /// <value>
        /// The message count.
        /// </value>
        public int MessageCount => AllGroups.Sum(@group => group.MessageCount);

        /// <summary>
        /// Gets an enumerable containing the ICommand commands supported by this SctViewModel.
        /// </summary>
        public virtual IEnumerable<ICommand> Commands => Enumerable.Empty<ICommand>();

        /// <summary>
        /// Gets metrics instance that measures performance for ViewModel/View interaction.
        /// </summary>
        public Metrics Metrics => _dataSource.Metrics;

        /// <summary>
        /// Gets the values available in the drop-down list of the column at the specified index.
        /// </summary>
        /// <param name="column">The IDataColumn to retrieve the specific column from the data source.</param>
        /// <param name="index">The index to retrieve the enumerable of object types.</param>
        /// <returns>IEnumerable of objects.</returns>
        public IEnumerable<object> AvailableValues(IDataColumn column, int index)
        {
            return _dataSource.AvailableValues(column, index);
        }

        /// <summary>
        /// Gets the specified value from the data source, using the specified column and row index.
        /// </summary>
        /// <param name="column">The IDataColumn to retrieve the specific column from the data source.</param>
        /// <param name="index">The index to retrieve the specific row from the data source.</param>
        /// <returns>Value from the the specified data type.</returns>
        public virtual object GetValue(IDataColumn column, int index)
        {
            // A null column or an index outside AllRowRange returns null, just as a stored null
            // value does.
            if (column == null || index < 0 || index >= _dataSource.AllRowRange.Length)
            {
                return null;
            }

            return _dataSource.GetValue(column, index);
        }

        /// <summary>
        /// Sets the specified value from the data source, using the specified column and row index.
        /// </summary>
        /// <param name="column">The IDataColumn to retrieve the specific column from the data source.</param>
        /// <param name="value">The value to set from the the specific column.</param>
        public virtual void SetValue(IDataColumn column, object value)
        {
            SetValue(column, value, SelectedRowRanges);
        }

        /// <summary>
        /// Sets the specified value from the data source, using the specified column and row indices.
        /// </summary>
        /// <param name="column">The column on which to set the value.</param>
        /// <param name="value">The new value to set for values in <paramref name="rowRanges"/> and <paramref name="column"/>.</param>
        /// <param name="rowRanges">The ranges of rows to set the new value for.</param>
        public virtual void SetValue(IDataColumn column, object value, IEnumerable<DataRowRange> rowRanges)
        {
            // Remembered so that FocusFirstSelectedRow can put focus on the column that was last
            // written.
            _lastSetColumn = column;
            // Materialize the result, because it is enumerated twice: once here and once per group
            // in NotifyGroupRowColumnValueChanged.
            var affectedRows = _dataSource.SetValue(rowRanges, column, value).ToArray();

            // The timer starts after the data source write, so it measures only the view model
            // notifications.
            var chronograph = this.Metrics.CheckNullGetLastTimer(MetricsExtensions.ViewModelSetValue);
            chronograph.CheckNullStart();
            foreach (var index in affectedRows)
            {
                var row = GetRowViewModel(index);
                // Only rows that have a view model and have this column set are notified.
                // GetRowViewModel can return null.
                if (row != null && row.IsSet(column))
                {
                    row.NotifyColumnValueChanged(column);
                }
            }

            NotifyGroupRowColumnValueChanged(affectedRows);

            chronograph.CheckNullStop();
        }

        /// <summary>
        /// Sets the specified values from the data source, using the specified columns and row indices.
        /// </summary>
        /// <param name="columnValueSet">A dictionary mapping columns and values.</param>
        public virtual void SetValue(IReadOnlyDictionary<IDataColumn, object> columnValueSet)
        {
            // Unlike the single-column overload, this does not update _lastSetColumn, so focus
            // keeps using the previous column.
            var affectedRows = _dataSource.SetValue(SelectedRowRanges, columnValueSet).ToArray();

            var chronograph = this.Metrics.CheckNullGetLastTimer(MetricsExtensions.ViewModelSetValue);
            chronograph.CheckNullStart();
            foreach (var index in affectedRows)
            {
                var rowViewModel = GetRowViewModel(index);
                columnValueSet.ForEach(pair =>
                {
                    if (rowViewModel != null && rowViewModel.IsSet(pair.Key))
                    {
                        rowViewModel.NotifyColumnValueChanged(pair.Key);
                    }
                });
            }

            NotifyGroupRowColumnValueChanged(affectedRows);

            chronograph.CheckNullStop();
        }

        /// <summary>
        /// Gets the count of editable rows for the specified selected rowRanges.
        /// </summary>
        /// <param name="column">The IDataColumn used to check for the column that is modifable.</param>
        /// <param name="rowRanges">The selected rowRanges used to check for editable rows.</param>
        /// <returns>The number of editable rows.</returns>
        public int EditableRowCount(IDataColumn column, IEnumerable<DataRowRange> rowRanges)
        {
            // Editing several rows at once requires a batch-editable column. A single row is
            // always passed on to the data source.
            if (!rowRanges.IsSingleIndex() && column.IsBatchEditable == false)
            {
                return 0;
            }

            return _dataSource.EditableRowCount(rowRanges, column);
        }

        /// <summary>
        /// Gets the count of editable rows for the SelectedRowRangess.
        /// </summary>
        /// <param name="column">The IDataColumn used to check for the column that is modifable.</param>
        /// <returns>The number of editable rows.</returns>
        public int EditableRowCount(IDataColumn column)
        {
            if (!SelectedRowRanges.IsSingleIndex() && column.IsBatchEditable == false)
            {
                return 0;
            }

            return _dataSource.EditableRowCount(SelectedRowRanges, column);
        }

        /// <summary>
        /// Gets the local row index that the provided row is displayed at.
        /// </summary>
        /// <param name="row">The SctRowViewModel to retrieve the index.</param>
        /// <returns>Returns the local index.</returns>
        public int GetLocalRowIndex(SctRowViewModel row)
        {
            var globalIndex = this.GetGlobalRowIndex(row);

            var localStart = 0;
            foreach (var group in VisibleGroups)
            {
                // Walks the groups in order until the global index falls inside one. For example,
                // with groups of 10 and 5 rows, global 12 maps to local 2.
                if (localStart <= globalIndex && globalIndex < group.GetTotalRowCount() + localStart)
                {
                    return globalIndex - localStart;
                }

                localStart += group.GetTotalRowCount();
            }

            // A row in no group, including global index -1, is reported as local 0.
            return 0;
        }

        /// <summary>
        /// Updates the visible rows of a table.
        /// </summary>
        /// <param name="scrollBarRange">The start and end index of rows that should be visible.</param>
        public void UpdateVisibleRows(DataRowRange scrollBarRange)
        {
            // Kept so that expand and collapse can recompute visibility for the same scroll
            // position.
            _lastScrollBarRange = scrollBarRange;

            var startIndex = 0;
            foreach (var group in AllGroupViewModels)
            {
                // Each group receives the running start index and returns the start for the next
                // group.
                startIndex = group.CalculateVisibleRowIndices(scrollBarRange, startIndex);
            }

            // calculate rows to track for active changes
            CalculateActiveRowIndices(_dataSource.ActiveRowIndices);
            // Subclasses are notified only after the active set has been refilled.
            OnActiveRowsChanged();
        }

        #region Group Members

        /// <summary>
        /// Gets a value indicating whether the data is synchronizing into either VisibleGroups or IsExpanded rows.
        /// </summary>
        /// <value>True if the data source is synchronizing with the view model.</value>
        /// <remarks>
        /// View models may need this to be set as the results of setting IsExpanded to false or to true may result
        /// in changes during calls to INotifyCollectionChanged events. However, setting IsExpanded=false expands and contracts
        /// a regions content directly based on whether it IsExpanded which results in INotifyCollectionChanged events witin
        /// those events. This generates a null-reference exception in some cases, and this flag prevents that.
        /// RowSynchronizationInProgress=true indicates that the view model is NOT a state where new changes should occur and that only notifications should occur.
        /// As the view updates to asynchronously maintain synchronization, null values are handled to make the view more resilient to synchronization errors.
        /// </remarks>
        public bool RowSynchronizationInProgress { get; protected set; }

        /// <summary>
        /// Gets a value indicating whether this instance has groups.
        /// </summary>
        /// <value>
        ///   <c>True</c> if this instance has groups; otherwise, <c>false</c>.
        /// </value>
        public bool HasGroups => _dataSource.GroupSortDescription != null;

        /// <summary>
        /// Gets the group count.
        /// </summary>
        /// <value>
        /// The group count.
        /// </value>
        public int GroupCount => VisibleGroups.Count;

        /// <summary>
        /// Gets all of the visible SctGroupViewModel in its visible order.
        /// </summary>
        public IReadOnlyList<SctGroupViewModel> AllGroups => VisibleGroups.ToList();

        /// <summary>
        /// Gets all of the visible SctGroupViewModel in its visible order.
        /// </summary>
        public IReadOnlyList<SctGroupViewModel> AllGroupViewModels => VisibleGroups.ToList();

        /// <summary>
        /// Gets the collection of visible groups.
        /// </summary>
        public BatchedNotifyingCollection<SctGroupViewModel> VisibleGroups { get; }

        /// <summary>
        /// Gets or sets the group that last received a mouse-down event.
        /// </summary>
        public SctGroupViewModel CurrentGroup { get; set; }

        /// <summary>
        /// Groups the specified sort description.
        /// </summary>
        /// <param name="sortDescription">The sort description.</param>
        public void GroupBy(SortDescription sortDescription)
        {
            // Capture the ids while the old groups still exist. SelectedRowRanges is computed from
            // VisibleGroups, which is cleared just below.
            var selectedIds = GetRowIds(SelectedRowRanges.Indices());

            // Invalidate before clearing and again after the new groups are in place, so no group
            // keeps row ranges computed for the old grouping.
            InvalidateGlobalRowRanges();
            VisibleGroups.Clear();

            var groupDescriptions = _dataSource.GroupBy(sortDescription);
            UpdateVisibleGroupsAfterGrouping(groupDescriptions);
            UpdateSelectionAfterGrouping(selectedIds);

            InvalidateGlobalRowRanges();
        }

        private void UpdateVisibleGroupsAfterGrouping(IEnumerable<GroupDescription> groupDescriptions)
        {
            // An index of -1 appends, so the groups keep the order the data source returned.
            groupDescriptions.ForEach(gd => CreateGroupViewModel(gd, -1));
        }

        private void UpdateSelectionAfterGrouping(ISet<object> selectedIds)
        {
            this.SelectRangesOnly(GetRowRangesFromIds(selectedIds));

            // No UI when running in unit tests.
            if (Application.Current != null)
            {
                // This runs at ContextIdle, so ExpandedRowCount is announced once the dispatcher
                // has handled higher-priority work queued by the regrouping.
                PlatformDispatcher.UIDispatcher
                    .BeginInvoke(
                        PlatformDispatcherPriority.ContextIdle,
                        () => true,
                        () => OnPropertyChanged(nameof(ExpandedRowCount)),
                        "UpdateSelectionAfterGrouping");
            }
        }

        /// <summary>
        /// Invalidates the row ranges of all visible groups.
        /// </summary>
        protected void InvalidateGlobalRowRanges()
        {
            foreach (var group in VisibleGroups)
            {
                group.InvalidateGroupRowRanges();
            }
        }

        /// <summary>
        /// Focuses on the first selected row.
        /// </summary>
        protected void FocusFirstSelectedRow()
        {
            // Reset every group first so that at most one group holds a pending focus cell.
            AllGroupViewModels.ForEach(g => g.CellIndexToFocusWhenBehaviorAttaches = null);

            // Make sure at least one group has a selected row.
            var firstSelectGroup = AllGroupViewModels.FirstOrDefault(g => g.SelectedRowCount > 0);
            if (firstSelectGroup != null && firstSelectGroup.SelectedRowCount > 0)
            {
                // The row is a local index in that group, because group selections are local.
                var row = firstSelectGroup.SelectedRowRanges.First().StartIndex;
                var column = ListHelper.IndexOf(firstSelectGroup.VisibleColumns.Select(c => c.Column), _lastSetColumn);
                firstSelectGroup.CellIndexToFocusWhenBehaviorAttaches = new TableIndex(row, column);
            }
        }

        #endregion

        #region Selection Members

        /// <summary>
        /// Utilized to track the set of currently selected rows represented as ranges.
        /// </summary>
        public IEnumerable<DataRowRange> SelectedRowRanges
        {
            // Group selections are local to their group. Each one is shifted by the total row
            // count of all earlier visible groups. For example, if the first group has 10 rows, a
            // local [2..3] in the second group is reported as [12..13].
            get
            {
                int rowsInPreviousGroups = 0;
                foreach (var group in VisibleGroups)
                {
                    foreach (DataRowRange range in group.SelectedRowRanges)
                    {
                        yield return range.Offset(rowsInPreviousGroups);
                    }

                    rowsInPreviousGroups += group.GetTotalRowCount();
                }
            }
        }

        /// <summary>
        /// Gets the selected row count for this SctViewModel. This count panes hidden rows if the rows are selected, even if collapsed.
        /// </summary>
        public int SelectedRowCount => VisibleGroups.Sum(group => group.SelectedRowCount);

        /// <summary>
        /// Utilized to track the last clicked row to determine when a second click registers a selection change of a row.
        /// </summary>
        public int LastClickedRowIndex { get; set; } = 0;

        /// <summary>
        /// Utilized to track the last selected row.
        /// </summary>
        public int LastSelectedRowIndex { get; set; } = 0;

        /// <summary>
        /// Utilized to track the start of a shift select operation.
        /// </summary>
        public int ShiftSelectStartRowIndex { get; set; } = 0;

        /// <summary>
        /// Utilized to track the end of a shift select operation.
        /// </summary>
        public int ShiftSelectEndRowIndex { get; set; } = 0;

        /// <summary>
        /// Gets or sets a value indicating the IDataColumn column that was last clicked.
        /// </summary>
        public IDataColumn LastClickedColumn { get; set; } = null;

        /// <summary>
        /// Gets or sets a value indicating whether the TreeHelper should not scroll a new selection into view.
        /// </summary>
        public bool SuppressScrollToNewSelection { get; set; } = false;

        /// <summary>
        /// Gets a value indicating whether a selection change is currently in progress.
        /// </summary>
        public bool IsSelectionChanging { get; internal set; }

        /// <summary>
        /// Gets a value indicating whether or not the SCT should have its selection updated when rows are added.
        /// </summary>
        public virtual bool UpdateSelectionWhenRowsAreAdded => true;

        /// <summary>
        /// Selects the specified rows.
        /// </summary>
        /// <param name="range">The SelectionRange to select.</param>
        public void SelectRange(DataRowRange range)
        {
            using (this.BeginSelectionChange())
            {
                DeselectOrReselectRange(range, true);
            }
        }

        /// <summary>
        /// Deselects the specified rows.
        /// </summary>
        /// <param name="range">The SelectionRange to deselect.</param>
        public void DeselectRange(DataRowRange range)
        {
            using (this.BeginSelectionChange())
            {
                DeselectOrReselectRange(range, false);
            }
        }

        /// <summary>
        /// Must be called whenVisibleGroups changes or when row isExpanded state changes.
        /// </summary>
        public virtual void OnSelectionChanged(IEnumerable<DataRowRange> oldSelection, IEnumerable<DataRowRange> newSelection)
        {
            OnPropertyChanged(nameof(SelectedRowCount));
        }

        /// <summary>
        /// The global range is split into per-group local ranges by the running row count of the
        /// groups walked. For example, with groups of 10 and 5 rows, [8..11] becomes local [8..9]
        /// in the first group and [0..1] in the second.
        /// </summary>
        private void DeselectOrReselectRange(DataRowRange range, bool reselect)
        {
            var offset = 0;
            foreach (var group in AllGroupViewModels.Where(g => !g.IsEmpty()))
            {
                // determine the rows for this group
                var previousOffset = offset;
                offset = previousOffset + group.GetTotalRowCount();

                var groupIndicies = DataRowRange.Create(previousOffset, offset - 1);

                // Does the range overlap with these rows?
                var intersection = range.Intersection(groupIndicies);
                if (!intersection.IsEmpty)
                {
                    var localRangeToDeselect = intersection.Offset(-previousOffset);
                    if (localRangeToDeselect != null)
                    {
                        DeselectLocalRangeFromGroup(localRangeToDeselect, group);

                        // Deselecting first trims or splits any existing selection that overlaps,
                        // so the reselected range is added without overlapping what is already
                        // selected.
                        if (reselect)
                        {
                            this.SelectRangeInGroup(group, localRangeToDeselect);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The input must be ascending. Runs of consecutive indices become one range each. For
        /// example, 1, 2, 3, 5, 6, 9 gives [1..3], [5..6], [9..9]. A repeated index is not endIndex
        /// + 1, so it starts a new range. An empty input yields nothing.
        /// </summary>
        internal static IEnumerable<DataRowRange> ConsolidateIntoRanges(
            IEnumerable<int> rowIndices)
        {
            // Assumption: rowIndices is sorted
            var startIndex = -1;
            var endIndex = -1;

            var any = false;

            foreach (var index in rowIndices)
            {
                any = true;

                if (startIndex == -1)
                {
                    startIndex = index;
                    endIndex = index;
                }
                else if (index == (endIndex + 1))
                {
                    endIndex = index;
                }
                else
                {
                    yield return DataRowRange.Create(startIndex, endIndex);
                    startIndex = index;
                    endIndex = index;
                }
            }

            // Emit the run still open when the input ends. The flag keeps an empty input from
            // producing a range.
            if (any)
            {
                yield return DataRowRange.Create(startIndex, endIndex);
            }
        }

        /// <summary>
        /// Adds a local range to a group's selection. In a tree only the expanded rows are selected, so
        /// collapsed rows inside the range split it into several ranges.
        /// </summary>
        private void SelectRangeInGroup(SctGroupViewModel group, DataRowRange localRange)
        {
            if (IsTree)
            {
                foreach (var selectedSubRange in ConsolidateIntoRanges(localRange.Indices.Where(group.IsRowExpanded)))
                {
                    group.AddSelectedRange(selectedSubRange);
                }
            }
            else
            {
                group.AddSelectedRange(localRange);
            }
        }

        /// <summary>
        /// Removes one local range from a group's selection and keeps the parts of each selected
        /// range outside it. For example, selected [2..9] minus [4..5] leaves [2..3] and [6..9].
        /// </summary>
        private static void DeselectLocalRangeFromGroup(DataRowRange localRangeToRemove, SctGroupViewModel group)
        {
            // Iterate over a copy, because the loop removes and adds ranges in the group's
            // selection.
            foreach (var localSelectedRange in group.SelectedRowRanges.ToArray())
            {
                // Only deselect if the other group has previously selected this range.
                var localRangesIntersect = localSelectedRange.Intersection(localRangeToRemove);
                if (!localRangesIntersect.IsEmpty)
                {
                    group.RemoveSelectedRange(localSelectedRange);

                    // Preserve range outside of range to add.
                    if (localRangesIntersect.StartIndex > localSelectedRange.StartIndex)
                    {
                        group.AddSelectedRange(DataRowRange.Create(localSelectedRange.StartIndex, localRangesIntersect.StartIndex - 1));
                    }

                    // Preserve range outside of range to add.
                    if (localRangesIntersect.EndIndex < localSelectedRange.EndIndex)
                    {
                        group.AddSelectedRange(DataRowRange.Create(localRangesIntersect.EndIndex + 1, localSelectedRange.EndIndex));
                    }
                }
            }
        }

        /// <summary>
        /// Clears the selection of all groups.
        /// </summary>
        public void ClearSelection()
        {
            ClearSelectionInOtherGroups(null);
        }

        /// <summary>
        /// Clears all the selection in other groups except for the specified group.
        /// </summary>
        /// <param name="except">The SctGroupViewModel that should not be cleared.</param>
        public void ClearSelectionInOtherGroups(SctGroupViewModel except)
        {
            using (this.BeginSelectionChange())
            {
                // Passing null clears every group, since no group equals null.
                AllGroupViewModels.Where(group => group != except).ForEach(group => group.ClearSelection());
            }
        }

        internal void ClearSelectionInGroup(SctGroupViewModel group)
        {
            using (this.BeginSelectionChange())
            {
                group.ClearSelection();
            }
        }
        #endregion

        #region Filter Members

        /// <summary>
        /// Gets a value which indicates whether any filter has been applied to this view model's data source.
        /// </summary>
        public bool IsFiltered => _dataSource.IsFiltered;

        /// <summary>
        /// Gets a value which determines whether filters should perform actions when a
        /// group header row or an active force expanded row is modified, even if those
        /// actions cause teh parent row to be removed.
        /// </summary>
        /// <remarks>
        /// This allows e.g. arrays to continue being shown after filtering even if their 
        /// values don't pass the filter.
        /// </remarks>
        protected internal virtual bool FilterOnGroupRowChanges { get { return false; } }

        /// <summary>
        /// Gets the enumerable of filter descriptions.
        /// </summary>
        /// <value>An enumerable of FilterDescription's.</value>
        public IEnumerable<FilterDescription> FilterDescriptions => _dataSource.FilterDescriptions;

        /// <summary>
        /// Adds the specified filter description.
        /// </summary>
        /// <param name="filterDescription">The filter description specifying the filter column and filter.</param>
        public virtual void AddFilterDescription(FilterDescription filterDescription)
        {
            _dataSource.AddFilterDescription(filterDescription, false);
            AllGroupViewModels.ForEach(group => group.OnFilterDescriptionAdded());
        }

        /// <summary>
        /// Adds the specified filterDescription.
        /// </summary>
        /// <param name="filterDescription">The filter description specifying the filter column and filter.</param>
        /// <param name="clearOtherFilterDescriptions">True to clear out the filter set.</param>
        public virtual void AddFilterDescription(FilterDescription filterDescription, bool clearOtherFilterDescriptions)
        {
            _dataSource.AddFilterDescription(filterDescription, clearOtherFilterDescriptions);
            AllGroupViewModels.ForEach(group => group.OnFilterDescriptionAdded());
        }

        /// <summary>
        /// Adds the specified filter terms which include column path and the filter.
        /// </summary>
        /// <param name="filterTerms">A json string with the filter term.</param>
        public virtual bool AddFilterDescription(string filterTerms)
        {
            return false;
        }

        /// <summary>
        /// Implements the filter command to actually filter the rows. This should be called when the user is done with filtering terms.
        /// </summary>
        public virtual void Filter()
        {
            var filterChronograph = Metrics.CheckNullStartTimer(MetricsExtensions.ViewModelFilter);
            // Collect the ids before ClearSelection. SelectedRowRanges is an iterator that
            // re-reads the groups on every enumeration, so after clearing it would be empty.
            // GetRowIds materializes the ids into a set first.
            var selectedIds = GetRowIds(SelectedRowRanges.Indices());

            ClearSelection();
            _dataSource.Filter();

            // In a tree, filtering drops one frozen column once, however often it is called. The
            // guard keeps the count from going below zero.
            if (IsTree && FrozenColumnCount > 0 && !_frozenColumnRemovedByFilter)
            {
                FrozenColumnCount--;
                _frozenColumnRemovedByFilter = true;
            }

            AllGroupViewModels.ForEach(group => group.Filter());
            this.SelectRangesOnly(GetRowRangesFromIds(selectedIds));

            filterChronograph.CheckNullStop();
            this.Metrics.CheckNullStartRenderViewTimer(MetricsExtensions.ViewFilter);
        }

        /// <summary>
        /// Clears all filters without adding new filters.
        /// </summary>
        public virtual void ClearFilters()
        {
            var clearFilterChronograph = Metrics.CheckNullStartTimer(MetricsExtensions.ViewModelClearFilter);
            var selectedIds = GetRowIds(SelectedRowRanges.Indices());

            _dataSource.ClearFilters();

            AllGroupViewModels.ForEach(group => group.ClearFilter());

            // This restores the frozen column that filtering dropped, or one when none is left, so
            // repeated calls do not keep raising the count.
            if (IsTree && (FrozenColumnCount == 0 || _frozenColumnRemovedByFilter))
            {
                FrozenColumnCount++;
            }
            _frozenColumnRemovedByFilter = false;

            this.SelectRangesOnly(GetRowRangesFromIds(selectedIds));

            clearFilterChronograph.CheckNullStop();
            this.Metrics.CheckNullStartRenderViewTimer(MetricsExtensions.ViewClearFilter);
        }
        #endregion

        #region Sort Members

        /// <summary>
        /// Gets the enumerable of sort descriptions.
        /// </summary>
        /// <value>An enumerable of SortDescription's.</value>
        public IEnumerable<SortDescription> SortDescriptions => _dataSource.SortDescriptions;

        /// <summary>
        /// Adds the specified sort description.
        /// </summary>
        /// <param name="sortDescription">The sort description specifying the sort column and order.</param>
        public bool AddSortDescription(SortDescription sortDescription)
        {
            return _dataSource.AddSortDescription(sortDescription);
        }

        /// <summary>
        /// Sets the primary sort description.
        /// </summary>
        /// <param name="sortDescription">The sort description specifying the sort column and order.</param>
        /// <param name="clearSecondarySortDescriptions">True if any tie-breakers should be cleared out.</param>
        /// <returns>True if this caused the sort to occur.</returns>
        /// <remarks>
        /// non-primary sort descriptions are sort tie-breakers in the event that the first column compared to be sorted is a tie.
        /// </remarks>
        public bool SetPrimarySortDescription(SortDescription sortDescription, bool clearSecondarySortDescriptions)
        {
            return _dataSource.SetPrimarySortDescription(sortDescription, clearSecondarySortDescriptions);
        }

        /// <summary>
        /// Clears the sort descriptions and effectively reverts to the original sort order.
        /// </summary>
        public void ClearSortDescriptions()
        {
            _dataSource.ClearSortDescriptions();
        }

        /// <summary>
        /// Implements the sort command.
        /// </summary>
        /// <remarks>This occurs asynchronously.</remarks>
        public virtual void Sort()
        {
            var selectedIds = GetRowIds(SelectedRowRanges.Indices());
            _dataSource.Sort();
            this.SelectRangesOnly(GetRowRangesFromIds(selectedIds));
        }
        #endregion

        #region Tree Members

        /// <summary>
        /// Gets a flag that indicates if this SctViewModel behaves as a tree
        /// </summary>
        public bool IsTree => TreeHelper != null || IsSortedByPath;

        private bool IsSortedByPath => _dataSource.SortDescriptions.FirstOrDefault()?.ColumnDescriptor is PathColumnDescriptor;

        /// <summary>
        /// Collapses or expands row by index
        /// </summary>
        /// <param name="row">Row to collapse or expand</param>
        /// <param name="expand">True if the rows should be expanded, false otherwise</param>
        public virtual void ExpandCollapseRowContainer(SctRowViewModel row, bool expand)
        {
            // Act only when the requested state differs from the current one: expand a row whose
            // children are collapsed, or collapse one whose children are not.
            if (IsTree && row.AreChildrenCollapsed == expand)
            {
                // A row that is itself not expanded has no rows in any group to add or remove.
                // Only its tree state changes.
                if (row.IsExpanded())
                {
                    ExpandCollapseVisibleRow(row, expand);
                }
                else
                {
                    ExpandCollapseHiddenRow(row, expand);
                }
            }
        }
        private void ExpandCollapseVisibleRow(SctRowViewModel row, bool expand)
        {
            RowSynchronizationInProgress = true;

            var globalRowIndex = GetGlobalRowIndex(row);
            SctGroupViewModel group = GetVisibleGroupForRow(globalRowIndex);

            var localRowIndex = GetLocalRowIndex(row);
            var localTreebleRowIndex = group.LocalToLocalTreebleIndex(localRowIndex);

            if (expand)
            {
                // Update TreeHelper before counting. Counting only takes descendants that report
                // IsExpanded(), so the newly shown children are counted only after the tree marks
                // them expanded.
                TreeHelper.OnRowContainerExpanded(row, true);

                //Get indices
                int childCount = row.GetDescendantsDepthFirst(r => r.IsExpanded()).Count();
                // The children occupy the slots right after the parent's treeble index. For
                // example, a parent at treeble index 4 with 3 newly visible descendants inserts 5,
                // 6 and 7.
                int[] indicesToInsert = DataRowRange.CreateWithLength(localTreebleRowIndex + 1, childCount).Indices.ToArray();

                //Insert items into VM for proper view expansion
                group.OnRowsAdded(indicesToInsert, false);
            }
            else
            {
                // Count before TreeHelper collapses the row. Afterwards its descendants no longer
                // report IsExpanded() and the count would be zero.
                int childCount = row.GetDescendantsDepthFirst(r => r.IsExpanded()).Count();
                // The indices run in reverse so that removing a higher index never shifts a lower
                // one still to be removed. For example, with local index 4 and 3 visible
                // descendants this gives 7, 6, 5. The selection indices are built from the local
                // index, while the removal indices below use the treeble index.
                int[] indicesToInsert = DataRowRange.CreateWithLength(localRowIndex + 1, childCount).Indices.Reverse().ToArray();

                //Get indices to remove
                int[] indicesToRemove = DataRowRange.CreateWithLength(localTreebleRowIndex + 1, childCount).Indices.Reverse().ToArray();

                TreeHelper.OnRowContainerCollapsed(row, true);

                //Remove items from VM for proper view collapsing
                group.OnRowsRemoved(indicesToRemove);

                //Remove indices from selection
                group.RemoveRowsFromSelection(indicesToInsert);
            }

            OnPropertyChanged(nameof(ExpandedRowCount));
            // Clear the flag before UpdateVisibleRows and the selection refresh, so those run as
            // normal changes rather than during synchronization.
            RowSynchronizationInProgress = false;

            // Recompute visible and active rows for the last scroll position, because the
            // expansion changed which rows fall inside it. Nothing runs if UpdateVisibleRows has
            // never been called.
            if (this._lastScrollBarRange != null)
            {
                UpdateVisibleRows(this._lastScrollBarRange);
            }

            // We changed the view, so cause the actual rows to change for all group view models.
            foreach (SctGroupViewModel g in this.AllGroupViewModels)
            {
                g.RefreshSelectedRowRangesCollection();
            }
        }

        private void ExpandCollapseHiddenRow(SctRowViewModel row, bool expand)
        {
            if (expand)
            {
                TreeHelper.OnRowContainerExpanded(row, false);
            }
            else
            {
                TreeHelper.OnRowContainerCollapsed(row, false);
            }
        }

        /// <summary>
        /// Expands or collapses all rows
        /// </summary>
        /// <param name="expand">True if the rows should be expanded, false otherwise</param>
        public void ExpandCollapseAll(bool expand)
        {
            if (IsTree)
            {
                if (expand)
                    ExpandAll();
                else
                    CollapseAll();
            }
        }

        private void ExpandAll()
        {
            // Take a copy, because expanding a row changes CollapsedRowContainers while the loop
            // runs.
            foreach (var row in TreeHelper.CollapsedRowContainers.ToList())
            {
                ExpandCollapseRowContainer(row, true);
            }
        }

        private void CollapseAll()
        {
            // Breadth-first order visits each parent before its children. Rows already collapsed
            // are skipped by the state check in ExpandCollapseRowContainer.
            foreach (var row in TreeHelper.Roots.SelectMany(root => root.GetSelfAndDescendantsBreadthFirst()))
            {
                if (row.HasChildren())
                {
                    ExpandCollapseRowContainer(row, false);
                }
            }
        }

        /// <summary>
        /// Determines whether the row at the specified index is expanded
        /// </summary>
        /// <param name="index">The index of the row to retrieve.</param>
        /// <returns>True if the row is expanded otherwise retrun false</returns>
        public bool IsRowExpanded(int index)
        {
            var row = GetRowViewModel(index);
            if(row == null)
            {
                // A row without a view model counts as expanded.
                return true;
            }

            return row.IsExpanded();
        }

        /// <summary>
        /// Removes collapsed rows.
        /// </summary>
        /// <param name="rows">The rows from which the collapsed rows should be removed.</param>
        /// <param name="indices">The indices from which the collapsed row should be removed.</param>
        protected void RemoveCollapsedRows(IList<SctRowViewModel> rows, IList<int> indices)
        {
            // Go backwards so that RemoveAt never shifts an entry that has not been checked yet.
            // rows and indices are parallel lists and must have the same length.
            for (var i = rows.Count - 1; i >= 0; i--)
            {
                if (!rows[i].IsExpanded())
                {
                    indices.RemoveAt(i);
                    rows.RemoveAt(i);
                }
            }
        }

        #endregion

        #region Cut/Copy/Paste Members

        /// <summary>
        /// The handlers are static, so the target view model comes from the command parameter, not
        /// from the instance that owns the command. A parameter that is not a SctViewModel disables
        /// the command.
        /// </summary>
        private static bool CanExecuteCopy(ICommandParameter parameter)
        {
            return (parameter.Parameter as SctViewModel)?.CanCopy() == true;
        }

        /// <summary>
        /// Determines whether the copy operation can be performed based on rowRanges and columns.
        /// </summary>
        /// <returns>True if a copy can be performed; otherwise false.</returns>
        public virtual bool CanCopy()
        {
            // copy allowed by default
            return true;
        }

        private static void OnExecuteCopy(ICommandParameter parameter)
        {
            ((SctViewModel)parameter.Parameter).OnCopy();
        }

        /// <summary>
        /// Copies the values from one or more rowRanges and columns.
        /// </summary>
        public virtual void OnCopy()
        {
            HandleCopy(LastClickedColumn, LastClickedRowIndex);
        }

        private static bool CanExecuteCut(ICommandParameter parameter)
        {
            return (parameter.Parameter as SctViewModel)?.CanCut() == true;
        }

        /// <summary>
        /// Determines whether the cut operation can be performed based on rowRanges and columns.
        /// </summary>
        /// <returns>True if a cut can be performed; otherwise false.</returns>
        public virtual bool CanCut()
        {
            // cut not allowed by default
            return false;
        }

        private static void OnExecuteCut(ICommandParameter parameter)
        {
            ((SctViewModel)parameter.Parameter).OnCut();
        }

        /// <summary>
        /// Copies the values from one or more rowRanges and columns and then deletes the values.
        /// </summary>
        public virtual void OnCut()
        {
            HandleCut(LastClickedColumn, LastClickedRowIndex);
        }

        private static bool CanExecutePaste(ICommandParameter parameter)
        {
            return (parameter.Parameter as SctViewModel)?.CanPaste() == true;
        }

        /// <summary>
        /// Determines whether the paste operation can be performed.
        /// </summary>
        /// <returns>True if a paste can be performed; otherwise false.</returns>
        public virtual bool CanPaste()
        {
            // paste not allowed by default
            return false;
        }

        private static void OnExecutePaste(ICommandParameter parameter)
        {
            ((SctViewModel)parameter.Parameter).OnPaste();
        }

        /// <summary>
        /// Pastes one value into one or more rowRanges and columns.
        /// </summary>
        public virtual void OnPaste()
        {
            HandlePaste(LastClickedColumn, LastClickedRowIndex);
        }

        /// <summary>
        /// Copies the specified row column to the clipboard.
        /// </summary>
        /// <param name="column">The column to copy from.</param>
        /// <param name="rowIndex">The rowindex to copy from.</param>
        public virtual bool HandleCopy(IDataColumn column, int rowIndex)
        {
            // The column and row arguments are not used: the whole selection is copied, and the
            // result is always false.
            CopyColumnValuesToClipboard();
            return false;
        }

        /// <summary>
        /// Copies the specified row column to the clipboard.
        /// </summary>
        /// <param name="column">The column to copy from.</param>
        /// <param name="rowIndex">The rowindex to copy from.</param>
        public void CopyColumnValueToClipboard(IDataColumn column, int rowIndex)
        {
            var value = GetValue(column, rowIndex);
            // A null value leaves the clipboard unchanged.
            if (value != null)
            {
                PlatformClipboard.SetText(value.ToString());
            }
        }

        /// <summary>
        /// Copies the selected row column values to the clipboard.
        /// </summary>
        public void CopyColumnValuesToClipboard()
        {
            PlatformClipboard.SetText(SelectedRowColumnValuesToTabDelimitedString());
        }

        /// <summary>
        /// Returns a string containing the selected rows and their column values formatted for tab delimited display.
        /// </summary>
        public string SelectedRowColumnValuesToTabDelimitedString()
        {
            // Sorting keeps rows in ascending index order, whatever order the groups report their
            // ranges in.
            var selectedRowIndices = this.SelectedRowRanges.Indices().OrderBy(index => index);
            return ColumnValuesToDelimitedString(selectedRowIndices, "\t", null, null);
        }

        /// <summary>
        /// Returns a string containing the rows and their column values formatted for display based on
        /// their values being formatted with the supplied format function.
        /// </summary>
        /// <param name="delimiter">The string to delimit formatted column values by.</param>
        /// <param name="format">
        ///     A function that for any given column and value, returns a string representing the
        ///     formatted value. If any value's format is null, the whole column will be
        ///     excluded from the result OR if the value is a data column (as in, the column
        ///     itself is passed as the value) the result is null, that column will be excluded.
        ///     This allows some columns to hide themselves from being copied. The default
        ///     behavior (if null) is to just use the natural format of all columns except for
        ///     data columns themselves (and their children), which produce null by default.
        /// </param>
        public string ColumnValuesToDelimitedString(IEnumerable<int> rowIndices, string delimiter, Func<IDataColumn, object, string> format)
        {
            return ColumnValuesToDelimitedString(rowIndices, delimiter, format, null);
        }

        /// <summary>
        /// Returns a string containing the rows and their column values formatted for display based on
        /// their values being formatted with the supplied format function.
        /// </summary>
        /// <param name="delimiter">The string to delimit formatted column values by.</param>
        /// <param name="format">
        ///     A function that for any given column and value, returns a string representing the
        ///     formatted value. If any value's format is null, the whole column will be
        ///     excluded from the result OR if the value is a data column (as in, the column
        ///     itself is passed as the value) the result is null, that column will be excluded.
        ///     This allows some columns to hide themselves from being copied. The default
        ///     behavior (if null) is to just use the natural format of all columns except for
        ///     data columns themselves (and their children), which produce null by default.
        /// </param>
        /// <param name="columnSelector">Function that returns the visible columns for a given group.</param>
        public string ColumnValuesToDelimitedString(IEnumerable<int> rowIndices, string delimiter, Func<IDataColumn, object, string> format, Func<SctGroupViewModel, IEnumerable<IDataColumn>> columnSelector)
        {
            // The header pass calls format with the column as its own value, so by default every
            // header returns null and no header line is written. A null cell value produces no
            // text in that line.
            format = format ?? ((c, v) => v is IDataColumn || v == null ? null : v.ToString());
            columnSelector = columnSelector ?? (g => g.VisibleColumns.GetColumns());

            // Columns come from all groups in group order. Distinct keeps one entry for a column
            // shown in several groups.
            var columns = AllGroups.SelectMany(columnSelector).Distinct().ToList();
            var result = new StringBuilder();

            foreach (var column in columns)
            {
                var header = format(column, column);
                if (header != null)
                {
                    if (result.Length > 0)
                    {
                        result.Append(delimiter);
                    }
                    result.Append(header);
                }
            }

            foreach (var rowIndex in rowIndices)
            {
                // A line break is added only after existing text, so the first row is not preceded
                // by a blank line when there is no header. AppendLine uses Environment.NewLine.
                // For example, two rows over columns A and B give "1\t2" + NewLine + "3\t4".
                if (result.Length > 0)
                {
                    result.AppendLine();
                }

                bool first = true;
                foreach (var column in columns)
                {
                    // This reads the data source directly and skips the null-column and bounds
                    // checks in GetValue.
                    var value = _dataSource.GetValue(column, rowIndex);
                    var text = format(column, value);
                    if (text != null)
                    {
                        if (!first)
                        {
                            result.Append(delimiter);
                        }

                        result.Append(text);
                        first = false;
                    }
                }
            }

            return result.ToString();
        }

        /// <summary>
        /// Cuts the specified row column to the clipboard.
        /// </summary>
        /// <param name="column">The column to copy from.</param>
        /// <param name="rowIndex">The rowindex to copy from.</param>
        public virtual bool HandleCut(IDataColumn column, int rowIndex)
        {
            // By default cut only copies. Nothing is removed.
            return HandleCopy(column, rowIndex);
        }

        /// <summary>
        /// Pastes the text from the clipboard into the specified column.
        /// </summary>
        /// <param name="column">The column to copy from.</param>
        /// <param name="rowIndex">The rowindex to copy from.</param>
        public virtual bool HandlePaste(IDataColumn column, int rowIndex)
        {
            return false;
        }

        #endregion

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Occurs when property changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Called to raise the <see cref="SctViewModel.PropertyChanged" /> event.
        /// </summary>
        /// <param name="propertyName">The name of the property that is changing.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        /// <summary>
        /// Determines whether the model should optimize message count notifications.
        /// Use when notifying about messages results in increased processing times.
        /// </summary>
        public virtual bool OptimizeMessageCountNotifications => false;

        /// <summary>
        /// Expansion and collapse notifications are sometimes expensive, so they are
        /// postponed until the end of the batch update operation.
        /// </summary>
        public IDisposable PerformExpansionBatchUpdate()
        {
            // While this is set, IsExpanded events from groups no longer raise ExpandedRowCount.
            // Disposing the result clears the flag and raises it once.
            _isInBatchExpansionOperation = true;
            return new DisposeAction(() =>
            {
                _isInBatchExpansionOperation = false;
                OnPropertyChanged(nameof(ExpandedRowCount));
            });
        }

        /// <summary>
        /// Receives weak events from the data model and forwards
        /// the relevant notifications.
        /// </summary>
        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            if (managerType == typeof(PropertyChangedEventManager) && sender is SctGroupViewModel &&
                !_isInBatchExpansionOperation && ((PropertyChangedEventArgs)e).PropertyName == "IsExpanded")
            {
                OnPropertyChanged(nameof(ExpandedRowCount));
            }

            // Every event is reported as handled to the weak event manager, including those
            // ignored here.
            return true;
        }

        /// <summary>
        /// to be implemented by subclasses and called when the rows visible in the view change, e.g. from scrolling.
        /// </summary>
        public virtual void OnActiveRowsChanged() { }

        /// <summary>
        /// Gets a value indicating whether a cell popup is open for any cell in this SCT.
        /// </summary>
        public bool CellPopupIsOpen
        {
            get;
            internal set;
        }

        /// <summary>
        /// Notifies groups that at least one row among its rows has changed.
        /// </summary>
        /// <param name="affectedRows">The indexes of affected rows.</param>
        protected void NotifyGroupRowColumnValueChanged(IEnumerable<int> affectedRows)
        {
            // Must notify all the other groups that a row has changed.  
            // This occurs in scenarios where groups overlap, as in debugger view arrays.
            VisibleGroups.ForEach(g =>
            {
                // Groups may share rows, so every group whose range contains any affected row is
                // notified, not just the first.
                if (affectedRows.Any(i => g.GroupDescription.RowRange.Contains(i)))
                {
                    g.Rows.NotifyRowColumnValueChanged(null, null);
                }
            });
        }

        // Note any occurance of these should be replaced with calls to VisibleGroups.
        #region Obsolete Handlers

        /// <summary>
        /// Adds a new SctGroupViewModel to the view model.
        /// </summary>
        /// <param name="group">The group.</param>
        [Obsolete("You don't need to call this anymore. Updating VisibleGroups is sufficient. (12/9/2016)", true)]
        protected void AddGroupViewModel(SctGroupViewModel group) { }

        /// <summary>
        /// Inserts a new SctGroupViewModel to the view model into the specified index.
        /// </summary>
        /// <param name="index">The one-based index at which to insert the view model.</param>
        /// <param name="group">The prd name view model.</param>
        [Obsolete("You don't need to call this anymore. Updating VisibleGroups is sufficient. (12/9/2016)", true)]
        protected void InsertGroupViewModel(int index, SctGroupViewModel group) { }

        /// <summary>
        /// Removes the SctGroupViewModel from the view model at the specified index.
        /// </summary>
        /// <param name="index">The one-based index of the view model to remove.</param>
        [Obsolete("You don't need to call this anymore. Updating VisibleGroups is sufficient. (12/9/2016)", true)]
        protected void RemoveGroupViewModel(int index) { }

        /// <summary>
        /// Removes all the view models from the view models.
        /// </summary>
        [Obsolete("You don't need to call this anymore. Updating VisibleGroups is sufficient. (12/9/2016)", true)]
        protected void RemoveAllGroupViewModels() { }
        #endregion Obsolete Handlers

        #region Selection Helpers
        protected ISet<object> GetRowIds(IEnumerable<int> indices)
        {
            if (_dataSource.RowsHaveIds)
            {
                return EnumerableHelper.ToHashSet(indices.Select(index => _dataSource.RowId(index)));
            }
            // Without row ids nothing can be tracked across a reorder, so callers get an empty set
            // and GetRowRangesFromIds yields no ranges for it.
            return new HashSet<object>();
        }

        protected IEnumerable<DataRowRange> GetRowRangesFromIds(ISet<object> ids)
        {
            if (_dataSource.RowsHaveIds)
            {
                int idCount = 0;
                DataRowRange current = null;

                // Rows are looked up by id over the full TotalRowCount, not by position, so a
                // selection survives a sort, filter or regroup that moves its rows. Consecutive
                // matches merge into one range. For example, if ids match rows 2, 3, 4 and 7, this
                // yields [2..4] and then [7..7].
                for (var i = 0; i < TotalRowCount; ++i)
                {
                    // An empty id set stops the loop on its first pass. Ids whose rows are gone
                    // are never counted, so the scan then runs to TotalRowCount.
                    if (ids.Count <= idCount) break;   // Early termination for large sets / small selections.

                    if (ids.Contains(_dataSource.RowId(i)))
                    {
                        idCount++;
                        if (current == null)
                        {
                            current = DataRowRange.CreateSingleRange(i);
                        }
                        else if (current.EndIndex + 1 == i)
                        {
                            current = DataRowRange.Create(current.StartIndex, i);
                        }
                        else
                        {
                            yield return current;
                            current = DataRowRange.CreateSingleRange(i);
                        }
                    }
                }

                if (current != null)
                {
                    yield return current;
                }
            }
        }

        protected SctGroupViewModel GetVisibleGroupForRow(int index)
        {
            if (HasGroups)
            {
                // With grouping, a row that is not active has no visible group. Without grouping,
                // every row maps to the first group, which is null when there are none.
                if (!_dataSource.ActiveRowIndices.Contains(index))
                {
                    return null;
                }
                return VisibleGroups.FirstOrDefault(g =>
                    g.GroupDescription.RowRange.Contains(index));
            }

            return VisibleGroups.FirstOrDefault();
        }

        /// <summary>
        /// Unlike GetVisibleGroupForRow, this does not require the row to be active.
        /// </summary>
        protected SctGroupViewModel GetGroupForRow(int index)
        {
            if (HasGroups)
            {
                return AllGroups.FirstOrDefault(g =>
                    g.GroupDescription.RowRange.Contains(index));
            }

            return AllGroups.FirstOrDefault();
        }
        #endregion

        #region Private Members

        /// <summary>
        /// Calculates the expanded rows that are visible to the user or would be visible if the Main Panel Owner were to scroll form top to bottom
        /// and places the indices into the activeRowIndices param collection.
        /// </summary>
        /// <param name="activeRowIndices">The collection that receives the active row indices.</param>
        private void CalculateActiveRowIndices(HashSet<int> activeRowIndices)
        {
            // This set belongs to the data source and is refilled in place. With no visible rows
            // it is left empty.
            activeRowIndices.Clear();
            if (!this.GetVisibleRowIndices().Any())
            {
                return;
            }

            // This assumes GetVisibleRowIndices yields ascending indices. The first index is the
            // minimum, and the last one seen by the loop becomes the maximum.
            var minIndex = this.GetVisibleRowIndices().First();
            var maxIndex = minIndex;

            // Add all the visible indices
            foreach (var visibleRowIndex in this.GetVisibleRowIndices())
            {
                activeRowIndices.Add(visibleRowIndex);
                maxIndex = visibleRowIndex;
            }

            //Add all the forceexpanded rows except for the ones that are on screen

            // Use Visible rows data to calculate what is a force expanded row
            int countToFind = activeRowIndices.Count;
            int activeRowsCount = 0;

            // Look forwards In the max direction
            var visibleGroup = VisibleGroups.FirstOrDefault(g => g.GroupDescription.RowRange.Contains(maxIndex));
            // The forward scan starts at the last visible row itself, so that row uses up one slot
            // of the quota. It then takes expanded rows across later groups until it has taken as
            // many rows as are visible. For example, with rows 40..59 visible, it collects 59 plus
            // up to 19 expanded rows after it.
            if(visibleGroup != null)
            {
                int currentGroupIterator = VisibleGroups.IndexOf(visibleGroup);
                // GroupOffset is the group's first global row, so this converts the global index
                // into the group's local one. The add further down converts back.
                int currentItemIterator = maxIndex - visibleGroup.GroupOffset;
                
                // Keep adding until the expanded count has been met, adding one active row indice per expanded row
                while (activeRowsCount < countToFind)
                {
                    // Check to see if any more indices are in the visible range of the visibleGroup
                    if (visibleGroup.IsVisible() && currentItemIterator < visibleGroup.GetTotalRowCount())
                    {
                        // Entire Group row is expanded or row is force expanded, either way active
                        if (visibleGroup.IsRowExpanded(currentItemIterator))
                        {
                            activeRowIndices.Add(currentItemIterator + visibleGroup.GroupOffset);
                            ++activeRowsCount;
                        }
                        ++currentItemIterator;
                    }

                    // Passed the end or hit the end of the current group range, grab another group and try again
                    else
                    {
                        // There are no more groups visible
                        if(currentGroupIterator == VisibleGroups.Count - 1)
                        {
                            break;
                        }
                        ++currentGroupIterator;
                        visibleGroup = VisibleGroups[currentGroupIterator];
                        currentItemIterator = 0;
                    }
                }
            }

            // Look backwards In the min direction
            activeRowsCount = 0;
            // Same quota in the other direction, starting at the first visible row and stepping
            // toward index 0, then into the last row of each earlier group.
            visibleGroup = VisibleGroups.FirstOrDefault(g => g.GroupDescription.RowRange.Contains(minIndex));
            if (visibleGroup != null)
            {
                int currentGroupIterator = VisibleGroups.IndexOf(visibleGroup);
                int currentItemIterator = minIndex - visibleGroup.GroupOffset;

                // Keep adding until the expanded count has been met, adding one active row indice per expanded row
                while (activeRowsCount < countToFind)
                {
                    // Check to see if any more indices are in the visible range of the visibleGroup
                    if (visibleGroup.IsVisible() && currentItemIterator > -1)
                    {
                        // Entire Group row is expanded or row is force expanded, either way active
                        if (visibleGroup.IsRowExpanded(currentItemIterator))
                        {
                            activeRowIndices.Add(currentItemIterator + visibleGroup.GroupOffset);
                            ++activeRowsCount;
                        }
                        --currentItemIterator;
                    }

                    // passed the end or hit the end of the current group range, grab another group and try again
                    else
                    {
                        // There are no more groups visible
                        if (currentGroupIterator == 0)
                        {
                            break;
                        }

                        --currentGroupIterator;
                        visibleGroup = VisibleGroups[currentGroupIterator];
                        // Continue from the last local row of the previous group. A group that is
                        // not IsVisible() falls straight through to the next group.
                        currentItemIterator = visibleGroup.GetTotalRowCount() - 1;
                    }
                }
            }
        }

        #endregion
    }
}
