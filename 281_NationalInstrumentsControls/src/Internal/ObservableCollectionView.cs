using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Data;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Presents a view of an <see cref="ObservableCollection{T}"/> of <see cref="Object"/> that supports
    /// collection containers.  Collection containers enable grouping through the internal
    /// placement of other collections into the model collection.
    /// </summary>
    internal sealed class ObservableCollectionView : NationalInstruments.Controls.Primitives.ICollectionView
    {
        /// <summary>
        /// Holds plain items and CollectionContainers. _items is its flattening: each container is
        /// replaced by its children, and an empty container contributes nothing.
        /// </summary>
        private readonly ObservableCollection<object> _source;
        private readonly ObservableCollection<object> _items = new ObservableCollection<object>();

        /// <summary>
        /// Initializes a new instance of the <see cref="ObservableCollectionView"/> class.
        /// </summary>
        /// <param name="source">The collection to present.</param>
        public ObservableCollectionView(ObservableCollection<object> source)
        {
            // Initialize All Items First to Avoid Null References
            _items.CollectionChanged += (s, e) => OnCollectionChanged(e);

            // Subscribe to Collection Changing and Add Initial Items
            _source = source;
            // Subscribed before the initial fill so no source change can be missed once items
            // exist.
            _source.CollectionChanged += UpdateItems_On_SourceCollectionChanged;
            // The initial expansion also subscribes to every notifying child collection.
            AddItems(0, _source, insert: true);
        }

        /// <summary>
        /// Called when <see cref="_source"/> changes and updates <see cref="_items"/> to accurately
        /// present flattened data in a view.
        /// </summary>
        /// <param name="sender">The object that is firing this event.</param>
        /// <param name="e">The collection change information.</param>
        private void UpdateItems_On_SourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Maps a source index to a view index by counting the expanded prefix. For source [a,
            // C{x, y}, b], index 2 maps to 3.
            UpdateItems(CalculateItemsIndex, e);
        }

        /// <summary>
        /// Called when a child collection in <see cref="_source"/> changes and updates <see cref="_items"/> to 
        /// accurately present flattened data in a view.
        /// </summary>
        /// <param name="sender">The object that is firing this event.</param>
        /// <param name="e">The collection change information.</param>
        private void UpdateItems_On_ChildCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Finds the container by the reference of its Collection. If two containers share one
            // collection, the first one wins.
            int sourceIndex = _source
                .Select(item => (item as CollectionContainer).GetValueOrDefault(c => c.Collection))
                .IndexOf<object>(sender);
            if (sourceIndex < 0)
            {
                // The container is no longer in the source, so its collection is not tracked.
                ((INotifyCollectionChanged)sender).CollectionChanged -= UpdateItems_On_ChildCollectionChanged;
                return;
            }
            int baseIndex = CalculateItemsIndex(sourceIndex);

            // A child Reset cannot go through UpdateItems, because that would clear the whole view
            // and not just this container's children.
            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                // We need to only remove items that belong to the collection that issued
                // the reset action. It's possible that the next collection is empty, in which
                // case we need to be careful not to delete its container since it might be
                // being used as an empty item container.
                int nextSourceIndex;
                bool nextSourceFound = false;
                object nextSourceItem = null;
                // Looks for the first later source entry that is present in _items: a plain item,
                // or the first child of a non-empty container. Empty containers are skipped
                // because they occupy no slots.
                for (nextSourceIndex = sourceIndex + 1;
                     !nextSourceFound && nextSourceIndex < _source.Count;
                     nextSourceIndex++)
                {
                    nextSourceItem = _source[nextSourceIndex];
                    var nextSourceContainer = nextSourceItem as CollectionContainer;
                    if (nextSourceContainer == null)
                    {
                        nextSourceFound = true;
                    }
                    else if (!nextSourceContainer.Collection.IsEmpty())
                    {
                        // This child marks where the reset collection's old children end.
                        nextSourceItem = nextSourceContainer.Collection.Cast<object>().First();
                        nextSourceFound = true;
                    }
                }
                // Lazy over _items. RemoveItems enumerates it completely before removing anything.
                // With no later item, everything from baseIndex to the end is removed.
                var removeItems = nextSourceFound
                    ? _items.Skip(baseIndex).TakeWhile(item => !ReferenceEquals(nextSourceItem, item))
                    : _items.Skip(baseIndex);
                RemoveItems(baseIndex, removeItems);
            }
            else
            {
                // Child indices are offset by the container's view position. With baseIndex 3, a
                // child added at 1 lands at 4.
                UpdateItems(index => baseIndex + index, e);
            }
        }

        /// <summary>
        /// Updates <see cref="_items"/> to accurately present flattened 
        /// data given the collection change information of a collection.
        /// </summary>
        /// <param name="calculateIndex">The function to calculate the source item index
        /// given the collection change index.</param>
        /// <param name="e">The collection change information.</param>
        private void UpdateItems(Func<int, int> calculateIndex, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                // Clears the view only. The source's remaining contents are not re-added here.
                _items.Clear();
            }
            else if (e.Action == NotifyCollectionChangedAction.Replace)
            {
                // Old containers are unsubscribed and their view items removed. The new items are
                // then inserted from itemsIndex onward.
                int itemsIndex = calculateIndex(e.NewStartingIndex);
                RemoveItems(itemsIndex, e.OldItems);
                AddItems(itemsIndex, e.NewItems, insert: true);
            }
            else
            {
                // Handles Add, Remove and Move. A Move removes first and then re-inserts.
                if (e.OldItems != null)
                {
                    // The event fires after the source has changed. For a backward Move the moved
                    // items now precede OldStartingIndex, so their count is taken off the prefix.
                    int removeIndex = e.Action == NotifyCollectionChangedAction.Move && e.OldStartingIndex > e.NewStartingIndex
                        ? calculateIndex(e.OldStartingIndex + e.OldItems.Count) - CalculateItemsCount(e.OldItems)
                        : calculateIndex(e.OldStartingIndex);
                    RemoveItems(removeIndex, e.OldItems);
                }
                if (e.NewItems != null)
                {
                    AddItems(calculateIndex(e.NewStartingIndex), e.NewItems, insert: true);
                }
            }
        }

        /// <summary>
        /// Calculates the index in <see cref="_items"/> (the items presented in the view) 
        /// given the index of the source item in <see cref="_source"/> (the items write to the view).
        /// This method accounts for item expansion caused by collection containers.
        /// </summary>
        /// <param name="newIndex">The index of the source item.</param>
        /// <returns>The index of the items that will represent the source
        /// items (and possibly its children if the source item is a collection container) 
        /// in the view.</returns>
        private int CalculateItemsIndex(int newIndex)
        {
            // Only entries before newIndex are counted. For [a, C{}, b], index 2 gives 1 because
            // the empty container adds nothing.
            var items = _source.Take(newIndex);
            return ObservableCollectionView.CalculateItemsCount(items);
        }

        /// <summary>
        /// Calculates the number of items that will be represented in the view
        /// given the source items. This method returns the exact number of items
        /// required to represent the source items in the view.  This method accounts for
        /// item expansion caused by collection containers.
        /// <remarks>
        /// Empty collection containers contribute no items to the result.
        /// </remarks>
        /// </summary>
        /// <param name="items">The source items.</param>
        /// <returns>The number of the items required to represent the source items in the view.</returns>
        private static int CalculateItemsCount(IEnumerable items)
        {
            // With initialIndex 0, the returned final index equals the expanded item count.
            return TraverseItems(0, items, (i, obj) => { });
        }

        /// <summary>
        /// Adds the source items to the view, inserting and expanding containers (in their position)
        /// if required.  Connects to any inserted collection containers for modification notifications.
        /// </summary>
        /// <param name="itemsIndex">The index in the view to insert items.</param>
        /// <param name="items">The source items to insert into the view.</param>
        /// <param name="insert">if set to <c>true</c> insert the item in the sequence,
        /// otherwise replace the item.</param>
        private void AddItems(int itemsIndex, IEnumerable items, bool insert)
        {
            // Containers are subscribed before their children are inserted. Indices increase, so
            // the order is preserved.
            TraverseItems(
                itemsIndex,
                items,
                (index, item) =>
                {
                    if (insert)
                    {
                        _items.Insert(index, item);
                    }
                    else
                    {
                        // Overwriting requires the index to be within _items. The Collection
                        // indexer throws ArgumentOutOfRangeException past the end.
                        _items[index] = item;
                    }
                },
                ConnectContainer);
        }

        /// <summary>
        /// Connects to any items in the specified container for modification notifications.
        /// </summary>
        /// <param name="container">The collection container.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM009:ConsiderUsingWeakEventRegistration", Justification = "Child collection is owned by view.")]
        private void ConnectContainer(CollectionContainer container)
        {
            var sourceCollection = container.Collection as INotifyCollectionChanged;
            // Collections that do not raise change notifications are expanded once and not tracked
            // afterwards.
            sourceCollection.IfNotNull(c => c.CollectionChanged += UpdateItems_On_ChildCollectionChanged);
        }

        /// <summary>
        /// Disconnects from any items in the specified sequences for modification notifications.
        /// </summary>
        /// <param name="itemsIndex">The index in the view to disconnect from.</param>
        /// <param name="items">The items to disconnect from.</param>
        /// <returns>An ordered collection of indices of the items whose containers need to be removed from the view.</returns>
        private Stack<int> DisconnectItems(int itemsIndex, IEnumerable items)
        {
            // A stack, so indices pop from highest to lowest. Removing 5, then 4, then 3 keeps
            // each remaining index valid.
            var removeIndices = new Stack<int>();
            TraverseItems(
                itemsIndex,
                items,
                (removeIndex, item) => removeIndices.Push(removeIndex),
                DisconnectContainer);
            return removeIndices;
        }

        /// <summary>
        /// Disconnects from any items in the specified container for modification notifications.
        /// </summary>
        /// <param name="container">The collection container.</param>
        private void DisconnectContainer(CollectionContainer container)
        {
            var sourceCollection = container.Collection as INotifyCollectionChanged;
            sourceCollection.IfNotNull(c => c.CollectionChanged -= UpdateItems_On_ChildCollectionChanged);
        }

        /// <summary>
        /// Removes the item representing the source items and any expansion of collection containers
        /// from the view.
        /// </summary>
        /// <remarks>
        /// Collection containers expand into zero or more items, so 0 to n items
        /// may be removed for each source item.
        /// </remarks>
        /// <param name="itemsIndex">The index in the view to remove at.</param>
        /// <param name="items">The items representing the source items and any collection expansions.</param>
        private void RemoveItems(int itemsIndex, IEnumerable items)
        {
            // All indices are collected before the first RemoveAt. That is what makes a lazy
            // sequence over _items safe to pass in.
            Stack<int> removeIndices = DisconnectItems(itemsIndex, items);
            while (removeIndices.Count > 0)
            {
                int removeIndex = removeIndices.Pop();
                // Each removal raises its own CollectionChanged event on the view.
                _items.RemoveAt(removeIndex);
            }
        }

        /// <summary>
        /// Traverses the given items and performs actions on them.
        /// </summary>
        /// <param name="initialIndex">The logical index of the first item in the collection in the view.</param>
        /// <param name="items">The items.</param>
        /// <param name="visitSingleItem">The action to perform on single items.</param>
        /// <returns>The count of traversed items.</returns>
        private static int TraverseItems(
            int initialIndex,
            IEnumerable items,
            Action<int, object> visitSingleItem)
        {
            return TraverseItems(initialIndex, items, visitSingleItem, null);
        }

        /// <summary>
        /// Traverses the given items and performs actions on them.
        /// </summary>
        /// <param name="initialIndex">The logical index of the first item in the collection in the view.</param>
        /// <param name="items">The items.</param>
        /// <param name="visitSingleItem">The action to perform on single items.</param>
        /// <param name="visitContainer">The action to perform on collection containers.</param>
        /// <returns>The count of traversed items.</returns>
        private static int TraverseItems(
            int initialIndex,
            IEnumerable items,
            Action<int, object> visitSingleItem,
            Action<CollectionContainer> visitContainer)
        {
            // We will maintain the enumeration without expansion of collection
            // containers and perform the expansion in a nested loop instead.
            int index = initialIndex;
            // Containers are expanded one level only. A container inside a child collection is
            // treated as a single item.
            foreach (object item in ObservableCollectionView.GetEnumerableItems(items))
            {
                var container = item as CollectionContainer;
                if (container != null)
                {
                    // The container is visited before its children, so subscription precedes
                    // insertion.
                    visitContainer.IfNotNull(v => v(container));
                    int count = 0;
                    foreach (var childItem in ObservableCollectionView.GetEnumerableItems(container.Collection))
                    {
                        int childIndex = index + count;
                        visitSingleItem(childIndex, childItem);
                        count++;
                    }
                    // An empty container leaves the index unchanged.
                    index += count;
                }
                else
                {
                    visitSingleItem(index, item);
                    index += 1;
                }
            }
            // Returns initialIndex plus the expanded count, not the count alone.
            return index;
        }

        /// <summary>
        /// Gets the enumerable sequence for the source collection or <c>Enumerable.Empty</c>
        /// if null.
        /// </summary>
        /// <param name="items">The collection.</param>
        /// <returns>The enumerable sequence or <c>Enumerable.Empty</c> if null.</returns>
        private static IEnumerable<object> GetEnumerableItems(IEnumerable items)
        {
            // A null sequence is traversed as empty.
            return items.GetValueOrDefault(c => c.Cast<object>()) ?? Enumerable.Empty<object>();
        }

        /// <summary>
        /// Occurs when the collection changes either by adding or removing items.
        /// </summary>
        public event NotifyCollectionChangedEventHandler CollectionChanged;

        /// <summary>
        /// Returns an enumerator that iterates through the collection.
        /// </summary>
        /// <returns>An enumerator that can be used to iterate through the collection.</returns>
        public IEnumerator GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        /// <summary>
        /// Raises the collection changed event.
        /// </summary>
        /// <param name="e">The event data.</param>
        private void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            // Forwards _items changes with the view itself as the sender.
            this.CollectionChanged.IfNotNull(h => h(this, e));
        }
    }
}
