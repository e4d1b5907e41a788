using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using NationalInstruments.Restricted.SCT.Model;

namespace NationalInstruments.Controls.Tables.Model
{
    /// <summary>
    /// Abstract base class for classes that implement the <seealso cref="IDataSource&lt;T&gt;"/>.
    /// </summary>
    /// <typeparam name="T">The restricted class of the data rows.</typeparam>
    public abstract class DataSource<T> : IDataSource<T>
    {
        private readonly DataNotificationManager<T> _notificationManager;

        /// <summary>
        /// Messages already flushed, keyed by the row that reports them; each row holds a set, so
        /// adding the same message twice has no effect.
        /// </summary>
        private readonly Dictionary<T, HashSet<IMessage<T>>> _messages;
        /// <summary>
        /// Messages added since the last FlushMessages; they are not visible through GetMessages
        /// and observers are not notified until a flush.
        /// </summary>
        private readonly HashSet<IMessage<T>> _unflushedMessages;

        private SortDescription _groupSortDescription;

        #region Public methods

        /// <summary>
        /// Get the value of the given column and index.
        /// </summary>
        /// <param name="column">The data column for which to return the value.</param>
        /// <param name="index">The index of the data row for which to return the value.</param>
        /// <returns>The value requested or null if the column/index is not on the data model.</returns>
        public abstract object GetValue(IDataColumn column, int index);

        /// <summary>
        /// Return the complete set of available values for the given column and index. This operation is expensive to call since it can potentially require computing the
        /// unique set of all values in a given column.
        /// </summary>
        /// <param name="column">The data column for which to get available values.</param>
        /// <param name="index">The index of the data row for which to get available values.</param>
        /// <returns>A collection of all values result of calling .ToString() of the items on the enumeration.</returns>
        public abstract IEnumerable<object> AvailableValues(IDataColumn column, int index);

        /// <summary>
        /// Sets the value of the given set of data rows and column.
        /// </summary>
        /// <param name="rowRanges">A collection of data row ranges for which to set the value.</param>
        /// <param name="column">The column data column for which to set the value.</param>
        /// <param name="value">The value that should be set.</param>
        /// <returns>A collection of indices for rows whose value changed.</returns>
        public abstract IEnumerable<int> SetValue(IEnumerable<DataRowRange> rowRanges, IDataColumn column, object value);

        /// <summary>
        /// Sets the value of the given set of data rows and set of columns.
        /// </summary>
        /// <param name="rowRanges">A collection of data row ranges for which to set the value.</param>
        /// <param name="columnValueSet">A dictionary mapping column descriptors to values.</param>
        /// <returns>A collection of indices for rows whose value changed.</returns>
        public abstract IEnumerable<int> SetValue(IEnumerable<DataRowRange> rowRanges, IReadOnlyDictionary<IDataColumn, object> columnValueSet);

        /// <summary>
        /// Return the complete number of editable rows for a given set of rows and a given column.
        /// </summary>
        /// <param name="rowRanges">A collection of data row ranges for which to editable rows.</param>
        /// <param name="column">The data column for which to get editable rows.</param>
        /// <returns>The number of editable rows.</returns>
        public abstract int EditableRowCount(IEnumerable<DataRowRange> rowRanges, IDataColumn column);

        #endregion Public methods

        #region Protected data members

        /// <summary>
        /// A collection to hold the filter descriptions associated with this data source.
        /// </summary>
        protected Collection<FilterDescription> FilterDescriptionList
        {
            get; private set;
        }

        /// <summary>
        /// Whether or not this data source has any filter descriptions that do row filtering.
        /// </summary>
        protected bool HasRowFilterDescriptions
        {
            // Filters that only hide columns do not count here.
            get { return FilterDescriptionList.Any(fd => fd.RowFilter != null); }
        }

        /// <summary>
        /// A collection to hold the sort descriptions associated with this data source.
        /// </summary>
        protected Collection<SortDescription> SortDescriptionList
        {
            get; private set;
        }

        /// <summary>
        /// Whether or not this data source has any user-defined sort descriptions.
        /// </summary>
        protected bool HasSortDescriptions => SortDescriptionList.Any() || HasGroups;
        #endregion Protected data members

