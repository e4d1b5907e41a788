using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace NationalInstruments.Core
{
    /// <summary>A list of five items that allocates no memory and shares semantics with <see cref="IReadOnlyList{T}"/>.</summary>
    /// <typeparam name="T">The type of item being contained in the list.</typeparam>
    [DebuggerDisplay("ReadOnlyList: Count = 5")]
    [DebuggerTypeProxy(typeof(FiveItemReadOnlyList<>.FiveItemReadOnlyListDebugView))]
    [StableApi]
    public readonly struct FiveItemReadOnlyList<T> : IEquatable<FiveItemReadOnlyList<T>>, IReadOnlyList<T>, ICollection<T>
    {
        /// <summary>
        /// Cached default comparer, used the same way by Contains, Equals and GetHashCode, so equal
        /// lists always hash alike.
        /// </summary>
        private static readonly EqualityComparer<T> Comparer = EqualityComparer<T>.Default;

        /// <summary>Initializes a new instance of the <see cref="FiveItemReadOnlyList{T}"/> struct.</summary>
        /// <param name="item0">the first item of the list.</param>
        /// <param name="item1">the second item of the list.</param>
        /// <param name="item2">the third item of the list.</param>
        /// <param name="item3">the fourth item of the list.</param>
        /// <param name="item4">the fifth item of the list.</param>
        public FiveItemReadOnlyList(
            T item0,
            T item1,
            T item2,
            T item3,
            T item4)
        {
            Item0 = item0;
            Item1 = item1;
            Item2 = item2;
            Item3 = item3;
            Item4 = item4;
        }

        /// <summary>Gets the item for the specified index.</summary>
        /// <param name="index">the index to get the item for.</param>
        /// <returns>the item at the specified index.</returns>
        /// <exception cref="InvalidOperationException">thrown if <paramref name="index"/> is not between 0 and 4 (inclusive).</exception>
        public T this[int index]
        {
            get
            {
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
                    case 4:
                        return Item4;
                    default:
                        // An index out of range throws InvalidOperationException, not the
                        // ArgumentOutOfRangeException an IReadOnlyList indexer normally throws.
                        throw new InvalidOperationException();
                }
            }
        }

        /// <summary>Gets the first item of the list.</summary>
        public T Item0
        {
            get;
        }

        /// <summary>Gets the second item of the list.</summary>
        public T Item1
        {
            get;
        }

        /// <summary>Gets the third item of the list.</summary>
        public T Item2
        {
            get;
        }

        /// <summary>Gets the fourth item of the list.</summary>
        public T Item3
        {
            get;
        }

        /// <summary>Gets the fifth item of the list.</summary>
        public T Item4
        {
            get;
        }

        /// <summary>Gets the count of items in the list.</summary>
        public int Count
        {
            get
            {
                // Always 5, even for default(FiveItemReadOnlyList<T>), whose five items are
                // default(T).
                return 5;
            }
        }

        bool System.Collections.Generic.ICollection<T>.IsReadOnly
        {
            get
            {
                return true;
            }
        }

        void ICollection<T>.Add(T item)
        {
            throw new NotSupportedException();
        }

        void ICollection<T>.Clear()
        {
            throw new NotSupportedException();
        }

        /// <summary>Checks to see if the list contains the given item.</summary>
        /// <param name="item">the item to look for.</param>
        /// <returns>true if any item of the list is equal to <paramref name="item"/>; otherwise, false.</returns>
        public bool Contains(T item)
        {
            return Comparer.Equals(Item0, item) || Comparer.Equals(Item1, item) || Comparer.Equals(Item2, item) || Comparer.Equals(Item3, item) || Comparer.Equals(Item4, item);
        }

        /// <summary>Copies the contents of this collection to the given array.</summary>
        /// <param name="array">the array to copy this list into.</param>
        /// <param name="arrayIndex">the offset in the <paramref name="array"/> to start copying at.</param>
        public void CopyTo(T[] array, int arrayIndex)
        {
            // Needs five slots starting at arrayIndex. If there are fewer, the earlier writes stay
            // in place before IndexOutOfRangeException is thrown.
            array[arrayIndex] = Item0;
            array[arrayIndex + 1] = Item1;
            array[arrayIndex + 2] = Item2;
            array[arrayIndex + 3] = Item3;
            array[arrayIndex + 4] = Item4;
        }

        /// <summary>Checks to see if this instance is equal to another instance.</summary>
        /// <param name="other">the other instance to compare equality to.</param>
        /// <returns>true if this instance is equal to <paramref name="other"/>; otherwise, false.</returns>
        public bool Equals(FiveItemReadOnlyList<T> other)
        {
            // The comparison is by position, so the same items in another order are not equal.
            return Comparer.Equals(Item0, other.Item0) && Comparer.Equals(Item1, other.Item1) && Comparer.Equals(Item2, other.Item2) && Comparer.Equals(Item3, other.Item3) && Comparer.Equals(Item4, other.Item4);
        }

        /// <summary>Checks to see if this instance is equal to another instance.</summary>
        /// <param name="obj">the other instance to compare equality to.</param>
        /// <returns>true if this instance is equal to <paramref name="obj"/>; otherwise, false.</returns>
        public override bool Equals(object? obj)
        {
            return obj is FiveItemReadOnlyList<T> list && Equals(list);
        }

        /// <summary>Gets a hash code for this instance.</summary>
        /// <returns>a hash code for this instance.</returns>
        public override int GetHashCode()
        {
            return HashCodeHelper.CombineHashCodes(Comparer.GetHashCode(Item0), Comparer.GetHashCode(Item1), Comparer.GetHashCode(Item2), Comparer.GetHashCode(Item3), Comparer.GetHashCode(Item4));
        }

        /// <summary>Gets an enumerator that iterates over all items.</summary>
        /// <returns>an enumerator that iterates over all items.</returns>
        public Enumerator GetEnumerator()
        {
            // Returns the struct enumerator so that foreach over this type causes no boxing. The
            // interface overloads below box it.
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

        bool ICollection<T>.Remove(T item)
        {
            throw new NotSupportedException();
        }

        /// <summary>Checks to see if two instances are equal.</summary>
        /// <param name="left">the first instance to check.</param>
        /// <param name="right">the second instance to check.</param>
        /// <returns>true if <paramref name="left"/> is equal to <paramref name="right"/>; otherwise, false.</returns>
        public static bool operator ==(FiveItemReadOnlyList<T> left, FiveItemReadOnlyList<T> right)
        {
            return left.Equals(right);
        }

        /// <summary>Checks to see if two instances are not equal.</summary>
        /// <param name="left">the first instance to check.</param>
        /// <param name="right">the second instance to check.</param>
        /// <returns>true if <paramref name="left"/> is not equal to <paramref name="right"/>; otherwise, false.</returns>
        public static bool operator !=(FiveItemReadOnlyList<T> left, FiveItemReadOnlyList<T> right)
        {
            return !left.Equals(right);
        }

        /// <summary>Deconstructs this instance.</summary>
        /// <param name="item0">the item of the 1st tuple parameter.</param>
        /// <param name="item1">the item of the 2nd tuple parameter.</param>
        /// <param name="item2">the item of the 3rd tuple parameter.</param>
        /// <param name="item3">the item of the 4th tuple parameter.</param>
        /// <param name="item4">the item of the 5th tuple parameter.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void Deconstruct(out T item0, out T item1, out T item2, out T item3, out T item4)
        {
            item0 = Item0;
            item1 = Item1;
            item2 = Item2;
            item3 = Item3;
            item4 = Item4;
        }

        /// <summary>An enumerator for the <see cref="FiveItemReadOnlyList{T}"/> type.</summary>
        [StableApi]
        public struct Enumerator : IEnumerator<T>
        {
            private readonly T _item0;
            private readonly T _item1;
            private readonly T _item2;
            private readonly T _item3;
            private readonly T _item4;
            private int _index;

            /// <summary>Initializes a new instance of the <see cref="Enumerator"/> struct.</summary>
            /// <param name="enumerable">the instance of the <see cref="FiveItemReadOnlyList{T}"/> being enumerated.</param>
            public Enumerator(FiveItemReadOnlyList<T> enumerable)
            {
                // The enumerator copies the five items, so it does not depend on the list value it
                // came from.
                var (item0, item1, item2, item3, item4) = enumerable;
                _item0 = item0;
                _item1 = item1;
                _item2 = item2;
                _item3 = item3;
                _item4 = item4;
                _index = -1;
            }

            /// <summary>Gets the current item being enumerated.</summary>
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
                        case 4:
                            return _item4;
                        default:
                            // Reading Current before MoveNext, or after Reset or Dispose, throws
                            // because the index is -1.
                            throw new InvalidOperationException();
                    }
                }
            }

            object? IEnumerator.Current
            {
                get
                {
                    return Current;
                }
            }

            /// <summary>Disposes of this instance.</summary>
            public void Dispose()
            {
                Reset();
            }

            /// <summary>Moves to the next item of <see cref="FiveItemReadOnlyList{T}"/> being iterated.</summary>
            /// <returns>true if this enumerator has returned a new instance of <see cref="Current"/> since the last call to <see cref="MoveNext"/> or <see cref="Reset"/>.</returns>
            /// <remarks>is false once all the items of the <see cref="FiveItemReadOnlyList{T}"/> have been enumerated.</remarks>
            public bool MoveNext()
            {
                // The index stops at 4, so a sixth MoveNext returns false and Current keeps
                // returning the last item.
                if (_index < 4)
                {
                    _index++;
                    return true;
                }
                return false;
            }

            /// <summary>Reset's the underlying iterator of the <see cref="FiveItemReadOnlyList{T}"/> being enumerated.</summary>
            public void Reset()
            {
                _index = -1;
            }
        }

        [ExcludeFromCodeCoverage]
        private sealed class FiveItemReadOnlyListDebugView
        {
            public FiveItemReadOnlyListDebugView(FiveItemReadOnlyList<T> list)
            {
                Items = list.ToArray();
            }

            [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
            public T[] Items
            {
                get;
            }
        }
    }
}
