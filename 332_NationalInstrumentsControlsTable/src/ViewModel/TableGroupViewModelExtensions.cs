using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Core;

namespace NationalInstruments.Controls.Tables.ViewModel
{
    /// <summary>
    /// Provides extensions to the <see cref="TableGroupViewModel"/> for simplifying common operations.
    /// </summary>
    public static class TableGroupViewModelExtensions
    {
        /// <summary>
        /// Gets the row offset of the <see cref="TableGroupViewModel"/> instance relative to other groups.
        /// </summary>
        /// <param name="group">The <see cref="TableGroupViewModel"/> instance to act on.</param>
        public static int GetGroupOffset(this TableGroupViewModel group)
        {
            return group.TableViewModel.GetGroupOffset(group);
        }

        /// <summary>
        /// A <see cref="DataRowRange"/> for all rows within the group (ignores <see cref="TableGroupViewModel.IsExpanded"/>).
        /// </summary>
        /// <param name="group">The <see cref="TableGroupViewModel"/> instance to act on.</param>
        public static DataRowRange GetAllRowRange(this TableGroupViewModel group)
        {
            // The range is local and starts at 0; use GetGroupOffset to place it in table-wide
            // indices.
            return DataRowRange.CreateWithLength(0, GetTotalRowCount(group));
        }

        /// <summary>
        /// Gets the total number of rows in the group (ignores <see cref="TableGroupViewModel.IsExpanded"/>).
        /// </summary>
        /// <param name="group">The <see cref="TableGroupViewModel"/> instance to act on.</param>
        public static int GetTotalRowCount(this TableGroupViewModel group)
        {
            return group.GroupDescription.RowRange.Length;
        }

        /// <summary>
        /// Gets the number of expanded rows based on the <see cref="TableGroupViewModel.IsExpanded"/> flag.
        /// </summary>
        /// <param name="group">The <see cref="TableGroupViewModel"/> instance to act on.</param>
        public static int GetExpandedRowCount(this TableGroupViewModel group)
        {
            // For trees, the expanded count comes from the table-wide tree helper and not from
            // this group alone.
            if (group.IsExpanded && group.TableViewModel.IsTree)
            {
                return group.GetTreebleExpandedRowCount();
            }

            if (!group.IsExpanded)
            {
                return 0;
            }

            return group.GetTotalRowCount();
        }

        /// <summary>
        /// The number of rows visible within this table, taking into account <see cref="TableGroupViewModel.IsExpanded"/>.
        /// </summary>
        /// <param name="group">The <see cref="TableGroupViewModel"/> instance to act on.</param>
        public static int GetVisibleRowCount(this TableGroupViewModel group)
        {
            // A group that is hidden, filtered out or collapsed contributes no rows.
            if (!group.IsVisible())
            {
                return 0;
            }

            return group.GetExpandedRowCount();
        }

        /// <summary>
        /// Indicates whether the given <see cref="TableGroupViewModel"/> instance contains the overall index.
        /// </summary>
        /// <param name="group">The <see cref="TableGroupViewModel"/> instance to act on.</param>
        /// <param name="rowGlobalIndex">The global DataSource index.</param>
        public static bool ContainsRow(this TableGroupViewModel group, int rowGlobalIndex)
        {
            // The local range is shifted by the group's offset, so a group at offset 10 with 5
            // rows contains global indices 10 to 14.
            DataRowRange range = group.GetAllRowRange().Offset(group.GetGroupOffset());
            return range.Contains(rowGlobalIndex);
        }

        /// <summary>
        /// Indicates whether this <see cref="TableGroupViewModel"/> has no rows.
        /// </summary>
        /// <param name="group">The <see cref="TableGroupViewModel"/> instance to act on.</param>
        public static bool IsEmpty(this TableGroupViewModel group)
        {
            return group.GroupDescription.RowRange.IsEmpty;
        }

        /// <summary>
        /// Retrieves the row at the given index.
        /// </summary>
        /// <param name="group">The <see cref="TableGroupViewModel"/> instance to act on.</param>
        /// <param name="localIndex">The row's local index relative to the start of the group.</param>
        public static TableRowViewModel GetRow(this TableGroupViewModel group, int localIndex)
        {
            // The local index is turned into a collapse-aware index before indexing Rows, because
            // Rows holds only expanded rows for trees.
            return (TableRowViewModel)group.Rows[group.LocalToLocalTreebleIndex(localIndex)];
        }

        /// <summary>
        /// Gets the row index of the given <see cref="TableRowViewModel"/> within the <see cref="TableGroupViewModel"/>.
        /// </summary>
        public static int GetRowIndex(this TableGroupViewModel group, TableRowViewModel row)
        {
            // This returns -1 when the row is not in the group's collection.
            return group.Rows.IndexOf(row);
        }