        /// <summary>
        /// Class constructor.
        /// </summary>
        protected DataSource()
        {
            _notificationManager = new DataNotificationManager<T>();
            _messages = new Dictionary<T, HashSet<IMessage<T>>>();
            _unflushedMessages = new HashSet<IMessage<T>>();
            ActiveRowIndices = new HashSet<int>();
            GroupInfos = new Collection<GroupInfo>();
            FilterDescriptionList = new Collection<FilterDescription>();
            SortDescriptionList = new Collection<SortDescription>();
        }


        #region IDataSource Implementation
        /// <summary>
        /// Returns the row id for the specified row index.
        /// The RowId is passed back to the data source when a transaction is committed and the source can use it
        /// as a reliable identifier back to a row in its collection.
        /// </summary>
        public abstract bool RowsHaveIds { get; }

        /// <summary>
        /// Gets the RowID for the row at the specified index.
        /// </summary>
        /// <param name="rowIndex">The row for which to get a row ID.</param>
        /// <returns>The RowID of the row at the specified index.</returns>
        public abstract object RowId(int rowIndex);

        /// <summary>
        /// The flag that indicates whether or not this data source is filtered.
        /// </summary>
        public abstract bool IsFiltered { get; }

        /// <summary>
        /// Indicates whether or not the data source is sorted by the provided rows. For example, this method returns false when any group
        /// is unsorted and the current range overlaps with that group.
        /// </summary>
        /// <param name="rowRange">The rows in question.</param>
        /// <returns>True if each row is in a group that is sorted, otherwise false.</returns>
        public bool IsSorted(DataRowRange rowRange)
        {
            // With no group overlapping the range the result is false, and the first unsorted
            // overlapping group decides false at once; otherwise the last overlapping group's flag
            // is returned.
            bool isSorted = false;
            foreach (var groupInfo in GroupInfos)
            {
                if (!groupInfo.GroupDescription.RowRange.Intersection(rowRange).IsEmpty)
                {
                    isSorted = groupInfo.IsSorted;
                    if (!isSorted)
                    {
                        break;
                    }
                }
            }
            return isSorted;
        }

        /// <summary>
        /// Filter the DataSource.
        /// </summary>
        public abstract void Filter();

        /// <summary>
        /// Sort the DataSource. Calling this method creates an enumeration of row indices that represent the sorted view of the DataSource.
        /// </summary>
        public abstract void Sort();

        /// <summary>
        /// Returns an enumerator that iterates through the collection.
        /// </summary>
        /// <returns>A System.Collections.Generic.IEnumerator&lt;T&gt; that can be used to iterate through the collection.</returns>
        public abstract IEnumerator<T> GetEnumerator();

        /// <summary>
        /// Returns an enumerator that iterates through a collection.
        /// </summary>
        /// <returns>An System.Collections.IEnumerator object that can be used to iterate through the collection.</returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Gets the total number of rows in this DataSource. This number reflects the sum of the filtered rows and the filtered out rows.
        /// </summary>
        public abstract int Count { get; }

        /// <summary>
        /// Gets or sets the <see cref="IRowContent"/> at the given index.
        /// </summary>
        /// <param name="index">The index of the <see cref="IRowContent"/> for which to get or set the value.</param>
        public abstract T this[int index] { get; set; }

        #endregion IDataSource Implementation

        #region Structure Helpers
        /// <summary>
        /// Whether or not the given rows have groups.
        /// </summary>
        protected bool HasGroups
        {
            // Grouping exists exactly when a group sort description is set; GroupBy(null) clears
            // it.
            get { return GroupSortDescription != null; }
        }

        /// <summary>
        /// Gets wether this datasource is a tree (i.e. it has the first sortdescription on a PathColumn)
        /// This means that if the user sorts by a mix of Pathcolumns and regular columns it will still return plain.
        /// This helps to enable grouping when the sort descriptions are only there to enable groups.
        /// </summary>
        public bool IsTree => this.IsTree();

        /// <summary>
        /// The treecolumn descriptor is the first columndescriptor assignable to <see cref="TreeColumnDescriptor"/>.
        /// An interceptor can add more columns with that type but the focus will still be on the first one.
        /// </summary>
        public TreeColumnDescriptor TreeColumnDescriptor => AllColumns.OfType<TreeColumnDescriptor>().FirstOrDefault();

        /// <summary>
        /// Gets the metrics of this data source.
        /// </summary>
        public virtual Metrics Metrics => null;

