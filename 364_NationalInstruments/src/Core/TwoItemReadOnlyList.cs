/*
 * Holds two values in a struct's read-only properties and exposes them as an IReadOnlyList without
 * a backing array. Index 0 is the first constructor argument and index 1 the second.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace NationalInstruments.Core
{
    /// <summary>
    /// A read-only list of exactly two items, without a backing array.
    /// </summary>
    public struct TwoItemReadOnlyList<T> : IReadOnlyList<T>
    {
        public TwoItemReadOnlyList(T item0, T item1)
        {
            Item0 = item0;
            Item1 = item1;
        }

        public T Item0 { get; }

        public T Item1 { get; }

        public int Count => 2;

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
                    default:
                        // Any index other than 0 or 1, such as 2 or -1, throws
                        // InvalidOperationException.
                        throw new InvalidOperationException();
                }
            }
        }

        public IEnumerator<T> GetEnumerator()
        {
            // Yields the properties directly, in index order.
            yield return Item0;
            yield return Item1;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
