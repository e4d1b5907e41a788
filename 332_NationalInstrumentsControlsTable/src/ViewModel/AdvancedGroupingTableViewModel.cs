using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Controls.Tables.Converters;
using NationalInstruments.Controls.Tables.Editing;
using NationalInstruments.Controls.Tables.Model;

namespace NationalInstruments.Controls.Tables.ViewModel
{
    /// <summary>
    /// A table view model derived from an <see cref="AdvancedGroupingDataSource"/>
    /// that allows for changing the way a table is grouped with minimal recreation of groups, rows, etc.
    /// </summary>
    public class AdvancedGroupingTableViewModel : ContentTableViewModel
    {
        /// <summary>
        /// Constructs a new instance of <see cref="AdvancedGroupingTableViewModel"/> with the given
        /// <paramref name="dataSource"/>.
        /// </summary>
        /// <param name="dataSource">The <see cref="AdvancedGroupingDataSource"/>
        /// to be used with the new view model.</param>
        public AdvancedGroupingTableViewModel(AdvancedGroupingDataSource dataSource) : base(dataSource)
        {
        }

        /// <summary>
        /// Gets the <see cref="AdvancedGroupingDataSource"/> of the view model as
        /// its <see cref="AdvancedGroupingDataSource"/>.
        /// </summary>
        public AdvancedGroupingDataSource AdvancedGroupingDataSource => (AdvancedGroupingDataSource)DataSource;

        /// <summary>
        /// Updates the current groupings of the table to fit the new <paramref name="groupPaths"/> while
        /// minimizing recreation of UI element view models.
        /// </summary>
        /// <param name="groupPaths">The new group paths.</param>
        public void UpdateGroups(GroupPathCollection groupPaths)
        {
            // VERY IMPORTANT: Not all methods invoked by this method will work without special care while filtered.
            if (IsFiltered)
            {
                // Filtering changes which groups are visible, so diffing against VisibleGroups
                // below would be wrong while filtered.
                throw new InvalidOperationException("UpdateGroups() can not be used while filtered");
            }

            if (!AdvancedGroupingDataSource.IsGroupedByPath)
            {
                // Path-based grouping has to be on before rows are pulled out and group paths are
                // assigned, since both work on paths.
                AdvancedGroupingDataSource.EnableAdvancedGrouping();
            }

            // Unfortunately because of the way DataSource.Rows works, there isn't a good way of doing this the way we want
            // without collecting ALL rows into an IEnumerable first.
            var rows = AdvancedGroupingDataSource.RemoveRowsNotInCorrectGroups();

            // The new paths are set before the group diff so that InsertGroupForPath on the data
            // source resolves against them.
            AdvancedGroupingDataSource.GroupPaths = groupPaths;

            // This snapshot of the current paths is the baseline that both the insert and the
            // remove passes compare against.
            var oldGroupPaths = VisibleGroups.Select(group => group.GroupDescription.Path).ToHashSet();

            // Inserts run before removes, and rows are added back only after both, so each row
            // lands in a group that exists under the new paths.
            InsertGroupsAsNeeded(groupPaths, oldGroupPaths);
            RemoveGroupsAsNeeded(groupPaths, oldGroupPaths);

            AdvancedGroupingDataSource.AddItems(rows);
        }

        private void InsertGroupsAsNeeded(GroupPathCollection newGroupPaths, HashSet<GroupPathData> oldGroupPaths)
        {
            // The paths are inserted in ascending order, so a parent path sorts ahead of its
            // children and already has a view model when a child links to it.
            IOrderedEnumerable<GroupPathData> groupPathsToInsert =
            from path in newGroupPaths where !oldGroupPaths.Contains(path) orderby path select path;

            foreach (GroupPathData path in groupPathsToInsert)
            {
                InsertGroupForPath(path);
            }
        }

        private void RemoveGroupsAsNeeded(GroupPathCollection newGroupPaths, HashSet<GroupPathData> oldGroupPaths)
        {
            // The paths are removed in descending order, so children go before their parents and
            // the indices returned by the data source stay valid.
            IOrderedEnumerable<GroupPathData> groupPathsToRemove =
                from path in oldGroupPaths where !newGroupPaths.Contains(path) orderby path descending select path;

            foreach (GroupPathData path in groupPathsToRemove)
            {
                RemoveGroupForPath(path);
            }
        }

        private void InsertGroupForPath(GroupPathData path)
        {
            int groupIndex = AdvancedGroupingDataSource.InsertGroupForPath(path, out GroupDescription group);
            CreateGroupViewModel(group, groupIndex);
        }

        private void RemoveGroupForPath(GroupPathData path)
        {
            // The group is unlinked from its parent's Children before the data source removes it,
            // while it can still be found in VisibleGroups.
            RemoveGroupFromParent(path);

            // The returned index is taken to match the position in VisibleGroups; the two lists
            // have to stay aligned.
            int index = AdvancedGroupingDataSource.RemoveGroupForPath(path);
            VisibleGroups.RemoveAt(index);
        }

        private void RemoveGroupFromParent(GroupPathData path)
        {
            TableGroupViewModel group = VisibleGroups.FirstOrDefault(g => g.GetGroupPath() == path);
            TableGroupViewModel parent = group?.Parent;
            if (parent == null)
            {
                return;
            }

            parent.Children.Remove(group);
        }

        #region ContentTableViewModel Methods

        /// <inheritdoc />
        protected override TableGroupViewModel CreateGroupViewModel(GroupDescription groupDescription)
        {
            // Create the view model
            TableGroupViewModel groupViewModel = base.CreateGroupViewModel(groupDescription);

            // Set parent / child references
            SetGroupParentAndChildren(groupViewModel);

            return groupViewModel;
        }

        #endregion ContentTableViewModel Methods

        /// <summary>
        /// Links the given group with the group of its parent path, if it has one.
        /// </summary>
        /// <param name="groupViewModel">The group to link to its parent.</param>
        protected void SetGroupParentAndChildren(TableGroupViewModel groupViewModel)
        {
            // Groups whose value is not a path, such as ordinary grouping, get no parent link.
            if (groupViewModel.GroupDescription.Value is GroupPathData)
            {
                GroupPathData groupPath = groupViewModel.GetGroupPath();
                PathData parentPathData = groupPath.GetParentPath();
                if (parentPathData.Elements.Any())
                {
                    // This expects exactly one group for the parent path; SingleOrDefault throws
                    // if there are duplicates.
                    TableGroupViewModel parentGroup = AllGroupViewModels.SingleOrDefault(
                        parent => (PathData)parent.GetGroupPath() == parentPathData);
                    if (parentGroup == null)
                    {
                        // A missing parent means the groups were created out of order, for example
                        // a child before its parent.
                        throw new InvalidOperationException("Could not find unique group parent for " + groupPath);
                    }

                    groupViewModel.Parent = parentGroup;
                    parentGroup.Children.Add(groupViewModel);
                }
            }
        }
    }
}