        /// <see cref="IDataSource.AllColumns"/>
        public virtual ColumnDescriptorCollection AllColumns => null;

        /// <summary>
        /// Gets the row range that represents every row in this data source.
        /// </summary>
        public DataRowRange AllRowRange => DataRowRange.CreateWithLength(0, Count);

        /// <summary>
        /// The rows indicies that the interceptor chain of filters has allowed to pass through
        /// </summary>
        public virtual HashSet<int> ActiveRowIndices
        {
            get; private set;
        }

        /// <summary>
        /// A collection to hold metadata on groups on this data source.
        /// </summary>
        protected Collection<GroupInfo> GroupInfos
        {
            get; private set;
        }

        /// <summary>
        /// Returns an enumeration of group descriptions for each group for a data source.
        /// </summary>
        public IEnumerable<GroupDescription> GroupDescriptions
        {
            get { return GroupInfos.Select(g => g.GroupDescription); }
        }

        /// <summary>
        /// Returns the sort description used for groups when grouping is set on this data source.
        /// This method will return null if no grouping is set.
        /// </summary>
        public SortDescription GroupSortDescription
        {
            get { return _groupSortDescription; }
            protected set
            {
                // Only a real change marks groups unsorted, so assigning the same description
                // again does not force a resort.
                if (_groupSortDescription != value)
                {
                    _groupSortDescription = value;
                    OnGroupSortDescriptionChanged();
                }
            }
        }

        /// <summary>
        /// Sets the row grouping.
        /// </summary>
        /// <param name="sortDescription">The column on which to group.</param>
        /// <returns>An enumeration of GroupDescriptions, each of which represents a group in the DataSource.</returns>
        public virtual IEnumerable<GroupDescription> GroupBy(SortDescription sortDescription)
        {
            // Remove all group information.
            GroupInfos.Clear();

            // Create the all items group.
            var allItemsGroupDescription = CreateAllItemsGroupDescription();
            if (sortDescription != null)
            {
                // The group sort must be set before Sort runs so the sort groups by the new
                // column.
                GroupSortDescription = sortDescription;

                // Suppress notifications on the individual transaction
                var originalSetting = SuppressNotifications;
                // Sort can raise many intermediate changes; they are muted and the caller's
                // previous setting restored afterwards.
                SuppressNotifications = true;

                // We must sort before returning the new GroupDescriptions. Sorting will mark
                // the DataSource as unsorted and we will need to re-group (and re-sort) again
                // by the new group column.
                Sort();
                // If Sort throws, suppression stays on, since there is no finally block.
                SuppressNotifications = originalSetting;
            }
            else
            {
                GroupSortDescription = null;
            }

            // Only the all-items group is yielded here; subclasses that split rows into groups
            // override this method.
            yield return allItemsGroupDescription;
        }

        /// <summary>
        /// Creates a group description. Intended to be called by the DataModel only.
        /// </summary>
        /// <param name="name">The group name, used by the UI to identify a group in methods such as SetPrimarySortDescription, etc.</param>
        /// <param name="value">The value of this group, used by GetGroupColumnValue.</param>
        /// <param name="rowRange">The range of rows that this group represents.</param>
        /// <returns>A group description for the specified range of rows.</returns>
        public virtual GroupDescription CreateGroupDescription(string name, object value, DataRowRange rowRange)
        {
            return new GroupDescription(name, value, rowRange);
        }

        /// <summary>
        /// Creates the all items group.
        /// </summary>
        /// <returns>A group description for all of the items in the data source.</returns>
        protected GroupDescription CreateAllItemsGroupDescription()
        {
            // The all-items group has a null value and covers every row, and is registered with a
            // fresh, unsorted GroupInfo.
            GroupDescription allItemsGroupDescription = CreateGroupDescription(DataSourceStrings.AllItemsGroupName, null, AllRowRange);
            GroupInfos.Add(new GroupInfo(allItemsGroupDescription));
            return allItemsGroupDescription;
        }
        #endregion Structure Helpers

        #region Extended Filter Helpers

        /// <summary>
        /// Gets an enumerable of FilterDescriptions
        /// </summary>
        public IEnumerable<FilterDescription> FilterDescriptions => FilterDescriptionList;

