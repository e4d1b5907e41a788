using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Defines the mediator between a <see cref="PropertyValue"/> and another set of data, such as a <see cref="List{T}"/>
    /// </summary>
    public abstract class PropertyValueCollection : IEnumerable<object>, INotifyCollectionChanged
    {
        /// <summary>
        /// Set once by the constructor and exposed read-only through Parent; the collection never
        /// changes which PropertyValue it mediates for.
        /// </summary>
        private PropertyValue _parent;

        /// <summary>
        /// The parent as a <see cref="PropertyValue"/>
        /// </summary>
        public PropertyValue Parent { get { return _parent; }}

        /// <remarks/>
        public event NotifyCollectionChangedEventHandler CollectionChanged;

        /// <remarks/>
        IEnumerator IEnumerable.GetEnumerator()
        {
            // The non-generic enumerator forwards to the abstract generic one, so a derived class
            // supplies a single enumeration that serves both interfaces.
            return GetEnumerator();
        }

        /// <summary>
        /// Gets the object at the specified index
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public abstract object this[int index] { get; set; }

        /// <summary>
        /// Remove the object at the specified index
        /// </summary>
        /// <param name="index"></param>
        /// <exception cref="ArgumentOutOfRangeException">the provided index is outside of the valid range</exception>
        public abstract void RemoveAt(int index);

        /// <summary>
        /// Add an item to the collection
        /// </summary>
        /// <param name="item"></param>
        public abstract void Add(object item);

        /// <summary>
        /// Retrieve the number of elements in the collection
        /// </summary>
        public abstract int Count { get; }

        /// <remarks/>
        public abstract IEnumerator<object> GetEnumerator();

        /// <summary>
        /// Creates a new instance of a <see cref="PropertyValueCollection"/>
        /// </summary>
        /// <param name="parent">The <see cref="PropertyValue"/> that fetches this object to use as a parent for internal references</param>
        protected PropertyValueCollection(PropertyValue parent)
        {
            // The parent is stored as given; no null check is made here, so Parent is null
            // whenever the subclass passes null.
            _parent = parent;
        }

        /// <summary>
        /// Helper method to raise the <see cref="CollectionChanged"/> event.
        /// </summary>
        /// <param name="e">The <see cref="NotifyCollectionChangedEventArgs"/> for the event</param>
        protected void NotifyCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            // Copying the delegate to a local first means a handler removed on another thread
            // between the null test and the call cannot cause a null invocation.
            var handler = CollectionChanged;

            if (handler != null)
            {
                // The sender is always this collection, never the parent PropertyValue.
                handler(this, e);
            }
        }
    }
}
