using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;

namespace NationalInstruments.Controls.Tables.Model
{
    /// <summary>
    /// Provides the following observable collection functionality:
    ///    -  Collection changed events can be batched (SuppressNotifications).
    ///    -  There are shortcuts to Add, Remove, and Refresh many items in one call in order to batch the
    ///       collection notifications.
    /// </summary>
    /// <typeparam name="T">Item type.</typeparam>
    public sealed class BatchedNotifyingCollection<T> :
        IList<T>, INotifyCollectionChanged, INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Backing list for all reads and writes. Every change is applied here before any event is
        /// raised, so observers always see the new state.
        /// </summary>
        private readonly List<T> _list;

        /// <summary>
        /// Constructor.
        /// </summary>
        public BatchedNotifyingCollection()
        {
            _list = new List<T>();
            Initialize();
        }

        /// <summary>
        /// Constructor that wraps an existing collection.
        /// The wrapped collection will be enumerated and contained items
        /// will be maintained in a new internal list.
        /// </summary>
        /// <param name="collection">
        /// The collection to generate the internal list from.
        /// </param>
        public BatchedNotifyingCollection(IEnumerable<T> collection)
        {
            // The source is enumerated once into a new list. Later changes to the source are not
            // seen here.
            _list = new List<T>(collection);
            Initialize();
        }

        private void Initialize()
        {
            SuppressNotifications = false;
        }

        /// <summary>
        /// Gets/Sets a value specifying is notifications are suppressed or not.
        /// </summary>
        public bool SuppressNotifications
        {
            get;
            set;
        }