        /// <summary>
        /// Sets a user defined filtering predicate. This method provides a way for users to filter data with minimal knowledge of the underlying
        /// data model. The predicate takes in an IDataColumn and a value. If the predicate succeeds for a given row, then that row will be
        /// filtered. IDataColumns for system rows (e.g. the Add New row) are not passed to the predicate.
        /// </summary>
        /// <param name="filterDescription">The filter description.</param>
        public virtual void AddFilterDescription(FilterDescription filterDescription)
        {
            FilterDescriptionList.Add(filterDescription);
        }

        /// <summary>
        /// Sets a user defined filtering predicate, optionally clearing all previous filter descriptions.
        /// </summary>
        /// <param name="filterDescription">The filter description.</param>
        /// <param name="clearOtherFilterDescriptions">Whether or not to clear the filter description associated with this data source before applying the new one.</param>
        public virtual void AddFilterDescription(FilterDescription filterDescription, bool clearOtherFilterDescriptions)
        {
            if (clearOtherFilterDescriptions)
            {
                ClearFilters();
            }
            // Clearing happens first so the new description is the only one left.
            AddFilterDescription(filterDescription);
        }

        /// <summary>
        /// Clears all filter descriptions from this data source.
        /// </summary>
        public virtual void ClearFilters()
        {
            FilterDescriptionList.Clear();
        }
        #endregion Extended Filter Helpers

        #region Extended Sort Helpers

        /// <summary>
        /// Gets the primary sort description associated with the DataModel.
        /// </summary>
        public SortDescription PrimarySortDescription
        {
            // Null when no sort description exists.
            get { return SortDescriptions.FirstOrDefault(); }
        }

        /// <summary>
        /// Gets an enumerable of SortDescriptions
        /// </summary>
        public IEnumerable<SortDescription> SortDescriptions => SortDescriptionList;
        /// <summary>
        /// Sorts the DataSource by the given column descriptor.
        /// </summary>
        /// <param name="sortDescription">The sort description</param>
        /// <returns>whether or not the sort description was added or not</returns>
        public virtual bool AddSortDescription(SortDescription sortDescription)
        {
            // A null sort description throws before anything changes.
            Verifier.VerifyArgumentIsNotNull(sortDescription, nameof(sortDescription));
            bool wasSortDescriptionAdded = false;
            // If the MainTable is empty we want to leave that sort direction in the DataSource as the primary one
            if (SortDescriptionList.Count == 0)
            {
                // The first description becomes primary via SetPrimarySortDescription, which also
                // handles the group sort column case and may return false.
                wasSortDescriptionAdded = SetPrimarySortDescription(sortDescription, true);
            }
            else
            {
                if (!HasGroups)
                {
                    // To sort a tree we have to include it's grouping, and a flat table has no group at all.
                    sortDescription.AssociatedGroup = null;
                }
                // Reference equality: an identical instance already in the list is ignored and
                // reports false.
                if (!SortDescriptionList.Any(s => s == sortDescription))
                {
                    // Any older description for the same column and group is replaced, so each
                    // column sorts at most once per group, and the new one goes last as the lowest
                    // priority.
                    SortDescriptionList.RemoveWhere(s => s.Column == sortDescription.Column && s.AssociatedGroup.EqualsNameAndValue(sortDescription.AssociatedGroup));
                    SortDescriptionList.Add(sortDescription);
                    // A null group marks every group unsorted.
                    MarkGroupUnsorted(sortDescription.AssociatedGroup);
                    wasSortDescriptionAdded = true;
                }
            }
            return wasSortDescriptionAdded;
        }

