namespace NationalInstruments.PropertyEditing.Design
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Linq;

    /// <summary>
    /// A filtered view of an IEnumerable which may or may not implement INotifyCollectionChanged.
    /// </summary>
    /// <typeparam name="T">The type of objects in the underlying collection</typeparam>
    public class FilteredObservableCollection<T> : ICollection<T>, INotifyCollectionChanged
    {
        private IEnumerable<T> _sourceCollection;
        private Predicate<T> _filter;
        private readonly List<T> _storage;

        /// <summary>
        /// Creates a new filtered collection.
        /// </summary>
        /// <param name="sourceCollection">The complete collection from which items will be filtered.</param>
        /// <param name="filter">The filter to apply to the source collection.</param>
        public FilteredObservableCollection(IEnumerable<T> sourceCollection, Predicate<T> filter)
        {
            _filter = filter;
            if (filter == null)
            {
                _filter = NoFilter;
            }

            _sourceCollection = sourceCollection;
            // Subscribes before the initial copy is taken; a source without
            // INotifyCollectionChanged is copied once and never updated.
            ConnectSource();

            _storage = new List<T>(sourceCollection.Where(item => _filter(item)));
        }

        // if someone passes a null filter we just filter nothing
        private static bool NoFilter(T t)
        {
            return true;
        }

        private void ConnectSource()
        {
            INotifyCollectionChanged collection = _sourceCollection as INotifyCollectionChanged;
            if (collection != null)
            {
                collection.CollectionChanged += new NotifyCollectionChangedEventHandler(OnSourceCollectionChanged);
            }
        }

        /// <summary>
        /// Maps a source index to a position in storage by counting the earlier source items that
        /// pass the filter. For example, if source items 0 to 3 pass, fail, pass, pass, index 4
        /// maps to 3. By the time of the event the source already holds the new items, so the count
        /// is capped at Count.
        /// </summary>
        private int TransformIndex(int sourceIndex)
        {
            int resultIndex = 0;
            var preceedingItems = _sourceCollection.Take(sourceIndex);
            resultIndex = preceedingItems.Where(item => _filter(item)).Count();

            // the source has more filtered items than we do - put it at the end
            // since that is the most likely case
            return Math.Min(_storage.Count, resultIndex);
        }

        private void OnSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    // Items that are not a T or fail the filter are dropped here, so an add that
                    // keeps nothing raises no event.
                    var newItems = e.NewItems.OfType<T>().Where(item => _filter(item));

                    // if we have something to do with the new items, process them
                    if (newItems.Any())
                    {
                        int resultIndex = TransformIndex(e.NewStartingIndex);
                        foreach (var item in newItems)
                        {
                            // Each insert raises its own single-item Add event at its own index,
                            // so listeners see positions that are consecutive and already valid.
                            _storage.Insert(resultIndex, item);

                            // broadcast a kinder, gentler event
                            NotifyCollectionChangedEventArgs args = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item, resultIndex);
                            RaiseCollectionChanged(args);

                            // we just inserted at the beginning of the new items
                            // whether or not that is right, we need to insert the
                            // next item right after this one
                            resultIndex++;
                        }
                    }

                    break;
                case NotifyCollectionChangedAction.Remove:
                    // The filter is run again on each removed item, so a filter whose answer has
                    // changed since the item was added can leave a stale entry or remove nothing.
                    foreach (T item in e.OldItems)
                    {
                        if (_filter(item))
                        {
                            // Uses the first equal item; with duplicates, this may not be the one
                            // that was removed from the source.
                            int index = _storage.IndexOf(item);
                            if (index >= 0)
                            {
                                _storage.RemoveAt(index);
                                NotifyCollectionChangedEventArgs args = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, item, index);
                                RaiseCollectionChanged(args);
                            }
                        }
                    }

                    break;
                default:
                    // filtered collections don't support this - we don't have a reliable
                    // to-from index mapping, so have to reset
                    _storage.Clear();
                    SeedStorage();

                    RaiseCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));

                    break;
            }
        }

        private void SeedStorage()
        {
            _storage.AddRange(_sourceCollection.Where(item => _filter(item)));
        }

        #region IEnumerable<T> Members

        /// <summary>
        /// Gets the enumerator.
        /// </summary>
        /// <returns>An Enumerator.</returns>
        public IEnumerator<T> GetEnumerator()
        {
            return _storage.GetEnumerator();
        }

        #endregion IEnumerable<T> Members

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion IEnumerable Members

        #region INotifyCollectionChanged Members

        /// <summary>
        /// Occurs when the collection changes.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
        public event NotifyCollectionChangedEventHandler CollectionChanged;

        private void RaiseCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            NotifyCollectionChangedEventHandler handler = CollectionChanged;

            if (handler != null)
            {
                handler(this, e);
            }
        }

        #endregion INotifyCollectionChanged Members

        #region IList<T> Members

        /// <summary>
        /// Inherited.
        /// </summary>
        /// <param name="item">Inherited.</param>
        /// <returns>Inherited.</returns>
        public int IndexOf(T item)
        {
            return _storage.IndexOf(item);
        }

        /// <summary>
        /// Inherited.
        /// </summary>
        /// <param name="index">Inherited.</param>
        /// <param name="item">Inherited.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "item", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "index", Justification = "TODO")]
        public void Insert(int index, T item)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Inherited.
        /// </summary>
        /// <param name="index">Inherited.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "index", Justification = "TODO")]
        public void RemoveAt(int index)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Inherited.
        /// </summary>
        /// <param name="index">Inherited.</param>
        /// <value>Inherited.</value>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "value", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "index", Justification = "TODO")]
        public T this[int index]
        {
            get
            {
                return _storage[index];
            }

            set
            {
                throw new NotSupportedException();
            }
        }

        #endregion IList<T> Members

        #region ICollection<T> Members

        /// <summary>
        /// Inherited.
        /// </summary>
        /// <param name="item">Inherited.</param>
        public void Add(T item)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Inherited.
        /// </summary>
        public void Clear()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Inherited.
        /// </summary>
        /// <param name="item">Inherited.</param>
        /// <returns>Inherited.</returns>
        public bool Contains(T item)
        {
            return _storage.Contains(item);
        }

        /// <summary>
        /// Inherited.
        /// </summary>
        /// <param name="array">Inherited.</param>
        /// <param name="arrayIndex">Inherited.</param>
        public void CopyTo(T[] array, int arrayIndex)
        {
            _storage.CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// Inherited.
        /// </summary>
        /// <value>Inherited.</value>
        public int Count
        {
            get { return _storage.Count; }
        }

        /// <summary>
        /// Inherited.
        /// </summary>
        /// <value>Inherited.</value>
        public bool IsReadOnly
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Inherited.
        /// </summary>
        /// <param name="item">Inherited.</param>
        /// <returns>Inherited.</returns>
        public bool Remove(T item)
        {
            throw new NotSupportedException();
        }

        #endregion ICollection<T> Members
    }
}
