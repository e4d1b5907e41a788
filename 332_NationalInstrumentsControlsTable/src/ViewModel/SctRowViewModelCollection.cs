using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Threading;
using System.Windows.Data;
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.Controls.Tables.Model;

namespace NationalInstruments.Controls.Tables.ViewModel
{
    /// <summary>
    /// A collection of SctRowViewModels which is backed by a Data Source of underlying data type T - the row content
    /// </summary>
    /// <typeparam name="T">Row Content Type</typeparam>
    public sealed class SctRowViewModelCollection<T> : CollectionViewSource, ISctRowViewModelCollection, IList, ITypedList, INotifyCollectionChanged, IList<SctRowViewModel<T>>
    {
        /// <summary>
        /// Instantiates a new collection for a given set of columns in the data source, 
        /// a provider backing the data elements of the collection and the target page size (items per page)
        /// </summary>
        /// <param name="columns">Columns available on rows</param>
        /// <param name="itemsProvider">A provider that can provide items for ranges</param>
        /// <param name="pageSize">The page size (items per page)</param>
        public SctRowViewModelCollection(ColumnDescriptorCollection columns, SctGroupViewModelItemsProvider<T> itemsProvider, int pageSize)
        {
            _columns = columns;
            _itemsProvider = itemsProvider;
            // Captured on the constructing thread, or a private object if that thread has no context.
            // SyncRoot reports this object.
            _syncRoot = SynchronizationContext.Current ?? new object();
            _virtualizedItemsCollection = new VirtualizedItemsCollection<SctRowViewModel<T>>(_itemsProvider)
            {
                PageSize = pageSize,
            };
        }