        /// <summary>
        /// Sorts the DataSource by the given column descriptor and optionally clears all secondary sort descriptions.
        /// </summary>
        /// <param name="sortDescription">The sort description.</param>
        /// <param name="clearSecondarySortDescriptions">Indicates whether or not to clear secondary sort descriptions to ensure the data is sorted consistently. For example,
        /// if you sort first by Name, and then Address, the secondary sort by Address is irrelevant when sorting by Name. </param>
        /// <returns>whether or not the sort description changed the primary sort</returns>
        public virtual bool SetPrimarySortDescription(SortDescription sortDescription, bool clearSecondarySortDescriptions)
        {
            Verifier.VerifyArgumentIsNotNull(sortDescription, nameof(sortDescription));

            bool primarySortDescriptionHasChanged = true;

            // Sorting by the column already used for grouping changes nothing, so the list stays
            // untouched and false is returned.
            if (GroupSortDescription != null && GroupSortDescription.Column == sortDescription.Column)
            {
                primarySortDescriptionHasChanged = false;
            }
            else
            {
                if (!HasGroups)
                {
                    // To sort a tree we have to include it's grouping, and a flat table has no group at all.
                    sortDescription.AssociatedGroup = null;
                }
                if (SortDescriptionList.Count > 0)
                {
                    // Reference comparison against the current primary; inserting the same
                    // instance again reports no change.
                    primarySortDescriptionHasChanged = SortDescriptionList[0] != sortDescription;
                }

                if (clearSecondarySortDescriptions)
                {
                    // Remove all the sort descriptions for this group.
                    if (HasGroups)
                    {
                        // Only the sort descriptions of this group are dropped; other groups keep
                        // their own sorts.
                        SortDescriptionList.RemoveWhere(s => s.AssociatedGroup.EqualsNameAndValue(sortDescription.AssociatedGroup));
                    }
                    else
                    {
                        SortDescriptionList.Clear();
                    }
                }
                else
                {
                    // Removes any sort descriptions of the same column for this group.
                    SortDescriptionList.RemoveWhere(s => s.Column == sortDescription.Column && s.AssociatedGroup.EqualsNameAndValue(sortDescription.AssociatedGroup));
                }
                // Index 0 is the primary sort; IsTree and PrimarySortDescription both read this
                // position.
                SortDescriptionList.Insert(0, sortDescription);
                if (primarySortDescriptionHasChanged)
                {
                    MarkGroupUnsorted(sortDescription.AssociatedGroup);
                }
            }
            return primarySortDescriptionHasChanged;
        }

        /// <summary>
        /// Clears all of the sort descriptions associated with the DataModel.
        /// </summary>
        public virtual void ClearSortDescriptions()
        {
            SortDescriptionList.Clear();
            // Every group must be resorted after the sorts are cleared.
            MarkAllGroupsUnsorted();
        }

        /// <summary>
        /// Determines whether or not any of the groups associated with this data source is unsorted.
        /// </summary>
        protected bool IsAnyGroupUnsorted()
        {
            return GroupInfos.Any(g => !g.IsSorted);
        }

        /// <summary>
        /// Marks a specific group as being unsorted.
        /// </summary>
        protected void MarkGroupUnsorted(GroupDescription groupDescription)
        {
            if (groupDescription == null)
            {
                MarkAllGroupsUnsorted();
            }
            else
            {
                // Group descriptions are matched by reference here, not by name and value; an
                // unknown group is silently ignored.
                var groupInfo = GroupInfos.FirstOrDefault(g => g.GroupDescription == groupDescription);
                if (groupInfo != null)
                {
                    groupInfo.IsSorted = false;
                }
            }
        }

        /// <summary>
        /// Marks all of the group descriptions as being unsorted.
        /// </summary>
        protected void MarkAllGroupsUnsorted()
        {
            GroupInfos.ForEach(g => g.IsSorted = false);
        }

        #endregion Extended Sort Helpers

        #region IDataNotificationManager<T> Members

        /// <summary>
        /// Gets or sets a flag to indicate whether or not notifications are suppressed from this data source. This is used during sorting where
        /// many properties are changed under the covers to ensure that the controls are not notified a ton of times.
        /// </summary>
        public bool SuppressNotifications { get; set; }

        /// <summary>
        /// Registers the data observer.
        /// </summary>
        /// <param name="observer">The observer.</param>
        public void AddObserver(IDataObserver<T> observer)
        {
            _notificationManager.AddObserver(observer);
        }

        /// <summary>
        /// Removes the data observer.
        /// </summary>
        /// <param name="observer">The observer.</param>
        public void RemoveObserver(IDataObserver<T> observer)
        {
            _notificationManager.RemoveObserver(observer);
        }

        /// <summary>
        /// Notifies the observers about the property that is changed.
        /// </summary>
        /// <param name="propertyName">The name of the property that is changed.</param>
        public virtual void NotifyPropertyChanged(string propertyName)
        {
            _notificationManager.NotifyPropertyChanged(propertyName);
        }

        /// <summary>
        /// Notifies the observers about the property that is updated on the row.
        /// </summary>
        /// <param name="row">The row that is updated.</param>
        /// <param name="propertyName">The name of the property that is updated.</param>
        public virtual void NotifyRowPropertyChanged(T row, string propertyName)
        {
            _notificationManager.NotifyRowPropertyChanged(row, propertyName);
        }

