using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Controls.Tables.Model;

namespace NationalInstruments.Controls.Tables.ViewModel
{
    /// <summary>
    /// Contains extension methods for the SctGroupViewModel.
    /// </summary>
    public static class SctGroupViewModelExtensions
    {
        /// <summary>
        /// Gets the number of rows in the group, without accounting for any rows hidden due to nesting or filtering.
        /// </summary>
        /// <param name="group">The group whos total row count to return.</param>
        /// <returns>The number of rows in the group, without accounting for any rows hidden due to nesting or filtering.</returns>
        public static int GetTotalRowCount(this SctGroupViewModel group)
        {
            return group.GroupDescription.RowRange.Length;
        }

        /// <summary>
        /// Gets the number of rows in the group, accounting for rows hidden by nesting, but without accounting for rows filtered out.
        /// </summary>
        /// <param name="group">The group whose expanded row count to return.</param>
        /// <returns>The number of rows in the group, accounting for rows hidden by nesting, but without accounting for rows filtered out.</returns>
        public static int GetExpandedRowCount(this SctGroupViewModel group)
        {
            // A collapsed group contributes no rows. In tree mode, only rows the tree helper
            // counts as expanded are included.
            return !group.IsExpanded ? 0 : group.SctViewModel.IsTree ? group.GetTreebleExpandedRowCount() : group.GetTotalRowCount();
        }

        /// <summary>
        /// Gets the number of rows visible in a group.
        /// </summary>
        /// <param name="group">The group whose visible row count to return.</param>
        /// <returns>The number of rows visible in a group.</returns>
        public static int GetVisibleRowCount(this SctGroupViewModel group)
        {
            // A null, hidden or filtered-out group counts as zero rows.
            return group.IsVisible() ? group.GetExpandedRowCount() : 0;
        }

        /// <summary>
        /// Determines whether this group contains a row.
        /// </summary>
        /// <param name="group">The group.</param>
        /// <param name="rowGlobalIndex">The index of the row.</param>
        /// <returns>A value indicating whether this group contains the row.</returns>
        public static bool ContainsRow(this SctGroupViewModel group, int rowGlobalIndex)
        {
            return group.GlobalRowRange.Contains(rowGlobalIndex);
        }

        /// <summary>
        /// Determines whether this group contains any rows.
        /// </summary>
        /// <param name="group">The group.</param>
        /// <returns>A value indicating whether this group contains any rows.</returns>
        public static bool IsEmpty(this SctGroupViewModel group)
        {
            return group.GroupDescription.RowRange.IsEmpty;
        }

        /// <summary>
        /// Gets the row at the specified index.
        /// </summary>
        /// <param name="group">The group.</param>
        /// <param name="localIndex">The index of the row</param>
        /// <returns>The row at the specified index, null if no row exists.</returns>
        public static SctRowViewModel GetRow(this SctGroupViewModel group, int localIndex)
        {
            // For SctGroupViewModel<T>, Rows counts only expanded rows in tree mode, so the local
            // index is converted first. Out-of-range positions, including negative ones, give null
            // instead of throwing.
            int treebleIndex = group.LocalToLocalTreebleIndex(localIndex);
            if (treebleIndex < 0 || group.Rows.Count <= treebleIndex)
            { return null; }

            return (SctRowViewModel)group.Rows[treebleIndex];
        }

        /// <summary>
        /// Gets the row index of a row within the group.
        /// </summary>
        /// <param name="group">The group whose row index to return.</param>
        /// <param name="row">The row in question.</param>
        /// <returns>The index of the row within the group, -1 if none exists.</returns>
        public static int GetRowIndex(this SctGroupViewModel group, SctRowViewModel row)
        {
            return group.Rows.IndexOf(row);
        }

        /// <summary>
        /// Gets the expanded row count of a group.
        /// </summary>
        /// <param name="group">The group whose expanded row count to return.</param>
        /// <returns>The expanded row count of the specified group.</returns>
        public static int GetTreebleExpandedRowCount(this SctGroupViewModel group)
        {
            if (!group.SctViewModel.IsTree)
            {
                return 0;
            }

            // This count comes from the view model's tree helper, not from this group, so the
            // assertion only checks that it never exceeds the group's total rows.
            int treebleExpandedRowCount = group.SctViewModel.TreeHelper.ExpandedRowCount;
            Log.Assert(3213164731, treebleExpandedRowCount <= group.GetTotalRowCount(), "Tree helper expanded row count mismatch.");
            return treebleExpandedRowCount;
        }

