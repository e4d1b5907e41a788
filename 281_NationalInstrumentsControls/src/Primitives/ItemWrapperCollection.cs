using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Observable collection of <see cref="ItemWrapper{T}"/> that facilitates structural data binding.
    /// </summary>
    /// <typeparam name="T">The type to wrap in the <see cref="ItemWrapper{T}"/>.</typeparam>
    public class ItemWrapperCollection<T> : NotifyingCollection<ItemWrapper<T>>
    {
        /// <summary>
        /// The unwrapped collection kept in step with this one; edits in either direction are
        /// mirrored to the other.
        /// </summary>
        private readonly NotifyingCollection<T> _source;
        /// <summary>
        /// Set while this collection writes to the source, so the source's own change notice is not
        /// wrapped and applied a second time.
        /// </summary>
        private readonly ScopedFlag _itemsChanging = new ScopedFlag("items changing");
        /// <summary>
        /// Set while applying a change that came from the source, so it is not written back to the
        /// source again.
        /// </summary>
        private readonly ScopedFlag _fromSource = new ScopedFlag("source change");
        /// <summary>
        /// Reused one-element buffer for inserting items one at a time without allocating an array
        /// for each.
        /// </summary>
        private readonly ItemWrapper<T>[] _singleAdd = new ItemWrapper<T>[1];

        /// <summary>Creates an instance of the <see cref="ItemWrapperCollection{T}"/> class.</summary>
        public ItemWrapperCollection(NotifyingCollection<T> source)
        {
            source.GuardParam("source").NotNull();
            CollectionChanging += OnCollectionChanging;
            _source = source;
            source.CollectionChanging += OnSourceCollectionChanging;
            // The initial fill comes from the source, so it must not be replayed into it.
            using (_fromSource.SetFlag())
            {
                AddRange(Wrap(source));
            }
        }

        /// <inheritdoc/>
        protected override bool ChangeItemsCore(int index, int removeCount, ItemWrapper<T>[] newItems)
        {
            // Removes from the highest index down so earlier removals do not shift the positions
            // still to remove; for index 2 and removeCount 3 this removes 4, then 3, then 2.
            for (int i = index + removeCount - 1; i >= index; i--)
            {
                base.ChangeItemsCore(i, 1, Default<ItemWrapper<T>>.EmptyArray);
            }
            int next = index;
            // Inserts one item per base call, so each item gets its own changing notice and
            // handler hookup.
            foreach (var item in newItems)
            {
                _singleAdd[0] = item;
                base.ChangeItemsCore(next, 0, _singleAdd);
                ++next;
            }
            return true;
        }

        /// <inheritdoc/>
        protected override Freezable CreateInstanceCore()
        {
            return new ItemWrapperCollection<T>(_source);
        }
        private void OnItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == ItemWrapper<T>.ItemPropertyName)
            {
                using (_itemsChanging.SetFlag())
                {
                    var item = sender.AssertType<ItemWrapper<T>>();
                    // A wrapper with no index yet has no source slot to write into.
                    if (item.Index.HasValue)
                    {
                        // If someone changes the item of an ItemWrapper, 
                        // push it back to the original collection.  This
                        // is why ItemWrapper needs to be our own type rather
                        // than using ShadowBox<T> or some other existing
                        // mechanism of wrapping values.
                        _source[item.Index.Value] = item.Item;
                    }
                }
            }
        }
        private void OnSourceCollectionChanging(object sender, NotifyCollectionChangingEventArgs e)
        {
            if (!_itemsChanging.IsSet)
            {
                // Taken now, while the pending change is described, for use in the callback after
                // it is done.
                var removeCount = e.OldItems.Count;
                // Deferred until the source has finished changing so the wrapped side mirrors the
                // final state.
                e.AddChangeCompleteCallback(() => OnSourceCollectionChanged(e.StartingIndex, removeCount, e.NewItems));
            }
        }

        private void OnSourceCollectionChanged(int startingIndex, int removeCount, IList newItems)
        {
            using (_fromSource.SetFlag())
            {
                // Do a manual ReplaceRange to get the wrapped type to go through
                // since Source is typed to T instead of ItemWrapper<T>.
                ReplaceRange(startingIndex, removeCount, Wrap((IEnumerable<T>)newItems));
            }
        }

        private static IEnumerable<ItemWrapper<T>> Wrap(IEnumerable<T> unwrappedItems)
        {
            return unwrappedItems.Select(ItemWrapper.Create);
        }

        private void OnCollectionChanging(object sender, NotifyCollectionChangingEventArgs e)
        {
            // Unhooks removed wrappers so edits to them no longer reach the source.
            foreach (ItemWrapper<T> oldItem in e.OldItems)
            {
                oldItem.PropertyChanged -= OnItemPropertyChanged;
            }
            foreach (ItemWrapper<T> newItem in e.NewItems)
            {
                newItem.PropertyChanged += OnItemPropertyChanged;
            }

            var removeCount = e.OldItems.Count;
            e.AddChangeCompleteCallback(() =>
            {
                // Update the indices
                for (int i = e.StartingIndex; i < Count; i++)
                {
                    // Every item from the change point onward may have shifted, so all of them are
                    // renumbered, not only the new ones.
                    this[i].Index = i;
                }
                if (!_fromSource.IsSet)
                {
                    // Only propagate to the source collection, if we didn't get the
                    // change from that collection
                    using (_itemsChanging.SetFlag())
                    {
                        // Sets the flag first so the source's resulting changing notice is ignored
                        // by OnSourceCollectionChanging.
                        _source.ReplaceRange(e.StartingIndex, removeCount, Unwrap(e.NewItems));
                    }
                }
            });
        }

        private static IEnumerable<T> Unwrap(IList wrappedItems)
        {
            return wrappedItems.Cast<ItemWrapper<T>>().Select(item => item.Item);
        }
    }
}