        /// <summary>
        /// Notify the observers about the cell that has updated in the DataSource.
        /// </summary>
        /// <param name="row">The row that has the updated cell.</param>
        /// <param name="index">The index of the row.</param>
        /// <param name="column">The column that has been updated.</param>
        /// <param name="oldValue">The old value of the cell.</param>
        /// <param name="newValue">The new value of the cell.</param>
        public virtual void NotifyRowColumnValueChanged(T row, int index, IDataColumn column, object oldValue, object newValue)
        {
            _notificationManager.NotifyRowColumnValueChanged(row, index, column, oldValue, newValue);
        }

        /// <summary>
        /// Notifies the observers about the newly added rows.
        /// </summary>
        /// <param name="rows">The new rows that has been added.</param>
        /// <param name="indices">The collection of indices on corresponding rows <paramref name="rows"/>.</param>
        public void NotifyRowsAdded(T[] rows, int[] indices)
        {
            _notificationManager.NotifyRowsAdded(rows, indices);
        }

        /// <summary>
        /// Notifies the observers about the removed rows.
        /// </summary>
        /// <param name="rows">The removed rows.</param>
        /// <param name="indices">The collection of indices corresponding to the removed rows.</param>
        public void NotifyRowsRemoved(T[] rows, int[] indices)
        {
            _notificationManager.NotifyRowsRemoved(rows, indices);
        }

        /// <summary>
        /// Notifies the observers about the rows that has been filtered/unfiltered.
        /// </summary>
        /// <param name="filtered">Indicates whether the rows are filtered or not.</param>
        /// <param name="rows">The rows that has beeen filtered/unfiltered.</param>
        /// <param name="indices">The collection of indices corresponding to rows <paramref name="rows"/>.</param>
        public void NotifyRowsFiltered(bool filtered, T[] rows, int[] indices)
        {
            _notificationManager.NotifyRowsFiltered(filtered, rows, indices);
        }

        /// <summary>
        /// Notifies the observers about the newly added messages.
        /// </summary>
        /// <param name="messages">The collection of newly added messages.</param>
        public void NotifyMessagesAdded(IMessage<T>[] messages)
        {
            _notificationManager.NotifyMessagesAdded(messages);
        }

        /// <summary>
        /// Notifies the observers about the removed messages.
        /// </summary>
        /// <param name="messages">The collection of removed messages.</param>
        public void NotifyMessagesRemoved(IMessage<T>[] messages)
        {
            _notificationManager.NotifyMessagesRemoved(messages);
        }

        /// <summary>
        /// Notify the observers about the rowrange that has been sorted.
        /// </summary>
        /// <param name="rowRange">The rowrange that has been sorted.</param>
        public void NotifyRowsSorted(DataRowRange rowRange)
        {
            _notificationManager.NotifyRowsSorted(rowRange);
        }

        /// <summary>
        /// Notifies the observers that the group rows have been updated.
        /// </summary>
        public void NotifyGroupRowsUpdated()
        {
            _notificationManager.NotifyGroupRowsUpdated();
        }
        #endregion IDataNotificationManager<T> Members

        #region IDataSource<T> Members
        /// <summary>
        /// Gets the row messages associated with this DataSource for the given row.
        /// </summary>
        /// <param name="row">The data row for which to retrieve the messages.</param>
        /// <returns>The enumeration of messages associated with the given row.</returns>
        public IEnumerable<IMessage<T>> GetMessages(T row)
        {
            HashSet<IMessage<T>> rowMessages;
            // A row never flushed has no entry, so an empty sequence is returned rather than null.
            _messages.TryGetValue(row, out rowMessages);

            return rowMessages ?? Enumerable.Empty<IMessage<T>>();
        }

        /// <summary>
        /// Adds a row message to this DataSource for the given row.
        /// </summary>
        /// <param name="message">The message to add.</param>
        public void AddMessage(IMessage<T> message)
        {
            _unflushedMessages.Add(message);
        }

        /// <summary>
        /// Adds a set of messages to this DataSource.
        /// </summary>
        /// <param name="messages">The messages to add.</param>
        public void AddMessages(IEnumerable<IMessage<T>> messages)
        {
            _unflushedMessages.AddRange(messages);
        }

