using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace NationalInstruments.Core
{
    /// <summary>
    /// An immutable list containing exactly four elements.
    /// </summary>
    /// <typeparam name="T">The elements' type.</typeparam>
    [StableApi]
    [DebuggerTypeProxy(typeof(FourItemReadOnlyList<>.FourItemReadOnlyListDebugView))]
    [DebuggerDisplay("ReadOnlyList: Count = 4")]
    public struct FourItemReadOnlyList<T> : IEquatable<FourItemReadOnlyList<T>>, IReadOnlyList<T>, ICollection<T>
    {
        /// <summary>
        /// EqualityComparer&lt;T&gt;.Default is cached once per closed type, so Contains, Equals
        /// and GetHashCode all use the same equality rules and never look the comparer up again.
        /// </summary>
        private static readonly EqualityComparer<T> Comparer = EqualityComparer<T>.Default;

        /// <summary>
        /// Initializes a new instance of the <see cref="FourItemReadOnlyList{T}"/> struct.
        /// </summary>
        /// <param name="item0">The first item.</param>
        /// <param name="item1">The second item.</param>
        /// <param name="item2">The third item.</param>
        /// <param name="item3">The fourth item.</param>
        public FourItemReadOnlyList(T item0, T item1, T item2, T item3)
        {
            Item0 = item0;
            Item1 = item1;
            Item2 = item2;
            Item3 = item3;
        }

        /// <summary>
        /// Gets the item at the specified index.
        /// </summary>
        public T this[int index]
        {
            get
            {
                // Any index outside 0..3 throws InvalidOperationException, not the
                // ArgumentOutOfRangeException that IReadOnlyList callers usually expect.
                switch (index)
                {
                    case 0:
                        return Item0;
                    case 1:
                        return Item1;
                    case 2:
                        return Item2;
                    case 3:
                        return Item3;
                    default:
                        throw new InvalidOperationException();
                }
            }
        }

        /// <summary>
        /// Gets the first item.
        /// </summary>
        public T Item0 { get; }

        /// <summary>
        /// Gets the second item.
        /// </summary>
        public T Item1 { get; }

        /// <summary>
        /// Gets the third item.
        /// </summary>
        public T Item2 { get; }

        /// <summary>
        /// Gets the fourth item.
        /// </summary>
        public T Item3 { get; }

        /// <summary>
        /// Gets the count of items (must be four).
        /// </summary>
        public int Count => 4;

        /// <summary>
        /// The list is immutable, so the ICollection members that would change it are implemented
        /// explicitly and throw NotSupportedException.
        /// </summary>
        bool ICollection<T>.IsReadOnly
        {
            get { return true; }
        }

        void ICollection<T>.Add(T item)
        {
            throw new NotSupportedException();
        }

        void ICollection<T>.Clear()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Determines whether the list contains the specified item.
        /// </summary>
        /// <param name="item">The item to look for.</param>
        /// <returns><c>true</c> if any of the four items equals <paramref name="item"/>; otherwise, <c>false</c>.</returns>
        public bool Contains(T item)
        {
            // The comparisons short-circuit, so the search stops at the first match, checking
            // Item0 first and Item3 last.
            return
                Comparer.Equals(Item0, item) ||
                Comparer.Equals(Item1, item) ||
                Comparer.Equals(Item2, item) ||
                Comparer.Equals(Item3, item);
        }

        /// <summary>
        /// Copies the four items to the specified array, starting at the specified index.
        /// </summary>
        /// <param name="array">The destination array.</param>
        /// <param name="arrayIndex">The index in <paramref name="array"/> at which copying begins.</param>
        public void CopyTo(T[] array, int arrayIndex)
        {
            // There is no bounds check before writing. The array needs room for four slots from
            // arrayIndex on, otherwise the runtime throws IndexOutOfRangeException, and by then
            // some items may already have been written.
            array[arrayIndex] = Item0;
            array[arrayIndex + 1] = Item1;
            array[arrayIndex + 2] = Item2;
            array[arrayIndex + 3] = Item3;
        }

        bool ICollection<T>.Remove(T item)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Determines whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>
        ///   <c>true</c> if the current object is equal to the <paramref name="other"/> parameter; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(FourItemReadOnlyList<T> other)
        {
            // Equality is positional. (a, b, c, d) and (b, a, c, d) are unequal even though they
            // hold the same items.
            return
                Comparer.Equals(Item0, other.Item0) &&
                Comparer.Equals(Item1, other.Item1) &&
                Comparer.Equals(Item2, other.Item2) &&
                Comparer.Equals(Item3, other.Item3);
        }

        /// <summary>
        /// Determines whether the specified <see cref="Object"/> is equal to the current <see cref="Object"/>.
        /// </summary>
        /// <param name="obj">The <see cref="Object"/> to compare with the current <see cref="Object"/>.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="Object"/> is equal to the current <see cref="Object"/>; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (obj is FourItemReadOnlyList<T> list)
            {
                return Equals(list);
            }
            return false;
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.
        /// </returns>
        public override int GetHashCode()
        {
            // The hash is built from the same four per-item hashes that Equals compares, so lists
            // that are equal always hash the same.
            return HashCodeHelper.CombineHashCodes(
                Comparer.GetHashCode(Item0),
                Comparer.GetHashCode(Item1),
                Comparer.GetHashCode(Item2),
                Comparer.GetHashCode(Item3));
        }

        /// <summary>
        /// Gets an <see cref="Enumerator"/> for this collection.
        /// </summary>
        public Enumerator GetEnumerator()
        {
            // Returning the struct enumerator lets foreach run without boxing. Only the interface
            // overloads box it.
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

        /// <summary>
        /// Enumerator for <see cref="FourItemReadOnlyList{T}"/>.
        /// This is the default enumerator used when foreach is used with <see cref="FourItemReadOnlyList{T}"/>.
        /// </summary>
        [StableApi]
        public struct Enumerator : IEnumerator<T>
        {
            /// <summary>
            /// The items are copied when the enumerator is created, so it goes on reading those
            /// values even if the list variable it came from is later reassigned.
            /// </summary>
            private readonly T _item0;
            private readonly T _item1;
            private readonly T _item2;
            private readonly T _item3;
            private int _index;

            /// <summary>
            /// Initializes a new instance of the <see cref="Enumerator"/> struct.
            /// </summary>
            public Enumerator(FourItemReadOnlyList<T> enumerable)
            {
                enumerable.Deconstruct(out _item0, out _item1, out _item2, out _item3);
                // -1 means "before the first item". Reading Current before the first MoveNext, or
                // after the last one, throws.
                _index = -1;
            }

            /// <summary>
            /// Gets the current item in the collection.
            /// </summary>
            public T Current
            {
                get
                {
                    switch (_index)
                    {
                        case 0:
                            return _item0;
                        case 1:
                            return _item1;
                        case 2:
                            return _item2;
                        case 3:
                            return _item3;
                        default:
                            throw new InvalidOperationException();
                    }
                }
            }

            object IEnumerator.Current => Current;

            /// <summary>
            /// Resets the enumerator.
            /// </summary>
            public void Dispose()
            {
                // Dispose only rewinds the index, because the enumerator holds nothing that needs
                // releasing.
                Reset();
            }

            /// <summary>
            /// Moves to the next available item in the collection.
            /// </summary>
            public bool MoveNext()
            {
                // _index goes 0, 1, 2, 3 and then stays at 3. Every later MoveNext returns false
                // without moving, so Current still returns Item3 after enumeration ends.
                if (_index < 3)
                {
                    _index++;
                    return true;
                }

                return false;
            }

            /// <summary>
            /// Resets the enumerator to its default state.
            /// </summary>
            public void Reset()
            {
                _index = -1;
            }
        }

        [ExcludeFromCodeCoverage]
        private sealed class FourItemReadOnlyListDebugView
        {
            public FourItemReadOnlyListDebugView(FourItemReadOnlyList<T> list)
            {
                // ToArray goes through the struct enumerator, so the debugger shows the four items
                // in index order.
                Items = list.ToArray();
            }

            [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
            public T[] Items { get; }
        }

        /// <summary>
        /// Determines whether the specified <see cref="FourItemReadOnlyList{T}"/> instances are considered equal.
        /// </summary>
        /// <returns><c>true</c> if the left is considered equal to right; otherwise, <c>false</c>.</returns>
        public static bool operator ==(FourItemReadOnlyList<T> left, FourItemReadOnlyList<T> right)
        {
            return left.Equals(right);
        }

        /// <summary>
        /// Determines whether the specified <see cref="FourItemReadOnlyList{T}"/> instances are not considered equal.
        /// </summary>
        /// <returns><c>true</c> if the left is not considered equal to right; otherwise, <c>false</c>.</returns>
        public static bool operator !=(FourItemReadOnlyList<T> left, FourItemReadOnlyList<T> right)
        {
            return !left.Equals(right);
        }

        /// <summary>
        /// Deconstructs the list into its four items.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void Deconstruct(out T item0, out T item1, out T item2, out T item3)
        {
            item0 = Item0;
            item1 = Item1;
            item2 = Item2;
            item3 = Item3;
        }
    }
}
