using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace NationalInstruments.Core
{
    /// <summary>
    /// An efficient read-only implementation of the <see cref="IReadOnlyList{T}"/> interface that contains exactly one item.
    /// </summary>
    /// <typeparam name="T">The type of each of the elements of this collection and classes derived from this one.</typeparam>
    [DebuggerTypeProxy(typeof(OneItemReadOnlyList<>.OneItemReadOnlyListDebugView))]
    [DebuggerDisplay("ReadOnlyList: Count = 1")]
    public struct OneItemReadOnlyList<T> : IEquatable<OneItemReadOnlyList<T>>, IReadOnlyList<T>, ICollection<T>
    {
        /// <summary>
        /// The comparer is cached once per closed generic type, so equality, hashing and Contains
        /// all agree on the same default equality for T.
        /// </summary>
        private static readonly EqualityComparer<T> Comparer = EqualityComparer<T>.Default;

        /// <summary>
        /// Creates a new collection with a single member.
        /// </summary>
        /// <param name="item0">The single item in the collection.</param>
        public OneItemReadOnlyList(T item0)
        {
            Item0 = item0;
        }

        /// <inheritdoc cref="IReadOnlyList{T}.this" />
        public T this[int index]
        {
            get
            {
                if (index == 0)
                    return Item0;

                // Any index other than zero, including negative ones, is out of range because the
                // list always holds exactly one item.
                throw new ArgumentOutOfRangeException(nameof(index));
            }
        }

        /// <inheritdoc cref="IReadOnlyCollection{T}.Count" />
        public int Count { get { return 1; } }

        /// <summary>
        /// Reported as read-only because Add, Clear and Remove all throw NotSupportedException.
        /// </summary>
        bool ICollection<T>.IsReadOnly { get { return true; } }

        /// <summary>
        /// The single member in the collection.
        /// </summary>
        public T Item0 { get; }

        /// <inheritdoc cref="IEquatable{T}.Equals(T)" />
        public bool Equals(OneItemReadOnlyList<T> other)
        {
            // Two lists are equal exactly when their single items are equal under the default
            // comparer; a default-constructed list holds default(T).
            return Comparer.Equals(Item0, other.Item0);
        }

        /// <inheritdoc cref="object.Equals(object)" />
        public override bool Equals(object obj)
        {
            if (obj is OneItemReadOnlyList<T>)
            {
                OneItemReadOnlyList<T> other = (OneItemReadOnlyList<T>)obj;
                return Equals(other);
            }

            return false;
        }
        
        /// <inheritdoc cref="object.GetHashCode"/>
        public override int GetHashCode()
        {
            // Must stay consistent with Equals, so the hash is just the item's hash.
            return Comparer.GetHashCode(Item0);
        }

        /// <summary>
        /// An enumerator for iterating over the members of a <see cref="OneItemReadOnlyList{T}"/>.
        /// </summary>
        public struct Enumerator : IEnumerator<T>
        {
            private readonly T _item;
            /// <summary>
            /// False before the first MoveNext and after Reset, which makes Current throw outside
            /// the one valid position.
            /// </summary>
            private bool _hasCurrent;

            /// <summary>
            /// Creates a new enumerator.
            /// </summary>
            /// <param name="enumerable">The enumerated list.</param>
            public Enumerator(OneItemReadOnlyList<T> enumerable)
            {
                _item = enumerable.Item0;
                _hasCurrent = false;
            }

            /// <inheritdoc cref="IEnumerator{T}.Current" />
            public T Current
            {
                get
                {
                    if (_hasCurrent)
                        return _item;

                    throw new InvalidOperationException();
                }
            }

            object IEnumerator.Current
            {
                get { return Current; }
            }
            
            /// <inheritdoc cref="IDisposable.Dispose" />
            public void Dispose()
            {
                // Disposing puts the enumerator back in its initial state, so a later MoveNext
                // yields the item again.
                Reset();
            }

            /// <inheritdoc cref="IEnumerator.MoveNext" />
            public bool MoveNext()
            {
                // The first call moves onto the single item and returns true; every later call
                // returns false until Reset.
                if (_hasCurrent)
                    return false;

                _hasCurrent = true;

                return true;
            }

            /// <inheritdoc cref="IEnumerator.Reset" />
            public void Reset()
            {
                _hasCurrent = false;
            }
        }

        /// <inheritdoc cref="IEnumerable{T}.GetEnumerator" />
        public Enumerator GetEnumerator()
        {
            // Returns the struct enumerator so foreach over this type avoids boxing; the interface
            // overloads below box it.
            return new Enumerator(this);
        }

        IEnumerator<T> IEnumerable<T>.GetEnumerator()
        {
            return GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        void ICollection<T>.Add(T item)
        {
            throw new NotSupportedException();
        }

        void ICollection<T>.Clear()
        {
            throw new NotSupportedException();
        }

        /// <inheritdoc cref="ICollection{T}.Contains(T)"/>
        public bool Contains(T item)
        {
            return Comparer.Equals(Item0, item);
        }

        /// <inheritdoc cref="ICollection{T}.CopyTo(T[], int)"/>
        public void CopyTo(T[] array, int arrayIndex)
        {
            // Only array bounds are checked here; a null array or an index at or past its length
            // throws from the array access itself.
            array[arrayIndex] = Item0;
        }

        bool ICollection<T>.Remove(T item)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Checks if two collections have the same contents.
        /// </summary>
        /// <param name="left">The first collection in the comparison.</param>
        /// <param name="right">The second collection in the comparison.</param>
        /// <returns><see langword="true"/> to indicate that the collections have the same members,
        /// <see langword="false"/> otherwise.</returns>
        public static bool operator ==(OneItemReadOnlyList<T> left, OneItemReadOnlyList<T> right)
        {
            return left.Equals(right);
        }

        /// <summary>
        /// Checks if two collections do not contain the same members.
        /// </summary>
        /// <param name="left">The first collection in the comparison.</param>
        /// <param name="right">The second collection in the comparison.</param>
        /// <returns><see langword="true"/> to indicate that the collections are not identical,
        /// <see langword="false"/> otherwise.</returns>
        public static bool operator !=(OneItemReadOnlyList<T> left, OneItemReadOnlyList<T> right)
        {
            return !left.Equals(right);
        }

        #region Debugger Type Proxy

        [ExcludeFromCodeCoverage]
        private sealed class OneItemReadOnlyListDebugView
        {
            public OneItemReadOnlyListDebugView(OneItemReadOnlyList<T> list)
            {
                // Copies the item into an array so the debugger shows it as a plain element list.
                Items = list.ToArray();
            }

            [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
            public T[] Items { get; }
        }

        #endregion
    }
}