        /// <summary>
        /// Transforms a local index to global index.
        /// </summary>
        /// <param name="group">The group whose offset is used in the transform.</param>
        /// <param name="localIndex">Local index of the row.</param>
        /// <returns>The global index of the row.</returns>
        public static int LocalToGlobalIndex(this SctGroupViewModel group, int localIndex)
        {
            // Example: with GroupOffset 100, local index 5 maps to global 105.
            return group.GroupOffset + localIndex;
        }

        /// <summary>
        /// Transforms a local row range to global range.
        /// </summary>
        /// <param name="group">The group whose offset is used in the transform.</param>
        /// <param name="range">A local range of indices.</param>
        /// <returns>The global range of indices.</returns>
        public static DataRowRange LocalToGlobalIndices(this SctGroupViewModel group, DataRowRange range)
        {
            return range.Offset(group.GroupOffset);
        }

        /// <summary>
        /// Transforms multiple local row ranges to their corresponding global ranges within this group, returns them all.
        /// </summary>
        /// <param name="group">The group whose offset is used in the transform.</param>
        /// <param name="ranges">A collection of local ranges.</param>
        /// <returns>A collection of global ranges.</returns>
        public static IEnumerable<DataRowRange> LocalToGlobalIndices(this SctGroupViewModel group, IEnumerable<DataRowRange> ranges)
        {
            foreach (DataRowRange range in ranges)
            {
                yield return range.Offset(group.GroupOffset);
            }
        }

        /// <summary>
        /// Transforms a global index to local index.
        /// </summary>
        /// <param name="group">The group whose offset is used in the transform.</param>
        /// <param name="globalIndex">Global index of the row.</param>
        /// <returns>The local index of the row.</returns>
        public static int GlobalToLocalIndex(this SctGroupViewModel group, int globalIndex)
        {
            // There is no bounds check. A global index outside this group gives a negative result,
            // or one at or past the group's row count.
            return globalIndex - group.GroupOffset;
        }

        /// <summary>
        /// Transforms a global index to treeble index.
        /// </summary>
        /// <param name="group">The group whose offset is used in the transform.</param>
        /// <param name="globalIndex">Global index of the row.</param>
        /// <returns>The treeble index of the row.</returns>
        public static int GlobalToGlobalTreebleIndex(this SctGroupViewModel group, int globalIndex)
        {
            return group.ToTreebleIndex(globalIndex, false);
        }

        /// <summary>
        /// Transforms a local index to treeble index.
        /// </summary>
        /// <param name="group">The group whose offset is used in the transform.</param>
        /// <param name="localIndex">Local index of the row.</param>
        /// <returns>The treeble index of the row.</returns>
        public static int LocalToLocalTreebleIndex(this SctGroupViewModel group, int localIndex)
        {
            return group.ToTreebleIndex(localIndex, true);
        }

        /// <summary>
        /// Transforms a treeble index to local index.
        /// </summary>
        /// <param name="group">The group whose offset is used in the transform.</param>
        /// <param name="treebleIndex">Treeble index of the row.</param>
        /// <returns>The local index of the row.</returns>
        public static int LocalTreebleToLocalIndex(this SctGroupViewModel group, int treebleIndex)
        {
            return group.ToLocalIndex(treebleIndex, true);
        }

        /// <summary>
        /// Transforms an IList of local indices to treeble indices.
        /// </summary>
        /// <param name="group">The group whose offset is used in the transform.</param>
        /// <param name="localIndices">Local indices of the row.</param>
        public static void LocalToLocalTreebleIndices(this SctGroupViewModel group, IList<int> localIndices)
        {
            for (int i = 0; i < localIndices.Count; ++i)
            {
                localIndices[i] = group.LocalToLocalTreebleIndex(localIndices[i]);
            }
        }

        private static bool IsNotTree(SctGroupViewModel group)
        {
            // A null group counts as not a tree, so the conversions return the index unchanged.
            return group?.SctViewModel.IsTree != true;
        }

        /// <summary>
        /// In tree mode, subtracts the number of rows before index for which IsRowExpanded is
        /// false. With local set, each position is first shifted by GroupOffset, because
        /// SctViewModel.IsRowExpanded takes global indices; without it, counting starts at global
        /// row 0. Example: with rows 1 and 3 hidden, index 4 gives 4 - 2 = 2. The scan is linear in
        /// index, and the row at index itself is not checked.
        /// </summary>
        private static int ToTreebleIndex(this SctGroupViewModel group, int index, bool local)
        {
            if (IsNotTree(group))
            { return index; }

            int offset = 0;
            for (int i = 0; i < index; i++)
            {
                var globalLocalIndex = local ? group.LocalToGlobalIndex(i) : i;
                if (!group.SctViewModel.IsRowExpanded(globalLocalIndex))
                {
                    offset++;
                }
            }
            return index - offset;
        }

