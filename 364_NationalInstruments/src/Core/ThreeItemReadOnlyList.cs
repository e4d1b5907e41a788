/*
 * Holds three values in a struct's read-only properties and exposes them as an IReadOnlyList
 * without a backing array. The indexer maps 0 to 2 onto them, and enumeration yields them in that
 * order.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace NationalInstruments.Core
{
    /// <summary>
    /// A read-only list of exactly three items, without a backing array.
    /// </summary>
    public struct ThreeItemReadOnlyList<T> : IReadOnlyList<T>
    {
        public ThreeItemReadOnlyList(T item0, T item1, T item2)
        {
            Item0 = item0;
            Item1 = item1;
            Item2 = item2;
        }

        public T Item0 { get; }

        public T Item1 { get; }

        public T Item2 { get; }

        public int Count => 3;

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
                    default:
                        // Indexes outside 0 to 2, such as 3 or -1, throw
                        // InvalidOperationException.
                        throw new InvalidOperationException();
                }
            }
        }

        public IEnumerator<T> GetEnumerator()
        {
            // Yields the properties directly rather than through the indexer, in the same order
            // the indexer uses.
            yield return Item0;
            yield return Item1;
            yield return Item2;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
