using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;

namespace NationalInstruments.BRAROLIN
{
    /// <summary>
    /// A collection of <see cref="Address"/> structures.
    /// </summary>
    [Serializable]
    public class AddressCollection : IList
    {
        // Member variable
        ArrayList _list;

        /// <summary>
        /// Initializes a new instance of the <see cref="AddressCollection"/> class.
        /// </summary>
        public AddressCollection()
        {
            // The list is untyped. Every path that adds to it either takes an Address or passes
            // through CheckType, so it only ever holds boxed Address values.
            _list = new ArrayList();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AddressCollection"/> class and
        /// copies the addresses from another <see cref="AddressCollection"/> to this 
        /// new <see cref="AddressCollection"/>.
        /// </summary>
        /// <param name="item">The <see cref="AddressCollection"/> to copy.</param>
        public AddressCollection(AddressCollection item) : this()
        {
            // A null source throws here before anything is copied, so the new collection is never
            // left half built.
            if (item == null) { throw new ArgumentNullException("item"); }
            // Copying the source's elements gives the new collection its own list. Later changes
            // to either collection do not show in the other.
            AddRange(item);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AddressCollection"/> class and
        /// copies the addresses from an array of addresses to this new 
        /// <see cref="AddressCollection"/>.
        /// </summary>
        /// <param name="item">A <see cref="Address"/> array to copy.</param>
        public AddressCollection(Address[] item) : this()
        {
            if (item == null) { throw new ArgumentNullException("item"); }
            AddRange(item);
        }

        // Overridden from System.Object
        /// <summary>
        /// Gets the type name and <see cref="Count"/> of this instance.
        /// </summary>
        /// <returns>
        /// For this object, the <see cref="T:System.String"/> value of 
        /// this object and its <see cref="Count"/>, suitable for 
        /// debugging purposes.
        /// </returns>
        public override string ToString()
        {
            // This uses the current culture, unlike Address.ToString, so how the count is written
            // can vary by machine.
            return string.Format(CultureInfo.CurrentCulture, 
                "{0}: Count={1}", GetType().Name, Count);
        }

        // List management

        /// <summary>
        /// Gets or sets the element at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the element to get or set.</param>
        /// <returns>
        /// An <see cref="Address"/> value.
        /// </returns>
        public Address this[int index] 
        { 
            // The stored value is a boxed struct. The cast returns a copy, so setting a property
            // on the result does not change the stored element. To change an element, assign the
            // whole Address back.
            get { return (Address)_list[index]; } 
            set 
            { 
                // The notification goes out only after the store succeeds. An index out of range
                // throws from the list first, and no event is raised.
                _list[index] = value;
                OnListChanged(new ListChangedEventArgs(
                    ListChangedType.ItemChanged, index));
            }
        }

        /// <summary>
        /// Gets or sets the element at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the element to get or set.</param>
        /// <returns>
        /// The element at the specified index.
        /// </returns>
        object IList.this[int index]
        {
            get { return _list[index]; }
            set 
            {
                // Without this check, the untyped IList path could put a non-Address object into
                // the list, and the typed indexer's cast would then fail later.
                CheckType(value);
                _list[index] = value;
                OnListChanged(new ListChangedEventArgs(
                    ListChangedType.ItemChanged, index));
            }
        }

        /// <summary>
        /// Adds an address to the end of the address collection.
        /// </summary>
        /// <param name="item">The address to add.</param>
        /// <returns>
        /// The zero-based index at which the new address was inserted.
        /// </returns>
        public int Add(Address item)
        {
            // The ItemAdded event carries the index the list reports. Since items are appended,
            // this is always the old Count.
            int index = _list.Add(item);
            OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, index));
            return index;
        }