        /// <summary>
        /// Walks local positions from 0, and each hidden row found pushes the stop point one
        /// further out. The result is the visible local index L for which L minus the hidden rows
        /// before L equals treebleIndex, so ToTreebleIndex of the result gives treebleIndex back.
        /// </summary>
        private static int ToLocalIndex(this SctGroupViewModel group, int treebleIndex, bool local)
        {
            if (IsNotTree(group))
            { return treebleIndex; }

            int offset = 0;
            int localIndex = 0;
            while (treebleIndex + offset >= localIndex)
            {
                var globalLocalIndex = local ? group.LocalToGlobalIndex(localIndex) : localIndex;
                if (!group.SctViewModel.IsRowExpanded(globalLocalIndex))
                {
                    offset++;
                }

                localIndex++;
            }

            return localIndex - 1;
        }

        /// <summary>
        /// Returns range of indices within the group that are visible.
        /// </summary>
        /// <param name="group">The group.</param>
        /// <param name="treebleStartIndex">Start treeble index. Inclusive.</param>
        /// <param name="treebleEndIndex">End treeble index. Inclusive.</param>
        /// <returns>An IEnumerable representing a sequence of the visible row indices within a group.</returns>
        public static IEnumerable<SctIndex> SctIndexRange(this SctGroupViewModel group, int treebleStartIndex, int treebleEndIndex)
        {
            // Despite its name, this counts the hidden rows seen so far, including the current
            // one; localIndex minus it is the treeble position.
            int treebleIndex = 0;
            if (IsNotTree(group))
            {
                // Without a tree, local and treeble positions are the same. The range is not
                // checked against the row count, and a start greater than the end yields nothing.
                for (int i = treebleStartIndex; i <= treebleEndIndex; i++)
                {
                    yield return new SctIndex { AsLocal = i, AsTreeble = i };
                }
            }
            else
            {
                for (int localIndex = 0; localIndex < group.GetTotalRowCount(); localIndex++)
                {
                    bool rowExpanded = group.SctViewModel.IsRowExpanded(group.LocalToGlobalIndex(localIndex));
                    if (!rowExpanded)
                    {
                        treebleIndex++;
                    }

                    // A hidden row gets the same number as the visible row before it, so the
                    // rowExpanded test below is what keeps it out of the results.
                    int currentTreebleIndex = localIndex - treebleIndex;
                    if (rowExpanded && treebleStartIndex <= currentTreebleIndex && currentTreebleIndex <= treebleEndIndex)
                    {
                        yield return new SctIndex { AsLocal = localIndex, AsTreeble = currentTreebleIndex };
                    }

                    // Treeble positions never decrease as localIndex grows, so nothing after this
                    // point can fall inside the range.
                    if (currentTreebleIndex > treebleEndIndex)
                    { yield break; }
                }
            }
        }

        /// <summary>
        /// Returns whether a visible local index in the group is expanded.
        /// </summary>
        /// <param name="group">The group.</param>
        /// <param name="localIndex">The local index in question.</param>
        /// <returns>Whether localIndex in group is expanded.</returns>
        public static bool IsRowExpanded(this SctGroupViewModel group, int localIndex)
        {
            // SctViewModel.IsRowExpanded takes a global index, so the local index is shifted by
            // GroupOffset first.
            int globalIndex = group.LocalToGlobalIndex(localIndex);
            return group.SctViewModel.IsRowExpanded(globalIndex);
        }

        /// <summary>
        /// Gets the sort descriptions specific to this group, and adds the group's group description to each.
        /// </summary>
        /// <param name="group">The group.</param>
        /// <returns>Specific sort descriptions to the group, and adds the group's group description to each.</returns>
        public static IEnumerable<SortDescription> GetSortDescriptionsForGroup(this SctGroupViewModel group)
        {
            // Sort descriptions with no associated group apply to every group. The others apply
            // only to the group whose name and value match.
            return group.SctViewModel.SortDescriptions.Where(sd => sd.AssociatedGroup == null || sd.AssociatedGroup.EqualsNameAndValue(group.GroupDescription));
        }

