using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.ComponentModel;
using NationalInstruments.Restricted;
using NationalInstruments.Controls.Internal;
using System.Windows.Markup;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Used for integrating an <see cref="ICollectionView"/> with an <see cref="IList"/> so that they remain synchronized
    /// over time.
    /// </summary>
    /// <remarks>
    /// In general, the effective contents of the target list are the same as the view of the source with objects
    /// from the source being converted by <see cref="ItemConverter"/> first.
    ///
    /// <para>The following situations require special handling or are effectively undefined at this time:</para>
    ///
    /// <list type="bullet">
    /// <item>
    /// <description>A <see cref="CollectionViewSynchronizer"/> assumes that it is in charge of synchronizing
    /// the target list to the <see cref="ICollectionView"/>. Modifications to the target list that are not expected
    /// by the synchronizer will not be cleaned up or prevented. An example of this is changing the type of
    /// objects in a target list that is also a <see cref="IBindingList"/>.</description>
    /// </item>
    /// <item>
    /// <description>If the item changes in a way that would affect any sort of or filter applied to the
    /// <see cref="SourceCollection"/>, then changes must indirectly notify the source view of the changes
    /// so that it can appropriately notify the synchronizer of the update. This may not occur if you change
    /// <see cref="ItemConverter"/> when the the target list is also an <see cref="IBindingList"/> or if you
    /// change filters that need to be applied after the item converter is applied.</description>
    /// </item>
    /// </list>
    /// </remarks>
    [ContentProperty("SourceCollection")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public sealed class CollectionViewSynchronizer : Freezable
    {
        /// <summary>
        /// Used whenever ItemConverter is null, so source items go into the target unchanged.
        /// </summary>
        private static readonly Func<object, object> _identityConverter = o => o;

        /// <summary>
        /// When null, removals use IList.Remove. Otherwise the target is searched with this
        /// comparer. It can only be set through the internal constructor.
        /// </summary>
        private readonly IEqualityComparer _targetEqualityComparer;

        private ICollectionView _sourceCollectionView;

        /// <summary>
        /// Backing store for the <see cref="SourceFactory"/> property.
        /// </summary>
        public static readonly DependencyProperty SourceFactoryProperty =
            DependencyProperty.Register("SourceFactory", typeof(ICollectionViewFactory), typeof(CollectionViewSynchronizer), new PropertyMetadata(null, SourceFactoryChangedShim));

        /// <summary>
        /// Backing store for the <see cref="SourceCollection"/> property.
        /// </summary>
        public static readonly DependencyProperty SourceCollectionProperty =
            DependencyProperty.Register("SourceCollection", typeof(ICollectionView), typeof(CollectionViewSynchronizer), new PropertyMetadata(null, SourceCollectionChangedShim));

        /// <summary>
        /// Backing store for the <see cref="TargetCollection"/> property.
        /// </summary>
        public static readonly DependencyProperty TargetCollectionProperty =
            DependencyProperty.Register("TargetCollection", typeof(IList), typeof(CollectionViewSynchronizer), new PropertyMetadata(null, TargetCollectionChangedShim));

        /// <summary>
        /// Backing store for the <see cref="ItemConverter"/> property.
        /// </summary>
        public static readonly DependencyProperty ItemConverterProperty =
            DependencyProperty.Register("ItemConverter", typeof(Func<object, object>), typeof(CollectionViewSynchronizer), new PropertyMetadata(null, ItemConverterChangedShim));

        /// <summary>
        /// Created lazily by SourceViewListener. It is weak, so a source view that outlives this
        /// synchronizer does not keep it alive.
        /// </summary>
        private IWeakEventListener<INotifyCollectionChanged> _sourceViewListener;

        /// <summary>
        /// Creates a new instance of the <see cref="CollectionViewSynchronizer"/> class.
        /// </summary>
        public CollectionViewSynchronizer() : this(null)
        {
        }

        internal CollectionViewSynchronizer(IEqualityComparer targetEqualityComparer)
        {
            _targetEqualityComparer = targetEqualityComparer;
        }

        /// <summary>
        /// Rebuilds the target from scratch: it clears the list, then inserts the converted
        /// contents of the view from index 0. A null view leaves the target empty. A null target is
        /// ignored.
        /// </summary>
        private void SynchronizeTargetOnReset(ICollectionView sourceView, IList targetList)
        {
            if (targetList != null)
            {
                targetList.Clear();

                SynchronizeTargetOnItemChange(ItemConverter, _targetEqualityComparer, null, sourceView, 0, targetList);
            }
        }

        /// <summary>
        /// Applies one change event to the target. First the converted old items are removed, then
        /// the converted new items are inserted contiguously starting at newItemsIndex. The index
        /// must be valid for the target after the removals.
        /// </summary>
        private static void SynchronizeTargetOnItemChange(
            Func<object, object> itemConverter,
            IEqualityComparer comparer,
            IEnumerable oldItems, IEnumerable newItems, int newItemsIndex,
            IList targetList)
        {
            if (targetList == null)
            {
                return;
            }

            // The converter runs again on old items, so it must return equal results for the same
            // source item. Otherwise old items cannot be matched and stay in the target.
            itemConverter = itemConverter ?? _identityConverter;

            // Materialize the new items (the items at the old indices will be gone by now).
            IList newItemsList = new List<object>();
            if (newItems != null)
            {
                foreach (var newItem in newItems)
                {
                    object newResultItem = itemConverter(newItem);
                    newItemsList.Add(newResultItem);
                }
            }

            // For each item that's no longer there, attempt to remove it from the target.
            if (oldItems != null)
            {
                foreach (var oldItem in oldItems)
                {
                    // An old item that is also among the new items stays in the target; only the
                    // converted item is compared.
                    object convertedOldItem = itemConverter(oldItem);
                    // A Replace that carries the same item in both old and new lists
                    // cancels out here. The old entry is kept in the target, and the matching new
                    // entry is not inserted again. Duplicates cancel one for one.
                    int newItemsIndexOfOldItem = newItemsList.IndexOf(convertedOldItem);

                    if (newItemsIndexOfOldItem >= 0)
                    {
                        // After this cancellation the count inserted can be smaller than the event
                        // reported. Later indices still assume the target mirrors the view.
                        newItemsList.RemoveAt(newItemsIndexOfOldItem);
                    }
                    else
                    {
                        // The object is not in the new items we're about to add to the target.
                        if (comparer == null)
                        {
                            // If we don't have a special comparer, we can try to remove from the target by reference.
                            targetList.Remove(convertedOldItem);
                        }
                        else
                        {
                            // If we have special logic to compare items, then we need to search the target manually.
                            int targetIndex = targetList.IndexOf(o => comparer.Equals(o, convertedOldItem));
                            if (targetIndex >= 0)
                            {
                                targetList.RemoveAt(targetIndex);
                            }
                        }
                    }
                }
            }

            // At this point, newItemsList holds all of the items that have been added since the last event.

            int insertionIndex = newItemsIndex;
            foreach (var toInsert in newItemsList)
            {
                // Insert throws if insertionIndex is outside 0..Count of the target. This happens
                // when the target has drifted from the view.
                targetList.Insert(insertionIndex, toInsert);
                insertionIndex++;
            }
        }

        private void SourceViewChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            IList targetList = TargetCollection;

            // A Reset carries no item lists, so the whole target is rebuilt from the current view.
            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                SynchronizeTargetOnReset(_sourceCollectionView, targetList);
                return;
            }

            IList oldItems = e.OldItems;
            IList newItems = e.NewItems;
            int newItemsIndex = e.NewStartingIndex;

            // Look up the position of the new items in the source view when the event does not give it.
            if (newItems != null && newItems.Count > 0 && newItemsIndex < 0)
            {
                // The source view can leave NewStartingIndex at -1. The position of the first new
                // item in the view is used instead, which assumes the new items are contiguous
                // there.
                newItemsIndex = _sourceCollectionView.IndexOf(newItems[0]);
            }

            // A Move removes the items first, so they are inserted again at their new position.
            if (e.Action == NotifyCollectionChangedAction.Move)
            {
                SynchronizeTargetOnItemChange(ItemConverter, _targetEqualityComparer, oldItems, null, -1, targetList);
                oldItems = null;
            }

            SynchronizeTargetOnItemChange(ItemConverter, _targetEqualityComparer, oldItems, newItems, newItemsIndex, targetList);
        }

        /// <summary>
        /// Order matters. The listener is detached from the old view before the field is replaced,
        /// so no stale view keeps raising events into this instance. The target is then rebuilt to
        /// match the new view.
        /// </summary>
        private void UpdateListenersForNewSource()
        {
            // Remove the _source_ view listener.
            SourceViewListener.Remove(_sourceCollectionView);
            _sourceCollectionView = null;

            // An explicit SourceCollection takes precedence. The factory creates a fresh view only
            // when no collection is set.
            _sourceCollectionView = SourceCollection ?? SourceFactory?.CreateView();

            SourceViewListener.Add(_sourceCollectionView);

            // By setting the source view to null, we effectively take that as
            // a signal to clear the target as there will not be any items from the source
            // to maintain them.
            SynchronizeTargetOnReset(_sourceCollectionView, TargetCollection);
        }

        /// <summary>
        /// While SourceCollection is set the factory is ignored, so changing it neither re-creates
        /// the view nor touches the target.
        /// </summary>
        private void OnSourceFactoryChanged()
        {
            // Only update if we are not listening to the SourceCollection
            if (SourceCollection == null)
            {
                UpdateListenersForNewSource();
            }
        }

        private void OnSourceCollectionChanged()
        {
            UpdateListenersForNewSource();
        }

        /// <summary>
        /// The list being replaced is emptied, so items are never left behind in a list no longer
        /// maintained. The new list is rebuilt from the current view.
        /// </summary>
        private void OnTargetCollectionChanged(IList oldTargetList, IList newTargetList)
        {
            if (oldTargetList != newTargetList)
            {
                SynchronizeTargetOnReset(null, oldTargetList);
                SynchronizeTargetOnReset(_sourceCollectionView, newTargetList);
            }
        }

        /// <summary>
        /// Every target item was produced by the old converter, so the whole target is rebuilt with
        /// the new one.
        /// </summary>
        private void OnItemConverterChanged()
        {
            SynchronizeTargetOnReset(_sourceCollectionView, TargetCollection);
        }

        /// <summary>
        /// Gets or sets the factory that is used to create a collection view of the items being synchronized.
        /// </summary>
        /// <remarks>
        /// <para>
        /// If <see cref="SourceFactory"/> is specified and <see cref="SourceCollection"/> is not, the
        /// synchronizer will determine the current source collection view and will synchronize with it. If you
        /// want to use the same instance of a SourceFactory for more than one synchronizer, then you should
        /// set both <see cref="SourceFactory"/> and <see cref="SourceCollection"/> so that the entire synchronization
        /// is visible to the outside entity owning the source factory.
        /// </para>
        /// </remarks>
        public ICollectionViewFactory SourceFactory
        {
            get { return (ICollectionViewFactory)GetValue(SourceFactoryProperty); }
            set { SetValue(SourceFactoryProperty, value); }
        }

        private static void SourceFactoryChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((CollectionViewSynchronizer)d).OnSourceFactoryChanged();
        }

        /// <summary>
        /// Gets or sets the collection view that the synchronizer will listen to in order to keep the <see cref="TargetCollection"/> synchronized.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly",
            Justification = "Purpose of type is to synchronize items in two collections.")]
        public ICollectionView SourceCollection
        {
            get { return (ICollectionView)GetValue(SourceCollectionProperty); }
            set { SetValue(SourceCollectionProperty, value); }
        }

        private static void SourceCollectionChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((CollectionViewSynchronizer)d).OnSourceCollectionChanged();
        }

        /// <summary>
        /// Gets or sets the list that the synchronizer will keep synchronized with the <see cref="SourceCollection"/>.
        /// </summary>
        /// <remarks>
        /// If the <see cref="TargetCollection"/> is also an <see cref="IBindingList"/>, you may encounter
        /// situations that would cause out-of-sync issues. Specifically, a change to <see cref="ItemConverter"/> or
        /// <see cref="SourceCollection"/> after initialization (<see cref="SourceCollection"/> changes should be infrequent)
        /// would sever the synchronization with the binding list until a reset occurs.
        /// </remarks>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly",
            Justification = "Purpose of type is to synchronize items in two collections.")]
        public IList TargetCollection
        {
            get { return (IList)GetValue(TargetCollectionProperty); }
            set { SetValue(TargetCollectionProperty, value); }
        }

        private static void TargetCollectionChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((CollectionViewSynchronizer)d).OnTargetCollectionChanged((IList)e.OldValue, (IList)e.NewValue);
        }

        /// <summary>
        /// Gets or sets a value that tells the synchronizer how to convert an item in the <see cref="SourceCollection"/>
        /// to an item in the <see cref="TargetCollection"/>
        /// </summary>
        public Func<object, object> ItemConverter
        {
            get { return (Func<object, object>)GetValue(ItemConverterProperty); }
            set { SetValue(ItemConverterProperty, value); }
        }

        private static void ItemConverterChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((CollectionViewSynchronizer)d).OnItemConverterChanged();
        }

        private IWeakEventListener<INotifyCollectionChanged> SourceViewListener
        {
            get
            {
                if (_sourceViewListener == null)
                {
                    // Routing through the setter keeps a single place that stores the listener.
                    SourceViewListener = WeakEvent.CreateCollectionChangedListener(SourceViewChanged);
                }
                return _sourceViewListener;
            }
            set
            {
                if (!EqualityComparer<IWeakEventListener<INotifyCollectionChanged>>.Default.Equals(_sourceViewListener, value))
                {
                    _sourceViewListener = value;
                }
            }
        }

        /// <summary>
        /// Creates a new instance of the CollectionViewSynchronizer class.
        /// </summary>
        /// <returns>
        /// A new instance of the CollectionViewSynchronizer class.
        /// </returns>
        protected override Freezable CreateInstanceCore()
        {
            // Required by Freezable. Property values are copied by the base cloning logic, and the
            // copy always starts with a null comparer.
            return new CollectionViewSynchronizer();
        }
    }
}