        /// <summary>
        /// Adds an item to the <see cref="IList"/>.
        /// </summary>
        /// <param name="item">The object to add to the <see cref="IList"/>.</param>
        /// <returns>
        /// The position into which the new element was inserted, or -1 to indicate that 
        /// the item was not inserted into the collection.
        /// </returns>
        int IList.Add(object item)
        {
            // A null or non-Address object throws NotSupportedException rather than being stored.
            CheckType(item);
            int index = _list.Add(item);
            OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, index));
            return index;
        }

        /// <summary>
        /// Copies the elements of a specified <c>Address</c> array to the end of 
        /// the address collection.
        /// </summary>
        /// <param name="item">
        /// An <see cref="Array"/> or an instance of a type derived from <see cref="Array"/> 
        /// whose elements to be added to the address collection.
        /// </param>
        public void AddRange(Address[] item)
        {
            // A null array throws before the list is touched. An empty array adds nothing but
            // still raises a single Reset.
            if (item == null) { throw new ArgumentNullException("item"); }
            // Add the items individually without calling OnListChanged
            foreach (Address address in item)
            {
                // Items are added directly to the inner list, so no per-item ItemAdded events are
                // raised. One Reset after the loop reports the whole batch, and listeners must
                // rebuild rather than apply deltas.
                _list.Add(address);
            }
            // Reset the list to notify of the change
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, 0));
        }

        /// <summary>
        /// Copies the elements of an <see cref="AddressCollection"/> to the end of the 
        /// address collection.
        /// </summary>
        /// <param name="item">
        /// An <see cref="AddressCollection"/> whose elements to be added to the 
        /// address collection.
        /// </param>
        public void AddRange(AddressCollection item)
        {
            // If a collection is passed to its own AddRange, the enumeration of the inner list is
            // invalidated by the first add and throws.
            if (item == null) { throw new ArgumentNullException("item"); }
            // Add the items individually without calling OnListChanged
            foreach (Address address in item)
            {
                _list.Add(address);
            }
            // Reset the list to notify of the change
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, 0));
        }

        /// <summary>
        /// Removes all addresses from the address collection.
        /// </summary>
        public void Clear()
        {
            // Clearing an already empty collection still raises Reset.
            _list.Clear();
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, 0));
        }

        /// <summary>
        /// Gets the number of elements contained in the address collection.
        /// </summary>
        public int Count { get { return _list.Count; } }

        /// <summary>
        /// Determines whether an address is in the address collection.
        /// </summary>
        /// <param name="item">The address to locate in the address collection.</param>
        /// <returns>
        /// <c>true</c> if item is found in the address collection; otherwise, 
        /// <c>false</c>.
        /// </returns>
        public bool Contains(Address item)
        {
            // Address is a struct, so the match uses value equality: two addresses with the same
            // primary and secondary parts count as equal.
            return _list.Contains(item);
        }

        /// <summary>
        /// Determines whether the <see cref="IList"/> contains a specific value.
        /// </summary>
        /// <param name="item">The object to locate in the <see cref="IList"/>.</param>
        /// <returns>
        /// <c>true</c> if item is found in the <see cref="IList"/>; otherwise, 
        /// <c>false</c>.
        /// </returns>
        bool IList.Contains(object item)
        {
            // A wrong type throws NotSupportedException instead of returning false, so
            // IList.Contains cannot be used to probe with other object types.
            CheckType(item);
            return _list.Contains(item);
        }

        /// <summary>
        /// Copies the entire address collection to a compatible 
        /// one-dimensional <c>Address[] Array</c>
        /// , starting at the specified index of the target array.
        /// </summary>
        /// <param name="array">
        /// The one-dimensional <see cref="Array"/> that is the destination of the 
        /// elements copied from address collection. The <see cref="Array"/> must 
        /// have zero-based indexing.
        /// </param>
        /// <param name="index">The zero-based index in array at which copying begins.</param>
        public void CopyTo(Address[] array, int index)
        {
            _list.CopyTo(array, index);
        }

        /// <summary>
        /// Copies the entire <see cref="AddressCollection"/> to a compatible 
        /// one-dimensional <see cref="Array"/>, starting at the specified index 
        /// of the target array.
        /// </summary>
        /// <param name="array">
        /// The one-dimensional <see cref="Array"/> that is the destination of the 
        /// elements copied from collection. The <see cref="Array"/> must have 
        /// zero-based indexing.
        /// </param>
        /// <param name="index">The zero-based index in array at which copying begins.</param>
        void ICollection.CopyTo(Array array, int index)
        {
            _list.CopyTo(array, index);
        }

        /// <summary>
        /// Searches for the specified address and returns the zero-based 
        /// index of the first occurrence within the entire address collection.
        /// </summary>
        /// <param name="item">The address to locate in the address collection.</param>
        /// <returns>
        /// The zero-based index of the first occurrence of item within the entire 
        /// address collection, if found; otherwise, -1.
        /// </returns>
        public int IndexOf(Address item)
        {
            return _list.IndexOf(item);
        }

        /// <summary>
        /// Searches for the specified object and returns the index of the first 
        /// occurrence within the entire <see cref="IList"/>.
        /// </summary>
        /// <param name="item">The <see cref="Object"/> to locate in the <see cref="IList"/>.</param>
        /// <returns>
        /// The zero-based index of the first occurrence of item within the entire 
        /// <see cref="IList"/>, if found; otherwise, -1.
        /// </returns>
        int IList.IndexOf(object item)
        {
            // Like Contains, a non-Address argument throws rather than returning -1.
            CheckType(item);
            return _list.IndexOf(item);
        }

        /// <summary>
        /// Inserts an element into the address collection at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index at which item should be inserted.</param>
        /// <param name="item">The address to insert.</param>
        public void Insert(int index, Address item)
        {
            _list.Insert(index, item);
            // The event index is the insert position. Items after it shift up by one, and no
            // separate event is raised for them.
            OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, index));
        }
        
        /// <summary>
        /// Inserts an item to the <see cref="IList"/> at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index at which item should be inserted.</param>
        /// <param name="item">The <see cref="Object"/> to insert into the <see cref="IList"/>.</param>
        void IList.Insert(int index, object item)
        {
            CheckType(item);
            _list.Insert(index, item);
            OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, index));
        }

        /// <summary>
        /// Gets a value indicating whether access to the <see cref="AddressCollection"/> 
        /// is synchronized (thread-safe).
        /// </summary>
        bool ICollection.IsSynchronized { get { return _list.IsSynchronized; } }

        /// <summary>
        /// Gets a value indicating whether the address collection has a fixed size.
        /// </summary>
        bool IList.IsFixedSize { get { return _list.IsFixedSize; } }

        /// <summary>
        /// Gets a value indicating whether the address collection is read-only.
        /// </summary>
        bool IList.IsReadOnly { get { return _list.IsReadOnly; } }

        /// <summary>
        /// Gets an object that can be used to synchronize access to the
        /// <see cref="AddressCollection"/>.
        /// </summary>
        object ICollection.SyncRoot { get { return _list.SyncRoot; } }

        /// <summary>
        /// Returns an enumerator that can iterate through the address collection.
        /// </summary>
        /// <returns>
        /// An <see cref="IEnumerator"/> for the entire address collection.
        /// </returns>
        public IEnumerator GetEnumerator()
        {
            return new AddressEnumerator(_list);
        }

        /// <summary>
        /// Removes the first occurrence of a specific address from the
        /// address collection.
        /// </summary>
        /// <param name="item">The address to remove from the address collection.</param>
        public void Remove(Address item)
        {
            // Only the first equal element is removed, even when duplicates exist. A missing item
            // is silently ignored, and no event is raised.
            int index = IndexOf(item);
            if (index >= 0)
                RemoveAt(index);
        }

        /// <summary>
        /// Removes the first occurrence of a specific object from the 
        /// <see cref="IList"/>.
        /// </summary>
        /// <param name="item">The <see cref="Object"/> to remove from the <see cref="IList"/>.</param>
        void IList.Remove(object item)
        {
            CheckType(item);
            // The search goes through the IList path so the type check and value match are the
            // same as in IList.IndexOf.
            int index = ((IList)this).IndexOf(item);
            if (index >= 0)
                RemoveAt(index);
        }

        /// <summary>
        /// Removes the address collection item at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the element to remove.</param>
        public void RemoveAt(int index)
        {
            // An invalid index throws from the list, and no ItemDeleted event is raised.
            _list.RemoveAt(index);
            OnListChanged(new ListChangedEventArgs(ListChangedType.ItemDeleted, index));
        }

        // Protected methods
        /// <summary>
        /// Occurs when the address collection changes.
        /// </summary>
        protected virtual void OnListChanged(ListChangedEventArgs e)
        {
        }

        // Private methods
        private void CheckType(object val)
        {
            // The check rejects null as well, because "is" is false for null. A null therefore
            // reports its type as "(Unknown)".
            if (!(val is Address))
            {
                string message = string.Format("This collection does not support objects of type {0}.",
                    (val == null) ? "(Unknown)" : val.GetType().Name);
                throw new NotSupportedException(message);
            }
        }
        
        // Nested class AddressEnumerator.
        private class AddressEnumerator : IEnumerator
        {
            private IEnumerator _enumerator;
            private IEnumerable _source;

            /// <summary>
            /// The wrapper holds the inner list's enumerator. Changing the collection while
            /// enumerating makes MoveNext or Current throw, as the list's enumerator does.
            /// </summary>
            public AddressEnumerator(IEnumerable source)
            {
                _source = source;
                _enumerator = _source.GetEnumerator();
            }

            // Overridden from IEnumerator
            public object Current
            {
                // This returns the boxed element as object, so callers must cast it to Address.
                get { return _enumerator.Current; }
            }
            
            public bool MoveNext()
            {
                return _enumerator.MoveNext();
            }

            public void Reset()
            {
                _enumerator.Reset();
            }
        }
    }
}
