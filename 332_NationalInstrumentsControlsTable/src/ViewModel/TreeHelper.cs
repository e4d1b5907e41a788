using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Restricted;

#pragma warning disable 1591
namespace NationalInstruments.Controls.Tables.ViewModel
{
	/// <summary>
	/// This holds the path-to-SctRowViewModel dictionary which is used to generate and maintain tree relationships.
	/// </summary>
	public class TreeHelper
	{
		/// <summary>Dictionary of Paths to SctRowViewModels.</summary>
		internal Dictionary<PathData, SctRowViewModel> PathToRowMap { get; private set; }

		/// <summary>
		/// These are rows whose path is already held in PathToRowMap. The first row with a path is
		/// the one used as a parent, and later rows with the same path queue here in order.
		/// </summary>
		internal Dictionary<PathData, List<SctRowViewModel>> DuplicatePathToRowMap { get; private set; }

		/// <summary>Root SctRowViewModel.</summary>
		internal SctRowViewModel Root => Roots.FirstOrDefault();

		/// <summary>Roots SctRowViewModels.</summary>
		internal List<SctRowViewModel> Roots { get; private set; }

		/// <summary>Path Column.</summary>
		internal PathColumn PathColumn { get; private set; }

		/// <summary>Gets the number of paths added to the tree helper</summary>
		internal int Count => PathToRowMap.Count + DuplicatePathToRowMap.Values.Sum(v => v.Count);

		/// <summary>
		/// This is the number of rows not hidden under a collapsed ancestor. It is only kept exact
		/// when CalculateExpandedRowCount runs or RemoveContent adjusts it.
		/// </summary>
		internal int ExpandedRowCount { get; private set; }

		#region Comparers

		private static readonly Comparer<SctRowViewModel> _rowComparer = new SctRowViewModelComparer();

        internal HashSet<SctRowViewModel> CollapsedRowContainers { get; private set; }

        /// <summary>
        /// This orders rows by their position in the flat table, which is what the binary-search
        /// insert assumes each children list is sorted by.
        /// </summary>
        private sealed class SctRowViewModelComparer : Comparer<SctRowViewModel>
        {
          public override int Compare(SctRowViewModel x, SctRowViewModel y)
          {
	          return x.GetGlobalIndex().CompareTo(y.GetGlobalIndex());
          }
        }

        #endregion Comparers

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="pathColumn"></param>
        public TreeHelper(PathColumn pathColumn)
		{
			PathColumn = pathColumn;
			PathToRowMap = new Dictionary<PathData, SctRowViewModel>();
			DuplicatePathToRowMap = new Dictionary<PathData, List<SctRowViewModel>>();
			Roots = new List<SctRowViewModel>();
			CollapsedRowContainers = new HashSet<SctRowViewModel>();
            ExpandedRowCount = 0;
		}

		/// <summary>
		/// Uses the Paths entered in the Tree Helper and generates tree relationships by connecting SctRowViewModel items.
		/// </summary>
		public void GenerateTreeRelationships(IReadOnlyList<SctRowViewModel> rows, bool syncOrder)
		{
			foreach (var sctRowViewModel in rows)
			{
				// Every row's path must be in the map before any parent is looked up, because a
				// child row may come before its parent.
				var path = sctRowViewModel.GetPath(PathColumn);
				AddToMap(path, sctRowViewModel);
			}
            GenerateTreeRelationshipsHelper(rows, syncOrder);
        }

