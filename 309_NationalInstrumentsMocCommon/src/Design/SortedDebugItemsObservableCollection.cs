using System;
using System.Collections.Generic;

namespace NationalInstruments.MocCommon.Design
{
	/// <summary>
	/// A sorted collection whent the master collection for probes and breakpoints data grid
	/// </summary>
	internal sealed class SortedDebugItemsObservableCollection : System.Collections.ObjectModel.ObservableCollection<DebuggingItemViewModel>
    {
		#region Properties
		private Shell.IDocumentManager DocumentManager { get; set; }
		#endregion

        #region Constructor
        public SortedDebugItemsObservableCollection(Shell.IDocumentManager documentManager)
        {
			DocumentManager = documentManager;
        }
		#endregion

		#region Public Methods
		/// <summary>
		/// Adds an item.
		/// </summary>
		/// <param name="newItem">The item to add</param>
		/// <returns>The item added</returns>
		public DebuggingItemViewModel AddItem(IDebugItemViewModel newItem, DebuggingParentContainerState envoyItem)
		{
			// If bothItems are grouping subitems they have both targets and definitions then must
			//  be grouped as subItems for dataView layout
			var shouldBeAddedAsGroupingSubItem = !newItem.TargetsDefinition && newItem.GroupLocation == DebugItemGroupLocation.SubItem;

			// If the item doesn't already exist add it
			var debuggingItemVM =
				this.Find(
					i =>
					(i.ParentContainerDisplayName == newItem.ParentContainerDisplayName) &&
					(i.Index == newItem.Index) &&
					!i.IsGroupSubItem);
			// Lookup matches on container name and index, ignoring group sub items, so probes and
			// breakpoints at the same spot share one row.
			if (debuggingItemVM == null)
			{
				// A grouping sub item with no definition target still gets a root row created for
				// it, and its own member row is added as a child further down.
				var shouldBeAddedAsGroupRoot = (newItem.GroupLocation == DebugItemGroupLocation.Root) || shouldBeAddedAsGroupingSubItem;
				var index = FindInsertionIndex(newItem, newItem.TargetsDefinition);
				debuggingItemVM = new DebuggingItemViewModel(newItem, DocumentManager, shouldBeAddedAsGroupRoot, envoyItem);
				// Inserting at the binary search index keeps the list sorted, which
				// FindInsertionIndex relies on for later inserts.
				Insert(index, debuggingItemVM);
			}
			else if (!shouldBeAddedAsGroupingSubItem)
			{
				debuggingItemVM.Add(newItem);
			}

			// If the sub item is grouping adding a grouping as child of the added group root
			if (shouldBeAddedAsGroupingSubItem)
			{
				// Sub item rows use breakpointsFirst so that, at equal container and index, they
				// sort after the group root row.
				var index = FindInsertionIndex(newItem, true);
				var memberDebuggingItemVM = new DebuggingItemViewModel(newItem, DocumentManager, envoyItem);
				Insert(index, memberDebuggingItemVM);
				// The member row goes both into this flat list, for the grid, and under its root,
				// for grouping.
				debuggingItemVM.AddSubItem(memberDebuggingItemVM);
				return memberDebuggingItemVM;
			}

			return debuggingItemVM;
		}

		/// <summary>
		/// Removes the specified item
		/// </summary>
		/// <param name="itemToRemove">The item to remove</param>
		/// <returns>True if the item was removed, false otherwise</returns>
		public bool RemoveItem(object itemToRemove)
		{
			//Find hosting debuggingViewModel
			var debuggingItem = this.Find(i => i.Find(itemToRemove) != null);
			// Returns false when no row hosts the item, so callers can tell an unknown item from
			// one that failed to remove.
			if (debuggingItem != null)
			{
				//Remove item
				var removed = debuggingItem.Remove(itemToRemove);

				//Remove empty locationDebuggingItemVMs
				if (debuggingItem.IsEmpty)
					Remove(debuggingItem);

				//Remove empty locationGroupDebugginItem
				if (debuggingItem.GroupRoot != null && debuggingItem.GroupRoot.IsEmpty)
					this.Remove(debuggingItem.GroupRoot);

				// Empty row and empty group root are removed before returning, so the grid never
				// shows a row with no items left.
				return removed;
			}

			return false;
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Uses a binary search to find the proper item insertion index
		/// </summary>
		/// <param name="newItem"></param>
		/// <returns>Insertion index for newItem</returns>
		private int FindInsertionIndex(IDebugItemViewModel newItem, bool breakpointsFirst)
		{
			int head = 0;
			// An empty list gives tail = -1, the loop is skipped and the insertion index is 0.
			int tail = Items.Count - 1;

			while (head <= tail)
			{
				// Halving the difference rather than (head + tail) / 2 avoids int overflow on
				// large counts.
				var current = head + ((tail - head) >> 1);

				var comparison = Compare(this[current], newItem, breakpointsFirst);
				if (comparison == 0)
					return current;

				if (comparison < 0) // this[current] < newItem
					head = current + 1;
				else // this[current] > newItem
					tail = current - 1;
			}
			// When no equal item is found, head is the first position whose item sorts after
			// newItem.
			return head;
		}

		/// <summary>
		/// Compares two debugViewModel
		/// </summary>
		/// <param name="item1"></param>
		/// <param name="item2"></param>
		/// <param name="breakpointsFirst">If true, sort 0's on breakpoints first</param>
		/// <returns>-1 if item1 is before item2, 0 if they are equal, and a 1 if item1 if after item2</returns>
		private int Compare(DebuggingItemViewModel item1, IDebugItemViewModel item2, bool breakpointsFirst)
		{

			// Rows sort by container name ignoring case, then by index, then, only when
			// breakpointsFirst is set, by kind and location.
			var sortResult = string.Compare(item1.ParentContainerDisplayName, item2.ParentContainerDisplayName, StringComparison.OrdinalIgnoreCase);

			if (sortResult == 0)
			{
				// Subtracting indexes is safe from overflow only while they stay well inside the
				// int range.
				sortResult = item1.Index - item2.Index;
				if (sortResult == 0 && breakpointsFirst)
				{
					//if there is a group root, breakpoints always come first
					if(item1.IsGroupRoot)
						return -1;

					//if there is no group root, sort breakpoints first.
					else if (!item1.HasProbeOnly)
					{
						//no group root but we are a group sub item
						//then sort alphabetically.
						if (item2.CanHaveValue)
							return -1;
						else
							return string.Compare(item1.Location, item2.Location, StringComparison.OrdinalIgnoreCase);
					}

					//else breakpoints last
					else
					{
						// A probe-only row sorts after a new item that cannot hold a value, which
						// puts breakpoints ahead of probes.
						if (!item2.CanHaveValue)
							return 1;
						else
							return string.Compare(item1.Location, item2.Location, StringComparison.OrdinalIgnoreCase);
					}
				}
			}

			return sortResult;
		}
		#endregion
	}
}
