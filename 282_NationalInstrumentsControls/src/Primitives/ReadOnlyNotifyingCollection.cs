// Written new: declared nowhere in the tree. The scale and plot observer collections derive from it, and the legend and the
// thumbnail adapter hand out their items through it: a read-only view of a NotifyingCollection that passes on its
// changing, changed and property-changed notifications.
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// A read-only view of a <see cref="NotifyingCollection{T}"/> that raises the collection's notifications as its own.
    /// </summary>
    /// <typeparam name="T">The type of the items.</typeparam>
    public class ReadOnlyNotifyingCollection<T> : ReadOnlyCollection<T>, INotifyCollectionChanging, INotifyCollectionChanged, INotifyPropertyChanged
    {
        /// <summary>
        /// Initializes a new instance of <see cref="ReadOnlyNotifyingCollection{T}"/>.
        /// </summary>
        /// <param name="collection">The mutable collection to make read-only.</param>
        public ReadOnlyNotifyingCollection(NotifyingCollection<T> collection)
            : base(collection)
        {
            collection.CollectionChanging += (sender, e) => CollectionChanging?.Invoke(this, e);
            ((INotifyCollectionChanged)collection).CollectionChanged += (sender, e) => CollectionChanged?.Invoke(this, e);
            ((INotifyPropertyChanged)collection).PropertyChanged += (sender, e) => PropertyChanged?.Invoke(this, e);
        }

        /// <summary>Occurs before the items of the underlying collection change.</summary>
        public event EventHandler<NotifyCollectionChangingEventArgs> CollectionChanging;

        /// <summary>Occurs when the items of the underlying collection have changed.</summary>
        public event NotifyCollectionChangedEventHandler CollectionChanged;

        /// <summary>Occurs when a property of the underlying collection (its count or indexer) has changed.</summary>
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