        /// <summary>
        /// Determines whether the specified group is visible.
        /// </summary>
        /// <param name="group">The group.</param>
        /// <returns>A value indicating whether the specified group is visible.</returns>
        public static bool IsVisible(this SctGroupViewModel group)
        {
            // A null group is never visible.
            return group != null && group.IsExpanded && !group.IsHidden && !group.IsGroupFilteredOut;
        }

        /// <summary>
        /// Gets the data of the group's group description.
        /// </summary>
        /// <param name="group">The group.</param>
        /// <returns>The data of the group's group description.</returns>
        public static GroupPathData GetGroupPath(this SctGroupViewModel group)
        {
            // Throws InvalidCastException if the description's Value holds any other type.
            return (GroupPathData)group.GroupDescription.Value;
        }

        /// <summary>
        /// Expands the ancestors of a group-item and the item itself.
        /// </summary>
        /// <param name="group">The group whose ancestors to expand.</param>
        public static void ExpandGroupAndAncestors(this SctGroupViewModel group)
        {
            if (group == null)
            { return; }

            // Recursion reaches the root first, so ancestors are expanded outermost first and this
            // group last. The null check above ends the recursion past the root.
            group.Parent.ExpandGroupAndAncestors();
            group.IsExpanded = true;
        }

        /// <summary>
        /// Determines if the group, and all of its ancestors are expanded.
        /// </summary>
        /// <param name="group">The group in question.</param>
        /// <returns>A value indicating whether this group (and all of its ancestors) are expanded.</returns>
        public static bool SelfAndAncestorGroupsAreExpanded(this SctGroupViewModel group)
        {
            Verifier.VerifyArgumentIsNotNull(group, "group");
            // Throws for a null group. The recursion ends at a group with no parent.
            return group.IsExpanded && (group.Parent == null || group.Parent.SelfAndAncestorGroupsAreExpanded());
        }
    }

    /// <summary>
    /// An IVirtualizedItemsProvider that provides indexed access to SctRowViewModels that represent a group of rows
    /// backed by an IDataSource.
    /// </summary>
    /// <typeparam name="T">Type of the data source</typeparam>
    public class SctGroupViewModelItemsProvider<T> : IVirtualizedItemsProvider<SctRowViewModel<T>>
    {
        /// <summary>
        /// Initializes a new instance of Type <see cref="SctGroupViewModelItemsProvider{T}"/>.
        /// </summary>
        /// <param name="groupViewModel">The backing GroupViewModel</param>
        /// <param name="rowViewModelGenerator">A function to create row view models from data</param>
        /// <param name="dataSource">The backing data source</param>
        public SctGroupViewModelItemsProvider(SctGroupViewModel groupViewModel, Func<T, SctRowViewModel<T>> rowViewModelGenerator, IDataSource<T> dataSource)
        {
            _rowViewModelGenerator = rowViewModelGenerator;
            GroupViewModel = groupViewModel;
            DataSource = dataSource;
        }

        /// <summary>
        /// Gets the number of items available
        /// </summary>
        public int Count
        {
            get
            {
                // In tree mode only expanded rows are counted, so the virtualized collection sees
                // fewer items than the group holds.
                if (GroupViewModel.SctViewModel.IsTree)
                {
                    return GroupViewModel.GetTreebleExpandedRowCount();
                }

                return GroupDescription.RowRange.Length;
            }
        }

