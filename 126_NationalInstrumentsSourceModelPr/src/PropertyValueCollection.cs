using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SourceModel.PropertyEditing
{
    /// <summary>
    /// A collection of <see cref="PropertyValue"/>.
    /// </summary>
    public abstract class PropertyValueCollection : IEnumerable<object>, INotifyCollectionChanged
    {
        /// <summary>
        /// Set once in the constructor and never reassigned.
        /// </summary>
        private PropertyValue _parent;

        /// <summary>
        /// Gets or sets the item at the given index.
        /// </summary>
        /// <param name="index">The index of the item.</param>
        /// <returns>The item at the given index.</returns>
        public abstract object this[int index] { get; set; }

        /// <summary>
        /// Removes the item at the given index.
        /// </summary>
        /// <param name="index">The index of the item to remove.</param>
        public abstract void RemoveAt(int index);

        /// <summary>
        /// Adds an item to the collection.
        /// </summary>
        /// <param name="item">The item to add.</param>
        public abstract void Add(object item);

        /// <summary>
        /// Gets the number of items in the collection.
        /// </summary>
        public abstract int Count { get; }

        /// <summary>
        /// Returns an enumerator over the items of the collection.
        /// </summary>
        /// <returns>The enumerator.</returns>
        public abstract IEnumerator<object> GetEnumerator();


        /// <summary>
        /// Creates an instance of the <see cref="PropertyValueCollection"/> class.
        /// </summary>
        /// <param name="parent">The parent <see cref="PropertyValue"/>.</param>
        protected PropertyValueCollection(PropertyValue parent)
        {
            _parent = parent;
        }

        /// <summary>
        /// Gets the <see cref="PropertyValue"/> the collection belongs to.
        /// </summary>
        public PropertyValue Parent
        {
            get { return _parent; }
        }

        #region INotifyCollectionChanged
        private NotifyCollectionChangedEventHandler _collectionChanged;

        /// <summary>
        /// Occurs when the collection changes.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
        public event NotifyCollectionChangedEventHandler CollectionChanged
        {
            add { _collectionChanged += value; }
            remove { _collectionChanged -= value; }
        }
        #endregion

        /// <inheritdoc/>
        System.Collections.IEnumerator IEnumerable.GetEnumerator()
        {
            // The non-generic enumerator forwards to the typed one, so both yield the same items.
            return GetEnumerator();
        }

        /// <summary>
        /// Raises the <see cref="CollectionChanged"/> event.
        /// </summary>
        /// <param name="e">The event arguments.</param>
        protected void NotifyCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            // Copying the delegate first means a handler removed on another thread between the
            // check and the call cannot turn the call into a null invocation.
            var tmp = _collectionChanged;
            if (tmp != null)
            {
                tmp(this, e);
            }
        }
    }
}
