/*
 * Provides the abstract view model for a table that sits over a data source and splits its rows
 * into group view models, each with its own local row numbering and selection. Global row indices
 * come from laying the groups end to end in VisibleGroups order, adding the total row counts of
 * all earlier groups, and most selection, expansion and focus methods convert between global and
 * group-local indices. Grouping, filtering and sorting follow one pattern: read the ids of the
 * selected rows, let the data source rebuild or reorder, then reselect the rows that carry those
 * ids. In tree mode, expanding or collapsing a container first updates the tree helper, then
 * inserts or removes the exposed rows in the owning group. Value edits, clipboard commands and
 * property-change notifications pass through virtual members that subclasses can override.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Core;
using NationalInstruments.SCT.Resources;
using GroupDescription = NationalInstruments.Controls.Tables.Model.GroupDescription;
using SortDescription = NationalInstruments.Controls.Tables.Model.SortDescription;

namespace NationalInstruments.Controls.Tables.ViewModel {
    /// <summary>
    /// Holds no rows itself: subclasses supply row view models, global index lookup, the row total
    /// and group creation, while this class keeps the groups, converts indices and drives
    /// selection, filtering, sorting and tree expansion.
    /// </summary>
    public abstract class TableViewModel : INotifyPropertyChanged, IWeakEventListener {
        readonly IDataSource _dataSource;
        /// <summary>
        /// Backing field for FrozenColumnCount; in tree mode Filter and ClearFilters move it by
        /// one, guarded by _frozenColumnRemovedByFilter.
        /// </summary>
        int _frozenColumnCount;
        /// <summary>
        /// True while a filter call has taken one frozen column away; ClearFilters reads it to give
        /// that column back and then resets it.
        /// </summary>
        bool _frozenColumnRemovedByFilter;
        /// <summary>
        /// Column of the most recent single-column SetValue call; FocusFirstSelectedRow uses it to
        /// pick the column to focus in the first selected row.
        /// </summary>
        IDataColumn _lastSetColumn;
        /// <summary>
        /// Scroll range last passed to UpdateVisibleRows, kept so that expanding or collapsing a
        /// tree row can recompute visible and active rows; null until the first call.
        /// </summary>
        DataRowRange _lastScrollBarRange;

        #region Ctor

        protected TableViewModel(IDataSource dataSource) {
            _dataSource = dataSource;
            // Any add, remove or reset in the group collection can change the number of groups, so
            // GroupCount is announced again on every collection change.
            VisibleGroups = new BatchedNotifyingCollection<TableGroupViewModel>();
            VisibleGroups.CollectionChanged += (sender, e) => OnPropertyChanged(nameof(GroupCount));
        }

        #endregion

        #region Infrastructure

        internal TreeHelper TreeHelper { get; set; }

        internal IEnumerable<int> VisibleRowIndices => this.GetVisibleRowIndices();

        /// <summary>
        /// Recomputed on every read by summing each visible group's expanded row count; it is
        /// announced after tree expand or collapse, after grouping, at the end of a batch expansion
        /// and on group IsExpanded changes.
        /// </summary>
        public int ExpandedRowCount => VisibleGroups.Sum(group => group.GetExpandedRowCount());

        public IEnumerable<ColumnDescriptor> AllColumns => _dataSource.AllColumns;

        public int FrozenColumnCount {
            get { return _frozenColumnCount; }
            set {
                // Raises PropertyChanged only for a real change, so the one-step changes made by
                // Filter and ClearFilters always notify, while assigning the same value does not.
                if (_frozenColumnCount != value) {
                    _frozenColumnCount = value;
                    OnPropertyChanged(nameof(FrozenColumnCount));
                }
            }
        }

        public int MessageCount => AllGroups.Sum(group => group.MessageCount);

        public virtual IEnumerable<ICommand> Commands => Enumerable.Empty<ICommand>();

        public Metrics Metrics => _dataSource.Metrics;

        public IEnumerable<object> AvailableValues(IDataColumn column, int index) {
            return _dataSource.AvailableValues(column, index);
        }

        /// <summary>
        /// Gets the value for the given column and index.
        /// </summary>
        /// <param name="column">The column to get the value for.</param>
        /// <param name="index">The data index to get the value at.</param>
        /// <returns>The value of the cell.  This must be a valid value according to <see cref="IDataColumn.IsValidValue"/>.
        /// If there are multiple value types for this column (i.e. <see cref="IDataColumn.EnumerableElementType"/> is defined),
        /// then the value must also match <see cref="IDataColumn.ElementType"/>.</returns>
        public virtual object GetValue(IDataColumn column, int index) {
            // Out-of-range requests give null instead of reaching the data source; for example,
            // with AllRowRange.Length 10, index 10 or -1 returns null, while 0 through 9 are
            // passed on.
            if (column == null || index < 0 || index >= _dataSource.AllRowRange.Length) {
                return null;
            }
            return _dataSource.GetValue(column, index);
        }

        /// <summary>
        /// Sets the selected rows in the table to the specified cell value.
        /// </summary>
        /// <remarks>
        /// The value must be valid according to <see cref="IDataColumn.IsValidValue"/> or this method
        /// will throw an <see cref="ArgumentException"/>.  If the cell is not editable according to
        /// <see cref="IDataColumn.IsEditable"/>, this method will throw an <see cref="InvalidOperationException"/>.
        /// </remarks>
        /// <param name="column">The column to set.</param>
        /// <param name="value">The new value of the cell.  This value must be valid.</param>
        public virtual void SetValue(IDataColumn column, object value) {
            // Passes the current selection as global row ranges, so the edit reaches every
            // selected row in every group.
            SetValue(column, value, SelectedRowRanges);
        }

        /// <summary>
        /// Sets the selected rows in the table to the specified cell value.
        /// </summary>
        /// <remarks>
        /// The value must be valid according to <see cref="IDataColumn.IsValidValue"/> or this method
        /// will throw an <see cref="ArgumentException"/>.  If the cell is not editable according to
        /// <see cref="IDataColumn.IsEditable"/>, this method will throw an <see cref="InvalidOperationException"/>.
        /// </remarks>
        /// <param name="column">The column to set.</param>
        /// <param name="value">The new value of the cell.  This value must be valid.</param>
        /// <param name="rowRanges">The range of row indices to set the cell value for.</param>
        public virtual void SetValue(IDataColumn column, object value, IEnumerable<DataRowRange> rowRanges) {
            // Recorded before the write, so it is updated even when the data source call throws.
            _lastSetColumn = column;
            // The data source applies the value and reports the global indices it changed; ToArray
            // materializes them because they are walked twice, once per row and once per group.
            var affectedRows = _dataSource.SetValue(rowRanges, column, value).ToArray();
            // The timer starts after the write, so it measures only the view-model notification
            // work.
            var set = Metrics.CheckNullGetLastTimer(MetricsExtensions.ViewModelSetValue).CheckNullStart();

            affectedRows.ForEach(
                index => {
                    var row = GetRowViewModel(index);
                    // Only rows that have a view model and report the column as set are told to
                    // refresh; the others are skipped.
                    if (row != null && row.IsSet(column)) {
                        row.NotifyColumnValueChanged(column);
                    }
                });

            // Group-level rows are then refreshed for every group whose row range holds an
            // affected index.
            NotifyGroupRowColumnValueChanged(affectedRows);

            set.CheckNullStop();
        }

        /// <summary>
        /// Sets the selected rows in the table to all of the specified cell values.
        /// </summary>
        /// <remarks>
        /// Each value must be valid according to <see cref="IDataColumn.IsValidValue"/> or this method
        /// will throw an <see cref="ArgumentException"/>.  If any cell is not editable according to
        /// <see cref="IDataColumn.IsEditable"/>, this method will throw an <see cref="InvalidOperationException"/>.
        /// </remarks>
        /// <param name="columnValueSet">The set of new values to set for all selected rows.  The keys are columns, and the
        /// values are the new values.</param>
        public virtual void SetValue(IReadOnlyDictionary<IDataColumn, object> columnValueSet) {
            // Same flow as the single-column overload, but all columns are written in one data
            // source call and _lastSetColumn is left unchanged.
            var affectedRows = _dataSource.SetValue( SelectedRowRanges, columnValueSet ).ToArray();
            var set = Metrics.CheckNullGetLastTimer(MetricsExtensions.ViewModelSetValue).CheckNullStart();
            affectedRows
                .ForEach(
                    index => {
                        TableRowViewModel row = GetRowViewModel( index );
                        // Each affected row is notified once per column in the dictionary, again
                        // only for the columns the row reports as set.
                        columnValueSet.ForEach(
                            pair => {
                                if (row != null && row.IsSet(pair.Key)) {
                                    row.NotifyColumnValueChanged( pair.Key );
                                }
                            } );
                    } );

            NotifyGroupRowColumnValueChanged( affectedRows );

            set.CheckNullStop();
        }

        /// <summary>
        /// Gets a count of the rows specified by the ranges that can be changed for this 
        /// column without violating a data source policy.
        /// </summary>
        /// <param name="column">The column the rows within the ranges will be changed.</param>
        /// <param name="rowRanges"></param>
        /// <returns> count of editable rows</returns>
        public int EditableRowCount(IDataColumn column, IEnumerable<DataRowRange> rowRanges) {
            // Ranges that are more than a single index count as editable only for batch-editable
            // columns; a single index always goes to the data source, which counts by its own
            // policy.
            if (!rowRanges.IsSingleIndex() && !column.IsBatchEditable) {
                return 0;
            }
            return _dataSource.EditableRowCount(rowRanges, column);
        }

        /// <summary>
        /// Gets a count of the selected rows that can be changed for this 
        /// column without violating a data source policy.
        /// </summary>
        /// <param name="column">The column the rows within the ranges will be changed.</param>
        /// <returns> count of editable rows</returns>
        public int EditableRowCount(IDataColumn column) {
            // Same rule applied to the current global selection, which is enumerated afresh for
            // the check and again for the data source.
            if (!SelectedRowRanges.IsSingleIndex() && !column.IsBatchEditable) {
                return 0;
            }
            return _dataSource.EditableRowCount( SelectedRowRanges, column );
        }

        /// <summary>
        /// Finds the visible group that holds the row's global index by walking the groups with a
        /// running total of their row counts; for example, groups of 5 and 8 rows and global index
        /// 7: the first covers 0-4, the second 5-12, so the result is 7 - 5 = 2. An index past
        /// every group gives 0.
        /// </summary>
        public int GetLocalRowIndex(TableRowViewModel row) {
            var globalIndex = GetGlobalRowIndex(row);
            var prevGroupRowCount = 0;
            foreach (var group in VisibleGroups) {
                if (prevGroupRowCount <= globalIndex && globalIndex < group.GetTotalRowCount() + prevGroupRowCount) {
                    return globalIndex - prevGroupRowCount;
                }
                prevGroupRowCount += group.GetTotalRowCount();
            }
            return 0;
        }

        /// <summary>
        /// Each group computes its visible indices from the scroll range and returns the local
        /// index the next group starts from, so the groups must be processed in order.
        /// </summary>
        public void UpdateVisibleRows(DataRowRange scrollBarRange) {
            // Stored so that tree expand and collapse can call this method again with the same
            // range.
            _lastScrollBarRange = scrollBarRange;

            var firstLocalRowIndex = 0;
            foreach (var group in AllGroupViewModels) {
                firstLocalRowIndex = group.CalculateVisibleRowIndices(scrollBarRange, firstLocalRowIndex);
            }
            // Active rows are rebuilt only after every group has updated its visible indices,
            // because CalculateActiveRowIndices reads them; subclasses are then told through
            // OnActiveRowsChanged.
            CalculateActiveRowIndices(_dataSource.ActiveRowIndices);
            OnActiveRowsChanged();
        }

        /// <summary>
        /// Set here only around ExpandCollapseVisibleRow's changes to a group's rows; subclasses
        /// can also set it.
        /// </summary>
        public bool RowSynchronizationInProgress { get; protected set; }

        #endregion

        #region Grouping

        /// <summary>
        /// Grouping counts as active whenever the data source has a group sort description; without
        /// one, row-to-group lookups fall back to the first group.
        /// </summary>
        public bool HasGroups => _dataSource.GroupSortDescription != null;

        public int GroupCount => VisibleGroups.Count;

        /// <summary>
        /// Returns a new list copy of VisibleGroups, so callers can loop over it while groups are
        /// added or removed; AllGroupViewModels below does the same.
        /// </summary>
        public IReadOnlyList<TableGroupViewModel> AllGroups => VisibleGroups.ToList();

        public IReadOnlyList<TableGroupViewModel> AllGroupViewModels => VisibleGroups.ToList();

        public BatchedNotifyingCollection<TableGroupViewModel> VisibleGroups { get; }

        public TableGroupViewModel CurrentGroup { get; set; }

        public void GroupBy(SortDescription sortDescription) {
            // Ids are read before the groups are cleared, because the old indices lose their
            // meaning once the data source regroups; without row ids the set is empty and no
            // selection is restored.
            var selectedIds = GetRowIds(SelectedRowRanges.Indices());
            VisibleGroups.Clear();

            // Each returned description is handed to CreateGroupViewModel with index -1, in the
            // order the data source returns them.
            var groupDescriptions = _dataSource.GroupBy(sortDescription);
            UpdateVisibleGroupsAfterGrouping(groupDescriptions);
            UpdateSelectionAfterGrouping(selectedIds);
        }

        void UpdateVisibleGroupsAfterGrouping(IEnumerable<GroupDescription> groupDescriptions) {
            groupDescriptions
                .ForEach(gd => CreateGroupViewModel(gd, -1));
        }

        void UpdateSelectionAfterGrouping(ISet<object> selectedIds) {
            // Reselects the rows whose ids were captured, at their new global positions.
            this.SelectRangesOnly(GetRowRangesFromIds(selectedIds));
            // ExpandedRowCount is announced later on the UI dispatcher at Loaded priority, and
            // only when a WPF Application exists; with no Application the notification is skipped.
            if (Application.Current != null) {
                PlatformDispatcher.UIDispatcher.BeginInvoke(
                    PlatformDispatcherPriority.Loaded,
                    () => true,
                    () => OnPropertyChanged(nameof(ExpandedRowCount)),
                    "UpdateSelectionAfterGrouping");
            }
        }

        /// <summary>
        /// Called during GroupBy once for each group description, with index -1; implementations
        /// build the group view model for that description.
        /// </summary>
        protected abstract TableGroupViewModel CreateGroupViewModel(GroupDescription groupDescription, int index);

        /// <summary>
        /// Sets a pending (row, column) focus target on the first group that has a selection, after
        /// clearing the targets of all groups so that only one group carries one.
        /// </summary>
        protected void FocusFirstSelectedRow() {
            // Clear any focused cells before choosing a one to focus.
            AllGroupViewModels.ForEach( g => g.CellIndexToFocusWhenBehaviorAttaches = null );

            // firstRow holds the first group, in order, that has selected rows.
            var firstRow = AllGroupViewModels.FirstOrDefault(g => g.SelectedRowCount > 0);
            if (firstRow != null && firstRow.SelectedRowCount > 0) {
                // The row index is local to that group and taken from the start of its first
                // selected range; the column is the position of _lastSetColumn among the group's
                // visible columns.
                var rowIndexToFocus = firstRow.SelectedRowRanges.First().StartIndex;
                var columnIndexToFocus = firstRow.VisibleColumns.Select(c => c.Column).IndexOf(_lastSetColumn);
                firstRow.CellIndexToFocusWhenBehaviorAttaches = new Tuple<int, int>(rowIndexToFocus, columnIndexToFocus);
            }
        }

        #endregion

        #region Selection

        /// <summary>
        /// Turns each group's local selected ranges into global ones by adding the total row count
        /// of all earlier visible groups; for example, with a first group of 10 rows, local [1,2]
        /// in the second group becomes [11,12]. As an iterator, it is recomputed on each
        /// enumeration.
        /// </summary>
        public IEnumerable<DataRowRange> SelectedRowRanges {
            get {
                int offset = 0;
                foreach (var group in VisibleGroups) {
                    foreach (var range in group.SelectedRowRanges) {
                        yield return range.Offset(offset);
                    }
                    offset += group.GetTotalRowCount();
                }
            }
        }

        public int SelectedRowCount => VisibleGroups.Sum(group => group.SelectedRowCount);

        public abstract int TotalRowCount { get; }

        public int LastClickedRowIndex { get; set; }
        public int LastSelectedRowIndex { get; set; }

        public int ShiftSelectStartRowIndex { get; set; }
        public int ShiftSelectEndRowIndex { get; set; }

        public IDataColumn LastClickedColumn { get; set; }
        public bool SuppressScrollToNewSelection { get; set; }

        public bool IsSelectionChanging { get; internal set; }

        public virtual bool UpdateSelectionWhenRowsAreAdded => true;

        /// <summary>
        /// Takes a global row index; callers in this class handle a null result.
        /// </summary>
        public abstract TableRowViewModel GetRowViewModel(int index);

        public abstract int GetGlobalRowIndex(TableRowViewModel row);

        public abstract bool IsRowSelected(TableRowViewModel row);

        /// <summary>
        /// Selection updates run inside a BeginSelectionChange scope, which the using block
        /// disposes even if the update throws.
        /// </summary>
        public void SelectRange(DataRowRange range) {
            using (this.BeginSelectionChange()) {
                DeselectOrReselectRange(range, makeSelection: true);
            }
        }

        public void DeselectRange(DataRowRange range) {
            using (this.BeginSelectionChange()) {
                DeselectOrReselectRange(range, makeSelection: false);
            }
        }

        /// <summary>
        /// The base handling only announces SelectedRowCount again; overrides should call it to
        /// keep that count current.
        /// </summary>
        public virtual void OnSelectionChanged(IEnumerable<DataRowRange> oldSelection, IEnumerable<DataRowRange> newSelection) {
            OnPropertyChanged(nameof(SelectedRowCount));
        }

        /// <summary>
        /// Maps a global range onto each non-empty group: it builds the group's global span from a
        /// running offset, intersects the two and shifts the overlap to local indices. The overlap
        /// is always deselected first, so a selection adds a range that does not overlap what was
        /// already selected there. For example, with a first group of 10 rows, range [8,12] gives
        /// local [8,9] in group one and local [0,2] in group two.
        /// </summary>
        void DeselectOrReselectRange(DataRowRange range, bool makeSelection) {
            var groupOffset = 0;
            foreach (var group in AllGroupViewModels.Where(g => !g.IsEmpty)) {
                // The group's span in global indices; for example, offset 10 and 5 rows give
                // [10,14].
                var groupRange = DataRowRange.Create(groupOffset, groupOffset + group.GetTotalRowCount() - 1);
                var intersectRange = range.Intersection(groupRange);
                if (!intersectRange.IsEmpty) {
                    var localRange = intersectRange.Offset(-groupOffset);
                    if (localRange != null) {
                        DeselectLocalRangeFromGroup(localRange, group);
                        if (makeSelection) {
                            SelectRangeInGroup(group, localRange);
                        }
                    }
                }
                groupOffset += group.GetTotalRowCount();
            }
        }

        /// <summary>
        /// Merges ascending indices into ranges of consecutive values; for example, 1,2,3,7,8
        /// yields [1,3] and [7,8]. An index that does not continue the current run closes it, -1
        /// marks "no run yet", and an empty sequence yields nothing.
        /// </summary>
        internal static IEnumerable<DataRowRange> ConsolidateIntoRanges(IEnumerable<int> rowIndices) {
            var start = -1;
            var stop = -1;
            var any = false;
            foreach (var index in rowIndices) {
                any = true;
                if (start == -1) {
                    start = index;
                    stop = index;
                } else if (index == stop + 1) {
                    stop = index;
                } else {
                    yield return DataRowRange.Create(start, stop);

                    start = index;
                    stop = index;
                }
            }
            // The last run is emitted only after the loop, and only if at least one index was
            // seen.
            if (any) {
                yield return DataRowRange.Create(start, stop);
            }
        }

        /// <summary>
        /// In a tree, rows under collapsed parents stay unselected: only expanded local indices are
        /// kept and merged into runs; for example, local [3,7] with row 5 hidden adds [3,4] and
        /// [6,7].
        /// </summary>
        void SelectRangeInGroup(TableGroupViewModel group, DataRowRange localRange) {
            if (IsTree) {
                foreach (var selectedSubRange in ConsolidateIntoRanges(localRange.Indices.Where(group.IsRowExpanded))) {
                    group.AddSelectedRange(selectedSubRange);
                }
            }else {
                group.AddSelectedRange(localRange);
            }
        }

        /// <summary>
        /// Trims every selected range that overlaps the range to remove and keeps the parts on
        /// either side; for example, selected [2,9] minus [4,6] is replaced by [2,3] and [7,9].
        /// ToArray copies the ranges first, because the loop removes and adds ranges in the same
        /// collection.
        /// </summary>
        static void DeselectLocalRangeFromGroup(DataRowRange localRangeToRemove, TableGroupViewModel group) {
            foreach (var selectedRange in group.SelectedRowRanges.ToArray()) {
                var intersectRange = selectedRange.Intersection(localRangeToRemove);
                if (!intersectRange.IsEmpty) {
                    group.RemoveSelectedRange(selectedRange);
                    if (intersectRange.StartIndex > selectedRange.StartIndex) {
                        group.AddSelectedRange(DataRowRange.Create(selectedRange.StartIndex, intersectRange.StartIndex - 1));
                    }
                    if (intersectRange.EndIndex < selectedRange.EndIndex) {
                        group.AddSelectedRange(DataRowRange.Create(intersectRange.EndIndex + 1, selectedRange.EndIndex));
                    }
                }
            }
        }

        public void ClearSelection() {
            // Passing null excludes no group, so every group is cleared.
            ClearSelectionInOtherGroups(null);
        }

        public void ClearSelectionInOtherGroups(TableGroupViewModel except) {
            // All groups are cleared inside one selection-change scope rather than one scope per
            // group.
            using (this.BeginSelectionChange()) {
                var groupsToClear = AllGroupViewModels.Where(group => group != except);
                foreach (var group in groupsToClear) {
                    group.ClearSelection();
                }
            }
        }

        internal void ClearSelectionInGroup(TableGroupViewModel group) {
            using (this.BeginSelectionChange()) {
                group.ClearSelection();
            }
        }

        #endregion

        #region Filtering

        public bool IsFiltered => _dataSource.IsFiltered;

        protected virtual bool FilterOnGroupRowChanges => false;

        public IEnumerable<FilterDescription> FilterDescriptions => _dataSource.FilterDescriptions;

        /// <summary>
        /// Same as the two-argument overload with clearOtherFilterDescriptions false; every group
        /// is told after the data source.
        /// </summary>
        public virtual void AddFilterDescription(FilterDescription filterDescription) {
            _dataSource.AddFilterDescription(filterDescription, false);
            AllGroupViewModels.ForEach(group => group.OnFilterDescriptionAdded());
        }

        public virtual void AddFilterDescription(FilterDescription filterDescription, bool clearOtherFilterDescriptions) {
            _dataSource.AddFilterDescription(filterDescription, clearOtherFilterDescriptions);
            AllGroupViewModels.ForEach(group => group.OnFilterDescriptionAdded());
        }

        /// <summary>
        /// The base class returns false without touching the data source.
        /// </summary>
        public virtual bool AddFilterDescription(string filterTerms) {
            return false;
        }

        /// <summary>
        /// Same id-preserving pattern as Sort: read the selected ids, filter the data source, let
        /// each group filter again, then reselect the remaining rows by id.
        /// </summary>
        public virtual void Filter() {
            var timer = Metrics.CheckNullStartTimer(MetricsExtensions.ViewModelFilter);
            var selectedIds = GetRowIds(SelectedRowRanges.Indices());
            _dataSource.Filter();
            // In a tree, filtering takes away one frozen column once and ClearFilters gives it
            // back, so repeated calls do not keep shrinking or growing the count.
            if (IsTree && FrozenColumnCount > 0 && !_frozenColumnRemovedByFilter) {
                FrozenColumnCount--;
                _frozenColumnRemovedByFilter = true;
            }

            // Groups filter again only after the data source has filtered.
            AllGroupViewModels.ForEach(group => group.Filter());
            this.SelectRangesOnly(GetRowRangesFromIds(selectedIds));
            timer.CheckNullStop();
            // The view-model timer has stopped; a separate render timer now starts for the view
            // that draws the filtered result.
            Metrics.CheckNullStartRenderViewTimer(MetricsExtensions.ViewFilter);
        }

        /// <summary>
        /// Mirrors Filter: ids are read, filters are cleared in the data source and in the groups,
        /// the frozen column comes back, and rows are reselected by id.
        /// </summary>
        public virtual void ClearFilters() {
            var timer = Metrics.CheckNullStartTimer(MetricsExtensions.ViewModelClearFilter);
            var selectedIds = GetRowIds(SelectedRowRanges.Indices());
            _dataSource.ClearFilters();
            AllGroupViewModels.ForEach(group => group.ClearFilter());
            // In a tree, one frozen column is added back when Filter removed one, and also when
            // the count is zero; for example, 2 filtered to 1 returns to 2, and 0 becomes 1.
            if (IsTree && (FrozenColumnCount == 0 || _frozenColumnRemovedByFilter)) {
                FrozenColumnCount++;
            }
            // Reset in every case, so the next Filter can remove a column again.
            _frozenColumnRemovedByFilter = false;

            this.SelectRangesOnly(GetRowRangesFromIds(selectedIds));
            timer.CheckNullStop();
            Metrics.CheckNullStartRenderViewTimer(MetricsExtensions.ViewClearFilter);
        }

        #endregion

        #region Sorting

        public IEnumerable<SortDescription> SortDescriptions => _dataSource.SortDescriptions;

        public bool AddSortDescription(SortDescription sortDescription) {
            return _dataSource.AddSortDescription(sortDescription);
        }

        public bool SetPrimarySortDescription(SortDescription sortDescription, bool clearSecondarySortDescriptions) {
            return _dataSource.SetPrimarySortDescription(sortDescription, clearSecondarySortDescriptions);
        }

        public void ClearSortDescriptions() {
            _dataSource.ClearSortDescriptions();
        }

        /// <summary>
        /// Selection follows the rows, not the positions: ids are read before sorting and mapped
        /// back to their new indices afterwards.
        /// </summary>
        public virtual void Sort() {
            var selectedIds = GetRowIds(SelectedRowRanges.Indices());
            _dataSource.Sort();
            this.SelectRangesOnly(GetRowRangesFromIds(selectedIds));
        }

        #endregion

        #region TreeExpanderColumn

        /// <summary>
        /// Tree mode is on when a tree helper is set or when the primary sort is on a path column.
        /// </summary>
        public bool IsTree => TreeHelper != null || IsSortedByPath;

        /// <summary>
        /// Only the first sort description counts; with no descriptions the result is false.
        /// </summary>
        bool IsSortedByPath => _dataSource.SortDescriptions.FirstOrDefault()?.ColumnDescriptor is PathColumnDescriptor;

        /// <summary>
        /// Does nothing outside tree mode or when the row is already in the requested state. A row
        /// that is itself shown needs its descendants inserted into or removed from its group; a
        /// row under a collapsed ancestor only needs the tree helper's state changed.
        /// </summary>
        public virtual void ExpandCollapseRowContainer(TableRowViewModel row, bool expand) {
            if (!IsTree || row.AreChildrenCollapsed != expand) {
                return;
            }
            if (row.IsExpanded()) {
                ExpandCollapseVisibleRow(row, expand);
            } else {
                ExpandCollapseHiddenRow(row, expand);
            }
        }

        /// <summary>
        /// Marks row synchronization as in progress while the group's rows change, and clears the
        /// flag before visible rows and selections are refreshed.
        /// </summary>
        void ExpandCollapseVisibleRow(TableRowViewModel row, bool expand) {
            RowSynchronizationInProgress = true;
            var globalIndex = GetGlobalRowIndex(row);
            var groupViewModel = GetVisibleGroupForRow(globalIndex);

            var localIndex = GetLocalRowIndex(row);
            // The group's rows are changed at the row's treeable index, while its selection uses
            // the plain local index; both are computed before anything changes.
            var localTreeableIndex = groupViewModel.LocalToLocalTreebleIndex(localIndex);

            if (expand) {
                // The tree helper is told first so that the descendants report IsExpanded, and
                // only those newly shown rows are collected depth-first. They take the positions
                // right after the parent; for example, a parent at treeable index 4 with 3 shown
                // rows inserts them at 5, 6 and 7.
                TreeHelper.OnRowContainerExpanded(row, true);
                var exposedRows = row.GetDescendantsDepthFirst(r => r.IsExpanded()).ToArray();
                var rowIndices = DataRowRange.CreateWithLength(localTreeableIndex + 1, exposedRows.Length).Indices.ToArray();
                groupViewModel.OnRowsAdded(exposedRows, rowIndices, false);
            } else {
                // Descendants are collected before the tree helper collapses the row, while they
                // still report IsExpanded, and reversed so removal runs from the last position
                // back and keeps earlier indices valid; for example, a parent at 4 with 3 shown
                // descendants removes 7, 6, then 5.
                var hiddenRows = row.GetDescendantsDepthFirst(r => r.IsExpanded()).Reverse().ToArray();
                var localRowIndices = DataRowRange.CreateWithLength(localIndex + 1, hiddenRows.Length).Indices.Reverse().ToArray();
                var treeableRowIndices = DataRowRange.CreateWithLength(localTreeableIndex + 1, hiddenRows.Length).Indices.Reverse().ToArray();

                TreeHelper.OnRowContainerCollapsed(row, true);
                groupViewModel.OnRowsRemoved(hiddenRows, treeableRowIndices);
                // Selection is trimmed by local index so that hidden rows do not stay selected.
                groupViewModel.RemoveRowsFromSelection(localRowIndices);
            }
            OnPropertyChanged(nameof(ExpandedRowCount));
            RowSynchronizationInProgress = false;
            // Visible and active rows are recalculated with the last known scroll range, if there
            // is one.
            if (_lastScrollBarRange != null) {
                UpdateVisibleRows(_lastScrollBarRange);
            }
            // group selections might change because we remove selections that are not visible anymore
            foreach (var group in AllGroupViewModels) {
                group.RefreshSelectedRowRangesCollection();
            }
        }

        void ExpandCollapseHiddenRow(TableRowViewModel row, bool expand) {
            if (expand) {
                TreeHelper.OnRowContainerExpanded(row, false);
            } else {
                TreeHelper.OnRowContainerCollapsed(row, false);
            }
        }

        public void ExpandCollapseAll(bool expand) {
            if (!IsTree) {
                return;
            }

            if (expand) {
                ExpandAll();
            } else {
                CollapseAll();
            }
        }

        void ExpandAll() {
            // The collapsed set is copied first because each expansion changes it; a container
            // that is still under a collapsed parent when its turn comes goes through the
            // hidden-row path.
            foreach (var containerRow in TreeHelper.CollapsedRowContainers.ToList()) {
                ExpandCollapseRowContainer(containerRow, true);
            }
        }

        void CollapseAll() {
            // Walks every root breadth-first, so each parent is handled before its descendants;
            // containers that are already collapsed return early in ExpandCollapseRowContainer.
            foreach (var containerRow in TreeHelper.Roots
                .SelectMany(root => root.GetSelfAndDescendantsBreadthFirst())
                .Where(row => row.HasChildren())) {
                ExpandCollapseRowContainer(containerRow, false);
            }
        }

        /// <summary>
        /// An index without a row view model counts as expanded.
        /// </summary>
        public bool IsRowExpanded(int index) {
            var row = GetRowViewModel(index);
            if (row == null) {
                return true;
            }
            return row.IsExpanded();
        }

        /// <summary>
        /// rows and indices are parallel lists; walking backwards lets RemoveAt drop entries from
        /// both without shifting positions that are still to be checked.
        /// </summary>
        protected void RemoveCollapsedRows(IList<TableRowViewModel> rows, IList<int> indices) {
            for (var i = rows.Count - 1; i >= 0; i--) {
                if (!rows[i].IsExpanded()) {
                    indices.RemoveAt(i);
                    rows.RemoveAt(i);
                }
            }
        }

        #endregion

        #region Clipboard

        /// <summary>
        /// Each instance gets its own command; the handlers are static and take the table from the
        /// command parameter.
        /// </summary>
        public ICommandEx CopyCommand { get; } = new RelayCommandEx(OnExecuteCopy, CanExecuteCopy) { UniqueId = "TableViewModel.Copy", LabelTitle = LocalizedStrings.Copy };
        static bool CanExecuteCopy(ICommandParameter parameter) {
            var tableViewModel = parameter.Parameter as TableViewModel;
            // Any parameter that is not a TableViewModel disables the command; otherwise the
            // table's virtual CanCopy decides.
            return tableViewModel?.CanCopy() == true;
        }

        public virtual bool CanCopy() => true;

        static void OnExecuteCopy(ICommandParameter parameter) {
            // The direct cast expects the same kind of parameter that CanExecuteCopy accepted and
            // throws for any other.
            var tableViewModel = (TableViewModel)parameter.Parameter;
            tableViewModel.OnCopy();
        }

        public virtual void OnCopy() {
            // Passes the last clicked cell as context; the base HandleCopy ignores it and copies
            // the whole selection.
            HandleCopy(LastClickedColumn, LastClickedRowIndex);
        }

        public ICommandEx CutCommand { get; } = new RelayCommandEx(OnExecuteCut, CanExecuteCut) { UniqueId = "TableViewModel.Cut", LabelTitle = LocalizedStrings.Cut };
        static bool CanExecuteCut(ICommandParameter parameter) {
            var tableViewModel = parameter.Parameter as TableViewModel;
            return tableViewModel?.CanCut() == true;
        }

        /// <summary>
        /// Cut is disabled by default, as paste is below, unless a subclass overrides it.
        /// </summary>
        public virtual bool CanCut() => false;
        static void OnExecuteCut(ICommandParameter parameter) {
            var tableViewModel = (TableViewModel)parameter.Parameter;
            tableViewModel.OnCut();
        }

        public virtual void OnCut() {
            HandleCut(LastClickedColumn, LastClickedRowIndex);
        }

        public ICommandEx PasteCommand { get; } = new RelayCommandEx(OnExecutePaste, CanExecutePaste) { UniqueId = "TableViewModel.Paste", LabelTitle = LocalizedStrings.Paste };
        static bool CanExecutePaste(ICommandParameter parameter) {
            var tableViewModel = parameter.Parameter as TableViewModel;
            return tableViewModel?.CanPaste() == true;
        }

        public virtual bool CanPaste() => false;

        static void OnExecutePaste(ICommandParameter parameter) {
            var tableViewModel = (TableViewModel)parameter.Parameter;
            tableViewModel.OnPaste();
        }

        public virtual void OnPaste() {
            HandlePaste(LastClickedColumn, LastClickedRowIndex);
        }

        /// <summary>
        /// Copies every selected row's visible columns rather than the given cell, and returns
        /// false.
        /// </summary>
        public virtual bool HandleCopy(IDataColumn column, int rowIndex) {
            CopyColumnValuesToClipboard();
            return false;
        }

        /// <summary>
        /// Goes through GetValue, so an invalid column or index copies nothing; the value's
        /// ToString text goes to the clipboard.
        /// </summary>
        public void CopyColumnValueToClipboard(IDataColumn column, int rowIndex) {
            var value = GetValue(column, rowIndex);
            if (value != null) {
                PlatformClipboard.SetText(value.ToString());
            }
        }

        public void CopyColumnValuesToClipboard() {
            PlatformClipboard.SetText( SelectedRowColumnValuesToTabDelimitedString() );
        }

        public string SelectedRowColumnValuesToTabDelimitedString() {
            // Sorted ascending, so rows come out in global index order whatever order the group
            // ranges are produced in.
            var rowIndices = from index in SelectedRowRanges.Indices()
                             orderby index
                             select index;
            // With the default column selector only visible columns are included, and with the
            // default format no header line is written.
            return ColumnValuesToDelimitedString( rowIndices, "\t", null, null );
        }

        public string ColumnValuesToDelimitedString(IEnumerable<int> rowIndices, string delimiter, Func<IDataColumn, object, string> format) {
            return ColumnValuesToDelimitedString(rowIndices, delimiter, format, null);
        }

        /// <summary>
        /// Converts the specified column values to a delimited string.
        /// </summary>
        /// <param name="rowIndices">The row indices to include.</param>
        /// <param name="delimiter">The delimiter to separate columns.</param>
        /// <param name="format">The format delegate, which takes a column and an object and returns the string representation of the object.</param>
        /// <param name="columnSelector">The column selector.  If unspecified, only visible columns will be included in the string.
        /// To include hidden columns, pass in a function that returns <see cref="TableGroupViewModel.Columns"/>.</param>
        /// <returns>The resulting string.</returns>
        public string ColumnValuesToDelimitedString(IEnumerable<int> rowIndices, string delimiter, Func<IDataColumn, object, string> format, Func<TableGroupViewModel, IEnumerable<IDataColumn>> columnSelector) {
            // The default format returns null for column objects, which suppresses the header, and
            // ToString for cell values; a null cell also gives null, so that cell and its
            // delimiter are left out of its line.
            if (format == null) {
                format = (c, v) => {
                    if (v is IDataColumn) {
                        return null;
                    }
                    return v?.ToString();
                };
            }
            if (columnSelector == null) {
                columnSelector = g => g.VisibleColumns.GetColumns();
            }
            // Columns are gathered from all groups and de-duplicated, keeping the order of first
            // occurrence, so a column shared by several groups appears once.
            var columns = (from gvm in AllGroups
                           from c in columnSelector(gvm)
                           select c).Distinct().ToList();

            var values = new StringBuilder();
            foreach (var column in columns) {
                // The header pass gives each column as both column and value, so a custom format
                // can return a title; a null result leaves that column out of the header.
                var s = format(column, column);
				if (s == null) {
					continue;
				}
				if (values.Length > 0) {
                    values.Append(delimiter);
                }
                values.Append(s);
            }
            // Values are read straight from the data source by index, and each row starts on a new
            // line unless nothing has been written yet; for example, two columns and rows 0 and 1
            // with the default format give a0, tab, b0, a newline, then a1, tab, b1.
            foreach (var rowIndex in rowIndices) {
                if (values.Length > 0) {
                    values.AppendLine();
                }
                var needsDelimiter = false;
                foreach (var column in columns) {
                    var obj = _dataSource.GetValue(column, rowIndex);
                    var s = format(column, obj);
                    if (s == null) {
                        continue;
                    }
                    if (needsDelimiter) {
                        values.Append(delimiter);
                    }
                    values.Append(s);
                    needsDelimiter = true;
                }
            }
            return values.ToString();
        }

        /// <summary>
        /// The base cut only copies and removes no values.
        /// </summary>
        public virtual bool HandleCut(IDataColumn column, int rowIndex) {
            return HandleCopy(column, rowIndex);
        }

        public virtual bool HandlePaste(IDataColumn column, int rowIndex) {
            return false;
        }

        #endregion

        #region Implementation of INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Handlers run synchronously on the thread that raises the change.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName) {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        #region Batch Updates

        public virtual bool OptimizeMessageCountNotifications => false;

        bool _isInBatchExpansionOperation;
        /// <summary>
        /// Holds back the group IsExpanded notifications handled in ReceiveWeakEvent until the
        /// returned object is disposed, then raises ExpandedRowCount once.
        /// </summary>
        public IDisposable PerformExpansionBatchUpdate() {
            _isInBatchExpansionOperation = true;
            return new DisposeAction(
                () => {
                    _isInBatchExpansionOperation = false;
                    OnPropertyChanged(nameof(ExpandedRowCount));
                });
        }

        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e) {
            // Only IsExpanded changes from group view models announce ExpandedRowCount again, and
            // not during a batch; every event is reported as handled by returning true.
            if (managerType == typeof(PropertyChangedEventManager) &&
                sender is TableGroupViewModel &&
                !_isInBatchExpansionOperation &&
                ((PropertyChangedEventArgs)e).PropertyName == nameof(TableGroupViewModel.IsExpanded)) {
                OnPropertyChanged(nameof(ExpandedRowCount));
            }
            return true;
        }

        #endregion

        /// <summary>
        /// Empty hook, called after UpdateVisibleRows has rebuilt the active row set.
        /// </summary>
        public virtual void OnActiveRowsChanged() {
            
        }

        public bool CellPopupIsOpen { get; internal set; }

        /// <summary>
        /// A group is refreshed when any affected global index falls inside its description's row
        /// range; its rows are notified with null arguments instead of a specific row and column.
        /// </summary>
        protected void NotifyGroupRowColumnValueChanged(IEnumerable<int> affectedRows) {
            VisibleGroups.ForEach(g => {
                if (affectedRows.Any(i => g.GroupDescription.RowRange.Contains(i))) {
                    g.Rows.NotifyRowColumnValueChanged(null, null);
                }
            });
        }

        #region Obsolete

        /// <summary>
        /// Marked as an error, so any call fails to compile with this message; the bodies do
        /// nothing.
        /// </summary>
        [Obsolete("You don't need to call this anymore. Updating VisibleGroups is sufficient. (12/9/2016)", true)]
        protected void AddGroupViewModel(TableGroupViewModel group) { }

        [Obsolete("You don't need to call this anymore. Updating VisibleGroups is sufficient. (12/9/2016)", true)]
        protected void InsertGroupViewModel(int index, TableGroupViewModel group) { }

        [Obsolete("You don't need to call this anymore. Updating VisibleGroups is sufficient. (12/9/2016)", true)]
        protected void RemoveGroupViewModel(int index) { }

        [Obsolete("You don't need to call this anymore. Updating VisibleGroups is sufficient. (12/9/2016)", true)]
        protected void RemoveAllGroupViewModels() { }
        #endregion

        #region Helpers

        /// <summary>
        /// Converts from indices into a data source to ids defined on in the data source. If the data
        /// source does not have ids, this returns an empty collection.
        /// </summary>
        /// <param name="indices">The indices to convert.</param>
        /// <returns>The ids corresponding to the specified indices.</returns>
        protected ISet<object> GetRowIds(IEnumerable<int> indices) {
            if (_dataSource.RowsHaveIds) {
                // Ids are read from the data source one index at a time; the result is a set, so
                // repeated ids are kept once.
                return indices.Select(index => _dataSource.RowId(index)).ToHashSet();
            }
            return new HashSet<object>();
        }

        /// <summary>
        /// Converts from ids defined on in the data source to indices into the data source. If the data
        /// source does not have ids, this returns an empty collection.
        /// </summary>
        /// <param name="ids">The ids to convert.</param>
        /// <returns>The indices corresponding to the specified ids.</returns>
        protected IEnumerable<DataRowRange> GetRowRangesFromIds(ISet<object> ids) {
            // Scans rows from 0 upward and merges consecutive matches into ranges, stopping once
            // as many matching rows as there are ids have been found or TotalRowCount is reached;
            // for example, ids now at rows 2, 3 and 5 yield [2,3] and then [5,5].
            if (_dataSource.RowsHaveIds) {
                var idCount = 0;
                DataRowRange range = null;
                for (var index = 0; idCount < ids.Count && index < TotalRowCount; index++) {
                    if (ids.Contains(_dataSource.RowId(index))) {
                        idCount++;
                        if (range == null) {                           
                            range = DataRowRange.CreateSingleRange(index);
                        } else if (range.EndIndex + 1 == index) {
                            range = DataRowRange.Create(range.StartIndex, index);
                        } else {
                            // we are not consecutive -> give back the intermediate range
                            yield return range;
                            range = DataRowRange.CreateSingleRange(index);
                        }
                    }
               }

                // The last open range is emitted after the scan; if nothing matched, nothing is
                // yielded.
                if (range != null) {
                    yield return range;
                }
            }
        }

        protected TableGroupViewModel GetVisibleGroupForRow(int index) {
            // With grouping, a row outside the data source's active row indices has no visible
            // group and gets null; otherwise it gets the group whose range contains the index.
            // Without grouping, every row belongs to the first visible group.
            var group = HasGroups
                ? this._dataSource.ActiveRowIndices.Contains(index)
                    ? VisibleGroups.FirstOrDefault(g => g.GroupDescription.RowRange.Contains(index))
                    : null
                : VisibleGroups.FirstOrDefault();
            return group;
        }

        protected TableGroupViewModel GetGroupForRow(int index) {
            // Like GetVisibleGroupForRow, but ignores whether the row is active.
            var group = HasGroups
                ? AllGroups.FirstOrDefault(g => g.GroupDescription.RowRange.Contains(index))
                : AllGroups.FirstOrDefault();
            return group;
        }

        /// <summary>
        /// Refills the data source's active set in place: first the visible indices, then up to as
        /// many expanded rows forward from the last visible row across later groups, and the same
        /// backwards from the first visible row across earlier groups. For example, one group of
        /// 100 expanded rows with rows 20-29 visible gives 11-38, because each scan starts at the
        /// edge row itself and counts it.
        /// </summary>
        void CalculateActiveRowIndices(HashSet<int> activeRowIndices) {
            // The set belongs to the data source and is cleared here, so no visible rows leaves it
            // empty.
            activeRowIndices.Clear();
            var visibleIndices = this.GetVisibleRowIndices();
            if (!visibleIndices.Any()) {
                return;
            }
            var minIndex = visibleIndices.First();
            var maxIndex = minIndex;

            foreach (var index in this.GetVisibleRowIndices()) {
                activeRowIndices.Add(index);
                maxIndex = index;
            }

            var maxNumberOfRows = activeRowIndices.Count;
            var currentNumberOfRows = 0;

            // The forward scan starts in the group that holds the last visible index, moves to the
            // next group at offset 0 when the current one is hidden or used up, and stops after
            // the last group.
            var group = VisibleGroups.FirstOrDefault(g => g.GroupDescription.RowRange.Contains(maxIndex));
            if (group != null) {
                var index = VisibleGroups.IndexOf(group);
                // Offsets are local to the group; adding GetGroupOffset turns them back into
                // global indices.
                var offset = maxIndex - group.GetGroupOffset();

                while (currentNumberOfRows < maxNumberOfRows) {
                    if (group.IsVisible() && offset < group.GetTotalRowCount()) {
                        // Collapsed rows are skipped and do not count toward the limit.
                        if (group.IsRowExpanded(offset)) {
                            activeRowIndices.Add(offset + group.GetGroupOffset());
                            currentNumberOfRows++;
                        }
                        offset++;
                    } else {
                        if (index == VisibleGroups.Count - 1) {
                            break;
                        }
                        index++;
                        group = VisibleGroups[index];
                        offset = 0;
                    }
                }
            }

            currentNumberOfRows = 0;
            // The backward scan mirrors the forward one: it moves to the previous group's last row
            // and stops at the first group.
            group = VisibleGroups.FirstOrDefault(g => g.GroupDescription.RowRange.Contains(minIndex));
            if (group != null) {
                var index = VisibleGroups.IndexOf(group);
                var offset = minIndex - group.GetGroupOffset();

                while (currentNumberOfRows < maxNumberOfRows) {
                    if (group.IsVisible() && offset > -1) {
                        if (group.IsRowExpanded(offset)) {
                            activeRowIndices.Add(offset + group.GetGroupOffset());
                            currentNumberOfRows++;
                        }
                        offset--;
                    } else {
                        if (index == 0) {
                            break;
                        }
                        index--;
                        group = VisibleGroups[index];
                        offset = group.GetTotalRowCount() - 1;
                    }
                }
            }
        }
        #endregion

    }
}
