/*
 * Holds six values in a struct's read-only properties and exposes them as an IReadOnlyList, so a
 * fixed group of six can pass as a list without an array. The indexer maps indexes 0 to 5 onto the
 * properties, and enumeration reads through that indexer.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace NationalInstruments.Core
{
    /// <summary>
    /// A read-only list of exactly six items, without a backing array.
    /// </summary>
    public struct SixItemReadOnlyList<T> : IReadOnlyList<T>
    {
        /// <summary>
        /// Argument order is list order: item0 is index 0 and item5 is index 5. With no setters,
        /// the contents never change after this.
        /// </summary>
        public SixItemReadOnlyList(T item0, T item1, T item2, T item3, T item4, T item5)
        {
            Item0 = item0;
            Item1 = item1;
            Item2 = item2;
            Item3 = item3;
            Item4 = item4;
            Item5 = item5;
        }

        public T Item0 { get; }

        public T Item1 { get; }

        public T Item2 { get; }

        public T Item3 { get; }

        public T Item4 { get; }

        public T Item5 { get; }

        public int Count => 6;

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
                    case 5:
                        return Item5;
                    default:
                        // Any other index, such as 6 or -1, throws InvalidOperationException.
                        throw new InvalidOperationException();
                }
            }
        }

        public IEnumerator<T> GetEnumerator()
        {
            // Bounded by Count, so only indexes 0 to 5 are asked for and the throwing case is
            // never reached.
            for (var i = 0; i < Count; i++)
            {
                yield return this[i];
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
