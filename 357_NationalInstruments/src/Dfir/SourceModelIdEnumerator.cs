#region Using directives

using NationalInstruments;
using System;
using System.Collections;
using System.Collections.Generic;

#endregion Using directives

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// A class to enumerate efficiently over a collection's class items, one collection
    /// known to have a single value (item is not null) and the other an optional
    /// list that if there was more than a single item to put into the collection.
    /// </summary>
    public struct SourceModelIdEnumerator<T> : IEnumerator<T>
    {
        // Discriminator values for the low order 8 bits:
        private const byte Uninitialized = 0x00; // Iterator value type state

        /// <summary>
        /// Uninitialized is zero, so a default-constructed enumerator starts before the first
        /// element.
        /// </summary>
        private const byte EnumerateSingle = 0x01; // Iterator state is enumerating single element
        private const byte EnumerateList = 0x02; // Iterator state is enumerating an element list

        private byte _state;

        // State machine values
        private readonly T _singleItem;
        private readonly IdListEnumerator _listEnumerator;

        /// <summary>
        /// Initializes a new instance of the SourceModelIdEnumerator class over the
        /// specified object.
        /// </summary>
        /// <param name="singleItem">Item to enumerate.</param>
        public SourceModelIdEnumerator(T singleItem) : this(singleItem, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the SourceModelIdEnumerator class over the
        /// specified list of objects.
        /// </summary>
        /// <param name="listOfItems">Items to enumerate.</param>
        public SourceModelIdEnumerator(List<T> listOfItems) : this(default(T), listOfItems)
        {
        }

        /// <summary>
        /// Initializes a new instance of the SourceModelIdEnumerator class over the
        /// specified single item and list of objects.
        /// </summary>
        /// <param name="singleItem">Item to enumerate.</param>
        /// <param name="listOfItems"> List of items to enumerate.</param>
        /// <remarks>
        /// When both arguments are non-null, the single item comes first in the enumeration (and its count).
        /// </remarks>
        public SourceModelIdEnumerator(T singleItem, List<T> listOfItems)
        {
            _state = Uninitialized;
            _singleItem = singleItem;
            // A null list gives a null list enumerator; CanEnumerateList guards every use of it.
            _listEnumerator = (listOfItems != null) ? new IdListEnumerator(listOfItems) : null;
        }

        /// <summary>
        /// Gets the the current item in the collection held by the enumerator class.
        /// </summary>
        /// <value>The current item in the collection.</value>
        public T Current
        {
            get
            {
                if (_state == EnumerateSingle)
                {
                    return _singleItem;
                }

                // When the list is null this dereferences null; Current is only valid after
                // MoveNext returned true.
                return _listEnumerator.Current;
            }
        }

        /// <summary>
        /// Disposes the containing object when called.
        /// </summary>
        public void Dispose()
        {
            if (CanEnumerateList)
            {
                _listEnumerator.Dispose();
            }
            _state = Uninitialized;
        }

        object IEnumerator.Current => Current;

        /// <summary>
        /// Moves the enumerator to the next item in the collection.
        /// </summary>
        /// <returns>true if the enumerator was successfully advanced to the next element, or false
        /// if the enumerator has passed the end of the collection.</returns>
        public bool MoveNext()
        {
            // A single item equal to default(T) counts as absent and is skipped, which is how an
            // empty id or stack is left out.
            if (_state == Uninitialized && SingleItemIsValid)
            {
                _state = EnumerateSingle;
                return true;
            }

            // After the single item, or when it is absent, every later call moves on to the list.
            _state = EnumerateList;

            return CanEnumerateList && _listEnumerator.MoveNext();
        }

        /// <summary>
        /// Resets the enumerator to the original state (as if its not been used).
        /// </summary>
        public void Reset()
        {
            if (CanEnumerateList)
            {
                _listEnumerator.Reset();
            }
            // The list enumerator is replaced, so enumeration starts again with the single item.
            _state = Uninitialized;
        }

        /// <summary>
        /// Gets Boolean value indicating a valid single item was provided during construction.
        /// </summary>
        /// <value>True if single is not null, false if it is.</value>
        private bool SingleItemIsValid => !EqualityComparer<T>.Default.Equals(_singleItem, default(T))
            && !(_singleItem is NationalInstruments.Linking.ExtendedQualifiedName name && name.IsEmpty);

        /// <summary>
        /// Gets Boolean value indicating that a valid list item was provided during construction.
        /// </summary>
        /// <value>True if it is a list of more than one item, false if it's no list.</value>
        private bool CanEnumerateList => _listEnumerator != null;

        #region Utility Enumerator instances

        /// <summary>
        /// Inline list instance to give us targeted control over its lifetime (only destroyed with
        /// the parent IDCollection).   Issues with using nested enumerators in a foreach are
        /// avoided by doing an evaluate of the list on each call to MoveNext explicitly (ie weon't
        /// just assume that the enumerator in question will give us us the answer for Current, that we must
        /// evaluate, cache, and return the right answer).
        ///
        /// <remarks>The add and combine operations are likely the causes of problems with this design</remarks>
        /// </summary>
        private sealed class IdListEnumerator : IEnumerator<T>
        {
            #region Instance variables

            private readonly List<T> _list;
            /// <summary>
            /// A mutable struct field; it is kept in a class so that MoveNext advances the stored
            /// copy and not a temporary one.
            /// </summary>
            private List<T>.Enumerator _listEnumerator;

            #endregion Instance variables

            /// <summary>
            /// Initializes a new instance of the IdListEnumerator class over the
            /// specified list of T objects.
            /// </summary>
            /// <param name="list">list reference to enumerate over.</param>
            public IdListEnumerator(List<T> list)
            {
                _list = list;
                _listEnumerator = list.GetEnumerator();
            }

            /// <summary>
            /// Gets the the current item in the collection held by the enumerator class.
            /// </summary>
            /// <value>The current item in the collection.</value>
            public T Current
            {
                get
                {
                    return _listEnumerator.Current;
                }
            }

            /// <summary>
            /// Disposes this enumerator instance by calling Dispose on the internal
            /// list enumerator.
            /// </summary>
            public void Dispose()
            {
                _listEnumerator.Dispose();
            }

            /// <summary>
            /// Gets the current item in the collection held by the enumerator class.
            /// </summary>
            /// <value>The current item in the collection.</value>
            object IEnumerator.Current
            {
                get { return Current; }
            }

            /// <summary>
            /// Moves the enumerator to the next item in the collection.
            /// </summary>
            /// <returns>true if the enumerator was successfully advanced to the next element, or false
            /// if the enumerator has passed the end of the collection.</returns>
            public bool MoveNext()
            {
                return _listEnumerator.MoveNext();
            }

            /// <summary>
            /// Resets this enumerator to the as if starting over.
            /// </summary>
            public void Reset()
            {
                // List<T>.Enumerator has no working Reset, so a new one is fetched instead.
                _listEnumerator = _list.GetEnumerator();
            }
        }

        #endregion Utility Enumerator instances
    }
}
