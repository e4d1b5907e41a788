using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace NationalInstruments.Controls.Tables.Model
{
    /// <summary>
    /// Defines a data source for grouping data by subgroup paths.
    /// </summary>
    public class AdvancedGroupingDataSource : ContentDataSource
    {
        /// <summary>
        /// Snapshot of HasAnyFilteredOutRows taken at the last filter or clear, so
        /// IsGroupFilteredOut does not query the live state.
        /// </summary>
        bool _hasAnyFilteredOutRows;
        /// <summary>
        /// Group paths that still have at least one active row after the last filter. Rebuilt from
        /// scratch on each filter change.
        /// </summary>
        GroupPathCollection _filteredGroupPaths = new GroupPathCollection();

        /// <summary>
        /// Constructor.
        /// </summary>
        public AdvancedGroupingDataSource()
        {
            GroupRowPathColumn = new GroupRowPathColumn();
            GroupRowPathColumnDescriptor = new GroupRowPathColumnDescriptor(GroupRowPathColumn);
        }
        /// <summary>
        /// Gets the GroupRowPathColumn.
        /// </summary>
        public GroupRowPathColumn GroupRowPathColumn { get; }

        /// <summary>
        /// Gets the GroupRowPathColumnDescriptor.
        /// </summary>
        public GroupRowPathColumnDescriptor GroupRowPathColumnDescriptor { get; }

        /// <summary>
        /// Gets an object that represents the structure of the group paths in this data source.
        /// </summary>
        /// <remarks>
        /// The group paths might not match the structure of the groups if
        /// dynamic or advanced grouping is used in parallel.
        /// </remarks>
        public GroupPathCollection GroupPaths { get; internal set; }

        /// <summary>
        /// Enables Advanced Grouping.
        /// </summary>
        /// <exception cref="System.InvalidOperationException">Thrown if data has been added already.</exception>
        /// <remarks>
        /// This function can only be called if no rows have been added to the data source.
        /// </remarks>
        internal void EnableAdvancedGrouping()
        {
            // Rows added so far went through base.Add, which does not order by path, so they would
            // not match the fixed group order.
            if (Count > 0)
            {
                throw new System.InvalidOperationException("Do not add rows before enabling Advanced Grouping");
            }

            // Guards against adding the descriptor twice when this is called again.
            if (!AllColumns.Contains(GroupRowPathColumnDescriptor))
            {
                AllColumns.Add(GroupRowPathColumnDescriptor);
            }

            // Setting this makes IsGroupedByPath true, which routes Add and AddItems to the
            // path-ordered insert.
            GroupSortDescription = new SortDescription(GroupRowPathColumnDescriptor, ListSortDirection.Ascending);
        }

        void CalculateFilteredGroupPaths()
        {
            // Both caches are refreshed together so IsGroupFilteredOut never mixes a new flag with
            // old paths.
            _hasAnyFilteredOutRows = HasAnyFilteredOutRows;
            _filteredGroupPaths = new GroupPathCollection();
            foreach (GroupPathData path in ActiveRows.Select(GetGroupPath))
            {
                _filteredGroupPaths.Add(path);
            }
        }

        /// <inheritdoc/>
        public override void ClearFilters()
        {
            // The base call runs first so ActiveRows reflects the cleared filter before the paths
            // are recalculated.
            base.ClearFilters();
            UpdateFilteredGroupHeaders();
        }

        /// <inheritdoc/>
        public override void Filter()
        {
            // The base call runs first so the paths are taken from the newly filtered ActiveRows.
            base.Filter();
            UpdateFilteredGroupHeaders();
        }

        void UpdateFilteredGroupHeaders()
        {
            CalculateFilteredGroupPaths();

            // Raised after the paths are recalculated so that listeners re-reading the data source
            // see the new filtered groups.
            NotifyPropertyChanged(nameof(Count));
        }

        /// <summary>
        /// Adds the specified row to the data source.
        /// </summary>
        /// <param name="item">The row to add.</param>
        public void Add(IRowContent item)
        {
            if (IsGroupedByPath)
            {
                InsertRowsWithGroupRowPaths(new[] { item });
            }
            else
            {
                base.Add(item);
            }
        }

        /// <summary>
        /// Adds the specified range of rows to the data source.
        /// </summary>
        /// <param name="items">The range of rows to add.</param>
        public void AddItems(IEnumerable<IRowContent> items)
        {
            if (IsGroupedByPath)
            {
                InsertRowsWithGroupRowPaths(items);
            }
            else
            {
                base.AddItems(items);
            }
        }

        void InsertRowsWithGroupRowPaths(IEnumerable<IRowContent> rows)
        {
            // Insert positions are computed against ActiveRows, so insertion is refused while a
            // filter is applied.
            if (IsFiltered)
            {
                throw new System.InvalidOperationException(
                    $"{nameof(InsertRowsWithGroupRowPaths)}() can not be used while filtered");
            }

            // FindIndicesForInsert reads newRows[0] whenever rows already exist, so an empty input
            // must return here.
            if (!rows.Any())
            {
                return;
            }

            // Sorting the new rows lets them be merged with the already ordered rows in one pass.
            // OrderBy is stable, so rows with equal paths keep their input order.
            IRowContent[] rowsArray = rows.OrderBy(GetGroupRowPath).ToArray();
            int[] indicesToInsert = FindIndicesForInsert(rowsArray);
            InsertItems(indicesToInsert, rowsArray);
        }

        /// <summary>
        /// Merges new rows into ActiveRows by path and returns the final position of each new row,
        /// counted after all earlier new rows are in. For example, existing paths A, C and new
        /// paths B, D give indices 1 and 3, which yields A, B, C, D.
        /// </summary>
        int[] FindIndicesForInsert(IRowContent[] newRows)
        {
            var indices = new List<int>();
            var newRowsCounter = 0;
            for (var currentIndex = 0; currentIndex < ActiveRows.Count; currentIndex++)
            {
                var newRowGroupPath = GetGroupRowPath(newRows[newRowsCounter]);
                var currentRowGroupPath = GetGroupRowPath(ActiveRows[currentIndex]);
                // The strict comparison places a new row after existing rows with an equal path.
                if (newRowGroupPath < currentRowGroupPath)
                {
                    // Each new row placed earlier shifts this existing row down by one, so the
                    // counter is added.
                    indices.Add(currentIndex + newRowsCounter);
                    newRowsCounter++;
                    // The same existing row is compared again with the next new row.
                    currentIndex--;
                }

                if (newRowsCounter >= newRows.Length)
                {
                    return indices.ToArray();
                }
            }

            // The remaining new rows sort after every existing row and are appended. The offset
            // counts the new rows already placed. If there are no rows yet, they take indices 0
            // through n-1.
            var insertAt = ActiveRows.Count + indices.Count;
            var remainingNewRows = newRows.Length - newRowsCounter;
            for (var i = insertAt; i < insertAt + remainingNewRows; i++)
            {
                indices.Add(i);
            }

            return indices.ToArray();
        }

        /// <summary>
        ///  Returns true if this data source is used with fixed groups.
        /// </summary>
        /// <remarks>
        /// Empty groups are supported.
        /// They can be removed manually using <seealso cref="TableView.RemoveGroup(GroupDescription, bool)" />
        /// Rows can also be grouped using <seealso cref="ContentDataSource.GroupBy(IDataColumn, GroupComparer)" />
        /// </remarks>
        public bool AllowsEmptyGroups => IsGroupedByPath;

        /// <summary>
        /// Returns true if this data source is used with dynamic grouping.
        /// </summary>
        public bool AllowsDynamicGrouping => !IsGroupedByPath;

        /// <summary>
        /// Gets a value indicating whether the grouping is fixed.
        /// </summary>
        public bool IsGroupedByPath => GroupSortDescription?.ColumnDescriptor is GroupRowPathColumnDescriptor;

        /// <summary>
        /// A group is hidden only under fixed grouping, when the last filter removed some rows and
        /// none of its rows survived. With no filter applied, empty groups stay visible.
        /// </summary>
        internal bool IsGroupFilteredOut(GroupPathData path)
        {
            return IsGroupedByPath && _hasAnyFilteredOutRows && !_filteredGroupPaths.Contains(path);
        }

        /// <summary>
        /// Gets the group row path of a specified row.
        /// </summary>
        /// <param name="row">Specified row</param>
        /// <returns>Returns the group row path.</returns>
        public GroupRowPathData GetGroupRowPath(IRowContent row)
        {
            // The cell must hold a GroupRowPathData. Any other value makes this cast throw
            // InvalidCastException.
            return (GroupRowPathData)row.GetValue(GroupRowPathColumn);
        }

        /// <summary>
        /// Gets the group path of a specified row.
        /// </summary>
        /// <param name="row">Specified row</param>
        /// <returns>Returns the group path.</returns>
        public GroupPathData GetGroupPath(IRowContent row)
        {
            return GetGroupRowPath(row).GroupPath;
        }

        /// <summary>
        /// Sets the specified row path for a specified row.
        /// </summary>
        /// <param name="row">Specified row</param>
        /// <param name="path">Specified group row path</param>
        public void SetGroupRowPath(IRowContent row, GroupRowPathData path)
        {
            row.SetValue(GroupRowPathColumn, path);
        }

        /// <summary>
        /// The new group takes the last path segment as its name and goes before the first group
        /// with a greater path. It starts with no rows. Returns its index in GroupInfos.
        /// </summary>
        internal int InsertGroupForPath(GroupPathData groupPathData, out GroupDescription groupDescription)
        {
            var groupName = groupPathData.Last.ToString();
            var index = GetIndexForInsertedGroup(groupPathData);
            var rangeForInsertedGroup = GetRangeForInsertedGroup(index);
            groupDescription = CreateGroupDescription(groupName, groupPathData, rangeForInsertedGroup);
            GroupInfos.Insert(index, new GroupInfo(groupDescription));
            return index;
        }

        int GetIndexForInsertedGroup(GroupPathData groupPathData)
        {
            var position = ListHelper.FindIndex(GroupInfos,
                existingGroup => existingGroup.GroupDescription.Path > groupPathData);
            // No greater path means the group sorts last and is appended.
            if (position == -1)
            {
                position = GroupInfos.Count;
            }

            return position;
        }

        DataRowRange GetRangeForInsertedGroup(int index)
        {
            if (index == 0)
            {
                // A zero-length range right where the previous group ends leaves every other
                // group's row indices unchanged.
                return DataRowRange.CreateWithLength(0, 0);
            }
            else
            {
                return DataRowRange.CreateWithLength(
                    GroupInfos[index - 1].GroupDescription.RowRange.StartIndexOfNextRange(), 0);
            }
        }

        /// <summary>
        /// Only the group entry is removed, not its rows. The path is expected to have a group.
        /// </summary>
        internal int RemoveGroupForPath(GroupPathData groupPathData)
        {
            var position = ListHelper.FindIndex(GroupInfos,
                group => group.GroupDescription.Path == groupPathData);
            GroupInfos.RemoveAt(position);
            return position;
        }

        void RemoveRowsForGroup(int index)
        {
            var range = GroupInfos[index].GroupDescription.RowRange;
            // Removing the highest index first keeps the lower indices still to be removed valid.
            RemoveItemsAt(range.Indices.OrderByDescending(i => i).ToList());
        }

        /// <summary>
        /// Collects every row whose own path differs from the path of the group it sits in. Those
        /// rows are removed and returned.
        /// </summary>
        internal IEnumerable<IRowContent> RemoveRowsNotInCorrectGroups()
        {
            List<IRowContent> removedRows = new List<IRowContent>();
            List<int> removedIndices = new List<int>();
            foreach (var groupDescription in GroupDescriptions)
            {
                foreach (var index in groupDescription.RowRange.Indices)
                {
                    var row = ActiveRows[index];
                    if (GetGroupPath(row) != groupDescription.Path)
                    {
                        removedIndices.Add(index);
                        removedRows.Add(row);
                    }
                }
            }

            // Descending order so that each removal does not shift the indices still pending.
            var indices = removedIndices.OrderByDescending(i => i).ToList();
            RemoveItemsAt(indices);
            return removedRows;
        }
    }
}