        private void GenerateTreeRelationshipsHelper(IEnumerable<SctRowViewModel> rows, bool syncOrder)
		{
			SctRowViewModel previousParent = null;
			var maxGlobalIndex = 0;
			foreach (var sctRowViewModel in rows)
			{
				SctRowViewModel parentSctRowViewModel = null;
				var pathParent = sctRowViewModel.GetPath(PathColumn)
					.GetParentPath();
				if (pathParent.ElementCount > 0)
				{
					PathToRowMap.TryGetValue(pathParent, out parentSctRowViewModel);
				}
				var globalIndex = syncOrder
					? sctRowViewModel.GetGlobalIndex()
					: -1;
				if (parentSctRowViewModel != null)
				{
					sctRowViewModel.Parent = parentSctRowViewModel;

					// When a row has the same parent as the previous row and comes after its last
					// sibling, it is appended without the sorted insert. This keeps in-order input
					// linear.
					if (parentSctRowViewModel == previousParent && maxGlobalIndex > 0 && globalIndex >= maxGlobalIndex)
						AddToParentContainerAtEnd(parentSctRowViewModel.Children, sctRowViewModel, globalIndex, out maxGlobalIndex);
					else if (AddToParentContainer(parentSctRowViewModel.Children, sctRowViewModel, globalIndex, syncOrder, out maxGlobalIndex))
						previousParent = parentSctRowViewModel;
					else
						previousParent = null;

					parentSctRowViewModel.NotifyPropertyChanged(nameof(SctRowViewModel.Children));
				}
				else
				{
					// A row whose path has no parent, or whose parent path has no row, becomes a
					// root. An empty path has zero elements and is always a root.
					AddToParentContainer(Roots, sctRowViewModel, globalIndex, syncOrder, out maxGlobalIndex);
					previousParent = null;
				}
				if (sctRowViewModel.AreChildrenCollapsed)
				{
					CollapsedRowContainers.Add(sctRowViewModel);
				}
			}
			// This is recomputed from scratch because collapsed containers were collected while
			// the tree was being built.
			CalculateExpandedRowCount();
		}

		/// <summary>
		/// Uses the Path Column data source to update tree relationships on demand.
		/// </summary>
		public void RefreshTreeRelationships(IEnumerable<SctRowViewModel> rows, ListSortDirection sortDirection)
		{
			Clear(rows, false);
			// The map is kept as it is here. Paths are assumed unchanged; only the links are
			// rebuilt.
			GenerateTreeRelationshipsHelper(rows, true);	// keep tree order (true) to prevent a resort if the incoming rows were sorted by other columns
		}

		public void RegenerateTreeRelationships(IReadOnlyList<SctRowViewModel> rows, bool expandAll)
		{
			Clear(rows, expandAll);
			// The maps are emptied after Clear(rows, …) and before regenerating, so every row is
			// re-registered from its current path.
			PathToRowMap.Clear();
			DuplicatePathToRowMap.Clear();
			GenerateTreeRelationships(rows, false);
		}

		public void UpdatePath(SctRowViewModel row, PathData oldValue, PathData newValue)
		{
			// Rows that were never registered are ignored, so a path edit on an unknown row does
			// not add it.
			if (PathToRowMap.ContainsKey(oldValue) || DuplicatePathToRowMap.ContainsKey(oldValue))
			{
				RemoveFromMap(oldValue, row);
				AddToMap(newValue, row);
			}
		}

		/// <summary>
		/// Clears the TreeHelper and all of it's references to SctRowViewModels.
		/// </summary>
		public void Clear()
		{
			Roots.Clear();
			PathToRowMap.Clear();
            CollapsedRowContainers.Clear();
            DuplicatePathToRowMap.Clear();
            ExpandedRowCount = 0;
        }

		/// <summary>
		/// Clears the parent and children references of the SctRowViewModels supplied, and also from the TreeHelper.
		/// </summary>
		void Clear(IEnumerable<SctRowViewModel> rows, bool expandAll)
		{
			foreach (var sctRowViewModel in rows)
			{
                sctRowViewModel.Parent = null;
                sctRowViewModel.Children.Clear();
                sctRowViewModel.NotifyPropertyChanged(nameof(SctRowViewModel.Children));
                if (expandAll)
                {
                    sctRowViewModel.AreChildrenCollapsed = false;
                }
            }
			Roots.Clear();
			CollapsedRowContainers.Clear();
            ExpandedRowCount = 0;
        }