        /// <summary>
        /// Gets the number of rows that are expanded within this view model.
        /// </summary>
        /// <param name="group">The <see cref="TableGroupViewModel"/> instance to act on.</param>
        public static int GetTreebleExpandedRowCount(this TableGroupViewModel group)
        {
            int expandedRowCount = 0;
            if (group.TableViewModel.IsTree)
            {
                TableViewModel tableViewModel = group.TableViewModel;
                if (tableViewModel != null)
                {
                    // ExpandedRowCount is read from the table-level tree helper, so it is not
                    // limited to this group.
                    expandedRowCount = tableViewModel.TreeHelper.ExpandedRowCount;
                }
                else
                {
                    // Not really possible, but there is only one line in the else case here, so seems misleading to leave it out if you look at this code alone.
                    // Basically just iterates through every row that is expanded and counts them up.
                    for (int rowIndex = 0; rowIndex < group.GetTotalRowCount(); rowIndex++)
                    {
                        if (group.IsRowExpanded(rowIndex))
                        {
                            expandedRowCount++;
                        }
                    }
                }

                // The assert flags a tree-helper count that exceeds the group's own row count.
                Log.Assert(0xBF8500BB, // Identifier for this Log.Assert().
                        expandedRowCount <= group.GetTotalRowCount(),
                        "Tree helper expanded row count mismatch.");
            }

            return expandedRowCount;
        }

        /// <summary>
        /// Transforms the local index of a group to its global index.
        /// </summary>
        /// <param name="group">The <see cref="TableGroupViewModel"/> instance to act on.</param>
        /// <param name="localIndex">The row's local index.</param>
        public static int LocalToGlobalIndex(this TableGroupViewModel group, int localIndex)
        {
            return group.GetGroupOffset() + localIndex;
        }

        /// <summary>
        /// Transforms the given global index to the local index of the given group.
        /// </summary>
        /// <param name="group">The <see cref="TableGroupViewModel"/> instance to act on.</param>
        /// <param name="globalIndex">The row's global index.</param>
        public static int GlobalToLocalIndex(this TableGroupViewModel group, int globalIndex)
        {
            return globalIndex - group.GetGroupOffset();
        }

        /// <summary>
        /// Converts a global index to a 'globaltreeble' index, which is a regular global index without counting collapsed rows that aren't visible.
        /// This is used by the expandedIndices of the scroll description for groups.
        /// </summary>
        public static int GlobalToGlobalTreebleIndex(this TableGroupViewModel group, int globalIndex)
        {
            return group.ToTreebleIndex(globalIndex, false);
        }

        /// <summary>
        /// Converts a local index to a local treeble index
        /// </summary>
        public static int LocalToLocalTreebleIndex(this TableGroupViewModel group, int localIndex)
        {
            return group.ToTreebleIndex(localIndex, true);
        }

        /// <summary>
        /// Converts a local treeble index to a local index
        /// </summary>
        public static int LocalTreebleToLocalIndex(this TableGroupViewModel group, int treebleIndex)
        {
            return group.ToLocalIndex(treebleIndex, true);
        }

        /// <summary>
        /// Converts a collection of local indices to a treeble index.
        /// </summary>
        public static void LocalToLocalTreebleIndices(this TableGroupViewModel group, IList<int> localIndices)
        {
            for (int i = 0; i < localIndices.Count; i++)
            {
                localIndices[i] = group.LocalToLocalTreebleIndex(localIndices[i]);
            }
        }

        private static bool IsNotTree(TableGroupViewModel group)
        {
            // A null group or a null table view model is handled as a non-tree case, so the index
            // passes through unchanged.
            return group == null || group.TableViewModel == null || !group.TableViewModel.IsTree;
        }

        #region TableSelectionPropertyHandler Helper Methods

        /// <summary>
        /// Converts a global index to a 'globaltreeble' index, which is a regular global index without counting collapsed rows that aren't visible.
        /// This is used by the expandedIndices of the scroll description for groups.
        /// </summary>
        private static int ToTreebleIndex(this TableGroupViewModel group, int index, bool local)
        {
            if (IsNotTree(group))
            {
                return index;
            }

            // Counts the collapsed rows before the index and subtracts them. If rows 1 and 2 of 0
            // to 4 are collapsed, index 4 becomes 2.
            int numCollapsed = 0;
            for (int i = 0; i < index; i++)
            {
                // Local indices are shifted to global before the lookup; global indices are used
                // as they are.
                if (!group.TableViewModel.IsRowExpanded(local ? group.LocalToGlobalIndex(i) : i))
                {
                    numCollapsed++;
                }
            }

            return index - numCollapsed;
        }

