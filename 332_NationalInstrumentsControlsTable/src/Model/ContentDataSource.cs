using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using NationalInstruments;
using NationalInstruments.Controls.Tables;
using NationalInstruments.Core;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Tables.Model
{
    /// <summary>
    /// Provides an <see cref="IDataSource"/> from a list of <see cref="IRowContent"/> items.
    /// </summary>
    public class ContentDataSource : DataSource<IRowContent>
    {
        private List<IRowContent> _underlyingRows;
        private List<IRowContent> _filteredRows;
        private readonly ColumnDescriptorCollection _allColumns;
        private bool _isFiltered;

        /// <summary>
        /// Initializes a new instance of the <see cref="ContentDataSource" /> class.
        /// </summary>
        public ContentDataSource()
        {
            _underlyingRows = new List<IRowContent>();
            _allColumns = new ColumnDescriptorCollection();
        }

        /// <summary>
        /// The row contents in the order they were added to the data source.
        /// This is independant of display order (sorting, filtering etc.).
        /// </summary>
        public IReadOnlyList<IRowContent> UnderlyingRows
        {
            get { return _underlyingRows; }
        }

        /// <summary>
        /// Gets the tree manager that tracks the hierarchy of the rows by their path.
        /// </summary>
        public TreeManager<IRowContent> TreeManager { get; private set; }

        /// <summary>
        /// The list of row contents that is used for display order (sorting, filtering etc).
        /// </summary>
        public IList<IRowContent> ActiveRows
        {
            get
            {
                // While filtered, display order comes from the filtered list, otherwise from the
                // underlying list itself, so the two are the same object when no filter applies.
                return _isFiltered ? _filteredRows : _underlyingRows;
            }
            private set
            {
                // Only a List<IRowContent> may be assigned, because the cast throws for any other
                // IList.
                if (_isFiltered)
                {
                    _filteredRows = (List < IRowContent >) value;
                }
                else
                {
                    _underlyingRows = (List < IRowContent >) value;
                }
            }
        }

        /// <inheritdoc />
        public override ColumnDescriptorCollection AllColumns
        {
            get { return _allColumns; }
        }

        /// <inheritdoc />
        public override object GetValue(IDataColumn column, int index)
        {
            return ActiveRows[index].GetValue(column);
        }

        /// <inheritdoc />
        public override IEnumerable<object> AvailableValues(IDataColumn column, int index)
        {
            // Out-of-range indices are not an error here; they fall back to the column's own value
            // list instead.
            if (index >= 0 && index < ActiveRows.Count)
            {
                return ActiveRows[index].AvailableValues(column);
            }

            return column.AvailableValues;
        }

        /// <inheritdoc />
        public override IEnumerable<int> SetValue(IEnumerable<DataRowRange> rowRanges, IDataColumn column, object value)
        {
            var setAccessTimer = this.Metrics.CheckNullGetLastTimer(MetricsExtensions.BackEndSetValue);

            var indicesChanged = new List<int>();

            foreach (var index in rowRanges.Indices())
            {
                setAccessTimer.CheckNullStart();
                // A row counts as changed only if its SetValue reports a change and the index is
                // currently active, so rows that were set but are not active are left out of the
                // result.
                if (this[index].SetValue(column, value) && ActiveRowIndices.Contains(index))
                {
                    indicesChanged.Add(index);
                }

                setAccessTimer.CheckNullStop();
            }

            // Changing the value that groups are sorted by can move rows between groups, so every
            // group must be sorted again on the next Sort().
            if (GroupSortDescription != null && Equals(column, GroupSortDescription.Column))
            {
                MarkAllGroupsUnsorted();
            }

            return indicesChanged;
        }

        /// <inheritdoc />
        public override IEnumerable<int> SetValue(
            IEnumerable<DataRowRange> rowRanges, IReadOnlyDictionary<IDataColumn, object> columnValueSet)
        {
            var setAccessTimer = this.Metrics.CheckNullGetLastTimer(MetricsExtensions.BackEndSetValue);

            var indicesChanged = new List<int>();

            foreach (var rowIndex in rowRanges.Indices())
            {
                foreach (var column in columnValueSet)
                {
                    setAccessTimer.CheckNullStart();
                    if (this[rowIndex].SetValue(column.Key, column.Value) && ActiveRowIndices.Contains(rowIndex))
                    {
                        indicesChanged.Add(rowIndex);
                    }

                    setAccessTimer.CheckNullStop();
                }
            }

            // If the column we're sorting on is set, all groups are unsorted.
            if (GroupSortDescription != null && columnValueSet.Keys.Any(col => Equals(col, GroupSortDescription.Column)))
            {
                MarkAllGroupsUnsorted();
            }

            return indicesChanged;
        }

        /// <inheritdoc />
        public override void NotifyRowColumnValueChanged(
            IRowContent row, int index, IDataColumn column, object oldValue, object newValue)
        {
            // The tree manager indexes rows by path, so a change to the path column must move the
            // row in the tree before listeners are told of the change.
            if (TreeManager != null && ReferenceEquals(TreeManager.PathColumn, column))
            {
                TreeManager.UpdatePath(row, (PathData)oldValue, (PathData)newValue);
            }
            base.NotifyRowColumnValueChanged(row, index, column, oldValue, newValue);
        }

        /// <inheritdoc />
        public override int EditableRowCount(IEnumerable<DataRowRange> rowRanges, IDataColumn column)
        {
            if (column == null || column.IsReadOnly)
            {
                return 0;
            }

            // Indices at or past Count are skipped rather than failing, so stale ranges simply
            // count fewer editable rows.
            return rowRanges.Indices().Count(index => index < Count && this[index].IsEditable(column));
        }

        /// <inheritdoc />
        public override bool RowsHaveIds
        {
            get { return true; }
        }

        /// <inheritdoc />
        public override object RowId(int rowIndex)
        {
            // The row object itself serves as its id, so ids stay stable across sorting and
            // filtering but compare by the row's equality.
            return ActiveRows[rowIndex];
        }

        /// <inheritdoc />
        public override IEnumerable<GroupDescription> GroupBy(SortDescription sortDescription)
        {
            // Sort descriptions are cleared before regrouping, so the rows keep the order set by
            // the grouping sort.
            ClearSortDescriptions();

            return GroupByHelper(sortDescription);
        }

        /// <inheritdoc />
        protected IEnumerable<GroupDescription> GroupByHelper(SortDescription sortDescription)
        {
            // Runs the base grouping eagerly through ToList, because the result is needed before
            // any group is yielded.
            var groupByResult = base.GroupBy(sortDescription).ToList();

            // With no grouping column only the first group from the base result is returned and
            // GroupInfos is left untouched.
            if (sortDescription == null)
            {
                yield return groupByResult.First();
                yield break;
            }

            // This is an iterator, so GroupInfos is rebuilt only as the caller enumerates the
            // result.
            GroupInfos.Clear();

            object groupValue = null; // Current group value
            int groupStart = AllRowRange.StartIndex; // Starting pos
            int groupLength = 0; // Length of the current group
            // Groups are runs of equal adjacent values, so the rows must already be ordered by the
            // grouping column. For example, values A, A, B starting at 0 give the ranges (0,
            // length 2) and (2, length 1).
            foreach (var row in this.Skip(AllRowRange.StartIndex).Take(AllRowRange.Length))
            {
                var currentItem = row.GetValue(sortDescription.Column);

                // While groupValue is still null, no group is closed, so leading rows whose value
                // is null are counted into the first non-null group that follows.
                if (groupValue != null && !Equals(currentItem, groupValue))
                {
                    // Group is complete, so send it on.
                    var group = CreateGroupDescription(groupValue.ToString(), groupValue, DataRowRange.CreateWithLength(groupStart, groupLength));
                    GroupInfos.Add(new GroupInfo(group));
                    yield return group;

                    // Now we start a new group.
                    groupStart += groupLength;
                    groupLength = 0;
                }

                // Set current item to the group value
                groupValue = currentItem;

                groupLength++;
            }

            // The last run has no following row to close it, so it is emitted here. If every value
            // is null, no group is produced.
            if (groupValue != null)
            {
                // return the final group.
                var group = CreateGroupDescription(groupValue.ToString(), groupValue, DataRowRange.CreateWithLength(groupStart, groupLength));
                GroupInfos.Add(new GroupInfo(group));
                yield return group;
            }
        }

        /// <inheritdoc />
        public bool HasAnyFilteredOutRows
        {
            // Compares against the underlying count, so a filter that removed nothing reports
            // false.
            get { return _underlyingRows.Count != ActiveRows.Count; }
        }

        /// <inheritdoc />
        protected void SortRowsBy(Func<IRowContent, IComparable> getCompareKey)
        {
            // Both lists are sorted with the same key so that the filtered list stays a
            // subsequence of the underlying list in the same order, which ClearFilters relies on.
            _underlyingRows = _underlyingRows.OrderBy(getCompareKey).ToList();
            if (IsFiltered)
            {
                _filteredRows = _filteredRows.OrderBy(getCompareKey).ToList();
            }

            if (!SuppressNotifications)
            {
                NotifyRowsSorted(AllRowRange);
            }
        }

        /// <inheritdoc />
        public override bool IsFiltered
        {
            get { return _isFiltered; }
        }

        /// <inheritdoc />
        public override void AddFilterDescription(FilterDescription filterDescription)
        {
            base.AddFilterDescription(filterDescription);
            // Any new filter description marks the data as not filtered, so the next Filter() call
            // runs the filters again. The existing filtered list is kept, and that run narrows it
            // further.
            _isFiltered = false;
        }

        /// <inheritdoc />
        public override void AddFilterDescription(FilterDescription filterDescription, bool clearOtherFilterDescriptions)
        {
            base.AddFilterDescription(filterDescription, clearOtherFilterDescriptions);
            _isFiltered = false;
        }

        /// <inheritdoc />
        public override void Filter()
        {
            // Nothing happens unless a filter pass is pending and row filters exist, so repeated
            // calls are cheap.
            if (!_isFiltered && HasRowFilterDescriptions)
            {
                var filterTimer = this.Metrics.CheckNullStartTimer(MetricsExtensions.DataSourceFilter);

                var indicesOfFilteredRows = new List<int>();
                var filteredOutRows = new List<IRowContent>();

                // If a filtered list already exists, it is narrowed in place. Otherwise a new list
                // is built from the underlying rows.
                bool filterNewDataSource = _filteredRows != null;

                // Iterating over a copied array keeps the indices stable while _filteredRows is
                // changed below.
                var rowSource = filterNewDataSource ? _filteredRows.ToArray() : _underlyingRows.ToArray();
                if (_filteredRows == null)
                {
                    _filteredRows = new List<IRowContent>();
                }

                // Iterating backwards means RemoveAt(i) never shifts an index not yet visited, and
                // Insert(0, row) rebuilds the kept rows in their original order. The filtered-out
                // indices therefore come out in descending order.
                for (int i = rowSource.Length - 1; i >= 0; --i)
                {
                    var row = rowSource[i];

                    if (RowMatchesCurrentFilters(row))
                    {
                        if (!filterNewDataSource)
                        {
                            _filteredRows.Insert(0, row);
                        }
                    }
                    else
                    {
                        filteredOutRows.Add(row);
                        indicesOfFilteredRows.Add(i);
                        if (filterNewDataSource)
                        {
                            _filteredRows.RemoveAt(i);
                        }
                    }
                }

                // The flag is set before notifications go out so that handlers see Count and
                // ActiveRows from the filtered list.
                _isFiltered = true;

                if (filteredOutRows.Any())
                {
                    // set value on all rows that were filtered out
                    NotifyRowsFiltered(true, filteredOutRows.ToArray(), indicesOfFilteredRows.ToArray());

                    // Group ranges are shrunk before the count and group updates are raised so
                    // that listeners read consistent ranges.
                    UpdateGroupRangesOnRowsRemoved(indicesOfFilteredRows);
                    NotifyPropertyChanged(nameof(Count));

                    NotifyGroupRowsUpdated();
                }

                filterTimer.CheckNullStop();
            }
        }

        /// <inheritdoc />
        public override void ClearFilters()
        {
            var clearFilterTimer = this.Metrics.CheckNullStartTimer(MetricsExtensions.DataSourceClearFilter);

            // Remove filters.
            base.ClearFilters();

            // Base filters are cleared whatever the state; the row lists only need merging if a
            // filtered view was active.
            if (_isFiltered)
            {
                _isFiltered = false;

                var addedRowIndices = new List<int>();

                if (HasSortDescriptions)
                {
                    // Rows that return when the filter is cleared have to be added to the group
                    // ranges while sorting is active.
                    if (_underlyingRows.Count > _filteredRows.Count)
                    {
                        if (HasGroups)
                        {
                            // The existing sort takes place within groups; we can't just add all the other rows 
                            // to the end of the active rows list.
                            var lastFilteredIndex = 0;
                            // This is a merge walk that assumes _filteredRows is an in-order
                            // subsequence of _underlyingRows, matched by reference. For example,
                            // underlying A, B, C, D with filtered B, D yields the added indices 0
                            // and 2.
                            for (int i = 0; i < _underlyingRows.Count; ++i)
                            {
                                var row = _underlyingRows[i];
                                if ((lastFilteredIndex >= _filteredRows.Count) ||
                                    (!ReferenceEquals(row, _filteredRows[lastFilteredIndex])))
                                {
                                    addedRowIndices.Add(i);
                                    continue;
                                }

                                lastFilteredIndex++;
                            }
                        }
                        else
                        {
                            // Without groups the returning rows are counted as appended after the
                            // filtered count. For example, 3 filtered of 5 underlying gives
                            // indices 3 and 4.
                            addedRowIndices.AddRange(
                                DataRowRange.Create(_filteredRows.Count, _underlyingRows.Count - 1).Indices);
                        }
                    }

                    if (addedRowIndices.Any())
                    {
                        UpdateGroupRangesOnRowsAdded(addedRowIndices);
                    }

                    // The underlying rows were kept sorted alongside the filtered ones, so every
                    // group is already in order.
                    GroupInfos.ForEach(g => g.IsSorted = true);
                }

                var removedRowIndices = new List<int>();
                var removedRows = new List<IRowContent>();

                int underlyingIndex, filteredIndex;
                // This is the same subsequence walk as above, here collecting the rows that now
                // reappear so listeners can be told about them.
                for (underlyingIndex = 0, filteredIndex = 0; underlyingIndex < _underlyingRows.Count; ++underlyingIndex)
                {
                    var row = _underlyingRows[underlyingIndex];
                    if ((filteredIndex >= _filteredRows.Count) || (!ReferenceEquals(row, _filteredRows[filteredIndex])))
                    {
                        removedRowIndices.Add(underlyingIndex);
                        removedRows.Add(row);

                        continue;
                    }

                    filteredIndex++;
                }

                // Null marks that no filtered list exists, which Filter() uses to decide whether
                // to build a new list or narrow an existing one.
                _filteredRows.Clear();
                _filteredRows = null;

                if (removedRows.Any())
                {
                    // When sorting is active, the group ranges were already grown above, so they
                    // are not grown a second time here.
                    if (!HasSortDescriptions)
                    {
                        // We didn't change the where the rows were sorted, so we just need to update the size of the groups.
                        UpdateGroupRangesOnRowsAdded(removedRowIndices);
                    }

                    NotifyRowsFiltered(false, removedRows.ToArray(), removedRowIndices.ToArray());
                    NotifyPropertyChanged(nameof(Count));

                    NotifyGroupRowsUpdated();
                }
            }

            clearFilterTimer.CheckNullStop();
        }

        /// <summary>
        /// Checks all of the filters against all of the items in the data source,
        /// no matter where they are in the collection.
        /// </summary>
        /// <remarks>
        /// There's currently no way to guarantee that it's infeasible to for filters to change without triggering a data source filtering event.
        /// </remarks>
        public void RefreshFilter()
        {
            if (FilterDescriptionList.Any())
            {
                // Unfortunately we don't have an easy way to say "check and see if these rows are correctly filtered" through this code path,
                // so we need to clear and then re-apply the filter.
                var filterDescriptions = FilterDescriptionList.ToArray();
                ClearFilters();
                foreach (var filterDescription in filterDescriptions)
                {
                    AddFilterDescription(filterDescription);
                }

                Filter();
            }
        }

        /// <inheritdoc />
        protected void RemoveRowsOnFilter(int[] indicesToRemove)
        {
            // Indices refer to _filteredRows and are removed in the order given, so they must be
            // descending for each index to still point at the intended row.
            if (IsFiltered && indicesToRemove.Any())
            {
                var rowsToRemove = new List<IRowContent>();
                foreach (var row in indicesToRemove)
                {
                    rowsToRemove.Add(_filteredRows[row]);
                    _filteredRows.RemoveAt(row);
                }

                NotifyRowsFiltered(true, rowsToRemove.ToArray(), indicesToRemove);
                UpdateGroupRangesOnRowsRemoved(indicesToRemove);
                NotifyPropertyChanged(nameof(Count));

                NotifyGroupRowsUpdated();
            }
        }

        /// <summary>
        /// Returns <c>true</c> if the specified row does not fail any filter.
        /// </summary>
        private bool RowMatchesCurrentFilters(IRowContent row)
        {
            // A filter tied to a group applies only to rows in that group. Rows in other groups
            // pass it.
            return FilterDescriptions.All(fd =>
            {
                if (fd.RowFilter != null &&
                    (fd.AssociatedGroup == null || this.IsRowInThisGroup(row, fd.AssociatedGroup)))
                {
                    return fd.RowFilter(row);
                }

                return true;
            });
        }

        /// <inheritdoc />
        public override void Sort()
        {
            // Sorting is skipped when every group is already marked as sorted, so marking groups
            // unsorted is what triggers work here.
            if (HasSortDescriptions && IsAnyGroupUnsorted())
            {
                var sortTimer = this.Metrics.CheckNullStartTimer(MetricsExtensions.DataSourceSort);

                ActiveRows = GetSortedList(ActiveRows);
                if (_isFiltered)
                {
                    // The underlying rows are kept sorted too, so that clearing the filter later
                    // can merge the lists in order.
                    SortUnderlyingRows();
                }

                sortTimer.CheckNullStop();

                if (!SuppressNotifications)
                {
                    NotifyRowsSorted(AllRowRange);
                }
            }

            // Runs even when no sort happened, so the tree manager is dropped once the tree
            // ordering no longer applies.
            CheckTreeble();
        }

        /// <inheritdoc />
        public override IEnumerator<IRowContent> GetEnumerator()
        {
            return ActiveRows.GetEnumerator();
        }

        /// <inheritdoc />
        public override int Count
        {
            get { return ActiveRows.Count; }
        }

        /// <inheritdoc />
        public override IRowContent this[int index]
        {
            get { return ActiveRows[index]; }
            set
            {
                // The same row assigned again is ignored. A different row is reported as a removal
                // followed by an addition at the same index.
                var oldValue = ActiveRows[index];
                if (!Equals(oldValue, value))
                {
                    ActiveRows[index] = value;
                    // The replacement is not added to the underlying list when filtered, and group
                    // ranges are not changed, because the count stays the same.
                    NotifyRowsRemoved(new[] { oldValue }, new[] { index });
                    NotifyRowsAdded(new[] { value }, new[] { index });
                }
            }
        }

        /// <summary>
        /// Adds an item to the data source.
        /// </summary>
        /// <param name="item"> The item to add. </param>
        public void Add(IRowContent item)
        {
            var matchesCurrentFilters = true;
            // The row is first assumed to land at the end of the active rows. Once sorted, its
            // real index is found again below.
            var addedIndex = Count;

            // The row is always kept in the underlying list, even if the filter hides it.
            _underlyingRows.Add(item);
            TreeManager?.AddItems(item.ToEnumerable());

            if (_isFiltered)
            {
                if (RowMatchesCurrentFilters(item))
                {
                    ActiveRows.Add(item);
                }
                else
                {
                    // A hidden row changes neither the group ranges nor what is shown, so no
                    // notification is raised.
                    matchesCurrentFilters = false;
                }
            }

            if (matchesCurrentFilters)
            {
                UpdateGroupRangesOnRowsAdded(new[] { addedIndex });

                if (HasSortDescriptions)
                {
                     ActiveRows = GetSortedGroupList(ActiveRows);

                     if (_isFiltered)
                     {
                         SortUnderlyingRows();
                     }

                    // IndexOf finds the first equal row, so with duplicate rows the reported index
                    // may point at the earlier copy.
                    addedIndex = ActiveRows.IndexOf(item);
                }

                if (!SuppressNotifications)
                {
                    NotifyRowsAdded(new[]{ item }, new[] { addedIndex });
                    NotifyPropertyChanged(nameof(Count));

                    NotifyGroupRowsUpdated();
                }
            }
        }

        /// <summary>
        /// Adds a range of items to the data source.
        /// </summary>
        /// <param name="items">The items to add.</param>
        public void AddItems(IEnumerable<IRowContent> items)
        {
            // Returns early so an empty batch raises no notifications and does not disturb the
            // group ranges.
            if (items.IsEmpty())
            {
                return;
            }

            var addedIndex = Count;

            // add items to the underling rows.
            var items2 = items.ToArray();
            _underlyingRows.AddRange(items2);
            TreeManager?.AddItems(items2);

            if (_isFiltered)
            {
                // From here on only the rows that pass the filter count as added, because hidden
                // rows have no active index.
                items2 = items2.Where(RowMatchesCurrentFilters).ToArray();
                _filteredRows.AddRange(items2);
            }

            var addedRows = items2.ToArray();
            // Before sorting, the added rows occupy a contiguous block at the old end. For
            // example, 2 rows added to 5 take indices 5 and 6.
            var addedIndices = DataRowRange.CreateWithLength(addedIndex, addedRows.Length).Indices.ToArray();
            UpdateGroupRangesOnRowsAdded(addedIndices);

            if (HasSortDescriptions)
            {
                ActiveRows = GetSortedGroupList(ActiveRows);

                if (_isFiltered)
                {
                    SortUnderlyingRows();
                }


                if (!SuppressNotifications)
                {
                    var newItemsMap = new SortedDictionary<int, IRowContent>();
                    // Listeners get the post-sort positions in ascending order. Adding the same
                    // row reference twice makes IndexOf return one key twice, which the dictionary
                    // rejects.
                    addedRows.ForEach(item => newItemsMap.Add(ActiveRows.IndexOf(item), item));
                    NotifyRowsAdded(newItemsMap.Values.ToArray(), newItemsMap.Keys.ToArray());
                    NotifyPropertyChanged(nameof(Count));

                    NotifyGroupRowsUpdated();
                }
            }
            else
            {
                if (!SuppressNotifications)
                {
                    NotifyRowsAdded(addedRows, addedIndices);
                    NotifyPropertyChanged(nameof(Count));

                    NotifyGroupRowsUpdated();
                }
            }
        }

        /// <summary>
        /// Inserts an item at the specified index.
        /// </summary>
        /// <param name="index"> The zero-based index at which item should be inserted. </param>
        /// <param name="item"> The row to insert. </param>
        public void InsertItem(int index, IRowContent item)
        {
            InsertItems(new[] { index }, new[] { item });
        }

        /// <summary>
        /// Inserts items at the specified indices.
        /// </summary>
        /// <param name="indices"> The zero-based indices at which the items should be inserted. </param>
        /// <param name="items"> The rows to insert. </param>
        public void InsertItems(int[] indices, IRowContent[] items)
        {
            for (int i = 0; i < indices.Length; i++)
            {
                // While filtered, the index is a position in the filtered list and the row is
                // appended to the underlying list, so underlying order only catches up on the next
                // sort.
                if (_isFiltered)
                {
                    if (RowMatchesCurrentFilters(items[i]))
                    {
                        ActiveRows.Insert(indices[i], items[i]);
                        _underlyingRows.Add(items[i]);
                    }
                    else
                    {
                        // A row that is hidden cannot have an active index, so it is rejected.
                        // Rows from earlier in the loop stay inserted.
                        throw new InvalidOperationException("Do not use InsertItems() with rows that do not match the current filter.");
                    }
                }
                else
                {
                    // Each index applies to the list as already changed by the inserts before it
                    // in the loop.
                    _underlyingRows.Insert(indices[i], items[i]);
                }
            }

            if (indices.Any())
            {
                // CreateTreeManagerIfNeeded builds a new manager that already includes these
                // items, so they are added by hand only when an existing manager was kept.
                if (IsTree && !CreateTreeManagerIfNeeded(items))
                {
                    TreeManager.AddItems(items);
                }

                UpdateGroupRangesOnRowsAdded(indices);

                if (!SuppressNotifications)
                {
                    NotifyRowsAdded(items, indices);
                    NotifyPropertyChanged(nameof(Count));

                    NotifyGroupRowsUpdated();
                }
            }
        }

        /// <summary>
        /// Removes the first occurrence of a specific row from the data source.
        /// </summary>
        /// <remarks>
        /// If sort/filter is set, the row will only be removed from the underlying source if it's not filtered.
        /// </remarks>
        /// <param name="row"> The row to remove. </param>
        /// <returns><c>true</c> if the row was successfully found in the underlying rows.</returns>
        public bool Remove(IRowContent row)
        {
            // A visible row is removed through the normal path so that notifications and group
            // ranges follow.
            var rowIndex = ActiveRows.IndexOf(row);
            if (rowIndex >= 0)
            {
                RemoveItemAt(rowIndex);
                return true;
            }

            // ActiveRows has no index of 'row', so remove 'row' from the underlying source
            return IsFiltered && RemoveFromUnderlyingRows(row);
        }

        /// <summary>
        /// Removes all the rows in the specified collection from the data source.
        /// </summary>
        /// <remarks>
        /// If sort/filter is set, rows will only be removed from the underlying source if they are filtered.
        /// </remarks>
        /// <param name="rows"> The collection of rows to remove. </param>
        /// <returns>The collection of rows removed from the underlying data source after filter is applied.</returns>
        public IEnumerable<IRowContent> Remove(IEnumerable<IRowContent> rows)
        {
            var indicesToRemove = new List<int>();
            var notInActiveRowsCollection = new List<IRowContent>();

            foreach (var row in rows)
            {
                var rowIndex = ActiveRows.IndexOf(row);
                if (rowIndex >= 0)
                {
                    indicesToRemove.Add(rowIndex);
                }
                else
                {
                    notInActiveRowsCollection.Add(row);
                }
            }

            // Removing from the highest index down keeps every remaining index valid during
            // removal.
            var sortedIndices = indicesToRemove.OrderByDescending(i => i).ToList();
            RemoveItemsAt(sortedIndices);

            // Rows not found in activeRows, so remove these from the source
            if (IsFiltered)
            {
                // What is left after this are rows found in neither list, and those are the ones
                // returned.
                notInActiveRowsCollection = RemoveFromUnderlyingRows(notInActiveRowsCollection);
            }
            return notInActiveRowsCollection;
        }

        /// <summary>
        /// Removes the specific <paramref name="rowContent"/> from the underlying row content.
        /// </summary>
        /// <param name="rowContent"> The row content to remove. </param>
        /// <returns><c>true</c> if the row was successfully found and removed in the underlying rows.</returns>
        public virtual bool RemoveFromUnderlyingRows(IRowContent rowContent)
        {            
            // Only the first equal row is removed, and the tree manager is asked to drop the row
            // whether it was found or not.
            var result = _underlyingRows.Remove(rowContent);

            TreeManager?.RemoveItems(rowContent.ToEnumerable());
            
            return result;
        }

        private List<IRowContent> RemoveFromUnderlyingRows(List<IRowContent> rows)
        {
            // Rows not found in activeRows, so remove these from the source
            var rowsNotInFilteredRows = new List<IRowContent>();
            foreach (var rowContent in rows)
            {
                if (!RemoveFromUnderlyingRows(rowContent))
                {
                    rowsNotInFilteredRows.Add(rowContent);
                }
            }

            return rowsNotInFilteredRows;
        }

        /// <summary>
        /// Removes the row at the specified index.
        /// </summary>
        /// <param name="index"> The zero-based index of the row to remove. </param>
        public void RemoveItemAt(int index)
        {
            RemoveItemsAt(new[] { index });
        }

        /// <summary>
        /// Removes the rows at the specified indices.
        /// </summary>
        /// <param name="indices"> A list of zero-based indices of the rows to remove. </param>
        public void RemoveItemsAt(IList<int> indices)
        {
            var removedRows = new List<IRowContent>();

            // we need to make sure that we never try to remove IndexOutOfRange items.
            var indicesInRange = indices.Where(i => i >= 0 && i < Count).ToArray();
            foreach (var index in indicesInRange)
            {
                var row = ActiveRows[index];
                ActiveRows.RemoveAt(index);

                if (_isFiltered)
                {
                    // When filtered, the row also leaves the underlying list. If not, ActiveRows
                    // is the underlying list and was already changed.
                    _underlyingRows.Remove(row);
                }

                removedRows.Add(row);
            }

            if (indicesInRange.Any())
            {
                if (!SuppressNotifications)
                {
                    // Listeners are told before the group ranges shrink, so during the
                    // notification the ranges still describe the old layout.
                    NotifyRowsRemoved(removedRows.ToArray(), indicesInRange);
                }
                UpdateGroupRangesOnRowsRemoved(indicesInRange);

                if (!SuppressNotifications)
                {
                    NotifyPropertyChanged(nameof(Count));

                    NotifyGroupRowsUpdated();
                }

                // update tree manager as needed
                TreeManager?.RemoveItems(removedRows);
            }
        }

        /// <summary>
        /// Removes all the elements that match the conditions defined by the specified predicate from the underlying rows.
        /// </summary>
        /// <param name="predicate"> The <see cref="Predicate{T}"/> delegate that defines the conditions of the elements to remove. </param>
        /// <returns>True if <see cref="IRowContent"/> objects were removed from the underlying content; false if <see cref="IRowContent"/> was not found.</returns>
        public bool RemoveWhere(Func<IRowContent, bool> predicate)
        {
            List<IRowContent> removedRowContents;
            return RemoveWhere(predicate, false, out removedRowContents);
        }

        /// <summary>
        /// Removes the first or all elements that match the conditions defined by the specified predicate.
        /// </summary>
        /// <param name="predicate"> The <see cref="Predicate{T}"/> delegate that defines the conditions of the elements to remove. </param>
        /// <param name="stopWhenFound">
        /// True if the method should return immediately after removing the first row, false if the method
        /// should search the entire collection and return all rows removed.
        /// </param>
        /// <param name="removedRowContents">
        /// The rows that were removed as a result of the filter.  This may be different from the
        /// rows removed from the underlying rows if you only wanted to remove rows that were being displayed.
        /// </param>
        /// <returns> True if any rows were removed in the call; otherwise false. </returns>
        public bool RemoveWhere(Func<IRowContent, bool> predicate, bool stopWhenFound, out List<IRowContent> removedRowContents)
        {
            removedRowContents = new List<IRowContent>();

            // When filtered, removedRows tracks only rows that were visible, for notifications,
            // while removedRowContents tracks every row removed.
            var removedRows = _isFiltered ? new List<IRowContent>() : removedRowContents;
            var removedRowIndices = new List<int>();

            // Remove incrementally from the end of the collection so that indexes don't get realigned.
            // Note that we're deliberately not doing this using the underlying row indices, because the active index
            // values should be more reliable.
            for (var index = _underlyingRows.Count - 1; index >= 0; index--)
            {
                var row = _underlyingRows[index];
                if (predicate(row))
                {
                    // Walking the underlying list backwards keeps the unvisited indices valid
                    // after RemoveAt.
                    _underlyingRows.RemoveAt(index);

                    if (_isFiltered)
                    {
                        removedRowContents.Add(row);

                        // Make sure the row actually exists in the filtered rows
                        var activeRowIndex = ActiveRows.IndexOf(row);
                        if (activeRowIndex >= 0)
                        {
                            ActiveRows.RemoveAt(activeRowIndex);
                            removedRows.Add(row);
                            removedRowIndices.Add(activeRowIndex);
                        }
                    }
                    else
                    {
                        removedRowContents.Add(row);
                        removedRowIndices.Add(index);
                    }

                    if (stopWhenFound)
                    {
                        break;
                    }
                }
            }

            if (removedRows.Any())
            {
                if (!SuppressNotifications)
                {
                    NotifyRowsRemoved(removedRows.ToArray(), removedRowIndices.ToArray());
                }
                UpdateGroupRangesOnRowsRemoved(removedRowIndices);

                if (!SuppressNotifications)
                {
                    NotifyPropertyChanged(nameof(Count));

                    NotifyGroupRowsUpdated();
                }

            }

            // update tree manager as needed
            TreeManager?.RemoveItems(removedRowContents);

            return removedRowContents.Any();
        }

        /// <summary>
        /// Returns the row that matches the conditions defined by the specified predicate, if found; otherwise, null.
        /// </summary>
        public IRowContent FindWhere(Predicate<IRowContent> predicate)
        {
            // Searches all rows, including ones the filter hides.
            return _underlyingRows.FirstOrDefault(r => predicate(r));
        }

        /// <summary>
        /// Clears all rows from the source.
        /// </summary>
        public void Clear()
        {
            // An empty source is left as is, so no notifications are raised.
            if (_underlyingRows.Any())
            {
                _underlyingRows.Clear();
                if (_filteredRows != null)
                {
                    _filteredRows.Clear();
                }
                GroupInfos.Clear();
                
                ClearTreeManager();
                
                // An ungrouped source always needs its single all-items group so that later adds
                // have a range to grow.
                if (!HasGroups)
                {
                    CreateAllItemsGroupDescription();
                }
                if (!SuppressNotifications)
                {
                    NotifyPropertyChanged(nameof(Count));

                    NotifyGroupRowsUpdated();
                }
            }
        }

        /// <summary>
        /// Adds the given column into the data source set of available columns.
        /// </summary>
        /// <param name="columnDescriptor"> The column descriptor to include in the data source. </param>
        public void AddColumn(ColumnDescriptor columnDescriptor)
        {
            AllColumns.Add(columnDescriptor);
        }

        /// <summary>
        /// Adds any previously unknown columns to the data source.
        /// </summary>
        /// <remarks>
        /// Any columns provided that already exist in the data source will be ignored.
        /// </remarks>
        /// <param name="newColumns"> The columns to add to the data source. </param>
        public virtual void AddNewColumnsAndNotify(HashSet<IDataColumn> newColumns)
        {
            // Changes the caller's set in place, removing columns that are already known.
            newColumns.ExceptWith(AllColumns.Select(c => c.Column));
            var newColumnDescriptors = newColumns.Select(c => new ColumnDescriptor(c)).ToArray();
            if (newColumnDescriptors.Any())
            {
                AllColumns.AddWeightedItems(newColumnDescriptors);
            }
        }

        /// <summary>
        /// Sets the data source to be primarly sorted by path.
        /// </summary>
        /// <param name="pathColumnDescriptor"> The ColumnDesriptor order data source as tree. </param>
        public void SetToTreebleMode(ColumnDescriptor pathColumnDescriptor)
        {
            SetPrimarySortDescription(new SortDescription(pathColumnDescriptor, ListSortDirection.Ascending), true);

            Sort();
        }

        /// <summary>
        /// Removes any columns from the <c>AllColumns</c> collection that aren't used.
        /// </summary>
        /// <returns>A list of the removed column descriptors.</returns>
        protected virtual IList<ColumnDescriptor> RemoveUnusedColumnsAndNotify()
        {
            // Only columns that some row holds a value for are kept, plus the tree column and the
            // blank column.
            var requiredColumns = _underlyingRows.SelectMany(GetColumnsFromRow).Distinct().ToList();
            
            if (TreeColumnDescriptor != null)
            {
                requiredColumns.Add(TreeColumnDescriptor.TreeColumn);
            }

            requiredColumns.Add(DataColumn.BlankDataColumn);

            // Path column descriptors are never removed, even when no row uses them.
            var columnDescriptorsToRemove = AllColumns.NotOfType<PathColumnDescriptor, ColumnDescriptor>()
                .Where(c => !requiredColumns.Contains(c.Column)).ToList();

            if (columnDescriptorsToRemove.Any())
            {
                AllColumns.RemoveItems(columnDescriptorsToRemove);
            }

            return columnDescriptorsToRemove;
        }

        /// <summary>
        /// Returns a enumerable of the columns that have values in the given <paramref name="row"/>
        /// </summary>
        private static IEnumerable<IDataColumn> GetColumnsFromRow(IRowContent row)
        {
            return row.Values.Select(kvp => kvp.Key);
        }

        /// <inheritdoc />
        protected override void CheckTreeble()
        {
            base.CheckTreeble();
            // Without tree ordering the path index would fall out of date, so it is dropped and
            // rebuilt on demand.
            if (!IsTree)
            {
                ClearTreeManager();
            }
        }

        /// <summary>
        /// Utility method that cleans up the treeManager
        /// </summary>
        protected void ClearTreeManager()
        {
            TreeManager?.Clear();

            TreeManager = null;
        }

        #region Sorting

        /// <summary>
        /// Returns a new list of rows in the order that they'd be displayed given the sort descriptions of the object.
        /// </summary>
        /// <remarks>
        /// This will not necessarily match the order the rows appear in the ActiveRows collection.
        /// ActiveRows gets re-ordered by group.  This method will not do any group by operations,
        /// but rather order the rows exactly as the sort descriptions indicate.
        /// </remarks>
        /// <returns>A new list containing the rows in order sorted by group and the existing sort description.</returns>
        private List<IRowContent> GetSortedList(IEnumerable<IRowContent> unsortedRows)
        {
            // We reorder all the rows based on their current group
            var result = new List<IRowContent>(); // new active rows

            // Sort individual groups that need sorting.
            foreach (var groupInfo in GroupInfos.Where(IsNonEmptyGroup))
            {
                var groupId = groupInfo.GroupDescription.RowRange;
                var groupSize = groupInfo.GroupDescription.RowRange.Length;
                var group = unsortedRows.Skip(groupId.StartIndex).Take(groupSize);

                if (!groupInfo.IsSorted)
                {
                    var descriptionList = this.GetSortDescriptionsForGroup(groupInfo.GroupDescription).ToList();
                    var groupList = SortRows(group, descriptionList);

                    // working list maintains the correct position of each group. 
                    result.AddRange(groupList);
                    // Marked as sorted so that later Sort() calls skip this group until a change
                    // marks it unsorted again.
                    groupInfo.IsSorted = true;
                }
                else
                {
                    // This group is already sorted; we don't need to do any work to it.
                    result.AddRange(group);
                }
            }

            return result;
        }

        /// <summary>
        /// Returns a value indicating whether the group in the given groupInfo is non-empty.
        /// </summary>
        /// <param name="groupInfo">The groupInfo indicating the group.</param>
        /// <returns>True if the group is non-empty and false otherwise.</returns>
        private bool IsNonEmptyGroup(GroupInfo groupInfo)
        {
            return groupInfo.GroupDescription.RowRange.Length > 0;
        }

        /// <summary>
        /// Sorts the given rows into an ordered list based on the given sortDescription and groupSortDescription.
        /// </summary>
        /// <remarks>
        /// This method assumes that rows to be sorted all fall within the same group, which is the key parameter on
        /// which the groupSortDescription acts.
        /// </remarks>
        /// <param name="rows">The rows to order.</param>
        /// <param name="sortDescriptionList">The SortDescriptionList to use.</param>
        /// <param name="groupSortDescription">The primary grouping SortDescription.</param>
        /// <returns>The rows sorted in order.</returns>
        protected virtual List<IRowContent> SortRowsByDescriptions(IEnumerable<IRowContent> rows, IReadOnlyList<SortDescription> sortDescriptionList, SortDescription groupSortDescription)
        {
            if (groupSortDescription != null)
            {
                // The grouping sort comes first, so that within-group sorts never move a row
                // across groups.
                sortDescriptionList = (new List<SortDescription> {groupSortDescription}).Concat(sortDescriptionList).ToList();
            }

            if (!sortDescriptionList.Any())
            {
                return rows.ToList();
            }

            IOrderedEnumerable<IRowContent> orderedRows = OrderBySortDescription(rows, sortDescriptionList[0]);
            for (int i = 0; i < sortDescriptionList.Count; i++)
            {
                orderedRows = ThenBySortDescription(orderedRows, sortDescriptionList[i]);
            }

            return orderedRows.ToList();
        }

        /// <summary>
        /// Returns an ordered enumerable of the rows ordered by the given sort description.
        /// </summary>
        /// <param name="rows">The rows to order.</param>
        /// <param name="sortDescription">The sort description.</param>
        /// <returns>An IOrderedEnumerable of the rows, ordered by the sort description.</returns>
        private IOrderedEnumerable<IRowContent> OrderBySortDescription(IEnumerable<IRowContent> rows, SortDescription sortDescription)
        {
            var direction = sortDescription.Direction;
            var column = sortDescription.Column;
            var columnDescriptor = sortDescription.ColumnDescriptor;

            // If there's a custom comparer defined, use that.
            if (column.Comparer != null)
            {
                // A comparer defined on the column takes priority over the value's own
                // IComparable.
                return OrderBy(rows, direction, row => columnDescriptor.GetValue(row), column.Comparer);
            }

            // If the values are IComparable, then compare.
            if (typeof(IComparable).IsAssignableFrom(column.Type))
            {
                return OrderBy(rows, direction, row => columnDescriptor.GetValue(row), null);
            }

            // If the values are not comparable, compare them by their string representations.
            return OrderBy(
                rows,
                direction,
                row => StringIfNotNull(columnDescriptor.GetValue(row)),
                null);
        }

        /// <summary>
        /// Order an enumerable of objects using a specified key, comparer and direction.
        /// </summary>
        /// <param name="rows">The enumerable of objects to order.</param>
        /// <param name="direction">The sort direction.</param>
        /// <param name="keySelector">The <see cref="Func{T1,T2}"/> delegate used to transform each object into a key that the sort will compare.</param>
        /// <param name="comparer">The comparer used to sort the keys.</param>
        /// <returns>An IOrderedEnumerable of the rows, ordered by the given key, comparer and direction.</returns>
        private IOrderedEnumerable<IRowContent> OrderBy(
            IEnumerable<IRowContent> rows,
            ListSortDirection direction,
            Func<IRowContent, object> keySelector,
            IComparer<object> comparer)
        {
            if (direction == ListSortDirection.Ascending)
            {
                return rows.OrderBy(keySelector, comparer);
            }

            return rows.OrderByDescending(keySelector, comparer);
        }

        /// <summary>
        /// Returns an ordered enumerable of the rows ordered by the given sortDescription and thenBy.
        /// </summary>
        /// <remarks>
        /// This is for sorting a list ordered by a previous SortDescription.
        /// </remarks>
        /// <param name="orderedRows">The rows to order.</param>
        /// <param name="sortDescription">The sort description.</param>
        /// <returns>An IOrderedEnumerable of the rows, ordered by the sort description.</returns>
        private IOrderedEnumerable<IRowContent> ThenBySortDescription(IOrderedEnumerable<IRowContent> orderedRows, SortDescription sortDescription)
        {
            var direction = sortDescription.Direction;
            var column = sortDescription.Column;
            var columnDescriptor = sortDescription.ColumnDescriptor;

            // If there's a custom comparer defined, use that.
            if (column.Comparer != null)
            {
                return ThenBy(orderedRows, direction, row => columnDescriptor.GetValue(row), column.Comparer);
            }

            // If the values are IComparable, then compare.
            if (typeof(IComparable).IsAssignableFrom(column.Type))
            {
                return ThenBy(orderedRows, direction, row => columnDescriptor.GetValue(row), null);
            }

            // If the values are not comparable, compare them by their string representations.
            return ThenBy(
                orderedRows,
                direction,
                row => StringIfNotNull(columnDescriptor.GetValue(row)),
                null);
        }

        /// <summary>
        /// Order an enumerable of objects using a specified key, comparer and direction.
        /// </summary>
        /// <remarks>
        /// This is for sorting a list ordered by a previous SortDescription.
        /// </remarks>
        /// <param name="items">The enumerable of objects to order.</param>
        /// <param name="direction">The sort direction.</param>
        /// <param name="keySelector">The <see cref="Func{T1,T2}"/> delegate used to transform each object into a key that the sort will compare.</param>
        /// <param name="comparer">The comparer used to sort the keys.</param>
        /// <returns>An IOrderedEnumerable of the rows, ordered by the given key, comparer and direction.</returns>
        private IOrderedEnumerable<IRowContent> ThenBy(
            IOrderedEnumerable<IRowContent> items,
            ListSortDirection direction,
            Func<IRowContent, object> keySelector,
            IComparer<object> comparer)
        {
            if (direction == ListSortDirection.Ascending)
            {
                return items.ThenBy(keySelector, comparer);
            }

            return items.ThenByDescending(keySelector, comparer);
        }

        /// <summary>
        /// Returns null if the given object is null, and its string representation otherwise.
        /// </summary>
        /// <param name="value">The object.</param>
        /// <returns>The object's string representation, or null if the object is null.</returns>
        private static string StringIfNotNull(object value)
        {
            if (value == null)
                return null;

            return value.ToString();
        }

        /// <summary>
        /// Moves the blank rows to the end of the underlying list.
        /// </summary>
        /// <param name="rows">The rows to sort.</param>
        /// <param name="column">The column against which to check for blank rows.</param>
        /// <returns>The IList of rows, sorted such that blank rows appear after non-blank rows.</returns>
        protected List<IRowContent> MoveBlankRowsToEndOfList(IReadOnlyList<IRowContent> rows, ColumnDescriptor column)
        {
            if (column == null)
            {
                return rows.ToList();
            }
            // Both parts keep their relative order, so only the blank rows move.
            var filteredRows = rows.Where(row => !IsBlank(row, column));
            var blankRows = rows.Where(row => IsBlank(row, column));
            return filteredRows.Concat(blankRows).ToList();
        }

        /// <summary>
        /// Determines whether the value of the given column is blank for the given row.
        /// </summary>
        /// <remarks>
        /// A value is blank if it is null or it is a string that is whitespace.
        /// </remarks> 
        /// <param name="row">The row.</param>
        /// <param name="column">The column.</param>
        /// <returns>True if the given row's value for the given column is blank.</returns>
        private static bool IsBlank(IRowContent row, ColumnDescriptor column)
        {
            var value = column.GetValue(row);

            // Whitespace-only strings count as blank, the same as null.
            return (value == null || ((value is string) && string.IsNullOrWhiteSpace(value as string)));
        }

        /// <summary>
        /// Returns a sorted list of rows after grouping by all of the groups. 
        /// </summary>
        /// <returns>A new list containing the same rows as the ActiveRows collection in their correct order.</returns>
        private List<IRowContent> GetSortedGroupList(IEnumerable<IRowContent> unsortedRows)
        {
            // If there are groupings, we have to
            // reorder the entire set of rows (as they are grouped based on the order
            // of grouping and sorting).
            if (HasGroups)
            {
                unsortedRows = SortByGroup(unsortedRows);
            }

            return GetSortedList(unsortedRows);
        }

        /// <summary>
        /// Sorts the given items into a new ordered enumerable based on the data source's
        /// GroupSortDescription.
        /// </summary>
        /// <remarks>
        /// This is a partial sort for the purposes of grouping, not a full sort.  The full sort
        /// will be done afterwards based on SortDescriptionList.
        /// </remarks>
        /// <param name="items">The collection of items to sort.</param>
        /// <returns>An IOrderedEnumerable that orders the items in order by the primary grouping.</returns>
        private IEnumerable<IRowContent> SortByGroup(IEnumerable<IRowContent> items)
        {
            // A null column comparer falls back to the default comparer. LINQ ordering is stable,
            // so equal group values keep their current order.
            var comparer = GroupSortDescription.ColumnDescriptor.Column.Comparer;

            if (GroupSortDescription.Direction == ListSortDirection.Ascending)
            {
                return items.OrderBy(row => GroupSortDescription.ColumnDescriptor.GetValue(row), comparer);
            }
            else
            {
                return items.OrderByDescending(row => GroupSortDescription.ColumnDescriptor.GetValue(row), comparer);
            }
        }

        private void SortUnderlyingRows()
        {
            // We need to resort the underlying rows according to the sort descriptions.
            _underlyingRows = SortRows(_underlyingRows, SortDescriptionList);
        }

        private List<IRowContent> SortRows(IEnumerable<IRowContent> rows, IReadOnlyList<SortDescription> sortDescriptionList)
        {
            if (!IsTree)
            {
                return SortRowsByDescriptions(rows, sortDescriptionList, GroupSortDescription);
            }

            return SortRowsByTreeHierarchy(rows, sortDescriptionList);
        }

        /// <summary>
        /// Sorts a subset of rows in hierarchical order starting with the roots of the tree
        /// </summary>
        /// <param name="rowsToSort">The rows that need to be sorted.  If this is the same list as _underlyingRows, then all rows will be sorted.</param>
        /// <param name="sortDescriptions">The sort descriptions to use.</param>
        /// <returns>A new list containing the rows in sorted order.</returns>
        private List<IRowContent> SortRowsByTreeHierarchy(
            IEnumerable<IRowContent> rowsToSort, IReadOnlyList<SortDescription> sortDescriptions)
        {
            
            // Incase the trees don't exist create them
            CreateTreeManagerIfNeeded(_underlyingRows);

            // Passing the underlying list itself means every row is sorted, so no lookup set is
            // built.
            HashSet<IRowContent> subsetOfRowsToSort = ReferenceEquals(rowsToSort, _underlyingRows) ? null : EnumerableHelper.ToHashSet(rowsToSort);
            var itemsSorted = new List<IRowContent>(subsetOfRowsToSort?.Count ?? _underlyingRows.Count);
            // Each tree level is sorted on its own and children follow their parent depth-first.
            // For example, roots R2 and R1 with a child C of R1 come out as R1, C, R2 when sorted
            // ascending. A child is visited even if its parent is not in the subset.
            SortRowsByTreeHierarchyRecursive(TreeManager.Roots, sortDescriptions, subsetOfRowsToSort, itemsSorted);
           
            return itemsSorted;
        }

        private bool CreateTreeManagerIfNeeded(IEnumerable<IRowContent> rowsToAdd)
        {
            // The first sort description must use a PathColumnDescriptor; any other type makes
            // this cast throw.
            var pathColumnDescriptor = (PathColumnDescriptor)SortDescriptionList[0].ColumnDescriptor;
            // create a new tree manager if needed
            var dataSourceChanged = TreeManager?.PathColumn != pathColumnDescriptor.Column;
            // A manager is built only when the path column has changed. A true result tells the
            // caller the rows were already added during construction.
            if (dataSourceChanged)
            {
                // if a new datasource needs to be created
                TreeManager = new TreeManager<IRowContent>(pathColumnDescriptor, rowsToAdd);
            }
            return dataSourceChanged;
        }

        private void SortRowsByTreeHierarchyRecursive(
            IEnumerable<IRowContent> currentRows, 
            IReadOnlyList<SortDescription> sortDescriptions, 
            ISet<IRowContent> subsetOfRowsToSort,
            IList<IRowContent> accumulatedSortedRows)
        {
            if (!currentRows.Any())
            {
                return;
            }

            var currentRowsToAdd = SortRowsByDescriptions(currentRows, sortDescriptions, null);
            foreach (var row in currentRowsToAdd)
            {
                if (subsetOfRowsToSort == null || subsetOfRowsToSort.Contains(row))
                {
                    accumulatedSortedRows.Add(row);
                }

                // recursively resolve next
                var childRows = TreeManager.GetChildren(row);
                SortRowsByTreeHierarchyRecursive(childRows, sortDescriptions, subsetOfRowsToSort, accumulatedSortedRows);
            }
        }

        #endregion

        /// <summary>
        /// Update GroupInfos to adjust their row ranges when rows are added to the data source.
        /// </summary>
        /// <param name="indices">
        /// The indices of the rows that have been added (in ascending order) to the underlying rows (which might
        /// be different than the final position in ActiveRows).
        /// </param>
        private void UpdateGroupRangesOnRowsAdded(ICollection<int> indices)
        {
            if (HasGroups)
            {
                // Counts of added rows are kept per group and applied in group order afterwards,
                // so that the offsets shift correctly.
                var groupDescriptionComparer = new GroupDescriptionComparer(GroupSortDescription.Column);
                var groups = new Dictionary<GroupDescription, int>();

                foreach (var index in indices)
                {
                    // Clear() leaves no groups, so the first added row creates one from its own
                    // value.
                    if (!GroupInfos.Any())
                    {
                        // groupings were wiped during Clear(), so create the all-encompassing group.
                        var groupValue = this.GetGroupColumnValue(index);
                        GroupInfos.Add(new GroupInfo(CreateGroupDescription(groupValue.ToString(), groupValue, DataRowRange.EmptyRange)));
                    }

                    for (int groupIndex = 0; groupIndex < GroupInfos.Count; groupIndex++)
                    {
                        var groupDescription = GroupInfos[groupIndex].GroupDescription;

                        if (this.IsRowInThisGroup(index, groupDescription))
                        {
                            int count;
                            if (groups.TryGetValue(groupDescription, out count))
                            {
                                count = count + 1;
                            }
                            else
                            {
                                count = 1;
                            }

                            // We expected the groupDescriptions list to be about the same size as the groups list;
                            // if we've already seen this group, there's no point in adding it to groupDescriptions again.
                            groups[groupDescription] = count;
                            break;
                        }
                        
                        // No group matched, so a new group is created for this row's value and
                        // slotted into the group order.
                        if (groupIndex == GroupInfos.Count - 1)
                        {
                            if (!this.AllowsDynamicGrouping())
                            {
                                throw new InvalidOperationException("When using this DataSource, you must re-group before adding rows. Dynamically adding groups is not supported.");
                            }

                            // this is the last group, the row doesn't belong to any group, so we need to make one
                            var groupValue = this.GetGroupColumnValue(index);
                            var newGroup = CreateGroupDescription(groupValue.ToString(), groupValue, DataRowRange.EmptyRange);
                            GroupInfos.Add(new GroupInfo(newGroup));
                            
                            // update positions of new group wrt existing ones
                            var groups2 = GroupInfos.OrderBy(gd => gd.GroupDescription, groupDescriptionComparer).ToArray();
                            GroupInfos.Clear();
                            GroupInfos.AddRange(groups2);

                            // fix position of new group desc within the datasource
                            groupIndex = this.GetGroupIndex(newGroup);
                            if (groupIndex > 0)
                            {
                                var prevGroup = GroupInfos[groupIndex - 1].GroupDescription.RowRange;
                                var offset = prevGroup.StartIndex + prevGroup.Length - 1;
                                
                                // Push the start of new group right at the end of the
                                //  previous group. This might not actually be the right index.
                                newGroup.RowRange = DataRowRange.CreateEmptyWithStartIndex(offset + 1);
                            }
                            // Stepping back one makes the loop move on to the new group next,
                            // where the row now matches and is counted.
                            groupIndex--;
                        }
                    }
                }

                UpdateGroupRanges(new SortedDictionary<GroupDescription, int>(groups, groupDescriptionComparer));
            }
            else
            {
                // Just extend the length of the single default group, or create it if it isn't there for some reason.
                var group = GroupDescriptions.FirstOrDefault();
                if (group == null)
                {
                    CreateAllItemsGroupDescription();
                }
                else
                {
                    // Without groups, the single group just grows by the number of rows added.
                    group.RowRange = DataRowRange.CreateOffsetRange(group.RowRange, 0, indices.Count);
                    GroupInfos[0].IsSorted = false;
                }
            }

            // Invariant: the group lengths always add up to Count.
            Log.Assert(0xAD56034E, Count == GroupDescriptions.Sum(g => g.RowRange.Length), "DataSource count mismatch.");
        }

        /// <summary>
        /// Update GroupInfos to adjust their row ranges when rows are removed from the data source.
        /// </summary>
        /// <param name="indices">The indices of the rows that were removed.</param>
        private void UpdateGroupRangesOnRowsRemoved(ICollection<int> indices)
        {
            if (HasGroups)
            {
                var groups = new Dictionary<GroupDescription, int>();

                // Groups are scanned from the last one downwards, and each search resumes from the
                // group where the previous index was found, which suits indices that arrive in
                // descending order.
                var allGroupsStartIndex = GroupInfos.Count - 1;

                // We track all groups starting from the last one. When the index of the row is passed
                // in as a parameter, we use that group as our starting point. Because indices are guaranteed
                // to be in a sorted order, we can assume that the next row will be in this group or after
                // this group.

                // This assumption is not guaranteed, however, if we are removing adjacent groups (containing 
                // multiple indices), due to GroupInfos not being updated between successive calls to this method (This happens during
                // Remove() throug RemoveWhere()). In such a case we need to retain our previous assumption and iterate at least till
                // the found group before calling this method for next group.
                
                foreach (var index in indices)
                {
                    for (int i = allGroupsStartIndex; i >= 0; i--)
                    {
                        GroupDescription groupDescription = GroupInfos[i].GroupDescription;
                        if (groupDescription.RowRange.Contains(index))
                        {
                            int count;
                            if (groups.TryGetValue(groupDescription, out count))
                            {
                                count = count - 1;
                            }
                            else
                            {
                                // The counts here are negative deltas, one step per removed row.
                                count = -1;
                            }

                            groups[groupDescription] = count;
                            allGroupsStartIndex = i;
                            break;
                        }
                    }
                }

                var comparer = new GroupDescriptionComparer(GroupSortDescription.Column);
                var sortedDict = new SortedDictionary<GroupDescription, int>(groups, comparer);
                UpdateGroupRanges(sortedDict);
            }
            else
            {
                var group = GroupDescriptions.First();
                group.RowRange = DataRowRange.CreateOffsetRange(group.RowRange, 0, indices.Count * -1);
            }

            Log.Assert(0xA657C308, Count == GroupDescriptions.Sum(g => g.RowRange.Length), "DataSource count mismatch.");
        }

        /// <summary>
        /// Update GroupInfos based on a sorted dictionary of groups paired with the number of rows that
        /// were affected (added or removed) in that group.
        /// </summary>
        /// <remarks>
        /// This method assumes that the groups add removed in the sorted order and that this order is reflected
        /// in the underlying rows.
        /// </remarks>
        /// <param name="groups">The groups paired with the change in their row counts.</param>
        private void UpdateGroupRanges(SortedDictionary<GroupDescription, int> groups)
        {
            foreach (var pair in groups)
            {
                var groupDescription = pair.Key;
                var count = pair.Value;
                var i = GroupDescriptions.IndexOf(groupDescription);

                // Change the range of the group, offset the following groups, and update the row counts accordingly.
                groupDescription.RowRange = DataRowRange.CreateOffsetRange(groupDescription.RowRange, 0, count);
                // A group that becomes empty is dropped unless empty groups are allowed, and i is
                // moved back so the shift below starts at the group that followed.
                if (groupDescription.RowRange.IsEmpty && !this.AllowsEmptyGroups())
                {
                    GroupInfos.RemoveAt(i);
                    i--;
                }
                else if (count > 0)
                {
                    // The sorting for this group (if relevant) may now be broken, so we need to sort again.
                    GroupInfos[i].IsSorted = false;
                }

                // This group was removed or added; adjust all the following group indices to reflect this.
                for (int j = i + 1; j < GroupInfos.Count; j++)
                {
                    var group = GroupInfos[j].GroupDescription;
                    group.RowRange = DataRowRange.CreateOffsetRange(group.RowRange, count, 0);
                }
            }

            Log.Assert(0xFAD6D6E8, Count == GroupDescriptions.Sum(g => g.RowRange.Length), "DataSource count mismatch.");
        }
    }
}