        /// <summary>
        /// Removes a row message from this DataSource.
        /// </summary>
        /// <param name="message">The message to remove.</param>
        public void RemoveMessage(IMessage<T> message)
        {
            // The message may be pending or already flushed; it is dropped from the pending set
            // either way.
            _unflushedMessages.Remove(message);

            HashSet<IMessage<T>> rowMessages;
            // Observers hear only about removals of flushed messages, since pending ones were
            // never announced.
            if (_messages.TryGetValue(message.ReportingRowContent, out rowMessages))
            {
                // The row's set is kept even when it becomes empty.
                if (rowMessages.Remove(message))
                {
                    NotifyMessagesRemoved(new IMessage<T>[] { message });
                }
            }
        }

        /// <summary>
        /// Clears all of the messages that are reporting the type of the specified hintColumn.
        /// </summary>
        /// <param name="rowContent">The row for which to clear the messages.</param>
        /// <param name="hintColumn">The column for which to clear the messages. If the specified column is null, removes all the messages for the row.</param>
        public void ClearMessages(T rowContent, IDataColumn hintColumn)
        {
            HashSet<IMessage<T>> rowMessages;
            if (_messages.TryGetValue(rowContent, out rowMessages))
            {
                var messagesToRemove = new List<IMessage<T>>();
                rowMessages.RemoveWhere(
                    message =>
                    {
                        // A null column clears every message of the row; otherwise only messages
                        // reported on that exact column instance go.
                        var removemessage = hintColumn == null || message.HintColumn == hintColumn;
                        if (removemessage)
                        {
                            // Keep these messages around so that we can notify our observers that the messages
                            // are being removed.
                            messagesToRemove.Add(message);
                        }
                        return removemessage;
                    });

                // Observers are notified even when nothing matched, with an empty array.
                NotifyMessagesRemoved(messagesToRemove.ToArray());
            }
        }

        /// <summary>
        /// Pushes the messages on the newly added rows.
        /// </summary>
        public void FlushMessages()
        {
            // With nothing pending, no notification is sent.
            if (_unflushedMessages.Any())
            {
                foreach (var message in _unflushedMessages)
                {
                    HashSet<IMessage<T>> rowMessages;
                    // Each message is filed under the row it reports, creating the row's set on
                    // first use.
                    if (!_messages.TryGetValue(message.ReportingRowContent, out rowMessages))
                    {
                        rowMessages = new HashSet<IMessage<T>>();
                        _messages[message.ReportingRowContent] = rowMessages;
                    }
                    rowMessages.Add(message);
                }

                // A copy is taken before clearing, because observers receive the array after the
                // pending set is emptied.
                var unflushedMessages = _unflushedMessages.ToArray();
                _unflushedMessages.Clear();

                NotifyMessagesAdded(unflushedMessages);
            }
        }
        #endregion IDataSource<T> Members

        /// <summary>
        /// Called when the group SortDescription changes.
        /// </summary>
        protected virtual void OnGroupSortDescriptionChanged()
        {
            MarkAllGroupsUnsorted();
        }

        /// <summary>
        /// Called to check if it's Tree compatible.
        /// </summary>
        protected virtual void CheckTreeble()
        {
            UpdateAssociatedPathColumnOfTreeColumn();
        }

        /// <summary>
        /// Updates only the treecolumndescriptor reference to it's associated PathColumn
        /// </summary>
        protected void UpdateAssociatedPathColumnOfTreeColumn()
        {
            if (this.TreeColumnDescriptor != null)
            {
                // I need to update the AssociatedPathColumnDescriptor property in the TreeDataColumn
                // because there a re places -runtime pivot- where I can only update the PrimarySortDescription
                // that's the path.
                if (IsTree)
                {
                    // Requires the primary sort column to be a PathColumnDescriptor, which IsTree
                    // guarantees; otherwise the cast would throw.
                    this.TreeColumnDescriptor.TreeColumn.AssociatedPathColumnDescriptor = (PathColumnDescriptor)PrimarySortDescription.ColumnDescriptor;
                }
                else
                {
                    // Outside tree mode the tree column is unlinked from any path column.
                    this.TreeColumnDescriptor.TreeColumn.AssociatedPathColumnDescriptor = null;
                }
            }
        }
    }
}