		/// <summary>
		/// Discard all references in the tree helper.
		/// </summary>
		public void Discard(IEnumerable<SctRowViewModel> rows)
		{
			Clear(rows, true);
			// After Discard every collection is null, and any further call except construction
			// will throw.
			Roots = null;
			PathToRowMap.Clear();
			PathToRowMap = null;
			DuplicatePathToRowMap.Clear();
			DuplicatePathToRowMap = null;
			CollapsedRowContainers = null;
			ExpandedRowCount = 0;
			PathColumn = null;
		}


		/// <summary>
		/// Sets the references in the row and its parent to null, removes references in the tree helper, and update tree relationships for remove row range
		/// </summary>
		public void RemoveContent(SctRowViewModel row)
		{
			var oldPath = row.GetPath(PathColumn);
			RemoveFromMap(oldPath, row);

			if (row.AreChildrenCollapsed)
			{
				CollapsedRowContainers.Remove(row);
			}
			// The decrement happens before Parent is cleared, because IsExpanded may depend on the
			// ancestors.
			if (row.IsExpanded()) ExpandedRowCount--;
            if (row.Parent == null)
            {
                Roots.Remove(row);
            }
            else
            {
				row.Parent.Children.Remove(row);
                row.Parent.NotifyPropertyChanged(nameof(SctRowViewModel.Children));
                // If a removed row's parent is collapsed and the parent now has no children, it
                // cannot stay collapsed. The removed row inherits the collapsed state when it has
                // children of its own.
                if (row.Parent.AreChildrenCollapsed)
                {
                    if (row.Parent.Children.Any() == false)
                    {
                        row.Parent.AreChildrenCollapsed = false;
                        CollapsedRowContainers.Remove(row.Parent);
                    }
                    if (row.Children.Any())
                    {
                        row.AreChildrenCollapsed = true;
                    }
                }
            }

            // The links are cut last because the code above still reads row.Parent.
            row.Parent = null;
			row.Children.Clear();
		}

		/// <summary>
		/// Handle container expanded by expander column
		/// </summary>
		public void OnRowContainerExpanded(SctRowViewModel row, bool recalculateExpandedCount)
		{
			row.AreChildrenCollapsed = false;
			CollapsedRowContainers.Remove(row);
			if (recalculateExpandedCount) CalculateExpandedRowCount();
		}

		/// <summary>
		/// Handle container collapsed by expander column
		/// </summary>
		public void OnRowContainerCollapsed(SctRowViewModel row, bool recalculateExpandedCount)
		{
			row.AreChildrenCollapsed = true;
			CollapsedRowContainers.Add(row);
			if (recalculateExpandedCount) CalculateExpandedRowCount();
		}

		private void CalculateExpandedRowCount()
		{
			// Example: with 10 rows and one visible collapsed container holding 3 descendants, the
			// result is 7. Containers that are themselves hidden are skipped so nested descendants
			// are not subtracted twice.
			ExpandedRowCount = Count;
            CollapsedRowContainers.ForEach(r =>
			{
                if (r.IsExpanded()) ExpandedRowCount -= r.GetNumberOfDescendants(null);
			});
		}

		/// <summary>
		/// Adjust the given reference list of row indices by the un-expanded rows, making the indices relative to the given tree.
		/// </summary>
		public void ToTreebleIndices(IList<int> indices)
		{
			for (var i = 0; i < indices.Count; i++)
			{
				indices[i] = ToTreebleIndex(indices[i]);
			}
		}

		/// <summary>
		/// Adjust the given table row index by the un-expanded rows, making it relative to the tree.
		/// </summary>
		private int ToTreebleIndex(int index)
		{
			var invisibleRows = 0;
			// This costs O(index × collapsed containers × tree size) for each index, so it is slow
			// on large tables.
			for (var i = 0; i < index; i++)
			{
				if (IsRowCollapsed(i)) invisibleRows++;
			}
			return index - invisibleRows;
		}