        /// <summary>
        /// Refreshes all items (notification includes Reset and an Add of all items to the collection).
        /// </summary>
        public void RefreshAllItems()
        {
            // Reentrancy is checked before the suppression test, so a call from inside a handler
            // can throw even when it would raise nothing.
            CheckReentrancy();

            if (SuppressNotifications)
            {
                return;
            }
            // Observers first drop everything on Reset, then receive the whole list as one
            // multi-item Add. Count is raised last.
            NotifyCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            NotifyCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, _list));
            NotifyPropertyChanged(CountPropertyName);
        }

        /// <summary>
        /// Adds multiple items to the collection.
        /// </summary>
        public void AddItems(IEnumerable<T> items)
        {
            CheckReentrancy();

            // ToList is O(n), which is what List.AddRange also is. ReSharper doesn't understand this.
            // ReSharper disable PossibleMultipleEnumeration
            var itemList = items.ToList();
            _list.AddRange(itemList);
            // An empty batch changes nothing and raises no events.
            if (!SuppressNotifications && itemList.Any())
            {
                NotifyCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add,
                    itemList));
                NotifyPropertyChanged(CountPropertyName);
            }
            // ReSharper restore PossibleMultipleEnumeration
        }

        /// <summary>
        /// Removes multiple items from the collection.
        /// </summary>
        public void RemoveItems(IEnumerable<T> items)
        {
            CheckReentrancy();

            List<T> removedItems = null;
            // The flag is read once, so the whole batch uses one mode even if it changes while the
            // items are being enumerated.
            var suppressNotifications = SuppressNotifications;
            if (!suppressNotifications)
            {
                removedItems = new List<T>();
            }

            items.ForEach(item =>
            {
                // Only items actually removed are counted. Items not in the list are
                // skipped, and a duplicate loses only its first occurrence.
                if (_list.Remove(item) && removedItems != null)
                {
                    removedItems.Add(item);
                }
            });

            // No event is raised when nothing was removed, for example for an empty input.
            if (suppressNotifications || removedItems == null || !removedItems.Any())
            {
                return;
            }
            NotifyCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            NotifyPropertyChanged(CountPropertyName);
        }

        #region ICollection interface implementation

        /// <summary>
        /// Add an item to the collection and send a notification to the observable collection.
        /// </summary>
        public void Add(T item)
        {
            CheckReentrancy();

            _list.Add(item);
            if (!SuppressNotifications)
            {
                // Officially, the key indices should be maintained internally as well.
                // However some of consumers of the collection, namely the tab control, rely on it.
                var index = _list.Count - 1;
                NotifyCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item,
                    index));
                NotifyPropertyChanged(CountPropertyName);
            }
        }

        /// <summary>
        /// Clear the collection, and notify any observers.
        /// </summary>
        public void Clear()
        {
            CheckReentrancy();

            // Clearing an already empty list raises nothing.
            if (_list.Count > 0)
            {
                _list.Clear();
                if (!SuppressNotifications)
                {
                    // A Reset is raised rather than a Remove because the cleared items are not
                    // kept.
                    NotifyCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
                    NotifyPropertyChanged(CountPropertyName);
                }
            }
        }

        /// <summary>
        /// Determines whether an item exists in the collection.
        /// </summary>
        public bool Contains(T item)
        {
            return _list.Contains(item);
        }

        /// <summary>
        /// Copies the contents of the internal list into the specified array.
        /// </summary>
        public void CopyTo(T[] array, int arrayIndex)
        {
            _list.CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// Gets the total number of items in the collection.
        /// </summary>
        public int Count => _list.Count;

        /// <summary>
        /// This collection can always be modified.
        /// </summary>
        public bool IsReadOnly => ((ICollection<T>)_list).IsReadOnly;

        /// <summary>
        /// Remove the specified item from a location in the collection. This function will notify observers
        /// after the item has been removed.
        /// </summary>
        /// <param name="item">Item to remove.</param>
        /// <returns>True if the item is successfully removed; false otherwise.</returns>
        public bool Remove(T item)
        {
            CheckReentrancy();

            var index = -1;
            bool removeSuccessful;
            // The index is looked up only when an event will carry it. Under suppression a single
            // Remove scan is enough.
            if (!SuppressNotifications)
            {
                index = _list.IndexOf(item);
                // A non-negative index proves the item is present, so Remove drops the same first
                // occurrence that IndexOf found.
                removeSuccessful = (index >= 0) && _list.Remove(item);
            }
            else
            {
                removeSuccessful = _list.Remove(item);
            }
            if (removeSuccessful && !SuppressNotifications)
            {
                NotifyCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, item,
                    index));
                NotifyPropertyChanged(CountPropertyName);
            }
            return removeSuccessful;
        }

        #endregion

        #region IEnumerable<T> implementation

        public IEnumerator<T> GetEnumerator()
        {
            return _list.GetEnumerator();
        }

        #endregion

        #region IEnumerable implementation

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _list.GetEnumerator();
        }

        #endregion

        #region IList<T> implementation

        /// <summary>
        /// Locates a specific value within the collection.
        /// </summary>
        /// <param name="item">The value to find within the collection.</param>
        /// <returns>The index of the item; otherwise -1 if  the value could not be found.</returns>
        public int IndexOf(T item)
        {
            return _list.IndexOf(item);
        }
        /// <summary>
        /// Inserts a value into the collection at the given index also notifying all observers.
        /// </summary>
        /// <param name="index">Index to insert item. The index must be less than the collection count.</param>
        /// <param name="item">Item to insert.</param>
        public void Insert(int index, T item)
        {
            CheckReentrancy();

            _list.Insert(index, item);
            if (!SuppressNotifications)
            {
                NotifyCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item,
                    index));
                NotifyPropertyChanged(CountPropertyName);
            }
        }

        /// <summary>
        /// Removes the specified index from the collection.
        /// </summary>
        /// <param name="index">Index of the item to remove.</param>
        public void RemoveAt(int index)
        {
            CheckReentrancy();

            // The item is read before removal so the Remove event can carry it. Under suppression
            // it stays default and is never used.
            T removedItem = default(T);
            if (!SuppressNotifications)
            {
                removedItem = _list[index];
            }
            _list.RemoveAt(index);
            if (!SuppressNotifications)
            {
                NotifyCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove,
                    removedItem, index));
                NotifyPropertyChanged(CountPropertyName);
            }
        }

        /// <summary>
        /// Indexer accessor.
        /// </summary>
        public T this[int index]
        {
            get
            {
                return _list[index];
            }
            set
            {
                CheckReentrancy();
                // Observers receive this as a Replace of the old item by the new value at the
                // index. Count is raised even though it does not change.
                var oldItem = _list[index];
                _list[index] = value;
                if (!SuppressNotifications)
                {
                    NotifyCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, value,
                        oldItem, index));
                    NotifyPropertyChanged(CountPropertyName);
                }
            }
        }
        #endregion

        #region INotifyCollectionChanged implementation

        /// <summary>
        /// Observe when the collection has changed.
        /// </summary>
        public event NotifyCollectionChangedEventHandler CollectionChanged;

        private void NotifyCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            // The flag is read again here, so suppression set from a PropertyChanged handler stops
            // the events that follow.
            var suppressNotifications = SuppressNotifications;
            if (!suppressNotifications && CollectionChanged != null)
            {
                // The monitor stays busy for the whole handler call and is released even if a
                // handler throws.
                using (BlockReentrancy())
                {
                    CollectionChanged(this, e);
                }
            }
        }

        #endregion

        #region INotifyPropertyChanged implementation

        /// <summary>
        /// Observe when the collection properties have changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string propertyName)
        {
            var suppressNotifications = SuppressNotifications;
            if (!suppressNotifications && PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region IDisposable implementation

        /// <summary>
        /// Implements IDispoable interface.
        /// </summary>
        public void Dispose()
        {
            // After this the monitor is null and every mutating call would dereference it. Dispose
            // only once the collection is no longer changed.
            if (_monitor != null)
            {
                _monitor.Dispose();
                _monitor = null;
            }
        }

        #endregion

        #region Reentrancy protection methods/struct/variable

        private IDisposable BlockReentrancy()
        {
            // The monitor is returned for a using block. Its Dispose decrements the count, so
            // nested notifications balance out.
            _monitor.Enter();
            return _monitor;
        }

        private void CheckReentrancy()
        {
            // This throws only while a handler is running and more than one handler is attached.
            // With a single handler, that handler may change the collection.
            if (_monitor.Busy && CollectionChanged != null && CollectionChanged.GetInvocationList().Length > 1)
            {
                throw new InvalidOperationException(
                    "Multiple attempts to change the collection during a CollectionChanged event.");
            }
        }

        /// <summary>
        /// A counter rather than a bool, so nested notifications raised from a handler keep it busy
        /// until the outermost one finishes.
        /// </summary>
        private sealed class CollectionMonitor : IDisposable
        {
            private int _busyCount;

            public bool Busy => _busyCount > 0;

            public void Enter()
            {
                _busyCount++;
            }

            public void Dispose()
            {
                _busyCount--;
            }
        }

        private const string CountPropertyName = "Count";
        private CollectionMonitor _monitor = new CollectionMonitor();

        #endregion
    }
}
