/*
 * Exposes a list-style API (count, indexer, add, insert, remove, clear) over one private
 * ObservableCollection<Object>. Every member reads or changes that inner collection directly. Each
 * view handed out through ICollectionViewFactory is an ObservableCollectionView built over that
 * same inner instance, not over a copy.
 */
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Controls.Internal
{
    [SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix", Justification = "Matches WPF type definition.")]
    [SuppressMessage("Microsoft.Design", "CA1010:CollectionsShouldImplementGenericInterface", Justification = "Matches WPF type definition.")]
    internal sealed class CompositeCollection : ICollectionViewFactory, IEnumerable
    {
        /// <summary>
        /// Gets the number of items in the collection.
        /// </summary>
        public int Count
        {
            get { return _collection.Count; }
        }

        public Object this[int index]
        {
            // Out-of-range indexes throw ArgumentOutOfRangeException from the inner
            // ObservableCollection.
            get { return _collection[index]; }
            set { _collection[index] = value; }
        }

        ICollectionView ICollectionViewFactory.CreateView()
        {
            return new ObservableCollectionView(_collection);
        }

        private ObservableCollection<Object> _collection = new ObservableCollection<Object>();

        public void Add(Object item)
        {
            _collection.Add(item);
        }

        /// <summary>
        /// Removes all items from the collection.
        /// </summary>
        public void Clear()
        {
            // Removing items one at a time from the end raises a Remove notification for each
            // item. ObservableCollection.Clear would instead raise a single Reset. Removing from
            // the end also means no remaining items shift index.
            while (_collection.Count > 0)
            {
                _collection.RemoveAt(_collection.Count - 1);
            }
        }

        public void Insert(Int32 index, Object item)
        {
            _collection.Insert(index, item);
        }

        public void Remove(Object item)
        {
            // Removes only the first equal item. If the item is absent, nothing changes.
            _collection.Remove(item);
        }

        public void RemoveAt(Int32 index)
        {
            _collection.RemoveAt(index);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _collection.GetEnumerator();
        }

    }
}