        /// <summary>
        /// Must be called to indicate that rows were added to the underlying source at a cetain index
        /// </summary>
        /// <param name="indices">the indices</param>
        public void OnRowsAdded(int[] indices)
        {
            // Additions and removals go through the same paging update and then raise Reset, not
            // an Add or Remove event, so views re-read every item.
            this._virtualizedItemsCollection.OnItemsAddedOrRemoved(indices);
            this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        /// <summary>
        /// Must be called to indicate that rows were removed from the underlying source at a certain index
        /// </summary>
        /// <param name="indices">the indices</param>
        public void OnRowsRemoved(int[] indices)
        {
            this._virtualizedItemsCollection.OnItemsAddedOrRemoved(indices);
            this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        /// <summary>
        /// Clears the collection
        /// </summary>
        /// <param name="notify">if true, notification of changes will be sent</param>
        public void Clear(bool notify)
        {
            if (notify)
            {
                // Drops all cached pages and raises Reset.
                this.NotifyCollectionReset();
            }
            else
            {
                this._virtualizedItemsCollection.ResetPages();
            }
        }

        /// <summary>
        /// Occurs when a value at a given row and column changed.
        /// </summary>
        public event EventHandler<RowColumnValueChangedEventArgs> RowColumnValueChanged;

        /// <summary>
        /// Must be called to indicate a value at a given row and column changed 
        /// </summary>
        /// <param name="rowViewModel">the row with the changed value</param>
        /// <param name="column">the column where the value changed</param>
        public void NotifyRowColumnValueChanged(SctRowViewModel rowViewModel, IDataColumn column)
        {
            this.OnRowColumnValueChanged(rowViewModel, column);
        }

        private void OnRowColumnValueChanged(SctRowViewModel rowViewModel, IDataColumn column)
        {
            this.RowColumnValueChanged?.Invoke(this, new RowColumnValueChangedEventArgs(rowViewModel, column));
        }

        /// <summary>
        /// Must be called to indicate that all rows were removed from the underlying source
        /// </summary>
        public void NotifyCollectionReset()
        {
            // Pages are reset before the event, so handlers that read items fetch fresh ones from
            // the provider.
            this._virtualizedItemsCollection.ResetPages();
            this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        #region IList members
        public IEnumerator<SctRowViewModel<T>> GetEnumerator()
        {
            // Count is re-read on every step, and each item access may load a page through the
            // provider.
            for (int i = 0; i < this.Count; i++)
            {
                yield return this[i];
            }
        }

        /// <summary>
        /// Declared to return bool only so that Remove can return its call; it always throws.
        /// </summary>
        private static bool ThrowNotSupported()
        {
            throw new NotSupportedException("This collection is read-only");
        }

        /// <summary>
        /// Required by ICollection&lt;T&gt;, but unsupported, since the collection is readonly.
        /// </summary>
        /// <param name="item">An item</param>
        public void Add(SctRowViewModel<T> item)
        {
            ThrowNotSupported();
        }

        /// <summary>
        /// Implemented by ICollection&lt;T&gt;.
        /// </summary>
        public void Clear()
        {
            ThrowNotSupported();
        }

        /// <summary>
        /// Implemented by ICollection&lt;T&gt;.
        /// </summary>
        /// <param name="item">An item to check if in this collection</param>
        /// <returns>true if this collection contains a specific item, false otherwise</returns>
        public bool Contains(SctRowViewModel<T> item)
        {
            // Membership is decided by the content's position in the whole data source, not by
            // view model identity. In tree mode, a row under a collapsed parent still counts as
            // contained. A null item throws NullReferenceException.
            int index = ListHelper.IndexOf(_itemsProvider.DataSource, item.RowContent);
            if (!_itemsProvider.GroupDescription.RowRange.Contains(index))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Implemented by ICollection&lt;T&gt;.
        /// </summary>
        /// <param name="array">Array to copy items into</param>
        /// <param name="arrayIndex">start index of array to copy to</param>
        public void CopyTo(SctRowViewModel<T>[] array, int arrayIndex)
        {
            ThrowNotSupported();
        }

        /// <summary>
        /// Implemented by ICollection&lt;T&gt;.
        /// </summary>
        public int Count
        {
            get { return _itemsProvider.Count; }
        }

        /// <summary>
        /// Required by ICollection&lt;T&gt;, but unsupported, since the collection is readonly
        /// </summary>
        /// <param name="item">item to remove</param>
        /// <returns>true if item was removed from this collection</returns>
        public bool Remove(SctRowViewModel<T> item)
        {
            return ThrowNotSupported();
        }

        /// <summary>
        /// Gets a value indicated if the collection is readonly
        /// </summary>
        public bool IsReadOnly
        {
            get { return true; }
        }

        /// <summary>
        /// Implemented by IList&lt;T&gt;.
        /// </summary>
        /// <param name="item">One or more items</param>
        /// <returns>the index of an item</returns>
        public int IndexOf(SctRowViewModel<T> item)
        {
            // Returns a local position, not a treeble one: the content's data source index minus
            // the group start. Example: a group starting at 40 with the content at 45 gives 5.
            // Content from another group gives -1.
            int index = ListHelper.IndexOf(_itemsProvider.DataSource, item.RowContent);
            if (!_itemsProvider.GroupDescription.RowRange.Contains(index))
            {
                return -1;
            }

            return index - _itemsProvider.GroupDescription.RowRange.StartIndex;
        }

        /// <summary>
        /// Required by IList&lt;T&gt;, but unsupported, since the collection is readonly
        /// </summary>
        /// <param name="index">index to insert into</param>
        /// <param name="item">item to insert</param>
        public void Insert(int index, SctRowViewModel<T> item)
        {
            ThrowNotSupported();
        }

        /// <summary>
        /// Required by IList&lt;T&gt;, but unsupported, since the collection is readonly
        /// </summary>
        /// <param name="index">index to remove</param>
        public void RemoveAt(int index)
        {
            ThrowNotSupported();
        }

        /// <summary>
        /// Required by IList&lt;T&gt;. Returns single item for an index.
        /// </summary>
        /// <param name="index">index of item</param>
        /// <returns>item found at index</returns>
        public SctRowViewModel<T> this[int index]
        {
            // Indices run from 0 to Count - 1. In tree mode, Count covers only expanded rows.
            get { return _virtualizedItemsCollection.GetPagedItem(index); }
            set { ThrowNotSupported(); }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        int IList.Add(object value)
        {
            ThrowNotSupported();
            return 0;
        }

        void IList.Clear()
        {
            // This binds to the parameterless Clear, which throws; Clear(bool) is a separate
            // method.
            this.Clear();
        }

        bool IList.Contains(object value)
        {
            // Items of any other type are reported as not contained rather than throwing.
            return value is SctRowViewModel<T> && this.Contains((SctRowViewModel<T>)value);
        }

        int IList.IndexOf(object value)
        {
            if (!(value is SctRowViewModel<T>))
            {
                return -1;
            }

            return this.IndexOf((SctRowViewModel<T>)value);
        }

        void IList.Insert(int index, object value)
        {
            ThrowNotSupported();
        }

        bool IList.IsFixedSize
        {
            // The collection never grows or shrinks through IList, so it reports a fixed size.
            get { return this.IsReadOnly; }
        }

        bool IList.IsReadOnly
        {
            get { return this.IsReadOnly; }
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
            get
            {
                return this[index];
            }

            set
            {
                ThrowNotSupported();
            }
        }
        #endregion

        #region ICollection Members
        void ICollection.CopyTo(Array array, int index)
        {
            ThrowNotSupported();
        }

        int ICollection.Count
        {
            get { return this.Count; }
        }

        bool ICollection.IsSynchronized
        {
            get { return false; }
        }

        object ICollection.SyncRoot
        {
            get { return this._syncRoot; }
        }
        #endregion

        #region INotifyCollectionChanged Members
        public event NotifyCollectionChangedEventHandler CollectionChanged;

        private void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            this.CollectionChanged?.Invoke(this, e);
        }
        #endregion

        #region ITypedList members
        public string GetListName(PropertyDescriptor[] listAccessors)
        {
            return string.Empty;
        }

        public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
        {
            // The same data source columns are returned whatever the accessors, so every row
            // exposes them as bindable properties.
            return this._columns;
        }
        #endregion

        private readonly PropertyDescriptorCollection _columns;
        private readonly SctGroupViewModelItemsProvider<T> _itemsProvider;
        private readonly VirtualizedItemsCollection<SctRowViewModel<T>> _virtualizedItemsCollection;
        private readonly object _syncRoot;
    }
}
