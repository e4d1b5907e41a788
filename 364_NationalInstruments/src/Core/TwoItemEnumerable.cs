using System.Collections;
using System.Collections.Generic;

namespace NationalInstruments.Core
{
    /// <summary>
    /// An enumerable with two items.
    /// </summary>
    /// <typeparam name="T">The type of the items in the enumerable.</typeparam>
    public struct TwoItemEnumerable<T> : IEnumerable<T>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TwoItemEnumerable{T}"/> class.
        /// </summary>
        /// <param name="item0">The 0th item in the sequence.</param>
        /// <param name="item1">The 1st item in the sequence.</param>
        public TwoItemEnumerable(T item0, T item1)
            : this()
        {
            // this() zeroes the backing fields so the property setters can be used here.
            Item0 = item0;
            Item1 = item1;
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
        /// Gets the number of elements in the sequence.
        /// </summary>
        public byte Count
        {
            // Always two, even if either item is null or default.
            get { return 2; }
        }

        /// <summary>
        /// Returns an enumerator that iterates through the sequence.
        /// </summary>
        /// <returns>An enumerator that iterates through the sequence.</returns>
        public IEnumerator<T> GetEnumerator()
        {
            // Yields Item0 then Item1 from a copy of the struct captured at the call, so later
            // setter changes are not seen.
            yield return Item0;
            yield return Item1;
        }

        /// <summary>
        /// Forwards to the generic enumerator.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
