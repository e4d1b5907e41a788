using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Data;
using NationalInstruments.Controls.Tables.Model;

namespace NationalInstruments.Controls.Tables.ViewModel
{
    /// <summary>
    /// A collection of <see cref="TableRowViewModel{T}"/>s.
    /// </summary>
    /// <typeparam name="T">The type of the <see cref="TableRowViewModel{T}.RowContent"/>.</typeparam>
    public sealed class TableRowViewModelCollection<T> : CollectionViewSource, ITableRowViewModelCollection, IList, ITypedList, INotifyCollectionChanged, IList<TableRowViewModel<T>>
    {
        private readonly PropertyDescriptorCollection _columns;
        private readonly object _syncRoot;
        private readonly TableGroupViewModelItemsProvider<T> _itemsProvider;

        // We use the VirtualizedItemsCollection to retrieve the TableRowViewModels which are exposed to the WPF DataGrid.
        private readonly VirtualizedItemsCollection<TableRowViewModel<T>> _virtualizedItemsCollection;

        // WPF DataGrid currently has an unexpected behavior when an item is removed from the source collection effecting what value is exposed for its corresponding index.
        // WPF DataGrid attempts to update particular row UI based on the removed index, but since the item has aleady been removed from the source collection,
        // a new row item is retrieved for the removed index effecting the removed item the user intended to remove.
        // To work around this, we maintain a dictionary tracking the item that is about to be removed to be exposed as that removed item the user expects,
        // rather than the new item that would get exposed from the source collection.
        private Dictionary<int, TableRowViewModel> _rowsBeingRemoved;

        /// <summary>
        /// Gets or sets a value indicating whether this collection is referenced by a WPF DataGrid
        /// </summary>
        public bool IsWpfDataGrid { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="TableRowViewModelCollection{T}"/> class.
        /// </summary>
        /// <param name="columns">Row content properties to expose for WPF DataGrid and Tree columns auto generation.</param>
        /// <param name="itemsProvider">Exposes row content and corresponding view models.</param>
        /// <param name="pageSize">The page size to use for the internal <see cref="VirtualizedItemsCollection{T}"></see>./></param>
        public TableRowViewModelCollection(ColumnDescriptorCollection columns, TableGroupViewModelItemsProvider<T> itemsProvider, int pageSize)
        {
            _columns = columns;
            _itemsProvider = itemsProvider;
            // Captured on the constructing thread, or a private object if that thread has no
            // synchronization context. ICollection.SyncRoot reports this object.
            _syncRoot = SynchronizationContext.Current ?? new object();
            _virtualizedItemsCollection = new VirtualizedItemsCollection<TableRowViewModel<T>>(_itemsProvider) { PageSize = pageSize };
        }

        /// <summary>
        /// Reponds to any rows added to the corresponding row content collection.
        /// </summary>
        /// <param name="rows">The rows that were added.</param>
        /// <param name="indices">The corresponding row indices.</param>
        public void OnRowsAdded(TableRowViewModel[] rows, int[] indices)
        {
            // Keep the VirtualizedItemsCollection Count in sync.
            _virtualizedItemsCollection.OnItemsAddedOrRemoved(indices);

            // Grids other than the WPF DataGrid get a single Reset instead of per-row Add events,
            // and the method returns before any deferred refresh is opened.
            if (!IsWpfDataGrid)
            {
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
                return;
            }

            // Batches the per-row Add events under one deferred refresh; rows and indices must be
            // parallel arrays of equal length, or rows[j] throws.
            using (DeferRefresh())
            {
                for (int j = 0; j < indices.Length; j++)
                {
                    OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, rows[j], indices[j]));
                }
            }
        }