        /// <summary>
        /// Converts a global treeble index to a global index.
        /// </summary>
        private static int ToLocalIndex(this TableGroupViewModel group, int treebleIndex, bool local)
        {
            if (IsNotTree(group))
            {
                return treebleIndex;
            }

            int numCollapsed = 0;
            int index;
            // The loop walks forward until it has passed the treeble index plus the collapsed rows
            // seen so far. With rows 1 and 2 collapsed, treeble 2 maps back to local 4.
            for (index = 0; treebleIndex + numCollapsed >= index; index++)
            {
                if (!group.TableViewModel.IsRowExpanded(local ? group.LocalToGlobalIndex(index) : index))
                {
                    numCollapsed++;
                }
            }

            return index - 1;
        }

        /// <summary>
        /// Enumerates the visible rows of the group between the given treeble indices (inclusive),
        /// giving each as both its local and its treeble index.
        /// </summary>
        /// <param name="group">The <see cref="TableGroupViewModel"/> instance to act on.</param>
        /// <param name="treebleStartIndex">The first treeble index.</param>
        /// <param name="treebleEndIndex">The last treeble index.</param>
        public static IEnumerable<SctIndex> SctIndexRange(this TableGroupViewModel group, int treebleStartIndex, int treebleEndIndex)
        {
            if (IsNotTree(group))
            {
                // Without a tree, local and treeble indices are the same and the bounds are not
                // checked against the row count.
                for (int index = treebleStartIndex; index <= treebleEndIndex; index++)
                {
                    yield return new SctIndex { AsLocal = index, AsTreeble = index };
                }
            }
            else
            {
                int numCollapsed = 0;
                for (int localIndex = 0; localIndex < group.GetTotalRowCount(); localIndex++)
                {
                    bool isRowExpanded = group.TableViewModel.IsRowExpanded(group.LocalToGlobalIndex(localIndex));
                    if (!isRowExpanded)
                    {
                        numCollapsed++;
                    }

                    // A collapsed row shares its treeble index with the previous visible row, so
                    // only expanded rows are yielded.
                    int treebleIndex = localIndex - numCollapsed;
                    if (isRowExpanded && treebleStartIndex <= treebleIndex && treebleIndex <= treebleEndIndex)
                    {
                        yield return new SctIndex { AsLocal = localIndex, AsTreeble = treebleIndex };
                    }

                    // The loop stops once it is past the end, so it never scans the rest of the
                    // group.
                    if (treebleIndex > treebleEndIndex)
                    {
                        yield break;
                    }
                }
            }
        }
        
        #endregion TableSelectionPropertyHandler Helper Methods

        /// <summary>
        /// Indicates if the row at the given local index is expanded.
        /// </summary>
        /// <param name="group">The <see cref="TableGroupViewModel"/> instance to act on.</param>
        /// <param name="localIndex">The local index of the row to query.</param>
        public static bool IsRowExpanded(this TableGroupViewModel group, int localIndex)
        {
            int globalIndex = group.LocalToGlobalIndex(localIndex);
            return group.TableViewModel.IsRowExpanded(globalIndex);
        }

        /// <summary>
        /// Gets the <see cref="SortDescription"/> for the <see cref="TableGroupViewModel"/>
        /// </summary>
        /// <param name="group">The group</param>
        /// <returns>sortDescriptions</returns>
        public static IEnumerable<SortDescription> GetSortDescriptionsForGroup(this TableGroupViewModel group)
        {
            // Sort descriptions with no associated group apply to every group.
            return group.TableViewModel.SortDescriptions.Where(sd => sd.AssociatedGroup == null ||
                    sd.AssociatedGroup.EqualsNameAndValue(group.GroupDescription));
        }

        /// <summary>
        /// Determines if the given group should be visible, according to its expansion and hidden state.
        /// </summary>
        public static bool IsVisible(this TableGroupViewModel group)
        {
            TableGroupViewModel g = group;
            return g.IsExpanded && !g.IsHidden && !g.IsGroupFilteredOut;
        }

        /// <summary>
        /// Gets group path from GroupDescription
        /// </summary>
        public static GroupPathData GetGroupPath(this TableGroupViewModel group)
        {
            return (GroupPathData)group.GroupDescription.Value;
        }

        /// <summary>
        /// Expands a group and all its parent groups.
        /// </summary>
        public static void ExpandGroupAndAncestors(this TableGroupViewModel group)
        {
            if (group == null)
            {
                return;
            }
            // Ancestors are expanded first, starting at the root, before this group itself is
            // expanded.
            ExpandGroupAndAncestors(group.Parent);
            group.IsExpanded = true;
        }

    }
}
