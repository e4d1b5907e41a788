using System.Collections;
using System.Collections.Generic;

namespace NationalInstruments.Core
{
    /// <summary>
    /// An enumerable with three items.
    /// </summary>
    /// <typeparam name="T">The type of the items in the enumerable.</typeparam>
    public struct ThreeItemEnumerable<T> : IEnumerable<T>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ThreeItemEnumerable{T}"/> class.
        /// </summary>
        /// <param name="item0">The 0th item in the sequence.</param>
        /// <param name="item1">The 1st item in the sequence.</param>
        /// <param name="item2">The 2nd item in the sequence.</param>
        public ThreeItemEnumerable(T item0, T item1, T item2)
            : this()
        {
            // this() clears the backing fields first so the setters may run in the struct
            // constructor.
            Item0 = item0;
            Item1 = item1;
            Item2 = item2;
        }

        /// <summary>
        /// Gets or sets the 0th item in this sequence.
        /// </summary>
        public T Item0
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the 1st item in this sequence.
        /// </summary>
        public T Item1
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the 2nd item in this sequence.
        /// </summary>
        public T Item2
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the number of elements in the sequence.
        /// </summary>
        public byte Count
        {
            // Always three, even when items are null or default.
            get { return 3; }
        }

        /// <summary>
        /// Returns an enumerator that iterates through the sequence.
        /// </summary>
        /// <returns>An enumerator that iterates through the sequence.</returns>
        public IEnumerator<T> GetEnumerator()
        {
            // Yields Item0, Item1, Item2 in order from a copy of the struct taken at the call;
            // later setter changes are not seen.
            yield return Item0;
            yield return Item1;
            yield return Item2;
        }

        /// <summary>
        /// Gives non-generic callers the same three items.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
