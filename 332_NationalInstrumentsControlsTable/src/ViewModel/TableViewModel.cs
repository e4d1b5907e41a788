using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Core;

namespace NationalInstruments.Controls.Tables.ViewModel
{
    /// <summary>
    /// This class provides core data table view model functionality.  This class provides the facilities for maintaining the set of <see cref="TableRowViewModel" /> objects.  It also provides core selection and grouping behaviors.
    /// </summary>
    /// <typeparam name="T">Type of row content objects.</typeparam>
    public abstract class TableViewModel<T> : TableViewModel, IDataObserver<T>
    {
        private readonly Func<TableViewModel<T>, T, TableRowViewModel<T>> _rowViewModelGenerator;
        private readonly HashSet<TableRowViewModel<T>> _selectedRows = new HashSet<TableRowViewModel<T>>();
        private List<GroupViewModelRowsInfo> _groupsToNotifyRowChanges = new List<GroupViewModelRowsInfo>();

        /// <summary>
        /// Initializes a new instance of the <see cref="TableViewModel{T}"/> class with the specified data source and row view model generator.
        /// </summary>
        /// <param name="dataSource">The data source this view model provides a view on.</param>
        /// <param name="rowViewModelGenerator">The function which generates a row view model for a row in a <see cref="IDataSource{T}"/>.</param>
        /// <param name="createAllRowViewModels"><see langword="true"/> if row view models should be created for every row in the underlying <paramref name="dataSource"/>; otherwise <see langword="false"/>.</param>
        protected TableViewModel(IDataSource<T> dataSource, Func<TableViewModel<T>, T, TableRowViewModel<T>> rowViewModelGenerator, bool createAllRowViewModels)
            : base(dataSource)
        {
            _rowViewModelGenerator = rowViewModelGenerator;
            RowToRowViewModelMap = new Dictionary<T, TableRowViewModel<T>>();
            DataSource = dataSource;
            dataSource.AddObserver(this);

            // If the data source is lazily-loaded this might be more appropriate
            // to load in-place as the user scrolls into view.
            if (createAllRowViewModels)
            {
                // CreateRowViewModel uses Dictionary.Add, so duplicate row content objects in the
                // source make this throw.
                dataSource.ForEach(row => CreateRowViewModel(row));
            }

            // Since we're not adding a GroupDescription, we have to do this bookkeeping ourselves.
            CheckTreeble(false);
            // Creates one group view model per description, appended in order. VerifyGroups checks
            // that order.
            DataSource.GroupDescriptions.ForEach(gd => CreateGroupViewModel(gd, -1));
            VerifyGroups("Constructor");
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TableViewModel{T}"/> class with the specified data source and row view model generator.
        /// </summary>
        /// <param name="dataSource">The data source this view model provides a view on.</param>
        /// <param name="rowViewModelGenerator">The function which generates a row view model for a row in a <see cref="IDataSource{T}"/>.</param>
        protected TableViewModel(IDataSource<T> dataSource, Func<TableViewModel<T>, T, TableRowViewModel<T>> rowViewModelGenerator)
            : this(dataSource, rowViewModelGenerator, true)
        {
        }

        /// <summary>
        /// The <see cref="IDataSource{T}"/> being viewed by this <see cref="TableViewModel{T}"/>.
        /// </summary>
        protected IDataSource<T> DataSource { get; }

        /// <summary>
        /// For performance purposes, this map connects each visible row's content object to its
        /// view model so we can quickly look it up later if the row moves.
        /// </summary>
        internal Dictionary<T, TableRowViewModel<T>> RowToRowViewModelMap { get; }

        #region TableViewModel Overrides

        /// <summary>
        /// Gets the total number of rows currently in the data table.
        /// </summary>
        public override int TotalRowCount => DataSource.Count;

        /// <summary>
        /// Retrieves the view model for the data table row at the specified location, potentially creating it if it does not already exist.
        /// </summary>
        /// <param name="index">Zero-based global index of the row for which to retrieve the view model.</param>
        /// <returns>Table row view model object if <paramref name="index"/> is within valid range; otherwise, <see langword="null"/>.</returns>
        public override TableRowViewModel GetRowViewModel(int index)
        {
            TableRowViewModel rowViewModel = null;

            if (0 <= index && index < DataSource.Count)
            {
                // Creates the view model on demand, so models built with createAllRowViewModels
                // false fill in lazily.
                rowViewModel = GetOrCreateRowViewModel(DataSource[index]);
            }

            return rowViewModel;
        }

        /// <summary>
        /// Find the global (data model or data provider) index of a row in the data source.
        /// </summary>
        /// <param name="row">The row in question.</param>
        /// <returns>The global index, or -1 if not found.</returns>
        public override int GetGlobalRowIndex(TableRowViewModel row)
        {
            // IndexOf returns -1 when the row content is no longer in the source.
            return DataSource.IndexOf(((TableRowViewModel<T>)row).RowContent);
        }
        #endregion

        #region IDataObserver<T> Members
        /// <summary>
        /// Passes along the fact that a model property, such as number of rows, has changed.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        public virtual void ModelPropertyChanged(string propertyName)
        {
            if (propertyName == "Count")
            {
                // A count of zero is handled as a full clear of row view models, selection and
                // groups.
                if (DataSource.Count == 0)
                {
                    OnRowsCleared();
                }

                OnPropertyChanged("ExpandedRowCount");
            }
        }

        /// <summary>
        /// Designed to notify the view model that a property of a row in the model has changed.
        /// </summary>
        /// <param name="row">The row whose property changed.</param>
        /// <param name="propertyName">Name of the property.</param>
        public virtual void RowPropertyChanged(T row, string propertyName)
        {
            TableRowViewModel<T> rowViewModel = GetRowViewModel(row);
            if (rowViewModel != null)
            {
                rowViewModel.NotifyPropertyChanged(propertyName);
            }
        }

        /// <summary>
        /// Notify the view model of a change in one of the values of the row.
        /// </summary>
        /// <param name="row">The row content object whose value changed.</param>
        /// <param name="index">The index of the row.</param>
        /// <param name="column">The column which changed.</param>
        /// <param name="oldValue">The old value.</param>
        /// <param name="newValue">The new value.</param>
        public virtual void RowColumnValueChanged(T row, int index, IDataColumn column, object oldValue, object newValue)
        {
            var pathColumn = column as PathColumn;
            // The group is looked up by data source index. When the row isn't visible there is
            // nothing to notify in the view.
            TableGroupViewModel tableGroupViewModel = GetVisibleGroupForRow(index);
            // When there is no grouping the visible group will only be found if the row is visible.  
            // This is because there will be exactly 1 group and the row will be in that group if it is visible.
            if (tableGroupViewModel != null)
            {
                var rowViewModel = GetRowViewModel(row);
                if (rowViewModel != null)
                {
                    rowViewModel.NotifyColumnValueChanged(column);

                    // This is a path column, so we should additionally notify the tree column that its value has changed.
                    if (pathColumn != null)
                    {
                        // The tree column is taken from the first visible group whose visible
                        // columns include a TreeColumnDescriptor.
                        var treeColumnDescriptor = (TreeColumnDescriptor) VisibleGroups
                            .SelectMany(group => group.VisibleColumns).OfType<TreeColumnDescriptor>().FirstOrDefault();
                        if (treeColumnDescriptor != null)
                        {
                            rowViewModel.NotifyColumnValueChanged(treeColumnDescriptor.Column);
                        }
                    }
                }

                tableGroupViewModel.Rows.NotifyRowColumnValueChanged(rowViewModel, column);
            }

            // The tree is updated even when the row isn't visible, so its structure stays correct
            // for later expansion.
            if (pathColumn != null && TreeHelper != null && TreeHelper.PathColumn == pathColumn)
            {
                // Values in the tree's path column must be PathData, or these casts throw.
                TreeHelper.UpdatePath(GetRowViewModel(row), (PathData) oldValue, (PathData) newValue);
            }
        }

        /// <summary>
        /// Notify the <seealso cref="TableViewModel"/> that some rows have been added to the data source.
        /// </summary>
        /// <param name="addedRows">The rows that were added.</param>
        /// <param name="indices">The new indices of the rows added.</param>
        public virtual void RowsAdded(T[] addedRows, int[] indices)
        {
            // Indices must be distinct, because they are used as group-local dictionary keys and
            // as insertion positions.
            Log.AssertAreEqual(2926284111,indices.Distinct().Count(), indices.Length, "Attempting to add duplicate indices!");

            if (HasGroups)
            {
                AddNewRowsIntoGroups(addedRows, indices);
            }
            else
            {
                // OnRowsCleared may have emptied VisibleGroups. Single() then requires exactly one
                // group description to rebuild from.
                if (VisibleGroups.Count == 0)
                {
                    // Since we're not adding a GroupDescription, we have to do this bookkeeping ourselves.
                    GroupDescription gd = DataSource.GroupDescriptions.Single();
                    CreateGroupViewModel(gd, -1);
                }
                // Without grouping there must be exactly one visible group; Single() throws
                // otherwise.
                OnRowsAdded(VisibleGroups.Single(), addedRows, indices);
            }
        }

        /// <summary>
        /// Notify the view model that the given rows have been removed from the data source.
        /// </summary>
        /// <param name="removedRows">The rows that were removed.</param>
        /// <param name="indices">The indices the removed rows had in the data source.</param>
        public virtual void RowsRemoved(T[] removedRows, int[] indices)
        {
            Log.AssertAreEqual(1893069139, indices.Distinct().Count(), indices.Length, "Attempting to remove duplicate indices!");

            if (HasGroups)
            {
                RemoveRowsFromGroups(removedRows, indices);
            }
            else
            {
                OnRowsRemoved(VisibleGroups.Single(), removedRows, indices);
            }

            // Map entries are dropped only after the groups are notified, because OnRowsRemoved
            // looks up view models by row content.
            removedRows.ForEach(removedRow => DiscardRowViewModel(removedRow));
        }

        /// <summary>
        /// Notify the view model that one or more rows in the data source have been moved.
        /// </summary>
        /// <param name="rowRange">The range of rows that were sorted.</param>
        public virtual void RowsSorted(DataRowRange rowRange)
        {
            Chronograph sortChrono = this.Metrics.CheckNullStartTimer(MetricsExtensions.ViewModelSort);

            // When we're showing the tree, we need to recompute the tree relationships as a result of the sorting.
            bool treebleRowCountChanged = false;
            if (IsTree)
            {
                // May switch between flat and tree mode or refresh tree links. It returns true
                // when the expanded row count changed.
                treebleRowCountChanged = CheckTreeble(true);
            }

            int sameGroupsTolerance = 0;
            // Only rows that are both in the sorted range and currently visible cause a reset.
            foreach (int index in rowRange.Intersection(this.GetVisibleRowIndices()))
            {
                // We only correct one group if there's no grouping, so the first one;
                // otherwise, we need to go through and find all the groups affected
                if (HasGroups == false)
                {
                    // With no grouping there is a single group, and one reset covers every
                    // affected row.
                    VisibleGroups[0].Rows.NotifyCollectionReset();
                    break;
                }

                // The search starts after the last matched group, which assumes visible indices
                // arrive in ascending order and groups are ordered by row range. Once a group has
                // been reset, later indices in the same group no longer match it, so each group is
                // reset at most once.
                for (int idx = sameGroupsTolerance; idx < VisibleGroups.Count; idx++)
                {
                    TableGroupViewModel groupViewModel = VisibleGroups[idx];
                    if (groupViewModel.GroupDescription.RowRange.Contains(index))
                    {
                        groupViewModel.Rows.NotifyCollectionReset();

                        // Next time start looking through the rest of the groups
                        sameGroupsTolerance = idx + 1;
                        break;
                    }
                }
            }

            if (treebleRowCountChanged)
            {
                OnPropertyChanged("ExpandedRowCount");
            }

            NotifyGroupRowsSorted();

            sortChrono.CheckNullStop();
            Metrics.CheckNullStartRenderViewTimer(MetricsExtensions.ViewSort);
        }

        /// <summary>
        /// Notifies the view model when the rows are filtered and un-filtered.
        /// </summary>
        /// <param name="filtered"> True for filter, false for not. </param>
        /// <param name="rows"> Rows that have been effected. </param>
        /// <param name="indices"> Indices that have been affected. </param>
        public virtual void RowsFiltered(bool filtered, T[] rows, int[] indices)
        {
            if (IsTree)
            {
                TableGroupViewModel visibleGroup = VisibleGroups.Single(); //// Only one group when in tree mode.

                bool newRowsAdded;

                // Rows are removed from the tree before being discarded, because RemoveFromTree
                // finds them through RowToRowViewModelMap.
                if (filtered)
                {
                    rows.ForEach(removedRow =>
                        {
                            RemoveFromTree(removedRow);
                            DiscardRowViewModel(removedRow);
                        });

                    newRowsAdded = true;
                }
                else
                {
                    rows.ForEach(addedRow => GetOrCreateRowViewModel(addedRow));

                    newRowsAdded = false;
                }

                // The tree is rebuilt from every row in the data source, not just the changed
                // ones.
                TreeHelper.RegenerateTreeRelationships(GetAllRowViewModels(), newRowsAdded);
                // After the reset the old row indices no longer hold, so the selection in the
                // group is cleared.
                visibleGroup.Rows.NotifyCollectionReset();

                ClearSelectionInGroup(visibleGroup);
                VerifyGroups("RowsFiltered");
            }
            else
            {
                // In flat mode, filtering reuses the add and remove paths, so groups and the row
                // map are kept the same way.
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

        /// <summary>
        /// Notify the view model that the given number of messages have been added to the data source.
        /// </summary>
        /// <param name="messages">The messages that were added.</param>
        public void MessagesAdded(IMessage<T>[] messages)
        {
            // Optimization: Only update each group once.
            var groupsDirtied = new HashSet<TableGroupViewModel>();

            foreach (var message in messages)
            {
                var rowViewModel = GetRowViewModel(message.ReportingRowContent);

                if (rowViewModel != null)
                {
                    rowViewModel.Messages.Add(new MessageViewModel(message));

                    // Every row with a view model is expected to be in some group; First throws if
                    // none contains it.
                    TableGroupViewModel groupViewModel = AllGroups.First(group => group.Rows.Contains(rowViewModel));
                    groupsDirtied.Add(groupViewModel);
                }
            }

            // Ensure that the count is updated in the group
            groupsDirtied.ForEach(group => group.OnMessageCountChanged());
        }

        /// <summary>
        /// Notify the view model that the given number of messages have been removed from the data source.
        /// </summary>
        /// <param name="messages">The messages that were removed.</param>
        public void MessagesRemoved(IMessage<T>[] messages)
        {
            // Optimization: Only update each group once.
            var groupsDirtied = new HashSet<TableGroupViewModel>();

            foreach (var message in messages)
            {
                var rowViewModel = GetRowViewModel(message.ReportingRowContent);

                if (rowViewModel != null)
                {
                    // Removes every message view model whose message equals the removed message.
                    rowViewModel.Messages.RemoveWhere(messageViewModel => messageViewModel.Message.Equals(message));

                    TableGroupViewModel groupViewModel = AllGroups.First(group => group.Rows.Contains(rowViewModel));
                    groupsDirtied.Add(groupViewModel);
                }
            }

            // Ensure that the count is updated in the group
            groupsDirtied.ForEach(group => group.OnMessageCountChanged());
        }
        #endregion

        #region Row ViewModel CRUD and Query

        /// <summary>
        /// Create and insert a row view model for a row content object.
        /// </summary>
        /// <param name="rowContent">The row content object.</param>
        /// <returns>The view model created.</returns>
        protected TableRowViewModel<T> CreateRowViewModel(T rowContent)
        {
            TableRowViewModel<T> rowViewModel = _rowViewModelGenerator.Invoke(this, rowContent);

            // Add throws if this content object already has a view model; GetOrCreateRowViewModel
            // avoids that.
            RowToRowViewModelMap.Add(rowContent, rowViewModel);
            return rowViewModel;
        }

        /// <summary>
        /// Fetch an existing row view model. Returns null if it was not found.
        /// </summary>
        /// <param name="rowContent">The row content object.</param>
        /// <returns>The view model for the row.</returns>
        protected TableRowViewModel<T> GetRowViewModel(T rowContent)
        {
            TableRowViewModel<T> rowViewModel;
            RowToRowViewModelMap.TryGetValue(rowContent, out rowViewModel);
            return rowViewModel;
        }

        /// <summary>
        /// Fetch an existing row view model for the given row content. 
        /// If it doesn't exist, lazily create it.
        /// </summary>
        /// <param name="rowContent"> Row content. </param>
        /// <returns> Row view model. </returns>
        protected TableRowViewModel<T> GetOrCreateRowViewModel(T rowContent)
        {
            TableRowViewModel<T> rowViewModel = GetRowViewModel(rowContent) ?? CreateRowViewModel(rowContent);
            return rowViewModel;
        }
        #endregion Row ViewModel CRUD and Query

        #region Group CRUD and Query

        /// <summary>
        /// Creates a <see cref="TableGroupViewModel{T}"/> from the given <see cref="GroupDescription"/>.
        /// </summary>
        /// <param name="groupDescription">The group description.</param>
        /// <returns>The group view model.</returns>
        protected virtual TableGroupViewModel CreateGroupViewModel(GroupDescription groupDescription)
        {
            return new TableGroupViewModel<T>(this, groupDescription, DataSource, GetOrCreateRowViewModel);
        }

        /// <inheritdoc />
        protected override TableGroupViewModel CreateGroupViewModel(GroupDescription groupDescription, int index)
        {
            var viewModel = CreateGroupViewModel(groupDescription);

            // An index of -1, or any out-of-range index, appends the group.
            if (0 <= index && index < VisibleGroups.Count)
            {
                VisibleGroups.Insert(index, viewModel);
            }
            else
            {
                VisibleGroups.Add(viewModel);
            }

            // Weak event managers are used, so these subscriptions don't keep the group view
            // models alive. DiscardGroupViewModel removes them.
            PropertyChangedEventManager.AddListener(viewModel, this, "IsExpanded");
            CollectionChangedEventManager.AddListener((INotifyCollectionChanged)DataSource.AllColumns, viewModel);

            return viewModel;
        }

        private IReadOnlyList<TableRowViewModel<T>> GetAllRowViewModels()
        {
            var allRows = new List<TableRowViewModel<T>>();
            // Entries are null for rows whose view model has not been created.
            DataSource.ForEach(row => allRows.Add(GetRowViewModel(row)));
            return allRows;
        }
        #endregion Group CRUD and Query

        #region Model Data Operations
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
            TableRowViewModel<T> rowViewModel;
            if (IsTree && RowToRowViewModelMap.TryGetValue(rowContent, out rowViewModel))
            {
                TreeHelper.RemoveContent(rowViewModel);
            }
        }

        private bool DiscardRowViewModel(T rowContent)
        {
            // Returns false when the row had no view model.
            return RowToRowViewModelMap.Remove(rowContent);
        }

        /// <summary>
        /// Determines if we will need to switch between flat and tree mode. 
        /// </summary>
        /// <param name="refreshTreeRelationships">An optional parameter to refresh tree relationships. Defaults to false because in most cases we don't need to update relationships right after the check.</param>
        /// <returns>True if mode was switched and there's a need to notify listeners about the change.</returns>
        private bool CheckTreeble(bool refreshTreeRelationships)
        {
            bool treebleRowCountChanged = false;
            // The first sort description decides tree mode. Its column must be the PathColumn for
            // the TreeHelper to be kept.
            var primarySortDescriptions = DataSource.SortDescriptions.FirstOrDefault();

            var treeModelNotNull = TreeHelper != null;
            // The tree is dropped when tree mode is off or the primary sort column is no longer
            // the tree's path column.
            if (treeModelNotNull && (IsTree == false || TreeHelper.PathColumn != primarySortDescriptions?.Column))
            {
                TreeHelper.Discard(RowToRowViewModelMap.Values);
                TreeHelper = null;
                treebleRowCountChanged = true;
            }
            // The other scenario. This might be true even if we switched from flat to tree
            else if (IsTree && treeModelNotNull && TreeHelper.PathColumn == primarySortDescriptions.Column && refreshTreeRelationships)
            {
                TreeHelper.RefreshTreeRelationships(RowToRowViewModelMap.Values, primarySortDescriptions.Direction);
            }

            // if there's no primary sort description then this is not a tree yet,
            // HOWEVER, frozencolumn count can be positive from before!
            if (primarySortDescriptions != null)
            {
                if (IsTree)
                {
                    // switching from flat to tree
                    if (TreeHelper == null)
                    {
                        TreeHelper = new TreeHelper((PathColumn) primarySortDescriptions.Column);
                        TreeHelper.GenerateTreeRelationships(GetAllRowViewModels(), false);
                        treebleRowCountChanged = true;
                    }

                    // treeModelNotNull was captured before any switch, so the frozen column count
                    // only grows on a real flat-to-tree transition and only when the data isn't
                    // filtered.
                    if (treeModelNotNull == false && IsFiltered == false)
                    {
                        FrozenColumnCount++;
                    }
                }
                else if (treeModelNotNull && FrozenColumnCount > 0)
                {
                    FrozenColumnCount--;
                }
            }

            return treebleRowCountChanged;
        }

        /// <summary>
        /// Does group synchronization when a data update occurs that also sorted the rows. 
        /// Normally a row synchronization will handle these updates. Here we do it manually to catch some corner cases and optimize.
        /// </summary>
        private void NotifyGroupRowsSorted()
        {
            bool sortWithoutGroupingIsPresent = DataSource.SortDescriptions.Any(sd => sd.AssociatedGroup == null);
            foreach (TableGroupViewModel group in this.AllGroupViewModels)
            {
                if (sortWithoutGroupingIsPresent ||
                    this.DataSource.SortDescriptions.Any(sd => sd.AssociatedGroup == group.GroupDescription))
                {
                    group.RowsSorted();
                }
            }
        }

        private void OnRowsAdded(TableGroupViewModel groupViewModel, IEnumerable<T> addedRows, int[] indices)
        {
            this.RowSynchronizationInProgress = true;

            // this list holds all the new rows (it can also hold other rows we don't actually add, as will be explained)
            var addedRowViewModels = new List<TableRowViewModel>();

            // we'll need to regenerate the relationships both when we're entering a tree state and when we're already in one.
            if (IsTree)
            {
                // this list only has the *actual* new rows in it
                var newRows = new List<TableRowViewModel<T>>();
                addedRows.ForEach(r =>
                                  {
                                      var rowViewModel = GetOrCreateRowViewModel(r);
                                      newRows.Add(rowViewModel);
                                      addedRowViewModels.Add(rowViewModel);
                                  });

                // Tree relationships must exist before RemoveCollapsedRows can tell which new rows
                // sit under collapsed parents.
                TreeHelper.GenerateTreeRelationships(newRows, true);

                var indexList = indices.ToList();
                // Removes hidden rows and their indices in step, so both lists stay parallel.
                RemoveCollapsedRows(addedRowViewModels, indexList);

                // if there's anything to add, we convert to tree-relative indices and notify the group... it will take care of the rest.
                if (addedRowViewModels.Any())
                {
                    // Converts indexList in place to indices within the visible tree.
                    groupViewModel.LocalToLocalTreebleIndices(indexList);
                    groupViewModel.OnRowsAdded(addedRowViewModels, indexList.ToArray(), true);
                }
            }
            else
            {
                addedRows.ForEach(r => { addedRowViewModels.Add(GetOrCreateRowViewModel(r)); });
                groupViewModel.OnRowsAdded(addedRowViewModels, indices, true);
            }

            this.RowSynchronizationInProgress = false;
        }

        private void OnRowsRemoved(TableGroupViewModel groupViewModel, ICollection<T> removedRows, int[] indices)
        {
            this.RowSynchronizationInProgress = true;

            // A snapshot, so that SelectedRowCount is raised only when it actually changed.
            int oldRowSelectionCount = SelectedRowCount;

            // An empty group needs no per-row lookups. Clearing it makes sure no stale row objects
            // remain.
            if (groupViewModel.GroupDescription.RowRange.Length == 0)
            {
                // no need to do lookups if there's nothing there
                // instead we reset the rows collection (even if it's probably empty already) to make it any stale row
                // objects are gone as well.
                ((IList)groupViewModel.Rows).Clear();

                ClearSelectionInGroup(groupViewModel);
            }
            else
            {
                var removedRowViewModels = new List<TableRowViewModel>();
                // GetRowViewModel returns null for rows whose view model was never created, so
                // this list can hold nulls.
                removedRows.ForEach(removedRow => removedRowViewModels.Add(GetRowViewModel(removedRow)));

                if (IsTree)
                {
                    var indexList = indices.ToList();
                    RemoveCollapsedRows(removedRowViewModels, indexList);

                    // if we removed anything, we convert to tree-relative indices and notify the group... it will take care of the rest.
                    if (removedRowViewModels.Any())
                    {
                        // The indices are converted to tree indices before RemoveFromTree runs,
                        // while the removed rows are still part of the tree.
                        this.TreeHelper.ToTreebleIndices(indexList);
                        removedRows.ForEach(RemoveFromTree);
                        groupViewModel.OnRowsRemoved(removedRowViewModels, indexList.ToArray());
                        // Selection is shifted using the original data source indices, not the
                        // tree indices.
                        groupViewModel.RemoveRowsFromSelectionAndShiftUp(indices);
                    }
                    else
                    {
                        removedRows.ForEach(RemoveFromTree);
                    }
                }
                else
                {
                    groupViewModel.OnRowsRemoved(removedRowViewModels, indices);
                    groupViewModel.RemoveRowsFromSelectionAndShiftUp(indices);
                }
            }

            if (oldRowSelectionCount != SelectedRowCount)
            {
                OnPropertyChanged("SelectedRowCount");
            }

            this.RowSynchronizationInProgress = false;
        }

        /// <summary>
        /// Recreate all data from the underlying model. Called for the equivalent of "New File" operations.
        /// </summary>
        protected virtual void OnRowsCleared()
        {
            if (VisibleGroups.Any())
            {
                this.RowSynchronizationInProgress = true;

                ClearRowViewModels();

                ClearSelection();
                
                VisibleGroups.ForEach(g => g.Rows.NotifyCollectionReset());
                if (HasGroups == false)
                {
                    // Without grouping, the single group's description is reset rather than the
                    // group being discarded.
                    VisibleGroups.Single().ResetSingleGroupDescription();
                }

                // The groups are cleared when empty groups are not allowed while grouping, or when empty groups are allowed but no group descriptions remain.
                if ((DataSource.AllowsEmptyGroups() == false && HasGroups) ||
                    (DataSource.AllowsEmptyGroups() && DataSource.GroupDescriptions?.Any() == false))
                {
                    VisibleGroups.Clear();
                }

                OnPropertyChanged("SelectedRowCount");
                RowSynchronizationInProgress = false;
            }
        }

        /// <summary>
        /// Adds the new rows into groups to which they belong.
        /// </summary>
        /// <param name="rows">The rows to be added to groups.</param>
        /// <param name="indices">The indices, parallel to <paramref name="rows"/>, into which <paramref name="rows"/> were added into the datasource.</param>
        private void AddNewRowsIntoGroups(IReadOnlyList<T> rows, IReadOnlyList<int> indices)
        {
            var groupsSoFar = 0;
            var groupViewModelsToInfoMap = new List<GroupViewModelRowsInfo>();
            for (int rowIndex = 0; rowIndex < indices.Count; rowIndex++)
            {
                int index = indices[rowIndex];

        			// If this is the first group ever, we can't do anything normal, since we have no groupDescription at all.
        			if (VisibleGroups.Count == 0)
        			{
        			    object value = DataSource.GetGroupColumnValue(index);
        			    CreateGroupViewModel(DataSource.GroupDescriptions.First(), -1);
        			}

                // for each added row, find the group(s) it needs to be added in
                for (int counter = groupsSoFar; counter < VisibleGroups.Count; counter++)
                {
                    TableGroupViewModel groupViewModel = AllGroupViewModels[counter];
                    DataRowRange groupRange = groupViewModel.GroupDescription.RowRange;

                    // this group is a fit candidate if the row is within the range or the group is empty
                    // also, if the index is just before before the group start or end, it's possible that the group range has already been updated 
                    // and contains the row. For hence we also handle that case.
                    if (groupRange.Contains(index) || groupRange.IsEmpty || index == groupRange.StartIndex - 1 || index == groupRange.EndIndex + 1)
                    {
                        // since we might get collections from multiple ranges or subsets of them, we need to check if the group fits
                        // before making the call
                        if (DataSource.IsRowInThisGroup(index, groupViewModel.GroupDescription))
                        {
                            // Converts to a group-local index. For example, group offset 10 and
                            // index 13 give local index 3.
                            int groupVMLocalIndex = index - this.GetGroupOffset(groupViewModel);

                            GroupViewModelRowsInfo currentGroupingInfo = groupViewModelsToInfoMap.FirstOrDefault(g => g.GroupViewModel == groupViewModel);
                            // GroupViewModelRowsInfo is a struct, so FirstOrDefault returns a
                            // default value with a null GroupViewModel when the group has no entry
                            // yet. That null is the "not found" test. The copy shares its
                            // dictionary reference with the stored entry, so writes made through
                            // the else branch still land in the list.
                            if (currentGroupingInfo.GroupViewModel == null)
                            {
                                currentGroupingInfo = new GroupViewModelRowsInfo
                                                      {
                                                          GroupIndex = counter,
                                                          GroupViewModel = groupViewModel,
                                                          IndexToRowContentMap = new Dictionary<int, T>()
                                                      };
                                currentGroupingInfo.IndexToRowContentMap[groupVMLocalIndex] = rows[rowIndex];
                                groupViewModelsToInfoMap.Add(currentGroupingInfo);
                            }
                            else
                            {
                                currentGroupingInfo.IndexToRowContentMap[groupVMLocalIndex] = rows[rowIndex];
                            }

                            break;
                        }
                    }

                    // We couldn't find this index in an existing group by matching the group range. This must be the first row to be added in this Group :(
                    if (counter == VisibleGroups.Count - 1)
                    {
                        // Dynamic grouping is only available for certain data sources. The others must be regrouped.
                        if (DataSource.AllowsDynamicGrouping() == false)
                        {
                            throw new InvalidOperationException(
                                "When using this DataSource, you must re-group before adding rows. Dynamically adding groups is not supported.");
                        }

                        // we need to create a new group in order to add this row.
                        object newGroupValue = DataSource.GetGroupColumnValue(index);

                        // First throws if no group description has this value.
                        GroupDescription newGroupDescription = DataSource.GroupDescriptions.First(groupDescription => groupDescription.Value.Equals(newGroupValue));
                        int newGroupIndex = DataSource.GetGroupIndex(newGroupDescription);
                        CreateGroupViewModel(newGroupDescription, newGroupIndex);

                        // Start searching for new indices in this group, no need to look back
                        groupsSoFar = newGroupIndex;

                        // Start looking for the next index in this same group, as it might be part of this group too
                        counter = newGroupIndex - 1;
                    }
                    else
                    {
                        // This row can't fit in this group, so start searching for new indices starting from the next group
                        groupsSoFar++;
                    }
                }
            }

            groupViewModelsToInfoMap.ForEach(groupInfo => OnRowsAdded(groupInfo.GroupViewModel, groupInfo.IndexToRowContentMap.Values, groupInfo.IndexToRowContentMap.Keys.ToArray()));
            // These groups get OnGroupRowChange, and possibly Filter, later in GroupRowsUpdated
            // rather than now.
            _groupsToNotifyRowChanges.AddRange(groupViewModelsToInfoMap);
        }

        /// <summary>
        /// Removes the given rows from groups to which they belong.
        /// </summary>
        /// <param name="rows">The rows to be removed from groups.</param>
        /// <param name="indices">The indices, parallel to <paramref name="rows"/>, from which <paramref name="rows"/> were removed in the datasource.</param>
        private void RemoveRowsFromGroups(IReadOnlyList<T> rows, IReadOnlyList<int> indices)
        {
            // Groups are searched from the last one backwards. Each search resumes at the last
            // matching group, which assumes indices do not move to later groups.
            int startingGroup = VisibleGroups.Count - 1;
            var groupViewModelsToInfoMap = new List<GroupViewModelRowsInfo>();
            for (int rowIndex = 0; rowIndex < indices.Count; rowIndex++)
            {
                int index = indices[rowIndex];

                // for each removed row, find the group(s) it needs to be removed from
                for (int counter = startingGroup; counter >= 0; counter--)
                {
                    TableGroupViewModel groupViewModel = AllGroupViewModels[counter];

                    if (groupViewModel.GroupDescription.RowRange.Contains(index))
                    {
                        int groupVMLocalIndex = index - this.GetGroupOffset(groupViewModel);
                        // GroupViewModelRowsInfo is a struct, so a default value with a null
                        // GroupViewModel means "no entry yet". The copy shares its dictionary with
                        // the stored entry, so writes in the else branch reach the list.
                        GroupViewModelRowsInfo currentGroupingInfo = groupViewModelsToInfoMap.FirstOrDefault(g => g.GroupViewModel == groupViewModel);
                        if (currentGroupingInfo.GroupViewModel == null)
                        {
                            currentGroupingInfo = new GroupViewModelRowsInfo
                                                  {
                                                      GroupIndex = counter,
                                                      GroupViewModel = groupViewModel,
                                                      IndexToRowContentMap = new Dictionary<int, T>()
                                                  };
                            currentGroupingInfo.IndexToRowContentMap[groupVMLocalIndex] = rows[rowIndex];
                            groupViewModelsToInfoMap.Add(currentGroupingInfo);
                        }
                        else
                        {
                            currentGroupingInfo.IndexToRowContentMap[groupVMLocalIndex] = rows[rowIndex];
                        }

                        // Since this group will lose a row, to skip iterating over irrelevant groups, starting the loop from this group and decrements the counter in next iteration.
                        startingGroup = counter;

                        break;
                    }
                }
            }

            // NOTE WELL: we can only discard groups *after* all data has been added and removed here, since the group index "blocks" get moved.
            groupViewModelsToInfoMap.ForEach(DiscardGroupViewModelIfEmpty);
            // Runs after every discard decision has been made. Each map is keyed by group-local
            // index, so the keys and values stay parallel when they are passed on.
            groupViewModelsToInfoMap.ForEach(groupInfo => OnRowsRemoved(groupInfo.GroupViewModel, groupInfo.IndexToRowContentMap.Values, groupInfo.IndexToRowContentMap.Keys.ToArray()));
            // These groups are notified later by GroupRowsUpdated.
            _groupsToNotifyRowChanges.AddRange(groupViewModelsToInfoMap);
        }

        /// <inheritdoc />
        public void GroupRowsUpdated()
        {
            // Drains the notifications that AddNewRowsIntoGroups and RemoveRowsFromGroups
            // deferred.
            _groupsToNotifyRowChanges.ForEach(groupInfo =>
                                              {
                                                  groupInfo.GroupViewModel.OnGroupRowChange();

                                                  if (FilterOnGroupRowChanges)
                                                  {
                                                      groupInfo.GroupViewModel.Filter();
                                                  }
                                              });

            // Cleared so each deferred group is notified only once.
            _groupsToNotifyRowChanges.Clear();
            VerifyGroups("GroupRowsUpdated");
        }

        /// <summary>
        /// Since we allow partial group notification, we need to make sure the visible groups are synchronized with the
        /// group descriptions of the data source. It doesn't check the contents, just that we're in sync "strictly".
        /// </summary>
        /// <param name="callerName">The name of the method using this method.</param>
        private void VerifyGroups(string callerName)
        {
            // Asserts that there are as many visible groups as the data source has group
            // descriptions, and that they come in the same order. Only the identity of each
            // description is compared, not the rows.
            Log.AssertAreEqual(3403297073u, this.DataSource.GroupDescriptions.Count(), VisibleGroups.Count, "Group count mismatch after " + callerName);

            int idx = 0;
            foreach (GroupDescription gd in this.DataSource.GroupDescriptions)
            {
                Log.AssertAreEqual(933425025u, gd, VisibleGroups[idx].GroupDescription,
                    "GroupDescription mismatch after " + callerName);
                ++idx;
            }
        }

        private void DiscardGroupViewModelIfEmpty(GroupViewModelRowsInfo groupInfo)
        {
            TableGroupViewModel groupViewModel = groupInfo.GroupViewModel;
            GroupDescription groupDescription = groupViewModel.GroupDescription;

            // Negated so the group range is offset by minus the number of removed rows. For
            // example, a 3-row group losing 3 rows ends up with an empty range.
            int deletedRowsCount = groupInfo.IndexToRowContentMap.Count * -1;

            // Calculate the final Range
            var newRange = DataRowRange.CreateOffsetRange(groupDescription.RowRange, 0, deletedRowsCount);

            // Get rid of the group if it's empty and can't remain that way
            if (newRange.IsEmpty && this.DataSource.AllowsEmptyGroups() == false)
            {
                DiscardGroupViewModel(groupViewModel);
            }
        }

        private void DiscardGroupViewModel(TableGroupViewModel groupViewModelToRemove)
        {
            groupViewModelToRemove.Rows.Clear(false);

            if (groupViewModelToRemove is TableGroupViewModel<T> selectedTypeData)
            {
                // Removes the column listener that was added when the group was created.
                CollectionChangedEventManager.RemoveListener((INotifyCollectionChanged)DataSource.AllColumns, selectedTypeData);
            }

            PropertyChangedEventManager.RemoveListener(groupViewModelToRemove, this, "IsExpanded");
            VisibleGroups.Remove(groupViewModelToRemove);
        }
        #endregion Model Data Operations

        #region Selection

        /// <summary>
        /// Checks if the give row is currently visually selected.
        /// </summary>
        /// <param name="row">the row whose slection must be found.</param>
        /// <returns>true of the row is selected, false otherwise.</returns>
        public override bool IsRowSelected(TableRowViewModel row)
        {
            return _selectedRows.Contains(row);
        }

        /// <summary>
        /// Respond to changes in the current selection. Used to optimize lookup for IsRowSelected.
        /// </summary>
        /// <param name="oldSelection">The old selection.</param>
        /// <param name="newSelection">The new selection.</param>
        public override void OnSelectionChanged(IEnumerable<DataRowRange> oldSelection, IEnumerable<DataRowRange> newSelection)
        {
            // The set is rebuilt from the new selection every time, so IsRowSelected is a single
            // hash lookup.
            _selectedRows.Clear();

            foreach (int rowGlobalIndex in newSelection.Indices())
            {
                var row = GetRow(rowGlobalIndex);
                // GetRow returns null for indices not in the visible rows collection, such as rows
                // hidden in the tree.
                if (row != null)
                {
                    _selectedRows.Add(row);
                }
            }

            base.OnSelectionChanged(oldSelection, newSelection);
        }

        private TableRowViewModel<T> GetRow(int rowGlobalIndex)
        {
            TableGroupViewModel tableGroupViewModel;
            int index;
            // When the table has no groups the group holds a treble collection of all rows.
            if (HasGroups)
            {
                tableGroupViewModel = this.GetGroupViewModel(rowGlobalIndex);
                index = tableGroupViewModel?.GlobalToLocalIndex(rowGlobalIndex) ?? -1;
            }
            else
            {
                // With no groups, the single group holds the tree-ordered rows, so the index is
                // converted to a tree index.
                tableGroupViewModel = this.AllGroups.First();
                index = tableGroupViewModel?.GlobalToGlobalTreebleIndex(rowGlobalIndex) ?? -1;
            }

            if (0 <= index && index < tableGroupViewModel.Rows.Count)
            {
                return (TableRowViewModel<T>)tableGroupViewModel.Rows[index];
            }

            return null;
        }
        #endregion Selection

        private struct GroupViewModelRowsInfo
        {
            internal int GroupIndex { get; set; }

            internal TableGroupViewModel GroupViewModel { get; set; }

            internal Dictionary<int, T> IndexToRowContentMap { get; set; }
        }
    }
}