		/// <summary>
		/// Indicates if the row at the supplied index is collapsed by its parent row container.
		/// </summary>
		/// <param name="rowIndex">Index of the row to check.</param>
		/// <returns>If the row is collapsed, otherwise false.</returns>
		private bool IsRowCollapsed(int rowIndex)
		{
			return CollapsedRowContainers.Any(container =>
			{
				// The depth-first position equals the flat row index only when the table order
				// matches the tree order.
				var containerIndex = container.GetIndexOf(Roots.ToArray());
				var containerLastVisible = containerIndex + container.GetNumberOfDescendants(null);
				// Rows at containerIndex+1 through containerIndex+descendants are hidden. The
				// container row itself stays visible.
				return rowIndex > containerIndex && rowIndex <= containerLastVisible;
			});
		}

		/// <summary>
		/// Adds row the end of the containers.
		/// </summary>
		private void AddToParentContainerAtEnd(IList<SctRowViewModel> container, SctRowViewModel row, int rowGlobalIndex, out int maxGlobalIndex)
		{
			maxGlobalIndex = rowGlobalIndex;
			container.Add(row);
		}

		/// <summary>
		/// Add row to the children list at the correct place according to trees order
		/// </summary>
		private bool AddToParentContainer(IList<SctRowViewModel> container, SctRowViewModel row, int rowGlobalIndex, bool syncOrder, out int maxGlobalIndex)
		{
			// A zero here turns off the fast append path for the next sibling in
			// GenerateTreeRelationshipsHelper.
			maxGlobalIndex = 0;
			// sorting check
			if (!syncOrder ||
					(container.Any() == false) ||
					(container.Last().GetGlobalIndex() < rowGlobalIndex))
			{
				AddToParentContainerAtEnd(container, row, rowGlobalIndex, out maxGlobalIndex);
				return true;
			}

			// insert using binary search
			InsertUsingBinarySearch(container, row);
			return false;
		}

		private static void InsertUsingBinarySearch(IList<SctRowViewModel> container, SctRowViewModel row)
		{
			// The lookup uses global indices. A row whose index already appears in the list is not
			// inserted.
			var index = container.ToList().BinarySearch(row, _rowComparer);
			if (index >= 0) return;
			index = ~index;

			container.Insert(index, row);
		}

		private void AddToMap(PathData sctPath, SctRowViewModel row)
		{
			if (!PathToRowMap.ContainsKey(sctPath))
			{
				PathToRowMap.Add(sctPath, row);
			}
			else if (DuplicatePathToRowMap.TryGetValue(sctPath, out var list))
			{
				// there are rows that share the same path
				// we need such a mapping of duplicated paths to rows so that
				// an access to the collaped parent row container may also remove the corresponding rows relation from it's collapsing parent
				list.Add(row);
			}
			else
			{
				DuplicatePathToRowMap.Add(sctPath, new List<SctRowViewModel> { row });
			}
		}

		private void RemoveFromMap(PathData sctPath, SctRowViewModel row)
		{
			if (PathToRowMap.TryGetValue(sctPath, out var sctRowViewModel) && sctRowViewModel == row)
			{
				PathToRowMap.Remove(sctPath);
				if (DuplicatePathToRowMap.TryGetValue(sctPath, out var duplicates))
				{
					// When the primary entry is removed, the oldest duplicate is promoted so the
					// path still resolves to a row.
					var nextDuplicate = duplicates[0];
					duplicates.RemoveAt(0);
					if (duplicates.IsEmpty()) DuplicatePathToRowMap.Remove(sctPath);
					PathToRowMap[sctPath] = nextDuplicate;
				}
			}
			else
			{
				// this row might be collapsed inside a collapsed parent container
				// search for it in the duplicates
				if (DuplicatePathToRowMap.TryGetValue(sctPath, out var duplicates))
				{
					var index = duplicates.IndexOf(row);
					if (index >= 0)
					{
						duplicates.RemoveAt(index);
						if (duplicates.IsEmpty()) DuplicatePathToRowMap.Remove(sctPath);
					}
				}
			}
		}
	}
}
#pragma warning restore 1591