        /// <summary>
        /// Gets a number of row view models from a given range within the provider.
        /// Range is assumed to be valid, and any data not found will not be added to the return list
        /// </summary>
        /// <param name="range">An interval of rows to return</param>
        /// <returns>A list of SctRowViewModels</returns>
        public IReadOnlyList<SctRowViewModel<T>> GetItems(DataRowRange range)
        {
            var fetchCount = range.Length;
            // Clamps a range that runs past Count. Example: Count 10 and range 8..12 (length 5)
            // give overReach 3 and fetchCount 2. A range starting at or past Count leaves
            // fetchCount at zero or below, and both branches then return an empty list.
            var overReach = range.EndIndex - (this.Count - 1);
            if (overReach > 0)
            {
                fetchCount -= overReach;
            }

            if (GroupViewModel.SctViewModel.IsTree)
            {
                // Actual range end index may need changing due to collapsed nodes with children.
                int currentStartIndex = GroupViewModel.LocalTreebleToLocalIndex(range.StartIndex);
                // Every hidden row pushes the end out by one, so fetchCount visible rows are
                // collected when enough exist. The index is passed to IsRowExpanded as a local
                // index.
                int currentEndIndex = currentStartIndex + fetchCount - 1;
                var resultList = new List<SctRowViewModel<T>>();
                for (; currentStartIndex <= currentEndIndex; currentStartIndex++)
                {
                    var thisIsExpanded = GroupViewModel.IsRowExpanded(currentStartIndex);

                    // Add the row to the list if it's expanded, else need to alter the range because there are children to consider.
                    if (thisIsExpanded)
                    {
                        // A group's rows sit contiguously in the data source, starting at
                        // RowRange.StartIndex.
                        T rowData = DataSource[GroupDescription.RowRange.StartIndex + currentStartIndex];
                        SctRowViewModel<T> rowViewModel = _rowViewModelGenerator(rowData);
                        resultList.Add(rowViewModel);
                    }
                    else
                    {
                        currentEndIndex++;
                    }
                }

                return resultList;
            }

            // Skip walks the data source from its start. A new row view model is generated on
            // every call; nothing is cached here.
            return DataSource
               .Skip(GroupDescription.RowRange.StartIndex + range.StartIndex)
               .Take(fetchCount)
               .Select(_rowViewModelGenerator)
               .ToList();
        }

        /// <summary>
        /// Gets the backing group viewmodel
        /// </summary>
        internal SctGroupViewModel GroupViewModel { get; private set; }

        /// <summary>
        /// Gets the backing group description
        /// </summary>
        internal GroupDescription GroupDescription { get { return GroupViewModel.GroupDescription; } }

        /// <summary>
        /// Gets the backing data source
        /// </summary>
        internal IDataSource<T> DataSource { get; private set; }

        /// <summary>
        /// Function used to turn raw data into row view details
        /// </summary>
        private readonly Func<T, SctRowViewModel<T>> _rowViewModelGenerator;
    }

    /// <summary>
    /// This type provides the row view models to an SctGroupViewModel.
    /// </summary>
    /// <typeparam name="T">SCT data type</typeparam>
    public class SctGroupViewModel<T> : SctGroupViewModel
    {
        /// <summary>
        /// Initializes a new instance of Type <see cref="SctGroupViewModel{T}"/>.
        /// </summary>
        /// <param name="sctViewModel">The SctViewModel</param>
        /// <param name="groupDescription">The GroupDescription</param>
        /// <param name="dataSource">The Data source</param>
        /// <param name="rowViewModelGenerator">A Function to generate SctRowViewModels from data</param>
        public SctGroupViewModel(SctViewModel sctViewModel, GroupDescription groupDescription, IDataSource<T> dataSource, Func<T, SctRowViewModel<T>> rowViewModelGenerator) : this(sctViewModel, groupDescription, dataSource, rowViewModelGenerator, 1000)
        {
        }

        /// <summary>
        /// Initializes a new instance of Type <see cref="SctGroupViewModel{T}"/>.
        /// </summary>
        /// <param name="sctViewModel">The SctViewModel</param>
        /// <param name="groupDescription">The GroupDescription</param>
        /// <param name="dataSource">The Data source</param>
        /// <param name="rowViewModelGenerator">A Function to generate SctRowViewModels from data</param>
        /// <param name="pageSize">The Page Size</param>
        public SctGroupViewModel(SctViewModel sctViewModel, GroupDescription groupDescription, IDataSource<T> dataSource, Func<T, SctRowViewModel<T>> rowViewModelGenerator, int pageSize) : base(sctViewModel, groupDescription, dataSource)
        {
            // The provider keeps this group and reads its GroupDescription and SctViewModel on
            // every Count and GetItems call, so later changes to them are seen. The shorter
            // constructor uses a page size of 1000.
            _rows = new SctRowViewModelCollection<T>(dataSource.AllColumns, new SctGroupViewModelItemsProvider<T>(this, rowViewModelGenerator, dataSource), pageSize);
        }

        /// <summary>
        /// Gets a paged list of row view models from a backing DataSource
        /// </summary>
        public override ISctRowViewModelCollection Rows
        {
            get { return _rows; }
        }

        private readonly SctRowViewModelCollection<T> _rows;
    }

    /// <summary>
    /// Provides the local and treeble indices of a row.
    /// </summary>
    public class SctIndex
    {
        /// <summary>
        /// Gets or sets the the Local index helper.
        /// </summary>
        public int AsLocal { get; set; }

        /// <summary>
        /// Gets or sets the the Treeble index helper.
        /// </summary>
        public int AsTreeble { get; set; }
    }
}