        /// <summary>
        /// Responds to any rows removed from the corresponding row content collection.
        /// </summary>
        /// <param name="rows">The rows that were removed.</param>
        /// <param name="indices">The corresponding row indices.</param>
        public void OnRowsRemoved(TableRowViewModel[] rows, int[] indices)
        {
            // Must be filled before the virtualized count changes and the events fire, because the
            // indexer reads it while the grid handles each Remove.
            _rowsBeingRemoved = new Dictionary<int, TableRowViewModel>();
            for (var i = 0; i < indices.Length; i++)
            {
                var index = indices[i];
                // A duplicate index keeps the first row given for it, since Add on an existing key
                // would throw.
                if (!_rowsBeingRemoved.ContainsKey(index))
                    _rowsBeingRemoved.Add(index, rows[i]);
            }

            // Keep the VirtualizedItemsCollection Count in sync.
            _virtualizedItemsCollection.OnItemsAddedOrRemoved(indices);

            if (!IsWpfDataGrid)
            {
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }
            else
            {
                using (DeferRefresh())
                {
                    for (int j = 0; j < indices.Length; j++)
                    {
                        // Each Remove still carries the removed row at its old index, and reads
                        // from the grid during this loop are answered from the rows being removed.
                        OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, rows[j], indices[j]));
                    }
                }
            }

            // Cleared and nulled so later indexer reads go straight to the virtualized collection;
            // an exception thrown by a handler skips this and leaves stale entries in place.
            _rowsBeingRemoved.Clear();
            _rowsBeingRemoved = null;
        }

        /// <summary>
        /// Clears all the rows from the collection and optionally notifies the WPF DataGrid.
        /// </summary>
        /// <param name="notify"><b>True</b> to notify the Grid that the collection has been changed, otherwise <c>false</c>.</param>
        public void Clear(bool notify)
        {
            // With notify false the pages are reset but no event is raised.
            if (notify)
                NotifyCollectionReset();
            else
                _virtualizedItemsCollection.ResetPages();
        }

        /// <summary>
        /// Occurs when a row's column value has been changed.
        /// </summary>
        public event EventHandler<RowColumnValueChangedEventArgs> RowColumnValueChanged;

        /// <summary>
        /// Notifies subscribers about a row's column value change.
        /// </summary>
        /// <param name="rowViewModel">The <see cref="TableRowViewModel"/> representing the changed row.</param>
        /// <param name="column">The column where the value was changed.</param>
        public void NotifyRowColumnValueChanged(TableRowViewModel rowViewModel, IDataColumn column)
        {
            OnRowColumnValueChanged(rowViewModel, column);
        }

        private void OnRowColumnValueChanged(TableRowViewModel rowViewModel, IDataColumn column)
        {
            RowColumnValueChanged?.Invoke(this, new RowColumnValueChangedEventArgs(rowViewModel, column));
        }

        /// <summary>
        /// Resets the internal <see cref="VirtualizedItemsCollection{T}"/> and notifies the WPF DataGrid.
        /// </summary>
        public void NotifyCollectionReset()
        {
            // Clear pages and rebuild data and notify the WPF DataGrid.
            _virtualizedItemsCollection.ResetPages();
            // Pages are dropped before Reset is raised so the grid's re-read fetches fresh pages
            // instead of stale cached ones.
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        /// <summary>
        /// Returns an enumerator that iterates through the rows.
        /// </summary>
        /// <returns>
        /// An IEnumerator&lt;TableRowViewModel&gt; that can
        /// be used to iterate through the collection.
        /// </returns>
        public IEnumerator<TableRowViewModel<T>> GetEnumerator()
        {
            // Count is read on every pass, so a change in the provider's count during enumeration
            // changes how many rows are yielded.
            for (var i = 0; i < Count; i++)
                yield return this[i];
        }

        /// <summary>
        /// Returns bool only so Remove can write it as a return expression; it never actually
        /// returns.
        /// </summary>
        private static bool ThrowNotSupported()
        {
            throw new NotSupportedException("This collection is read-only");
        }

        #region IList<TableRowViewModel<T>> implementation

        /// <summary>
        /// Adds an item to the <see cref="ICollection{T}"/>.
        /// </summary>
        /// <param name="item">The object to add to the <see cref="ICollection{T}"/>.</param>
        public void Add(TableRowViewModel<T> item)
        {
            ThrowNotSupported();
        }

        /// <summary>
        /// Removes all items from the <see cref="ICollection{T}"/>.
        /// </summary>
        public void Clear()
        {
            ThrowNotSupported();
        }

        /// <summary>
        /// Determines whether the <see cref="ICollection{T}"/> contains a specific value.
        /// </summary>
        /// <returns>
        /// true if <paramref name="item"/> is found in the <see cref="ICollection{T}"/>; otherwise, false.
        /// </returns>
        /// <param name="item">The object to locate in the <see cref="ICollection{T}"/>.</param>
        public bool Contains(TableRowViewModel<T> item)
        {
            // The content's absolute index is tested against the group's visible row range, so
            // content outside this group's range is reported as not contained.
            var rowIndex = _itemsProvider.DataSource.IndexOf(item.RowContent);
            var visibleRange = _itemsProvider.GroupDescription.RowRange;
            return visibleRange.Contains(rowIndex);
        }

        /// <summary>
        /// Copies to.
        /// </summary>
        /// <param name="array">The array.</param>
        /// <param name="arrayIndex">Index of the array.</param>
        public void CopyTo(TableRowViewModel<T>[] array, int arrayIndex)
        {
            ThrowNotSupported();
        }

        /// <summary>
        /// Gets the number of elements contained in the <see cref="ICollection{T}"/>.
        /// </summary>
        /// <returns>
        /// The number of elements contained in the <see cref="ICollection{T}"/>.
        /// </returns>
        public int Count
        {
            get { return _itemsProvider.Count; }
        }

        /// <summary>
        /// Removes the first occurrence of a specific object from the <see cref="ICollection{T}"/>.
        /// </summary>
        /// <returns>
        /// true if <paramref name="item"/> was successfully removed from the <see cref="ICollection{T}"/>; otherwise, false. This method also returns false if <paramref name="item"/> is not found in the original <see cref="ICollection{T}"/>.
        /// </returns>
        /// <param name="item">The object to remove from the <see cref="ICollection{T}"/>.</param>
        public bool Remove(TableRowViewModel<T> item)
        {
            return ThrowNotSupported();
        }

        /// <summary>
        /// Gets a value indicating whether the <see cref="ICollection{T}"/> is read-only.
        /// </summary>
        /// <returns>
        /// true if the <see cref="ICollection{T}"/> is read-only; otherwise, false.
        /// </returns>
        public bool IsReadOnly
        {
            get { return true; }
        }

        /// <summary>
        /// Determines the index of a specific item in the <see cref="IList{T}"/>.
        /// </summary>
        /// <returns>
        /// The index of <paramref name="item"/> if found in the list; otherwise, -1.
        /// </returns>
        /// <param name="item">The object to locate in the <see cref="IList{T}"/>.</param>
        public int IndexOf(TableRowViewModel<T> item)
        {
            var rowIndex = _itemsProvider.DataSource.IndexOf(item.RowContent);
            var visibleRange = _itemsProvider.GroupDescription.RowRange.StartIndex;
            // Converts the absolute data-source index into a position relative to the group's
            // range start, e.g. row 25 with a range starting at 20 gives 5. Content outside the
            // group's range gives -1.
            return _itemsProvider.GroupDescription.RowRange.Contains(rowIndex) ? rowIndex - visibleRange : -1;
        }

        /// <summary>
        /// Inserts an item to the <see cref="IList{T}"/> at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index at which <paramref name="item"/> should be inserted.</param>
        /// <param name="item">The object to insert into the <see cref="IList{T}"/>.</param>
        public void Insert(int index, TableRowViewModel<T> item)
        {
            ThrowNotSupported();
        }

        /// <summary>
        /// Removes the <see cref="IList{T}"/> item at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the item to remove.</param>
        public void RemoveAt(int index)
        {
            ThrowNotSupported();
        }

        /// <summary>
        /// Gets or sets the <see cref="TableRowViewModel{T}"/> at the specified index.
        /// </summary>
        /// <value>
        /// The <see cref="TableRowViewModel{T}"/>.
        /// </value>
        public TableRowViewModel<T> this[int index]
        {
            get
            {
                // This corresponds to non-virtualized behavior of WPF DataGrid when an item is being removed,
                // where it attempts to update particular row UI based on the removed index,
                // but since the item has aleady been removed from the source collection,
                // a new row item is retrieved for the removed index,
                // effecting the new row item being used to update the removed row it does not intend to.
                // To work around this, we expose the item that is about to be removed as that removed item the user expects,
                // rather than the new item at that index in the source collection
                if (_rowsBeingRemoved != null && _rowsBeingRemoved.Any())
                {
                    // While a removal is being announced, a removed index returns the old row
                    // rather than whatever row has moved into that slot.
                    if (_rowsBeingRemoved.ContainsKey(index))
                    {
                        return (TableRowViewModel<T>)_rowsBeingRemoved[index];
                    }
                    // Any other index is shifted down once for each removed index below it, to
                    // reach the same row in the already shrunk collection. For example, with index
                    // 2 removed, a request for index 5 reads item 4.
                    var requestedIndex = index;
                    _rowsBeingRemoved.ForEach(pair => {
                        if (pair.Key < requestedIndex)
                            --index;
                    });
                }
                // Rows are loaded page by page through the virtualized collection, so this read
                // can trigger a page fetch from the items provider.
                return _virtualizedItemsCollection.GetPagedItem(index);
            }
            set
            {
                ThrowNotSupported();
            }
        }

        #endregion

        #region IEnumerable implementation

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        #region IList implementation

        int IList.Add(object value)
        {
            ThrowNotSupported();
            // Never reached, because ThrowNotSupported always throws; it is only there so the
            // method compiles.
            return default(int);
        }

        void IList.Clear()
        {
            // This calls the parameterless Clear, which throws NotSupportedException, not
            // Clear(bool).
            Clear();
        }

        bool IList.Contains(object value)
        {
            // Any non-row value, null included, gives false without calling the typed Contains.
            return value is TableRowViewModel<T> && Contains((TableRowViewModel<T>)value);
        }

        int IList.IndexOf(object value)
        {
            // Any non-row value, null included, gives -1 before the typed IndexOf would
            // dereference RowContent.
            return (value as TableRowViewModel<T>) == null ? -1 : IndexOf((TableRowViewModel<T>)value);
        }

        void IList.Insert(int index, object value)
        {
            ThrowNotSupported();
        }

        bool IList.IsFixedSize
        {
            get { return IsReadOnly; }
        }

        bool IList.IsReadOnly
        {
            get { return IsReadOnly; }
        }

        void IList.Remove(object value)
        {
            ThrowNotSupported();
        }

        void IList.RemoveAt(int index)
        {
            ThrowNotSupported();
        }

        object IList.this[int index]
        {
            get { return this[index]; }
            set { ThrowNotSupported(); }
        }

        #endregion

        #region ICollection implementation

        void ICollection.CopyTo(Array array, int index)
        {
            ThrowNotSupported();
        }

        int ICollection.Count
        {
            get { return Count; }
        }

        bool ICollection.IsSynchronized
        {
            get { return false; }
        }

        object ICollection.SyncRoot
        {
            get { return _syncRoot; }
        }

        #endregion

        #region INotifyCollectionChanged implemenetation

        /// <summary>
        /// Occurs when collection is modified.
        /// </summary>
        public event NotifyCollectionChangedEventHandler CollectionChanged;

        private void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            CollectionChanged?.Invoke(this, e);
        }

        #endregion

        #region ITypedList implementation

        /// <summary>
        /// Returns the name of the list.
        /// </summary>
        /// <param name="listAccessors">An array of type <see cref="T:System.ComponentModel.PropertyDescriptor" /> that is used for finding the list name. This can be null.</param>
        /// <returns>
        /// The name of the list.
        /// </returns>
        public string GetListName(PropertyDescriptor[] listAccessors)
        {
            return string.Empty;
        }

        /// <summary>
        /// Returns the collection of <see cref="T:System.ComponentModel.PropertyDescriptor" /> objects.
        /// </summary>
        /// <param name="listAccessors">An array of type <see cref="T:System.ComponentModel.PropertyDescriptor" /> that is used for finding the list property descriptor collection. This can be null.</param>
        /// <returns>
        /// A property descriptor collection.
        /// </returns>
        public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
        {
            // The same column descriptors are returned whatever accessors are passed, so nested
            // lists are exposed with the top-level columns.
            return _columns;
        }

        #endregion
    }
}
