using System;
using System.ComponentModel;
using System.Collections;
using System.Globalization;

namespace NationalInstruments.UI.Internal
{
    /// <summary>
    /// Represents a strongly typed collection of <see cref="ScaleElement.CustomDivision"/> objects.
    /// </summary>
    internal class CustomDivisionCollection : System.Collections.IList
    {
        /// <summary>
        /// Holds the divisions as plain objects; every typed member casts on the way out, so only
        /// CustomDivision instances may be stored.
        /// </summary>
        private System.Collections.ArrayList m_list;
        private System.ComponentModel.CollectionChangeEventHandler m_collectionChanged;

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomDivisionCollection"/> class
        /// that is empty and has the default initial capacity.
        /// </summary>
        public CustomDivisionCollection() {
            m_list = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Intialize a new instance of the <see cref="CustomDivisionCollection"/> class
        /// by using to fill with the (<c>ScaleElement.CustomDivision[]</c>) to initialize.
        /// </summary>
        /// <param name="item">an (<c>ScaleElement.CustomDivision[]</c>) to initialize the new instance with</param>
        public CustomDivisionCollection(CustomDivisionCollection item)
            : this() {
            // Null is rejected here even though AddRange checks it again, so the error names the
            // constructor argument.
            if (item == null)
                throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentNull("item");
            // Each element goes through Add, so duplicates or owned divisions in the source throw
            // and leave this collection partly filled.
            this.AddRange(item);
        }
        /// <summary>
        /// Intialize a new instance of the <see cref="CustomDivisionCollection"/> class
        /// by using to fill with the (<c>ScaleElement.CustomDivision[]</c>) to initialize.
        /// </summary>
        /// <param name="item">an (<c>ScaleElement.CustomDivision[]</c>) to initialize the new instance with</param>
        public CustomDivisionCollection(ScaleElement.CustomDivision[] item)
            : this() {
            if (item == null)
                throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentNull("item");
            this.AddRange(item);
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Returns the name of this object type and the number of elements contained
        /// in the collection.
        /// </summary>
        /// <returns>the name of object type and the number of elements</returns>
        public override string ToString() {
            return string.Format(
                System.Globalization.CultureInfo.CurrentCulture,
                "{0}: Count={1}",
                new object[] {this.GetType().Name, this.Count});
        }

        /// <summary>
        /// Gets or sets the <see cref="ScaleElement.CustomDivision"/> at the
        /// specified index.
        /// </summary>
        /// <value>
        /// The <see cref="ScaleElement.CustomDivision"/>.
        /// </value>
        public virtual ScaleElement.CustomDivision this[int index] {
            get { return (ScaleElement.CustomDivision)this.m_list[index]; }
            set {
                // Assigning the same instance again is a no-op and raises no events; a different
                // instance is validated before the old one is removed.
                if ((object)this[index] != (object)value) {
                    this.ValidateArgs((ScaleElement.CustomDivision)value);
                    // The swap is done as RemoveAt then Insert, so listeners see a Remove event
                    // followed by an Add event rather than a replace.
                    this.RemoveAt(index);
                    this.Insert(index, value);
                }
            }
        }

        object System.Collections.IList.this[int index] {
            get { return this.m_list[index]; }
            set {
                // Non-CustomDivision values, including null, are rejected with the
                // typed-collection exception instead of an InvalidCastException.
                ScaleElement.CustomDivision memberType = value as ScaleElement.CustomDivision;
                if (memberType == null) {
                    throw CreateUnsupportedTypeException(value);
                }
                this[index] = (ScaleElement.CustomDivision)memberType;
            }
        }

        /// <summary>
        /// Adds a <see cref="ScaleElement.CustomDivision"/> to the end of the collection.
        /// </summary>
        /// <param name="item">The <see cref="ScaleElement.CustomDivision"/> to be added to the end of the collection.</param>
        public virtual int Add(ScaleElement.CustomDivision item) {
            // Validation runs before the list changes, so a rejected item leaves the collection
            // and its listeners untouched.
            ValidateArgs(item);
            int i = this.m_list.Add(item);
            OnCollectionChanged(new System.ComponentModel.CollectionChangeEventArgs(System.ComponentModel.CollectionChangeAction.Add, item));
            return i;
        }

        int System.Collections.IList.Add(object item) {
            ScaleElement.CustomDivision memberType = item as ScaleElement.CustomDivision;
            if (memberType == null) {
                throw CreateUnsupportedTypeException(item);
            }
            return Add((ScaleElement.CustomDivision)memberType);
        }




        /// <summary>
        /// Adds an array of (<c>ScaleElement.CustomDivision[]</c>) values to the end of the collection.
        /// </summary>
        /// <param name="item">The (<c>ScaleElement.CustomDivision[]</c>) to be added to the end of the collection.</param>
        public void AddRange(ScaleElement.CustomDivision[] item) {
            if (item == null) {
                throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentNull("item");
            }
            // Items are added one at a time; if one fails validation, the ones before it stay
            // added and have already raised events.
            foreach (ScaleElement.CustomDivision ele in item) {
                this.Add((ScaleElement.CustomDivision)ele);
            }
        }

        /// <summary>
        /// Adds an array of (<c>ScaleElement.CustomDivision[]</c>) values to the end of the collection.
        /// </summary>
        /// <param name="item">The (<c>ScaleElement.CustomDivision[]</c>) to be added to the end of the collection.</param>
        public void AddRange(CustomDivisionCollection item) {
            if (item == null) {
                throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentNull("item");
            }
            // Enumerating a collection while adding to it throws, so passing this same collection
            // would fail once the first item is added; a duplicate check also rejects every
            // element.
            foreach (ScaleElement.CustomDivision ele in item) {
                this.Add(ele);
            }
        }


        /// <summary>
        /// Removes all objects from the collection.
        /// </summary>
        public virtual void Clear() {
            // The items are copied out before the list is emptied so each one can still be
            // reported in a Remove event after the list is already empty.
            ScaleElement.CustomDivision[] items = new ScaleElement.CustomDivision[m_list.Count];
            m_list.CopyTo(items);
            m_list.Clear();

            // One Remove event is raised per former item, in the old order; an empty collection
            // raises none.
            foreach (ScaleElement.CustomDivision element in items) {
                OnCollectionChanged(new System.ComponentModel.CollectionChangeEventArgs(System.ComponentModel.CollectionChangeAction.Remove, element));
            }
        }

        /// <summary>
        /// Gets the number of elements actually contained in the collection.
        /// </summary>
        public virtual int Count {
            get { return m_list.Count; }
        }

        /// <summary>
        /// Gets a value indicating whether the collection contains the given <see cref="ScaleElement.CustomDivision"/>.
        /// </summary>
        /// <param name="item">The <see cref="ScaleElement.CustomDivision"/> to check for.</param>
        /// <returns><see langword="true"/> if item is found in the collection; otherwise, <see langword="false"/>.</returns>
        public virtual bool Contains(ScaleElement.CustomDivision item) {
            return this.m_list.Contains(item);
        }

        bool System.Collections.IList.Contains(object item) {
            // A null or foreign object throws here instead of returning false as IList.Contains
            // usually would.
            ScaleElement.CustomDivision memberType = item as ScaleElement.CustomDivision;
            if (memberType == null) {
                throw CreateUnsupportedTypeException(item);
            }
            return Contains(memberType);
        }

        /// <summary>
        /// Copies the entire collection to a compatible one-dimensional <see cref="Array"/>,
        /// starting at the specified index of the target array.
        /// </summary>
        /// <param name="array">The one-dimensional array to copy to.</param>
        /// <param name="index">The zero-based index in array at which copying begins.</param>
        public virtual void CopyTo(ScaleElement.CustomDivision[] array, int index) {
            m_list.CopyTo(array, index);
        }

        void System.Collections.ICollection.CopyTo(System.Array array, int index) {
            // The cast throws InvalidCastException when the target is not a CustomDivision array,
            // such as an object array.
            this.CopyTo((ScaleElement.CustomDivision[])array, index);
        }

        /// <summary>
        /// Copies the elements of the Collection instance to an array of Object type, starting at a particular Array index.
        /// </summary>
        /// <param name="array">The one-dimensional Array of Object type that is the destination of the elements copied from the Collection. The Array must have zero-based indexing.</param>
        /// <param name="index">The zero-based index in array at which copying begins.</param>
        public void CopyObjectTo(System.Array array, int index) {
            // The scratch array is sized to the target, so copying throws when index plus Count
            // exceeds the target length.
            ScaleElement.CustomDivision[] memberArray = new ScaleElement.CustomDivision[array.Length];
            CopyTo(memberArray, index);
            for (int i = 0; i < memberArray.Length; i++) {
                // Slots the collection did not fill stay null, and the matching target slots are
                // set to null rather than left as they were.
                if (memberArray[i] == null) {
                    array.SetValue(null, i);
                    continue;
                }
                // The target receives each division's Object value, not the division itself.
                array.SetValue(memberArray[i].Object, i);
            }
        }


        /// <summary>
        /// Returns The index of the given <see cref="ScaleElement.CustomDivision"/>. If the item is not found in the collection, default value of <c>-1</c> is returned.
        /// </summary>
        /// <param name="item">The <see cref="ScaleElement.CustomDivision"/> to check for.</param>
        /// <returns>The index of the given <see cref="ScaleElement.CustomDivision"/>, <c>-1</c> otherwise</returns>
        public virtual int IndexOf(ScaleElement.CustomDivision item) {
            return m_list.IndexOf(item);
        }

        int System.Collections.IList.IndexOf(object item) {
            ScaleElement.CustomDivision memberType = item as ScaleElement.CustomDivision;
            // A foreign object throws instead of giving -1.
            if (memberType == null) {
                throw CreateUnsupportedTypeException(item);
            }
            return IndexOf(memberType);
        }

        /// <summary>
        /// Inserts the given <see cref="ScaleElement.CustomDivision"/> in the collection at the specified position.
        /// </summary>
        /// <param name="index">The index to insert <see cref="ScaleElement.CustomDivision"/>.</param>
        /// <param name="item">The <see cref="ScaleElement.CustomDivision"/> to be inserted in the collection.</param>
        public virtual void Insert(int index, ScaleElement.CustomDivision item) {
            // Insert shares Add's checks: no null, no duplicate, no division already owned.
            ValidateArgs(item);
            m_list.Insert(index, item);
            OnCollectionChanged(new System.ComponentModel.CollectionChangeEventArgs(System.ComponentModel.CollectionChangeAction.Add, item));
        }

        void System.Collections.IList.Insert(int index, object item) {
            ScaleElement.CustomDivision memberType = item as ScaleElement.CustomDivision;
            if (memberType == null) {
                throw CreateUnsupportedTypeException(item);
            }
            Insert(index, memberType);
        }

        /// <summary>
        /// Gets a value indicating whether the collection is synchronized.
        /// </summary>
        /// <returns><see langword="true" /> if the collection is synchronized; otherwise, <see langword="false" />.</returns>
        public virtual bool IsSynchronized {
            get { return m_list.IsSynchronized; }
        }


        /// <summary>
        /// Gets or sets a value indicating whether the collection has a fixed size.
        /// </summary>
        public virtual bool IsFixedSize {
            get { return m_list.IsFixedSize; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the collection is read-only.
        /// </summary>
        public virtual bool IsReadOnly {
            get { return m_list.IsReadOnly; }
        }

        /// <summary>
        /// Gets an object that can be used to synchronize the collection.
        /// </summary>
        public virtual object SyncRoot {
            get { return m_list.SyncRoot; }
        }


        /// <summary>
        /// Returns an enumerator that can iterate through the collection.
        /// </summary>
        /// <returns>An enumerator for the entire collection.</returns>
        public virtual System.Collections.IEnumerator GetEnumerator() {
            return this.m_list.GetEnumerator();
        }

        /// <summary>
        /// Returns an enumerator that can iterate through the collection.
        /// </summary>
        /// <returns>An enumerator for the entire collection.</returns>
        public virtual System.Collections.IEnumerator GetObjectEnumerator() {
            // Wraps the list enumerator so callers see each division's Object value instead of the
            // division.
            return new ObjectEnumerator(m_list.GetEnumerator());
        }





        /// <summary>
        /// Removes the first occurrence of a specific <see cref="ScaleElement.CustomDivision"/> from the collection.
        /// </summary>
        /// <param name="item">The <see cref="ScaleElement.CustomDivision"/> to remove from the collection.</param>
        public void Remove(ScaleElement.CustomDivision item) {
            int index = this.IndexOf(item);
            // Removing an item that is not present does nothing and raises no event.
            if (index >= 0) {
                this.RemoveAt(index);
            }
        }

        void System.Collections.IList.Remove(object item) {
            ScaleElement.CustomDivision memberType = item as ScaleElement.CustomDivision;
            if (memberType == null) {
                // A foreign object throws here, unlike IList.Remove, which usually ignores items
                // it does not hold.
                throw CreateUnsupportedTypeException(item);
            }
            Remove(memberType);
        }


        /// <summary>
        /// Removes the <see cref="ScaleElement.CustomDivision"/> at the specified index of the collection.
        /// </summary>
        /// <param name="index">The index of the element to remove.</param>
        public virtual void RemoveAt(int index) {
            // The element is read before removal so the Remove event can carry it.
            object obj = m_list[index];
            m_list.RemoveAt(index);
            OnCollectionChanged(new System.ComponentModel.CollectionChangeEventArgs(System.ComponentModel.CollectionChangeAction.Remove, obj));
        }
        #endregion

        #region Events
        /// <summary>
        /// Occurs when the collection is modified.
        /// </summary>
        public event System.ComponentModel.CollectionChangeEventHandler CollectionChanged {
            add {
                // Locking on this instance keeps concurrent subscribe and unsubscribe calls from
                // losing a handler.
                lock (this) {
                    m_collectionChanged = (System.ComponentModel.CollectionChangeEventHandler)System.Delegate.Combine(m_collectionChanged, value);
                }
            }
            remove {
                lock (this) {
                    m_collectionChanged = (System.ComponentModel.CollectionChangeEventHandler)System.Delegate.Remove(m_collectionChanged, value);
                }
            }
        }

        /// <summary>
        /// Occurs when the collection is modified.
        /// </summary>
        /// <param name="e">
        /// A <see cref="System.ComponentModel.CollectionChangeEventArgs"/> object
        /// that contains the event data.
        /// </param>
        protected virtual void OnCollectionChanged(System.ComponentModel.CollectionChangeEventArgs e) {
            // A local copy keeps an unsubscribe between the check and the call from making it fail.
            System.ComponentModel.CollectionChangeEventHandler handler = m_collectionChanged;
            if (handler != null)
                handler(this, e);
        }
        #endregion

        #region Restricted

        private static System.Exception CreateUnsupportedTypeException(object item) {
            return NationalInstruments.Restricted.ExceptionBuilderBase.TypedCollectionDoesNotSupportType(typeof(ScaleElement.CustomDivision), item);
        }

        /// <summary>
        /// validate our incoming item
        /// use our type specific items if possible
        /// still need to cast when accessing items
        /// throw out the object one if it exists in the collection
        /// </summary>
        /// <param name="item">the item to validate</param>
        protected virtual void ValidateArgs(ScaleElement.CustomDivision item) {
            if (item == null) {
                throw ExceptionBuilder.CollectionArgumentNull();
            }
            // An IndexOf result is always below Count when found, so the range check only matters
            // for the -1 case.
            int index = this.IndexOf(item);

            if (index >= 0 && index < this.Count) {
                throw ExceptionBuilder.AlreadyInCollection(item.Object);
            }
            // A division that already has an Owner cannot be added, so it cannot belong to two
            // collections.
            if (item.Owner != null) {
                throw ExceptionBuilder.AlreadyOwned(item.Object);
            }
        }
        #endregion

        #region Public Types
        /// <summary>
        /// Internal class for CustomDivisionCollection.
        /// </summary>
        private class ObjectEnumerator : System.Collections.IEnumerator
        {
            private System.Collections.IEnumerator m_enumerator;

            public ObjectEnumerator(System.Collections.IEnumerator enumerator) {
                this.m_enumerator = enumerator;
            }

            /// <summary>
            /// Gets the current element in the collection.
            /// </summary>
            public object Current {
                // Current reads the inner enumerator, so it throws before MoveNext or after the
                // end just as the list enumerator does.
                get { return ((ScaleElement.CustomDivision)m_enumerator.Current).Object; }
            }

            /// <summary>
            /// Advances the enumerator to the next element of the collection.
            /// </summary>
            public bool MoveNext() {
                return m_enumerator.MoveNext();
            }

            /// <summary>
            /// Sets the enumerator to its initial position, which is before the first element in the collection.
            /// </summary>
            public void Reset() {
                m_enumerator.Reset();
            }
        }


        #endregion
    }
}
