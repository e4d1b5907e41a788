using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using NationalInstruments.Controls.Tables.Model;

namespace NationalInstruments.Controls.Tables.ViewModel
{
    /// <summary>
    /// View model for an <see cref="AdvancedGroupingDataSource"/>.
    /// </summary>
    public class AdvancedGroupingSctViewModel : ContentSctViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AdvancedGroupingSctViewModel"/> class.
        /// </summary>
        /// <param name="dataSource">The <see cref="DataSource{TContent}"/> instance.</param>
        public AdvancedGroupingSctViewModel(AdvancedGroupingDataSource dataSource) : base(dataSource)
        {
        }

        /// <summary>
        /// Gets the underlying <see cref="AdvancedGroupingDataSource"/>.
        /// </summary>
        public AdvancedGroupingDataSource AdvancedGroupingDataSource => (AdvancedGroupingDataSource)DataSource;

        /// <summary>
        /// Updates the groups in the view model based on the new group paths.
        /// </summary>
        /// <param name="groupPaths">The new group paths.</param>
        public void UpdateGroups(GroupPathCollection groupPaths)
        {
            // Path grouping is switched on the first time only; later calls skip straight to the
            // regrouping.
            if (!AdvancedGroupingDataSource.IsGroupedByPath)
            {
                AdvancedGroupingDataSource.EnableAdvancedGrouping();
            }

            // We remove all rows that aren't in the correct group under the new grouping scheme.
            var removedRows = AdvancedGroupingDataSource.RemoveRowsNotInCorrectGroups();

            AdvancedGroupingDataSource.GroupPaths = groupPaths;
            // The old paths are snapshotted before any group view model is inserted or removed, so
            // both passes compare against the same set.
            var oldGroups = VisibleGroups.Select(group => group.GroupDescription.Path).ToHashSet();

            // Inserts run in ascending path order and removals in descending order. A new child
            // group needs its parent group view model to exist already, because
            // SetGroupParentAndChildren throws otherwise.
            InsertGroupsAsNeeded(groupPaths, oldGroups);
            RemoveGroupsAsNeeded(groupPaths, oldGroups);

            // Any active filter is cleared whenever the groups are updated.
            if (IsFiltered)
            {
                ClearFilters();
            }

            // Since we may have removed all rows from some groups (so the groups are removed), we need to add them back now
            AdvancedGroupingDataSource.AddItems(removedRows);
        }

        private void InsertGroupsAsNeeded(GroupPathCollection newGroupPaths, HashSet<GroupPathData> oldGroupPaths)
        {
            // Membership is tested with GroupPathDataEqualityComparer rather than the set's own
            // comparer, which makes this a linear scan per path.
            foreach (var path in newGroupPaths.Where(path => !oldGroupPaths.Contains(path, GroupPathDataEqualityComparer.Instance)).OrderBy(path => path))
            {
                InsertGroupForPath(path);
            }
        }

        private void RemoveGroupsAsNeeded(GroupPathCollection newGroupPaths, HashSet<GroupPathData> oldGroupPaths)
        {
            foreach (var path in oldGroupPaths.Where(path => !newGroupPaths.Contains(path, GroupPathDataEqualityComparer.Instance)).OrderByDescending(path => path))
            {
                RemoveGroupForPath(path);
            }
        }

        private void InsertGroupForPath(GroupPathData path)
        {
            var index = AdvancedGroupingDataSource.InsertGroupForPath(path, out var groupDescription);

            // Create the group view model and add it to the list of VisibleGroups.
            CreateGroupViewModel(groupDescription, index);
        }

        private void RemoveGroupForPath(GroupPathData path)
        {
            // This must run before RemoveAt, because the parent lookup searches VisibleGroups for
            // this group.
            RemoveGroupFromParent(path);

            // The index returned by the data source is applied directly to VisibleGroups, so both
            // must keep groups in the same order.
            var groupIndex = AdvancedGroupingDataSource.RemoveGroupForPath(path);

            // Remove the group view model from VisibleGroups
            VisibleGroups.RemoveAt(groupIndex);
        }

        private void RemoveGroupFromParent(GroupPathData path)
        {
            // A group that isn't found, or one without a parent, leaves every Children list
            // unchanged.
            var group = VisibleGroups.FirstOrDefault(group => group.GetGroupPath() == path);
            var parent = group?.Parent;

            parent?.Children.Remove(group);
        }

        /// <inheritdoc/>
        protected override SctGroupViewModel CreateGroupViewModel(GroupDescription groupDescription)
        {
            var groupViewModel = base.CreateGroupViewModel(groupDescription);

            SetGroupParentAndChildren(groupViewModel);

            return groupViewModel;
        }

        /// <summary>
        /// Sets the parent and adds to the parent's children for the provided groupViewModel.
        /// </summary>
        /// <param name="groupViewModel">The group view model.</param>
        protected void SetGroupParentAndChildren(SctGroupViewModel groupViewModel)
        {
            // Only groups whose value is a GroupPathData get parent and child links.
            if (groupViewModel.GroupDescription.Value is GroupPathData)
            {
                var childPath = groupViewModel.GetGroupPath();
                var parentPathData = childPath.GetParentPath();

                // Only set parents if there are any other elements besides the root.
                if (parentPathData.Elements.Any())
                {
                    // The first match in AllGroupViewModels becomes the parent. A missing parent
                    // throws rather than leaving the group detached.
                    var parent = AllGroupViewModels.FirstOrDefault(parent => parent.GetGroupPath() == parentPathData);
                    if (parent == null)
                    {
                        throw new InvalidOperationException("Could not find unique group parent for " + childPath);
                    }

                    // Set parent
                    groupViewModel.Parent = parent;

                    // Add to children
                    parent.Children.Add(groupViewModel);
                }
            }
        }
    }
}
