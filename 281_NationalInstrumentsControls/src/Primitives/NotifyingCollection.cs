using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// A collection to serve as a base for observable collections.
    /// This base is shared so that we can provide generic and non-generic
    /// specializations that share the same functionality.
    /// </summary>
    [DebuggerTypeProxy(typeof(CollectionDebugView))]
    public class NotifyingCollection<T> : Freezable, IList<T>, IList, INotifyCollectionChanging, INotifyCollectionChanged, INotifyPropertyChanged, ISupportInitialize
    {
        internal const string CountPropertyName = "Count";
        internal const string IndexerPropertyName = "Item[]";
        internal const string TagPropertyName = "Tag";

        // Backing for items
        private readonly List<T> _items;

        // Listeners
        private EventHandler<NotifyCollectionChangingEventArgs> _collectionChangingHandler;
        private NotifyCollectionChangedEventHandler _collectionChangedHandler;
        private PropertyChangedEventHandler _propertyChangedHandler;

        // Detect reentrancy.
        private readonly ScopedFlag _collectionChanging = new ScopedFlag("Notifying Collection Changing");

        // BeginInit/EndInit support.
        private List<T> _batchedCollection;

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="NotifyingCollection&lt;T&gt;"/> class.
        /// </summary>
        public NotifyingCollection()
        {
            _items = new List<T>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NotifyingCollection&lt;T&gt;"/> class.
        /// </summary>
        /// <param name="collection">Collection of items to add to the collection.</param>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "Necessary for correct behavior of convenience constructor.")]
        public NotifyingCollection(IEnumerable<T> collection)
            : this()
        {
            AddRange(collection);
        }

        #endregion
                
        #region IList<T> members

        /// <summary>
        /// Gets the number of items in the collection.
        /// </summary>
        public int Count
        {
            get { return Items.Count; }
        }

        /// <summary>
        /// Gets or sets the collection item at the specified index.
        /// </summary>
        /// <param name="index">Index into the collection.</param>
        /// <returns>The item in the collection.</returns>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="index"/> is not in the collection.</exception>
        public virtual T this[int index]
        {
            get
            {
                return Items[index];
            }
            set
            {
                // Unlike the getter, the setter validates explicitly, because ChangeItems would
                // otherwise silently ignore a negative index.
                DalneLix.IndexInRange(index.GuardParam("index"), Count);
                ChangeItems(index, 1, new[] { value });
            }
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        public override string ToString()
        {
            return "{0}: Count={1}".FormatWithCurrentCulture(GetType().GetDisplayName(), Count);
        }

        /// <summary>
        /// Adds an item to the collection.
        /// </summary>
        /// <param name="item">The object to add to the collection.</param>
        public void Add(T item)
        {
            ChangeItems(Count, 0, new[] { item });
        }

        /// <summary>
        /// Adds a range of items to the collection.
        /// </summary>
        /// <param name="newItems">Items to append to the collection.</param>
        /// <exception cref="ArgumentNullException"><paramref name="newItems"/> is <see langword="null"/>.</exception>
        public void AddRange(IEnumerable<T> newItems)
        {
            DalneLix.NotNull(newItems.GuardParam("newItems"));
            // The input is copied to an array once, so a lazy sequence is enumerated only once and
            // cannot change during the edit.
            ChangeItems(Count, 0, newItems.ToArray());
        }

        /// <summary>
        /// Clears the collection.
        /// </summary>
        public void Clear()
        {
            // Clearing an empty collection removes zero items and adds none, so no event is
            // raised.
            ChangeItems(0, Count, null);
        }

        /// <summary>
        /// Determines whether the <see cref="NotifyingCollection&lt;T&gt;"/> contains a specific value.
        /// </summary>
        /// <param name="item">The object to be looked up in the collection.</param>
        /// <returns>
        /// <see langword="true"/> if the <see cref="NotifyingCollection&lt;T&gt;"/> contains the specified value; otherwise, <see langword="false"/>.
        /// </returns>
        public bool Contains(T item)
        {
            return Items.Contains(item);
        }

        /// <summary>
        /// Copies the elements of the <see cref="NotifyingCollection&lt;T&gt;"/> to an <see cref="T:System.Array"/>, starting at a particular <see cref="T:System.Array"/> index.
        /// </summary>
        /// <param name="array">The destination array to copy into.</param>
        /// <param name="arrayIndex">The index in the destination array to begin copying at.</param>
        public void CopyTo(T[] array, int arrayIndex)
        {
            Items.CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// Returns an enumerator that iterates through the collection.
        /// </summary>
        /// <returns>A <see cref="T:System.Collections.Generic.IEnumerator`1"/> object that can be used to iterate through the collection.</returns>
        public IEnumerator<T> GetEnumerator()
        {
            return Items.GetEnumerator();
        }

        /// <summary>
        /// Determines the index of the first occurrence of a specific object in the <see cref="NotifyingCollection&lt;T&gt;"/>.
        /// </summary>
        /// <param name="item">The object to locate in the <see cref="NotifyingCollection&lt;T&gt;"/>.</param>
        /// <returns>The index of the first occurrence of a specific object in the <see cref="NotifyingCollection&lt;T&gt;"/>, or -1 if not found.</returns>
        public int IndexOf(T item)
        {
            return Items.IndexOf(item);
        }

        /// <summary>
        /// Inserts an item into the collection.
        /// </summary>
        /// <param name="index">The index for the new item.</param>
        /// <param name="item">The item to insert.</param>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="index"/> is less than 0 or greater than <see cref="NotifyingCollection&lt;T&gt;.Count"/>.</exception>
        public void Insert(int index, T item)
        {
            index.GuardParam("index").InsertIndexInRange(Count);
            ChangeItems(index, 0, new[] { item });
        }

        /// <summary>
        /// Inserts a set of items into the collection.
        /// </summary>
        /// <param name="index">The index for the new items.</param>
        /// <param name="newItems">The new items to insert.</param>
        /// <exception cref="ArgumentOutOfRangeException">
        /// <paramref name="index"/> is less than 0 or greater than <see cref="NotifyingCollection&lt;T&gt;.Count"/>.
        /// </exception>
        /// <exception cref="ArgumentNullException"><paramref name="newItems"/> is <see langword="null"/>.</exception>
        public void InsertRange(int index, IEnumerable<T> newItems)
        {
            index.GuardParam("index").InsertIndexInRange(Count);
            DalneLix.NotNull(newItems.GuardParam("newItems"));
            ChangeItems(index, 0, newItems.ToArray());
        }

        /// <summary>
        /// Replaces the current items in the collection with a new set of items.
        /// </summary>
        /// <param name="newItems">The new items.</param>
        /// <exception cref="ArgumentNullException"><paramref name="newItems"/> is <see langword="null"/>.</exception>
        public void ReplaceAll(IEnumerable<T> newItems)
        {
            ReplaceAll(newItems, false);
        }

        /// <summary>
        /// Replaces the current items in the collection with a new set of items.
        /// </summary>
        /// <param name="newItems">The new items.</param>
        /// <param name="notifyOnUnchanged">
        /// If true, will notify even if the new set of items is the same as the old.
        /// Also, will not perform a "minimal" update, so all items will be included in the change notification args.
        /// </param>
        /// <exception cref="ArgumentNullException"><paramref name="newItems"/> is <see langword="null"/>.</exception>
        public void ReplaceAll(IEnumerable<T> newItems, bool notifyOnUnchanged)
        {
            DalneLix.NotNull(newItems.GuardParam("newItems"));
            // Forcing notification replaces the whole range. An event is still raised when the
            // contents are unchanged, provided there is at least one old or new item.
            if (notifyOnUnchanged)
            {
                ChangeItems(0, Count, newItems.ToArray());
                return;
            }

            var newItemsAsList = new List<T>(newItems);
            var index = 0;
            List<T> items = Items;
            int itemCount = items.Count;
         
            var comparer = EqualityComparer<T>.Default;
            // Walks forward while the old and new lists agree, so index ends at the first
            // differing position. For example, old [a,b,c,d] and new [a,x,d] stop at index 1.
            while (index < itemCount &&
                     index < newItemsAsList.Count &&
                     comparer.Equals(newItemsAsList[index], items[index]))
            {
                index++;
            }

            int end = itemCount;
            int endNewItems = newItemsAsList.Count;
            // Walks backward over a matching tail, never crossing index, so a shared item is not
            // counted as both prefix and suffix. With old [a,b,c,d] and new [a,x,d], end becomes 3
            // and endNewItems becomes 2.
            while (end > index &&
                     endNewItems > index &&
                     comparer.Equals(newItemsAsList[endNewItems - 1], items[end - 1]))
            {
                end--;
                endNewItems--;
            }

            // This is the number of old items between the common prefix and suffix. In the example
            // it is 3 - 1 = 2, meaning b and c are removed.
            int removingCount = end - index;

            // When both lists are equal, index reaches the new count and removingCount is 0, so
            // nothing changes and no event is raised.
            if (index < newItemsAsList.Count || removingCount > 0)
            {
                // The suffix is trimmed first, while endNewItems still counts from the start of
                // the list. Removing the prefix first would shift those positions. In the example
                // only [x] is left, and it is inserted at index 1.
                newItemsAsList.RemoveRange(endNewItems, newItemsAsList.Count - endNewItems);
                newItemsAsList.RemoveRange(0, index);

                // An empty middle becomes null, and ChangeItems turns that into an empty array.
                // This makes the change a pure removal.
                T[] newItemsArray = newItemsAsList.Count == 0 ? null : newItemsAsList.ToArray();
                ChangeItems(index, removingCount, newItemsArray);
            }
        }

        /// <summary>
        /// Replaces a range of the collection with a new set of items.
        /// </summary>
        /// <param name="index">The index to start the replacement at.</param>
        /// <param name="removeCount">The number of items from the index to remove.</param>
        /// <param name="newItems">The new items.</param>
        /// <exception cref="ArgumentOutOfRangeException">
        /// <paramref name="index"/> is less than 0 or greater than <see cref="Count"/>, or
        /// <paramref name="removeCount"/> is less than 0 or greater than <see cref="Count"/> - <paramref name="index"/>.
        /// </exception>
        /// <exception cref="ArgumentNullException"><paramref name="newItems"/> is <see langword="null"/>.</exception>
        public void ReplaceRange(int index, int removeCount, IEnumerable<T> newItems)
        {
            index.GuardParam("index").InsertIndexInRange(Count);
            // removeCount must be non-negative and fit within Count minus index. For example, with
            // Count 5 and index 3, at most 2 items can be removed.
            DalneLix.IsInRange(removeCount.GuardParam("removeCount").NonNegative(), index + removeCount <= Count, "Value must be within the bounds of the collection.");
            DalneLix.NotNull(newItems.GuardParam("newItems"));

            ChangeItems(index, removeCount, newItems.ToArray());
        }

        /// <summary>
        /// Removes the first occurrence of a specific object from the <see cref="NotifyingCollection&lt;T&gt;"/>.
        /// </summary>
        /// <param name="item">The object to remove from the collection.</param>
        /// <returns>
        /// <see langword="true"/> if the <paramref name="item" /> was successfully removed from the <see cref="NotifyingCollection&lt;T&gt;"/>; otherwise, <see langword="false"/>. 
        /// This method also returns false if <paramref name="item" /> is not found in the original <see cref="NotifyingCollection&lt;T&gt;"/>.
        /// </returns>
        public bool Remove(T item)
        {
            var index = 0;
            return Remove(item, out index);
        }

        /// <summary>
        /// Removes the first occurrence of a specific object from the <see cref="NotifyingCollection&lt;T&gt;"/>.
        /// </summary>
        /// <param name="item">The object to remove from the collection.</param>
        /// <param name="index">The index of the item removed, or -1 if the item is not found.</param>
        /// <returns>
        /// <see langword="true"/> if the <paramref name="item" /> was successfully removed from the <see cref="NotifyingCollection&lt;T&gt;"/>; otherwise, <see langword="false"/>. 
        /// This method also returns false if <paramref name="item" /> is not found in the original <see cref="NotifyingCollection&lt;T&gt;"/>.
        /// </returns>
        public bool Remove(T item, out int index)
        {
            // A missing item gives -1, which ChangeItems rejects, so the result is false and
            // nothing is raised.
            index = IndexOf(item);
            return ChangeItems(index, 1, null);
        }

        /// <summary>
        /// Removes the item at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the item to remove.</param>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="index"/> is not a valid index into the collection.</exception>
        public void RemoveAt(int index)
        {
            DalneLix.IndexInRange(index.GuardParam("index"), Count);
            ChangeItems(index, 1, null);
        }

        /// <summary>
        /// Removes a range of items from the collection.
        /// </summary>
        /// <param name="index">The index to start the removal from.</param>
        /// <param name="removeCount">The number of items from the index to remove.</param>
        /// <exception cref="ArgumentOutOfRangeException">
        /// <paramref name="index"/> is not a valid index into the collection, or
        /// <paramref name="removeCount"/> is less than 0 or greater than <see cref="Count"/> - <paramref name="index"/>.
        /// </exception>
        public void RemoveRange(int index, int removeCount)
        {
            DalneLix.IndexInRange(index.GuardParam("index"), Count);
            // Here index must name an existing item, unlike ReplaceRange, which also accepts
            // Count.
            DalneLix.IsInRange(removeCount.GuardParam("removeCount").NonNegative(), index + removeCount <= Count, "Value must be within the bounds of the collection.");

            ChangeItems(index, removeCount, null);
        }

        #endregion

        #region ISupportInitialize Members

        void ISupportInitialize.BeginInit()
        {
            // A second BeginInit keeps the existing batch, so nested calls share one batch and the
            // first EndInit ends it.
            if (_batchedCollection == null)
            {
                // copy existing items so changes are batched until EndInit()
                _batchedCollection = new List<T>(_items);
            }
        }

        void ISupportInitialize.EndInit()
        {
            if (_batchedCollection != null)
            {
                // The batch is cleared before ReplaceAll so that Items and IsBatching revert and
                // the diff is applied to _items. One minimal change then notifies listeners for
                // the whole batch.
                List<T> savedNewItems = _batchedCollection;
                _batchedCollection = null;
                ReplaceAll(savedNewItems, false);
            }
        }

        #endregion

        #region Method Helpers

        /// <summary>
        /// Changes <c>_items</c> backing list and notifies listeners of the change if needed.
        /// </summary>
        /// <param name="index">Index to start change at.</param>
        /// <param name="removeCount">Number of items to remove.</param>
        /// <param name="newItems">Items to add in. Can be <c>null</c> if nothing is being added.</param>
        /// <returns>True if the collection was changed.</returns>
        protected bool ChangeItems(int index, int removeCount, T[] newItems)
        {
            // This returns false without raising events for a negative index, which is the -1 that
            // IndexOf gives Remove for a missing item. It also does so for a change that removes
            // and adds nothing.
            newItems = newItems ?? Default<T>.EmptyArray;
            return (index >= 0 && (removeCount > 0 || newItems.Length != 0)) && ChangeItemsCore(index, removeCount, newItems);
        }

        /// <summary>
        /// The core logic of changing this collection.
        /// </summary>
        /// <remarks>
        /// The default implementation replaces the items in the collection
        /// and calls <see cref="OnCollectionChanged"/> to notify listeners of the change.
        /// You may override this method to perform processing before the actual change.
        /// </remarks>
        /// <param name="index">Index to start change at.</param>
        /// <param name="removeCount">Number of items to remove.</param>
        /// <param name="newItems">Items to add in. Can be <c>null</c> if nothing is being added.</param>
        protected virtual bool ChangeItemsCore(int index, int removeCount, T[] newItems)
        {
            // Handlers run while the flag is set, so an edit made from inside a changing handler
            // fails here rather than corrupting the pending change.
            DalneLix.GuardCondition(!_collectionChanging.IsSet, "An observable collection cannot be modified during a change event.");

            T[] oldItems;
            Action action;
            // The changed handler is captured before the edit, so old items are copied only when
            // someone will receive them.
            var handler = IsBatching ? null : _collectionChangedHandler;

            using (_collectionChanging.SetFlag())
            {
                WritePreamble();

                // The changing event is raised before any item moves, so listeners still see the
                // old contents. The action it returns runs only after the changed event.
                action = OnCollectionChanging(index, removeCount, newItems);

                // Keep track of removed items.
                foreach (DependencyObject o in Items.Skip(index).Take(removeCount).OfType<DependencyObject>())
                {
                    OnFreezablePropertyChanged(o, null);
                }

                // Keep track of added items.
                foreach (DependencyObject o in newItems.OfType<DependencyObject>())
                {
                    OnFreezablePropertyChanged(null, o);
                }

                // Actually update the items.
                oldItems = UpdateItems(handler != null, index, removeCount, newItems);

                WritePostscript();
            }

            // Raise event handlers
            OnCollectionChanged(handler, newItems, oldItems, index);
            if (action != null)
            {
                action();
            }
            OnPropertyChanged(IndexerPropertyName);
            // Count is announced only when the size changed. A one-for-one replace reports only
            // the indexer.
            if (removeCount != newItems.Length)
            {
                OnPropertyChanged(CountPropertyName);
            }
            return true;
        }

        #endregion

        #region Event Support

        /// <summary>
        /// Occurs before the collection changes.
        /// </summary>
        [SuppressMessage(
            "NationalInstruments.MeasurementStudio.Libraries",
            "LRE003:EventsHaveProtectedEventRaiserMethods",
            Justification = "Raiser method private for correctness reasons.")]
        public event EventHandler<NotifyCollectionChangingEventArgs> CollectionChanging
        {
            add
            {
                // ignore handlers while sealed
                if (!this.SafeIsFrozen())
                {
                    _collectionChangingHandler += value;
                }
            }
            remove
            {
                _collectionChangingHandler -= value;
            }
        }

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        event NotifyCollectionChangedEventHandler INotifyCollectionChanged.CollectionChanged
        {
            add
            {
                // ignore handlers while sealed
                if (!this.SafeIsFrozen())
                {
                    _collectionChangedHandler += value;
                }
            }
            remove
            {
                _collectionChangedHandler -= value;
            }
        }

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add
            {
                // ignore handlers while sealed
                if (!this.SafeIsFrozen())
                {
                    _propertyChangedHandler += value;
                }
            }
            remove
            {
                _propertyChangedHandler -= value;
            }
        }

        /// <summary>
        /// Raise the <see cref="INotifyPropertyChanged.PropertyChanged"/> event.
        /// </summary>
        /// <param name="propertyName">The name of the property that has changed.</param>
        protected void OnPropertyChanged(string propertyName)
        {
            // Property notifications are suppressed while batching, and EndInit raises them once.
            var handler = IsBatching ? null : _propertyChangedHandler;
            if (handler != null)
            {
                PropertyChangedEventArgs eventArgs = new PropertyChangedEventArgs(propertyName);
                handler(this, eventArgs);
            }
        }
        
        #endregion
        
        #region Freezable Overrides

        /// <summary>
        /// Makes the instance unmodifiable or determines whether it can be made unmodifiable.
        /// </summary>
        /// <param name="isChecking">true to freeze; false to check whether freezing is possible.</param>
        /// <returns>True if the instance is, or can be frozen.</returns>
        protected override bool FreezeCore(bool isChecking)
        {
            // A collection inside a BeginInit/EndInit batch refuses to freeze. Otherwise every
            // Freezable item must also be freezable.
            var success = !IsBatching && base.FreezeCore(isChecking);

            // If we can't be frozen, we stop here.
            // If we can be frozen, we also need to check all our children.
            for (var i = 0; success && i < Count; ++i)
            {
                var freezable = this[i] as Freezable;
                if (freezable != null)
                {
                    success &= Freeze(freezable, isChecking);
                }
            }

            // Once frozen, handlers are dropped, and the event accessors ignore new ones because a
            // frozen collection cannot change.
            if (!isChecking &&
                success)
            {
                _collectionChangingHandler = null;
                _collectionChangedHandler = null;
                _propertyChangedHandler = null;
            }

            return success;
        }

        /// <summary>
        /// Deeply copies all the items in a collection.
        /// </summary>
        /// <param name="sourceFreezable">The instance to clone.</param>
        protected override void CloneCore(Freezable sourceFreezable)
        {
            base.CloneCore(sourceFreezable);
            CloneCommon(sourceFreezable, FreezableExtensions.CloneType.Clone);
        }

        /// <summary>
        /// Called when a clone operation is requested.
        /// </summary>
        /// <param name="sourceFreezable">The instance to clone.</param>
        protected override void CloneCurrentValueCore(Freezable sourceFreezable)
        {
            base.CloneCurrentValueCore(sourceFreezable);
            CloneCommon(sourceFreezable, FreezableExtensions.CloneType.CloneCurrentValue);
        }

        /// <summary>
        /// Called when a get as frozen operation is requested.
        /// </summary>
        /// <param name="sourceFreezable">The instance to clone.</param>
        protected override void GetAsFrozenCore(Freezable sourceFreezable)
        {
            base.GetAsFrozenCore(sourceFreezable);
            CloneCommon(sourceFreezable, FreezableExtensions.CloneType.GetAsFrozen);
        }

        /// <summary>
        /// Called when a get current value as frozen operation is requested.
        /// </summary>
        /// <param name="sourceFreezable">The instance to clone.</param>
        protected override void GetCurrentValueAsFrozenCore(Freezable sourceFreezable)
        {
            base.GetCurrentValueAsFrozenCore(sourceFreezable);
            CloneCommon(sourceFreezable, FreezableExtensions.CloneType.GetCurrentValueAsFrozen);
        }

        private void CloneCommon(Freezable sourceFreezable, FreezableExtensions.CloneType cloneType)
        {
            // Items are appended straight to _items without events, because the clone is still
            // being built and has no listeners. Freezable items are cloned with the same clone
            // kind, and other items are shared.
            foreach (var child in sourceFreezable.AssertType<NotifyingCollection<T>>())
            {
                // Make sure to clone the freezable items.
                var freezable = child as Freezable;
                T newChild = freezable != null ? freezable.GetClone(cloneType).AssertType<T>() : child;
                _items.Add(newChild);
            }
        }
        #endregion

        #region IList Members

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        bool IList.IsFixedSize
        {
            get { return false; }
        }

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        bool IList.IsReadOnly
        {
            // The list is read-only exactly when it is frozen. It is never fixed-size otherwise.
            get { return this.SafeIsFrozen(); }
        }

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        bool ICollection<T>.IsReadOnly
        {
            get { return this.SafeIsFrozen(); }
        }

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        bool ICollection.IsSynchronized
        {
            get { return false; }
        }

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        object ICollection.SyncRoot
        {
            // This shares the backing list's SyncRoot so that callers lock the same object.
            // ICollection.IsSynchronized still reports false.
            get { return _items.AssertType<ICollection>().SyncRoot; }
        }

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        object IList.this[int index]
        {
            get
            {
                return this[index];
            }
            set
            {
                DalneLix.IndexInRange(index.GuardParam("index"), Count);
                // The object is converted to T before the typed setter runs, so a wrong type
                // throws ArgumentException rather than an invalid cast.
                var newItem = GuardValueObjectParameter(value);
                this[index] = newItem;
            }
        }

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        int IList.Add(object value)
        {
            return AddObject(value);
        }

        /// <summary>
        /// Thunk for <see cref="IList.Add"/>.
        /// </summary>
        /// <param name="value">Value to add.</param>
        /// <returns>The index of the added object</returns>
        /// <exception cref="ArgumentException">
        /// <paramref name="value"/> is inappopriate for this list.
        /// </exception>
        protected virtual int AddObject(object value)
        {
            T item = GuardValueObjectParameter(value);
            Add(item);
            // This assumes Add appended at the end. A subclass that overrides ChangeItemsCore to
            // reorder items would make this index wrong.
            return Count - 1;
        }

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        bool IList.Contains(object value)
        {
            var item = GuardValueObjectParameter(value);
            return Contains(item);
        }

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        int IList.IndexOf(object value)
        {
            var item = GuardValueObjectParameter(value);
            return IndexOf(item);
        }

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        void IList.Insert(int index, object value)
        {
            index.GuardParam("index").InsertIndexInRange(Count);
            var item = GuardValueObjectParameter(value);
            Insert(index, item);
        }

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        void IList.Remove(object value)
        {
            var item = GuardValueObjectParameter(value);
            Remove(item);
        }

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        void ICollection.CopyTo(Array array, int index)
        {
            ((ICollection)Items).CopyTo(array, index);
        }

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Whether this collection is in a BeginInit/EndInit batch.
        /// </summary>
        private bool IsBatching
        {
            get { return _batchedCollection != null; }
        }

        /// <summary>
        /// Gets the list of items to modify.
        /// </summary>
        /// <remarks>This is different from _items when inside BeginInit/EndInit.</remarks>
        private List<T> Items
        {
            // During a batch, reads and writes go to the copy, so the real list and its listeners
            // see nothing until EndInit.
            get { return _batchedCollection ?? _items; }
        }

        private static T GuardValueObjectParameter(object value)
        {
            // A null value maps to default(T), which is null for reference types and the zero
            // value for value types. Any other value must be a T.
            return value == null 
                ? default(T) 
                : value.GuardParam<object>("value").Is<T>().Value;
        }

        private void OnTagChanged()
        {
            OnPropertyChanged(TagPropertyName);
        }

        private T[] UpdateItems(bool saveOldItems, int index, int removeCount, T[] newItems)
        {
            var items = Items;
            T[] oldItems;
            if (saveOldItems)
            {
                // Old items are copied before RemoveRange discards them. A zero count reuses the
                // shared empty array.
                oldItems = removeCount == 0 ? Default<T>.EmptyArray : new T[removeCount];
                items.CopyTo(index, oldItems, 0, removeCount);
            }
            else
            {
                oldItems = null;
            }
            items.RemoveRange(index, removeCount);
            items.InsertRange(index, newItems);
            return oldItems;
        }

        private Action OnCollectionChanging(int index, int removeCount, IList newItems)
        {
            Action action;
            var handler = IsBatching ? null : _collectionChangingHandler;
            if (handler != null)
            {
                // RemovingItems exposes the range that is about to be removed as a view over
                // _items, and it is valid only within this using block.
                using (RemovingItems.SetRange(index, removeCount))
                {
                    Func<Action> actionCreator;
                    var args = NotifyCollectionChangingEventArgs.Create(newItems, RemovingItems, index, out actionCreator);
                    handler(this, args);
                    // The action must be created while the range is still set, before the items
                    // are removed.
                    action = actionCreator();
                }
            }
            else
            {
                action = null;
            }

            return action;
        }

        private void OnCollectionChanged(NotifyCollectionChangedEventHandler handler, IList newItems, IList oldItems, int index)
        {
            if (handler != null)
            {
                NotifyCollectionChangedEventArgs args;
                // An empty old list means an insert and an empty new list means a removal.
                // Otherwise the change is reported as a single Replace covering both lists.
                if (oldItems.Count == 0)
                {
                    args = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, newItems, index);
                }
                else if (newItems.Count == 0)
                {
                    args = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, oldItems, index);
                }
                else
                {
                    args = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, newItems, oldItems, index);
                }

                handler(this, args);
            }
        }
        #endregion
        
        #region Properties
        /// <summary>
        /// Identifies the <see cref="Tag" /> dependency property.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
        public static readonly DependencyProperty TagProperty = DependencyProperty.Register(
            TagPropertyName,
            typeof(object),
            typeof(NotifyingCollection<T>),
            new PropertyMetadata(
                null,
                TagChangedShim));

        /// <summary>
        /// Gets or sets an arbitrary object value that can be used to store custom information about this collection.
        /// </summary>
        /// <value>The tag.</value>
        public object Tag
        {
            get
            {
                return GetValue(TagProperty);
            }
            set
            {
                SetValue(TagProperty, value);
            }
        }

        private static void TagChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((NotifyingCollection<T>)d).OnTagChanged();
        }

        private RemovingItemsList RemovingItems
        {
            get
            {
                // This is created lazily over _items, not over Items, so during batching it views
                // the unbatched list. However, the changing event is never raised while batching.
                if (_privateBackingFieldForProperty_RemovingItems == null)
                {
                    RemovingItems = new RemovingItemsList(_items);
                }

                return _privateBackingFieldForProperty_RemovingItems;
            }

            set
            {
                if (!EqualityComparer<RemovingItemsList>.Default.Equals(_privateBackingFieldForProperty_RemovingItems, value))
                {
                    _privateBackingFieldForProperty_RemovingItems = value;
                }
            }
        }
        private RemovingItemsList _privateBackingFieldForProperty_RemovingItems;

        #endregion

        /// <summary>
        /// When implemented in a derived class, creates a new instance of the <see cref="T:System.Windows.Freezable"/> derived class.
        /// </summary>
        /// <returns>The new instance.</returns>
        protected override Freezable CreateInstanceCore()
        {
            // Derived types must override this so that clones keep their own type.
            return new NotifyingCollection<T>();
        }
    }
}
