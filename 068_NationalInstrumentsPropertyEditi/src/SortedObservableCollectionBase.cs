using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.PropertyEditing.Design
{
    /// <summary>
    /// Represents a sorted observable collection.
    /// </summary>
    /// <typeparam name="T">The type of objects stored.</typeparam>
    /// <typeparam name="TKey">The type of key to sort.</typeparam>
    [SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix", Justification = "TODO")]
    public class SortedObservableCollectionBase<T, TKey> : ICollection<T>, INotifyCollectionChanged
    {
        /// <summary>
        /// Storage is always kept sorted by key under _comparer. Every insert goes through AddCore,
        /// and removals do not disturb the order.
        /// </summary>
        private List<T> _storage;
        private Func<T, TKey> _keyGenerator;
        private IComparer<TKey> _comparer;

        /// <summary>
        /// Initializes a new instance of the <see cref="SortedObservableCollectionBase&lt;T, TKey&gt;"/> class.
        /// </summary>
        /// <param name="keyGenerator">The key generator.</param>
        /// <param name="comparer">The comparer to test the order.</param>
        public SortedObservableCollectionBase(Func<T, TKey> keyGenerator, IComparer<TKey> comparer)
        {
            // Both arguments are required.
            Verifier.VerifyArgumentIsNotNull(keyGenerator, "keyGenerator");
            Verifier.VerifyArgumentIsNotNull(comparer, "comparer");

            _storage = new List<T>();
            _keyGenerator = keyGenerator;
            _comparer = comparer;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SortedObservableCollectionBase&lt;T, TKey&gt;"/> class.
        /// </summary>
        /// <param name="keyGenerator">The key generator.</param>
        public SortedObservableCollectionBase(Func<T, TKey> keyGenerator)
            : this(keyGenerator, Comparer<TKey>.Default)
        {
        }

        #region INotifyCollectionChanged

        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
        public event NotifyCollectionChangedEventHandler CollectionChanged;

        private void NotifyCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            // The handler is copied first, so an unsubscribe between the check and the call cannot
            // lead to invoking null.
            NotifyCollectionChangedEventHandler ch = CollectionChanged;
            if (ch != null)
            {
                ch(this, e);
            }
        }
        #endregion INotifyCollectionChanged

        /// <summary>
        /// Binary search for an insert index that keeps storage sorted. For example, with keys [1,
        /// 3, 5], inserting 4 returns 2. On an equal key it returns that element's index, so equal
        /// items do not keep their insertion order.
        /// </summary>
        private int FindAddIndex(T item)
        {
            var low = 0;
            var high = _storage.Count;

            var itemKey = _keyGenerator(item);

            while (low < high)
            {
                // Cannot overflow, because high never exceeds Count.
                int mid = (low + high) / 2;
                // The key is recomputed on every probe, so _keyGenerator should be cheap and
                // return the same key for the same item.
                TKey midKey = _keyGenerator(_storage[mid]);

                int comparison =
                    _comparer.Compare(itemKey, midKey);
                if (0 > comparison)
                {
                    high = mid;
                }
                else if (0 < comparison)
                {
                    low = mid + 1;
                }
                else
                {
                    return mid;
                }
            }

            return high;
        }

        #region ICollection<T> Members

        /// <summary>
        /// Adds an object of type T to the collection.
        /// </summary>
        /// <param name="item">The item to add to the collection.</param>
        public void Add(T item)
        {
            // The Add event carries the sorted position, not the end of the list.
            int index = AddCore(item);
            NotifyCollectionChangedEventArgs args =
                new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item, index);

            NotifyCollectionChanged(args);
        }

        private int AddCore(T item)
        {
            int index = FindAddIndex(item);
            _storage.Insert(index, item);
            return index;
        }

        /// <summary>
        /// Clears the collection.
        /// </summary>
        public void Clear()
        {
            _storage.Clear();

            NotifyCollectionChangedEventArgs args =
                new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset);
            NotifyCollectionChanged(args);
        }

        /// <summary>
        /// Determines whether the collection has a given item.
        /// </summary>
        /// <param name="item">The generic type item to look for.</param>
        /// <returns>
        /// True if the item is found; false otherwise.
        /// </returns>
        public bool Contains(T item)
        {
            // Contains and Remove use equality, not _comparer. An item whose key compares equal
            // but which is a different object is not found.
            return _storage.Contains(item);
        }

        /// <summary>
        /// Copies the collection to an array.
        /// </summary>
        /// <param name="array">The array to copy to.</param>
        /// <param name="arrayIndex">The array index to start at.</param>
        public void CopyTo(T[] array, int arrayIndex)
        {
            _storage.CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// Gets the number of items in the collection.
        /// </summary>
        public int Count
        {
            get { return _storage.Count; }
        }

        /// <summary>
        /// Gets a value indicating whether the collection is readonly.
        /// </summary>
        public bool IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Removes an item from the collection.
        /// </summary>
        /// <param name="item">The item to remove.</param>
        /// <returns>
        /// True if the item was removed; false otherwise.
        /// </returns>
        public bool Remove(T item)
        {
            int index = _storage.IndexOf(item);
            if (-1 != index)
            {
                _storage.RemoveAt(index);
                NotifyCollectionChangedEventArgs args =
                    new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, item, index);
                NotifyCollectionChanged(args);
                return true;
            }

            return false;
        }

        #endregion ICollection<T> Members

        #region IEnumerable<T> Members

        /// <summary>
        /// Gets an enumerator for the collection.
        /// </summary>
        /// <returns>
        /// An IEnumerator object.
        /// </returns>
        public IEnumerator<T> GetEnumerator()
        {
            return _storage.GetEnumerator();
        }

        #endregion IEnumerable<T> Members

        #region IEnumerable Members

        /// <summary>Returns an enumerator that iterates through a collection.</summary>
        /// <returns>An <see cref="T:System.Collections.IEnumerator"></see> object that can be used to iterate through the collection.</returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion IEnumerable Members

        #region AddMany / RemoveMany

        /// <summary>
        /// Adds items to the collection.
        /// </summary>
        /// <param name="items">The items to add.</param>
        public void AddMany(IEnumerable<T> items)
        {
            // Inserts without per-item events, then raises a single Reset, even when items is
            // empty.
            EnumerableHelper.ForEach(items, (item) => AddCore(item));

            NotifyCollectionChangedEventArgs args =
                new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset);
            NotifyCollectionChanged(args);
        }

        /// <summary>
        /// Removes items from the collection.
        /// </summary>
        /// <param name="items">The items to remove.</param>
        /// <returns>True if any items were removed; false otherwise.</returns>
        public bool RemoveMany(IEnumerable<T> items)
        {
            var removedSomething = false;
            foreach (var t in items)
            {
                // Removes only the first equal occurrence for each item. Reset is raised only if
                // something was removed.
                removedSomething |= _storage.Remove(t);
            }

            if (removedSomething)
            {
                NotifyCollectionChangedEventArgs args =
                    new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset);
                NotifyCollectionChanged(args);
            }

            return removedSomething;
        }

        #endregion AddMany / RemoveMany
    }
}
