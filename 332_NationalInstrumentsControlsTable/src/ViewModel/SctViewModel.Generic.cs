using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using NationalInstruments.Controls.Tables.Model;
using GroupDescription = NationalInstruments.Controls.Tables.Model.GroupDescription;
using NationalInstruments.Core;

namespace NationalInstruments.Controls.Tables.ViewModel
{
	/// <summary>
	/// Provides view model for the visibility and selection state of rows and columns. Coordinates
	/// interactions between the selection content control and the Model.
	/// </summary>
	/// <typeparam name="T">The type of the rows in the data source.</typeparam>
	public abstract class SctViewModel<T> : SctViewModel, IDataObserver<T>
	{
		private readonly Func<SctViewModel<T>, T, SctRowViewModel<T>> _rowViewModelGenerator;
		private readonly HashSet<SctRowViewModel<T>> _selectedRows = new HashSet<SctRowViewModel<T>>();
		private readonly List<GroupViewModelRowsInfo> _groupsToNotifyRowChanges = new List<GroupViewModelRowsInfo>();

		/// <summary>
		/// Initializes a new instance of the <see cref="SctViewModel{T}" /> class.
		/// </summary>
		/// <param name="dataSource">The data source.</param>
		/// <param name="rowViewModelGenerator">The method called to generate a row for the view model from the passed in row content in the data source.</param>
		/// <param name="createAllRowViewModels">A value indicating whether to go through all the data source rows and generate row view models for them.</param>
		/// <param name="treeColumnIndex">The tree column index.</param>
		protected SctViewModel(IDataSource<T> dataSource, Func<SctViewModel<T>, T, SctRowViewModel<T>> rowViewModelGenerator, bool createAllRowViewModels, int treeColumnIndex)
			: base(dataSource, treeColumnIndex)
		{
			_rowViewModelGenerator = rowViewModelGenerator;
			RowToRowViewModelMap = new Dictionary<T, SctRowViewModel<T>>();
			DataSource = dataSource;
			dataSource.AddObserver(this);

			if (createAllRowViewModels)
			{
				dataSource.ForEach(row => CreateRowViewModel(row));
			}

			CheckTreeble(false);
			// Groups are created in the data source's description order, which VerifyGroups checks
			// right afterward.
			DataSource.GroupDescriptions.ForEach(gd => CreateGroupViewModel(gd, -1));
			VerifyGroups("Constructor");
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SctViewModel{T}" /> class.
		/// </summary>
		/// <param name="dataSource">The data source (model).</param>
		/// <param name="rowViewModelGenerator">The method called to generate a row for the view model from the passed in row content in the data source.</param>
		protected SctViewModel(IDataSource<T> dataSource, Func<SctViewModel<T>, T, SctRowViewModel<T>> rowViewModelGenerator)
			: this(dataSource, rowViewModelGenerator, true)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SctViewModel{T}" /> class.
		/// </summary>
		/// <param name="dataSource">The data source.</param>
		/// <param name="rowViewModelGenerator">The method called to generate a row for the view model from the passed in row content in the data source.</param>
		/// <param name="createAllRowViewModels">A value indicating whether to go through all the data source rows and generate row view models for them.</param>
		protected SctViewModel(IDataSource<T> dataSource, Func<SctViewModel<T>, T, SctRowViewModel<T>> rowViewModelGenerator, bool createAllRowViewModels)
			: this(dataSource, rowViewModelGenerator, createAllRowViewModels, 0)
		{
		}

		/// <summary>
		/// Gets the data source (model) containing the rows and colums.
		/// </summary>
		protected IDataSource<T> DataSource { get; }

		internal Dictionary<T, SctRowViewModel<T>> RowToRowViewModelMap { get; }

		/// <inheritdoc />
		public override int TotalRowCount => DataSource.Count;

		/// <inheritdoc />
		public override SctRowViewModel GetRowViewModel(int index)
		{
			SctRowViewModel rowViewModel = null;
			if (index >= 0 && index < DataSource.Count)
			{
				rowViewModel = GetOrCreateRowViewModel(DataSource[index]);
			}

			return rowViewModel;
		}

		/// <inheritdoc />
		public override int GetGlobalRowIndex(SctRowViewModel row)
		{
			return DataSource.IndexOf(((SctRowViewModel<T>)row).RowContent);
		}

		/// <inheritdoc />
		public virtual void ModelPropertyChanged(string propertyName)
		{
			if (propertyName == nameof(IDataSource<T>.Count))
			{
				// When Count falls to zero, everything is treated as cleared, and view models and
				// selection are reset before the count properties are raised.
				if (DataSource.Count == 0)
				{
					OnRowsCleared();
				}

				OnPropertyChanged(nameof(SctViewModel.TotalRowCount));
				OnPropertyChanged(nameof(SctViewModel.ExpandedRowCount));
			}
		}

		/// <inheritdoc />
		public virtual void RowPropertyChanged(T row, string propertyName)
		{
			var rowViewModel = GetRowViewModel(row);
			rowViewModel?.NotifyPropertyChanged(propertyName);
		}

		/// <inheritdoc />
		public virtual void RowColumnValueChanged(T row, int index, IDataColumn column, object oldValue, object newValue)
		{
			var pathColumn = column as PathColumn;
			// Groups are notified only when a visible group contains the row's index; the tree
			// path update further down happens either way.
			var groupViewModel = GetVisibleGroupForRow(index);
			if (groupViewModel != null)
			{
				var rowViewModel = GetRowViewModel(row);
				if (rowViewModel != null)
				{
					rowViewModel.NotifyColumnValueChanged(column);
					if (pathColumn != null)
					{
						// A change in the path column also changes what the tree column displays,
						// so the visible tree column is notified as well.
						var visibleTreeColumn = VisibleGroups.SelectMany(group => group.VisibleColumns).OfType<TreeColumnDescriptor>().FirstOrDefault();
						if (visibleTreeColumn != null)
						{
							rowViewModel.NotifyColumnValueChanged(visibleTreeColumn.Column);
						}
					}
				}

				groupViewModel.Rows.NotifyRowColumnValueChanged(rowViewModel, column);
			}

			// If it is the path column, update the path and the tree.
			if (pathColumn != null && TreeHelper != null && TreeHelper.PathColumn == pathColumn)
			{
				TreeHelper.UpdatePath(GetRowViewModel(row), (PathData)oldValue, (PathData)newValue);
			}
		}

		/// <inheritdoc />
		public virtual void RowsAdded(T[] addedRows, int[] indices)
		{
			Log.AssertAreEqual(2926284111u, indices.Distinct().Count(), indices.Length, "Attempting to add duplicate indices!");

			if (HasGroups)
			{
				AddNewRowsIntoGroups(addedRows, indices);
			}
			else
			{
				if (VisibleGroups.Count == 0)
				{
					// Without grouping there has to be exactly one group description; Single
					// throws otherwise.
					var groupDescription = DataSource.GroupDescriptions.Single();
					CreateGroupViewModel(groupDescription, -1);
				}

				OnRowsAdded(VisibleGroups.Single(), addedRows, indices);
			}
		}

		/// <inheritdoc />
		public virtual void RowsRemoved(T[] removedRows, int[] indices)
		{
			Log.AssertAreEqual(1893069139u, indices.Distinct().Count(), indices.Length, "Attempting to remove duplicate indices!");

			if (HasGroups)
			{
				RemoveRowsFromGroups(removedRows, indices);
			}
			else
			{
				OnRowsRemoved(VisibleGroups.Single(), removedRows, indices);
			}

			// Row view models leave the map only after the groups have processed the removal,
			// because OnRowsRemoved looks them up by row content.
			removedRows.ForEach(DiscardRowViewModel);
		}

		/// <inheritdoc />
		public virtual void RowsSorted(DataRowRange rowRange)
		{
			var t = this.Metrics.CheckNullStartTimer(MetricsExtensions.ViewModelSort);
			var treebleChanged = false;
			if (IsTree)
			{
				treebleChanged = CheckTreeble(true);
			}

			int lastGroupIndex = 0;

			// Only sorted rows that are visible cause a reset. Without groups, one reset of the
			// single group is enough.
			foreach (var i in rowRange.Intersection(this.GetVisibleRowIndices()))
			{
				if (!HasGroups)
				{
					VisibleGroups[0].Rows.NotifyCollectionReset();
					break;
				}

				// Start at lastGroupIndex because rows are sorted, so
				// the groups stay in the same order.
				for (int groupIndex = lastGroupIndex; groupIndex < VisibleGroups.Count; groupIndex++)
				{
					var groupViewModel = VisibleGroups[groupIndex];
					if (groupViewModel.GroupDescription.RowRange.Contains(i))
					{
						groupViewModel.Rows.NotifyCollectionReset();
						lastGroupIndex = groupIndex + 1;
						break;
					}
				}
			}

			if (treebleChanged)
			{
				OnPropertyChanged(nameof(SctViewModel.ExpandedRowCount));
			}

			NotifyGroupRowsSorted();
			t.CheckNullStop();
			this.Metrics.CheckNullStartRenderViewTimer(MetricsExtensions.ViewSort);
		}

		/// <inheritdoc />
		public virtual void RowsFiltered(bool filtered, T[] rows, int[] indices)
		{
			if (IsTree)
			{
				var group = VisibleGroups.Single();
				bool expandRows;
				if (filtered)
				{
					rows.ForEach(removedRow =>
					{
						// Each row is taken out of the tree while its row view model is still in
						// the map, because RemoveFromTree finds it through RowToRowViewModelMap.
						RemoveFromTree(removedRow);
						DiscardRowViewModel(removedRow);
					});
					expandRows = true;
				}
				else
				{
					rows.ForEach(addedRow => GetOrCreateRowViewModel(addedRow));
					expandRows = false;
				}

				// The tree is rebuilt from every row in the data source; rows that were filtered
				// out are expanded, rows brought back are not.
				TreeHelper.RegenerateTreeRelationships(GetAllRowViewModels(), expandRows);
				group.Rows.NotifyCollectionReset();
				ClearSelectionInGroup(group);
				VerifyGroups("RowsFiltered");
			}
			else
			{
				if (filtered)
				{
					RowsRemoved(rows, indices);
				}
				else
				{
					RowsAdded(rows, indices);
				}
			}
		}

		/// <inheritdoc />
		public void MessagesAdded(IMessage<T>[] messages)
		{
			var groupsToNotify = new HashSet<SctGroupViewModel>();
			foreach (var message in messages)
			{
				var row = GetRowViewModel(message.ReportingRowContent);
				if (row != null)
				{
					row.Messages.Add(new MessageViewModel(message));
					// First throws if the row view model is in no group.
					var group = AllGroups.First(g => g.Rows.Contains(row));
					groupsToNotify.Add(group);
				}
			}

			groupsToNotify.ForEach(g => g.OnMessageCountChanged());
		}

		/// <inheritdoc />
		public void MessagesRemoved(IMessage<T>[] messages)
		{
			var groupsToNotify = new HashSet<SctGroupViewModel>();
			foreach (var message in messages)
			{
				var row = GetRowViewModel(message.ReportingRowContent);
				if (row != null)
				{
					var messageClosure = message;
					// Every message view model whose message equals the removed message is
					// removed, including duplicates.
					row.Messages.RemoveWhere(messageViewModel => messageViewModel.Message.Equals(messageClosure));
					var group = AllGroups.First(g => g.Rows.Contains(row));
					groupsToNotify.Add(group);
				}
			}

			groupsToNotify.ForEach(g => g.OnMessageCountChanged());
		}

		/// <summary>
		/// Creates a row view model.
		/// </summary>
		/// <param name="rowContent">The row content.</param>
		/// <returns>The created row view model.</returns>
		protected SctRowViewModel<T> CreateRowViewModel(T rowContent)
		{
			var rowViewModel = _rowViewModelGenerator(this, rowContent);
			// Dictionary.Add throws if a view model for this row content already exists; use
			// GetOrCreateRowViewModel when one may already be there.
			RowToRowViewModelMap.Add(rowContent, rowViewModel);
			return rowViewModel;
		}

		/// <summary>
		/// Gets the row view model (if it exists) for the given row content.
		/// </summary>
		/// <param name="rowContent">The row content.</param>
		/// <returns>The row view model.</returns>
		protected SctRowViewModel<T> GetRowViewModel(T rowContent)
		{
			SctRowViewModel<T> row;
			RowToRowViewModelMap.TryGetValue(rowContent, out row);
			return row;
		}

		/// <summary>
		/// Gets or creates a row view model for the given row content.
		/// </summary>
		/// <param name="rowContent">The row content.</param>
		/// <returns>The row view model.</returns>
		protected SctRowViewModel<T> GetOrCreateRowViewModel(T rowContent)
		{
			return GetRowViewModel(rowContent) ?? CreateRowViewModel(rowContent);
		}

		/// <summary>
		/// Creates a group view model for the given group description.
		/// </summary>
		/// <param name="groupDescription">The group description.</param>
		/// <returns>The created group view model for the grouping.</returns>
		protected virtual SctGroupViewModel CreateGroupViewModel(GroupDescription groupDescription)
		{
			return new SctGroupViewModel<T>(this, groupDescription, DataSource, GetOrCreateRowViewModel);
		}

		/// <inheritdoc />
		protected override SctGroupViewModel CreateGroupViewModel(GroupDescription groupDescription, int index)
		{
			var groupViewModel = CreateGroupViewModel(groupDescription);

			// A negative or out-of-range index appends the group to the end.
			if (index < 0 || index >= VisibleGroups.Count)
			{
				VisibleGroups.Add(groupViewModel);
			}
			else
			{
				VisibleGroups.Insert(index, groupViewModel);
			}

			PropertyChangedEventManager.AddListener(groupViewModel, this, nameof(SctGroupViewModel.IsExpanded));
			// Each group listens for column collection changes; DiscardGroupViewModel removes this
			// listener again.
			CollectionChangedEventManager.AddListener(DataSource.AllColumns, groupViewModel);
			return groupViewModel;
		}

		private IReadOnlyList<SctRowViewModel<T>> GetAllRowViewModels()
		{
			var allRows = new List<SctRowViewModel<T>>();
			// GetRowViewModel returns null for rows that have no view model yet, so the list can
			// contain null entries.
			DataSource.ForEach(row => allRows.Add(GetRowViewModel(row)));
			return allRows;
		}

		private void ClearRowViewModels()
		{
			if (IsTree)
			{
				TreeHelper.Clear();
			}

			RowToRowViewModelMap.Clear();
		}

		private void RemoveFromTree(T rowContent)
		{
			if (IsTree && RowToRowViewModelMap.TryGetValue(rowContent, out var rowViewModelToRemove))
			{
				TreeHelper.RemoveContent(rowViewModelToRemove);
			}
		}

		private void DiscardRowViewModel(T rowContent)
		{
			RowToRowViewModelMap.Remove(rowContent);
		}

		/// <summary>
		/// Creates the singleton group description when the sort description changes.
		/// </summary>
		/// <param name="refreshTreeRelationships">Flag indicating if the row-to-row tree relationships need to be refreshed.</param>
		/// <returns><see langword="true"/> if a tree column and cell is added or removed; otherwise, <see langword="false"/>.</returns>
		private bool CheckTreeble(bool refreshTreeRelationships)
		{
			var treebleChanged = false;
			var sortDescription = DataSource.SortDescriptions.FirstOrDefault();
			var isCurrentlyTree = TreeHelper != null;
			if (isCurrentlyTree)
			{
				// Tree mode is dropped when tree display is switched off or when the first sort no
				// longer uses the helper's path column; any existing helper is discarded first,
				// and a new one is built below if tree mode still applies.
				if (!IsTree || TreeHelper.PathColumn != sortDescription?.Column)
				{
					// We were using Tree mode but we aren't anymore so discard the old helper.
					TreeHelper.Discard(RowToRowViewModelMap.Values);
					TreeHelper = null;
					treebleChanged = true;
				}
				else if (refreshTreeRelationships)
				{
					TreeHelper.RefreshTreeRelationships(RowToRowViewModelMap.Values, sortDescription.Direction);
				}
			}

			if (sortDescription != null)
			{
				if (IsTree)
				{
					if (TreeHelper == null)
					{
						TreeHelper = new TreeHelper((PathColumn)sortDescription.Column);
						TreeHelper.GenerateTreeRelationships(GetAllRowViewModels(), false);
						treebleChanged = true;
					}

					// FrozenColumnCount is increased only when tree mode turns on, and only while
					// no filter is active.
					if (!isCurrentlyTree && !IsFiltered)
					{
						// The user has setup tree sorting, but we don't want to persist that into FrozenColumnCount in the
						// user settings file. We should only increment FrozenColumnCount if we're not currently filtering rows.
						FrozenColumnCount++;
					}
				}
				else if (isCurrentlyTree && FrozenColumnCount > 0)
				{
					// Notifications for the grid display properties can occur before we have all of the user settings loaded.
					// So only decrement the FrozenColumnCount if it is greater than zero.
					FrozenColumnCount--;
				}
			}

			return treebleChanged;
		}

		private void NotifyGroupRowsSorted()
		{
			var sortDescriptionsApplyToAllGroups = DataSource.SortDescriptions.Any(sd => sd.AssociatedGroup == null);

			foreach (var group in AllGroupViewModels)
			{
				if (sortDescriptionsApplyToAllGroups
					|| DataSource.SortDescriptions.Any(sd => sd.AssociatedGroup == group.GroupDescription))
				{
					group.RowsSorted();
				}
			}
		}

		private void OnRowsAdded(SctGroupViewModel groupViewModel, IEnumerable<T> addedRows, int[] indices)
		{
			// RowSynchronizationInProgress marks the span in which group rows and the data source
			// may disagree; it is reset at the end, but not if an exception is thrown along the
			// way.
			RowSynchronizationInProgress = true;
			InvalidateGlobalRowRanges();
			var addedRowViewModels = new List<SctRowViewModel>();

			if (IsTree)
			{
				var newRows = new List<SctRowViewModel<T>>();
				addedRows.ForEach(r =>
				{
					var treebleRow = GetOrCreateRowViewModel(r);
					newRows.Add(treebleRow);
					addedRowViewModels.Add(treebleRow);
				});

				TreeHelper.GenerateTreeRelationships(newRows, true);
				var localTreebleIndices = indices.ToList();
				// Rows hidden under collapsed parents are dropped from both lists, so only visible
				// rows are reported to the group; if none remain, the group gets no add
				// notification.
				RemoveCollapsedRows(addedRowViewModels, localTreebleIndices);
				if (addedRowViewModels.Any())
				{
					groupViewModel.LocalToLocalTreebleIndices(localTreebleIndices);
					groupViewModel.OnRowsAdded(localTreebleIndices.ToArray(), true);
				}
			}
			else
			{
				addedRows.ForEach(r => addedRowViewModels.Add(GetOrCreateRowViewModel(r)));
				groupViewModel.OnRowsAdded(indices, true);
			}

			RowSynchronizationInProgress = false;
		}

		private void OnRowsRemoved(SctGroupViewModel groupViewModel, ICollection<T> removedRows, int[] indices)
		{
			RowSynchronizationInProgress = true;
			var originalSelectedRowCount = SelectedRowCount;

			// If removed rows are in a group with zero rows (which would be the fake group for the
			// ungrouped case) we should just clear all the rows.
			if (groupViewModel.GroupDescription.RowRange.Length == 0)
			{
				((IList)groupViewModel.Rows).Clear();
				ClearSelectionInGroup(groupViewModel);
			}
			else
			{
				var removedRowViewModels = removedRows.Select(GetRowViewModel).ToList<SctRowViewModel>();
				if (IsTree)
				{
					var localTreebleIndices = indices.ToList();
					RemoveCollapsedRows(removedRowViewModels, localTreebleIndices);
					if (removedRowViewModels.Any())
					{
						// The local indices are converted to tree indices before the rows are
						// removed from the tree, while those rows still hold their tree positions.
						TreeHelper.ToTreebleIndices(localTreebleIndices);
						removedRows.ForEach(RemoveFromTree);
						groupViewModel.OnRowsRemoved(localTreebleIndices.ToArray());
						// Selection is shifted using the original indices, not the tree indices.
						groupViewModel.RemoveRowsFromSelectionAndShiftUp(indices);
					}
					else
					{
						removedRows.ForEach(RemoveFromTree);
					}
				}
				else
				{
					groupViewModel.OnRowsRemoved(indices);
					groupViewModel.RemoveRowsFromSelectionAndShiftUp(indices);
				}
			}

			// SelectedRowCount is raised only when its value actually changed.
			if (originalSelectedRowCount != SelectedRowCount)
			{
				OnPropertyChanged(nameof(SelectedRowCount));
			}

			InvalidateGlobalRowRanges();
			RowSynchronizationInProgress = false;
		}

		/// <summary>
		/// Called when all rows have been cleared from the data source.
		/// </summary>
		protected virtual void OnRowsCleared()
		{
			if (VisibleGroups.Any())
			{
				RowSynchronizationInProgress = true;
				ClearRowViewModels();
				ClearSelection();
				VisibleGroups.ForEach(g => g.Rows.NotifyCollectionReset());

				if (!HasGroups)
				{
					VisibleGroups.Single().ResetSingleGroupDescription();
				}

				// Groups are dropped when empty groups are not allowed and grouping is active, or
				// when empty groups are allowed and there are no group descriptions.
				var clearedGroupsNotAllowed = DataSource.AllowsEmptyGroups() == false && HasGroups;
				var allowsEmptyGroups = DataSource.AllowsEmptyGroups() && DataSource.GroupDescriptions?.Any() == false;
				if (clearedGroupsNotAllowed || allowsEmptyGroups)
				{
					InvalidateGlobalRowRanges();
					VisibleGroups.Clear();
				}

				OnPropertyChanged(nameof(SelectedRowCount));
				RowSynchronizationInProgress = false;
			}
		}

		private void AddNewRowsIntoGroups(IReadOnlyList<T> rows, IReadOnlyList<int> indices)
		{
			var newGroupsCreatedIndex = 0;
			var groupViewModelToIndexToRowContentMap = new List<GroupViewModelRowsInfo>();

			for (int index = 0; index < indices.Count; index++)
			{
				var indexToInsert = indices[index];

				if (VisibleGroups.Count == 0)
				{
					// The return value is not used; only the call to the data source happens here.
					DataSource.GetGroupColumnValue(indexToInsert);
					CreateGroupViewModel(DataSource.GroupDescriptions.First(), -1);
				}

				for (int i = newGroupsCreatedIndex; i < VisibleGroups.Count; i++)
				{
					var groupViewModel = AllGroupViewModels[i];
					var groupDescription = groupViewModel.GroupDescription;
					// Besides rows inside the range, an empty group or a row just before the start
					// or just after the end of a range can also belong to that group, because
					// adding rows grows a range at either edge; IsRowInThisGroup makes the final
					// decision.
					if (groupDescription.RowRange.Contains(indexToInsert) ||
						groupDescription.RowRange.IsEmpty ||
						(indexToInsert == groupDescription.RowRange.StartIndex - 1) ||
						(indexToInsert == groupDescription.RowRange.EndIndex + 1))
					{
						var isInGroup = DataSource.IsRowInThisGroup(indexToInsert, groupDescription);
						if (isInGroup)
						{
							// Example: a group whose offset is 10 receives global index 13 as
							// local index 3.
							var localIndex = indexToInsert - this.GetGroupOffset(groupViewModel);

							var groupInfo =
								groupViewModelToIndexToRowContentMap.FirstOrDefault(g => g.GroupViewModel == groupViewModel);
							// GroupViewModelRowsInfo is a struct, so FirstOrDefault returns a
							// default value with a null GroupViewModel when no entry exists yet;
							// that null check is how a missing entry is detected.
							if (groupInfo.GroupViewModel == null)
							{
								// Group doesn't exist yet, so create it.
								groupInfo = new GroupViewModelRowsInfo(groupViewModel);
								groupViewModelToIndexToRowContentMap.Add(groupInfo);
							}

							// Keys are local indices, so a second row mapped to the same local
							// index in one batch replaces the first.
							groupInfo.IndexToRowContentMap[localIndex] = rows[index];
							break;
						}
					}

					// Reaching the last visible group means no existing group accepted the row, so
					// a new group is created for its group column value and inserted at the index
					// the data source reports.
					if (i == VisibleGroups.Count - 1)
					{
						// We didn't find a place to add the row; see if allows adding a new group.
						if (!DataSource.AllowsDynamicGrouping())
						{
							throw new InvalidOperationException(
								"When using this DataSource, you must re-group before adding rows. Dynamically adding groups is not supported.");
						}

						var newGroupValue = DataSource.GetGroupColumnValue(indexToInsert);
						var newGroupDescription = DataSource.GroupDescriptions.First(description =>
							description.Value.Equals(newGroupValue));
						var groupIndex = DataSource.GetGroupIndex(newGroupDescription);

						CreateGroupViewModel(newGroupDescription, groupIndex);

						newGroupsCreatedIndex = groupIndex;
						// The loop continues at the newly inserted group, so the same row is
						// tested again against it on the next iteration instead of falling through
						// to the end.
						i = groupIndex - 1; // - 1 because i++ on the next iteration
					}
					else
					{
						newGroupsCreatedIndex++;
					}
				}
			}

			// Rows are buffered per group first and then applied one group at a time, so each
			// group receives a single batched add notification.
			groupViewModelToIndexToRowContentMap.ForEach(groupInfo => OnRowsAdded(
				groupInfo.GroupViewModel, groupInfo.IndexToRowContentMap.Values, groupInfo.IndexToRowContentMap.Keys.ToArray()));

			// Groups touched here get their OnGroupRowChange and filter updates later, when
			// GroupRowsUpdated is called; until then they wait in this queue.
			_groupsToNotifyRowChanges.AddRange(groupViewModelToIndexToRowContentMap);
		}

		private void RemoveRowsFromGroups(IReadOnlyList<T> rows, IReadOnlyList<int> indices)
		{
			var visibleGroupsCount = VisibleGroups.Count;
			var greatestGroupIndex = visibleGroupsCount - 1;
			var groupViewModelToRowIndicesMap = new List<GroupViewModelRowsInfo>();

			for (int index = 0; index < indices.Count; index++)
			{
				var rowIndexToRemove = indices[index];

				// We start at the last group found so far because rows are sorted, so if the rows are being
				// removed from a later group there's no reason to check the groups after it again.
				for (int i = greatestGroupIndex; i >= 0; i--)
				{
					var groupViewModel = AllGroupViewModels[i];
					var groupDescription = groupViewModel.GroupDescription;
					if (groupDescription.RowRange.Contains(rowIndexToRemove))
					{
						var localIndex = rowIndexToRemove - this.GetGroupOffset(groupViewModel);

						var groupInfo = groupViewModelToRowIndicesMap.FirstOrDefault(g => g.GroupViewModel == groupViewModel);
						if (groupInfo.GroupViewModel == null)
						{
							// Group doesn't exist yet, so create it.
							groupInfo = new GroupViewModelRowsInfo(groupViewModel);
							groupViewModelToRowIndicesMap.Add(groupInfo);
						}

						groupInfo.IndexToRowContentMap[localIndex] = rows[index];
						greatestGroupIndex = i;
						break;
					}
				}
			}

			// This runs before OnRowsRemoved, while RowRange still includes the rows being
			// removed, so the emptiness test subtracts the batch size from the current range.
			if (DataSource.AllowsEmptyGroups() == false)
			{
				groupViewModelToRowIndicesMap.ForEach(DiscardGroupViewModelIfEmpty);
			}

			groupViewModelToRowIndicesMap.ForEach(groupInfo => OnRowsRemoved(
				groupInfo.GroupViewModel, groupInfo.IndexToRowContentMap.Values, groupInfo.IndexToRowContentMap.Keys.ToArray()));

			_groupsToNotifyRowChanges.AddRange(groupViewModelToRowIndicesMap);
		}

		/// <summary>
		/// Updates any groups' view models that were in a queue of groups that
		/// need their rows updated.
		/// </summary>
		public void GroupRowsUpdated()
		{
			foreach (var groupInfo in _groupsToNotifyRowChanges)
			{
				var groupViewModel = groupInfo.GroupViewModel;
				groupViewModel.OnGroupRowChange();

				// Update filter status if necessary
				if (FilterOnGroupRowChanges)
				{
					groupViewModel.Filter();

					if (IsFiltered)
					{
						// A group is expanded after filtering only if it or at least one of its
						// child groups still has rows.
						bool groupIsEmpty = groupViewModel.IsEmpty() && groupViewModel.Children.All(group => group.IsEmpty());
						if (!groupIsEmpty)
						{
							groupViewModel.ExpandGroupAndAncestors();
						}
					}
				}
			}

			// The queue is emptied only after every group in it has been processed.
			_groupsToNotifyRowChanges.Clear();
			VerifyGroups("GroupRowsUpdated");
		}

		private void VerifyGroups(string callerName)
		{
			// VerifyGroups only logs assertions: the number of visible groups and their order must
			// match the data source's group descriptions.
			Log.AssertAreEqual(3403297073u, DataSource.GroupDescriptions.Count(), VisibleGroups.Count, "Group count mismatch after " + callerName);
			var groupIndex = 0;
			foreach (var groupDescription in DataSource.GroupDescriptions)
			{
				Log.AssertAreEqual(933425025u, groupDescription, VisibleGroups[groupIndex].GroupDescription, "GroupDescription mismatch after " + callerName);
				groupIndex++;
			}
		}

		private void DiscardGroupViewModelIfEmpty(GroupViewModelRowsInfo groupInfo)
		{
			var groupViewModel = groupInfo.GroupViewModel;
			var groupDescription = groupViewModel.GroupDescription;

			// Example: a range of 3 rows with 3 rows removed becomes an empty offset range, and
			// the group is discarded.
			var rowsDeleted = groupInfo.IndexToRowContentMap.Count * -1;
			var adjustedRowRange = DataRowRange.CreateOffsetRange(groupDescription.RowRange, 0, rowsDeleted);
			if (adjustedRowRange.IsEmpty)
			{
				DiscardGroupViewModel(groupViewModel);
			}
		}

		private void DiscardGroupViewModel(SctGroupViewModel groupViewModelToRemove)
		{
			// Clear rows
			groupViewModelToRemove.Rows.Clear(false);

			if (groupViewModelToRemove is SctGroupViewModel<T> groupViewModel)
			{
				CollectionChangedEventManager.RemoveListener(DataSource.AllColumns, groupViewModel);
			}

			PropertyChangedEventManager.RemoveListener(groupViewModelToRemove, this, nameof(SctGroupViewModel.IsExpanded));
			VisibleGroups.Remove(groupViewModelToRemove);
		}

		/// <inheritdoc />
		public override bool IsRowSelected(SctRowViewModel row)
		{
			return _selectedRows.Contains<SctRowViewModel>(row);
		}

		/// <inheritdoc />
		public override void OnSelectionChanged(IEnumerable<DataRowRange> oldSelection, IEnumerable<DataRowRange> newSelection)
		{
			// The selected row set is rebuilt from the new ranges; indices that map to no row are
			// skipped.
			_selectedRows.Clear();
			foreach (var index in newSelection.Indices())
			{
				SctRowViewModel<T> row = GetRow(index);
				if (row != null)
				{
					_selectedRows.Add(row);
				}
			}

			base.OnSelectionChanged(oldSelection, newSelection);
		}

		private SctRowViewModel<T> GetRow(int rowGlobalIndex)
		{
			SctGroupViewModel group;
			int index;

			if (HasGroups)
			{
				group = this.GetGroupViewModel(rowGlobalIndex);
				index = group?.GlobalToLocalIndex(rowGlobalIndex) ?? -1;
			}
			else
			{
				group = AllGroups.First();
				// Without groups, the global index is converted to a tree index, because the
				// single group lists only rows that are not collapsed.
				index = group?.GlobalToGlobalTreebleIndex(rowGlobalIndex) ?? -1;
			}

			// An index outside the group's rows, including -1 when no group was found, returns
			// null.
			return 0 <= index && index < group.Rows.Count ? (SctRowViewModel<T>)group.Rows[index] : null;
		}

		/// <summary>
		/// Contains information for row indices in each group that need to be notified.
		/// </summary>
		private struct GroupViewModelRowsInfo
		{
			public GroupViewModelRowsInfo(SctGroupViewModel groupViewModel)
			{
				GroupViewModel = groupViewModel;
				IndexToRowContentMap = new Dictionary<int, T>();
			}

			public SctGroupViewModel GroupViewModel { get; }

			public Dictionary<int, T> IndexToRowContentMap { get; }
		}
	}
}
