using System.Collections;
using System.Collections.Generic;

namespace NationalInstruments.Core
{
    /// <summary>
    /// An enumerable with six items.
    /// </summary>
    /// <typeparam name="T">The type of the items in the enumerable.</typeparam>
    public struct SixItemEnumerable<T> : IEnumerable<T>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SixItemEnumerable{T}"/> class.
        /// </summary>
        /// <param name="item0">The 0th item in the sequence.</param>
        /// <param name="item1">The 1st item in the sequence.</param>
        /// <param name="item2">The 2nd item in the sequence.</param>
        /// <param name="item3">The 3rd item in the sequence.</param>
        /// <param name="item4">The 4th item in the sequence.</param>
        /// <param name="item5">The 5th item in the sequence.</param>
        public SixItemEnumerable(T item0, T item1, T item2, T item3, T item4, T item5)
            : this()
        {
            // Chaining to this() sets all six backing fields to default first, which lets the
            // constructor assign through the property setters.
            Item0 = item0;
            Item1 = item1;
            Item2 = item2;
            Item3 = item3;
            Item4 = item4;
            Item5 = item5;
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
        /// Gets or sets the 3rd item in this sequence.
        /// </summary>
        public T Item3
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the 4th item in this sequence.
        /// </summary>
        public T Item4
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the 5th item in this sequence.
        /// </summary>
        public T Item5
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the number of elements in the sequence.
        /// </summary>
        public byte Count
        {
            // Always six, whatever the items hold; null or default entries are still counted.
            get { return 6; }
        }

        /// <summary>
        /// Returns an enumerator that iterates through the sequence.
        /// </summary>
        /// <returns>An enumerator that iterates through the sequence.</returns>
        public IEnumerator<T> GetEnumerator()
        {
            // Yields Item0 through Item5 in that fixed order. Because this is a struct, the
            // iterator captures a copy when GetEnumerator is called, so setter changes made
            // afterwards are not reflected.
            yield return Item0;
            yield return Item1;
            yield return Item2;
            yield return Item3;
            yield return Item4;
            yield return Item5;
        }

        /// <summary>
        /// Forwards to the generic enumerator so both interfaces produce identical sequences.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
