using System.Collections;
using System.Collections.Generic;

namespace NationalInstruments.Core
{
    /// <summary>
    /// An enumerable with five items.
    /// </summary>
    /// <typeparam name="T">The type of the items in the enumerable.</typeparam>
    public struct FiveItemEnumerable<T> : IEnumerable<T>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FiveItemEnumerable{T}"/> class.
        /// </summary>
        /// <param name="item0">The 0th item in the sequence.</param>
        /// <param name="item1">The 1st item in the sequence.</param>
        /// <param name="item2">The 2nd item in the sequence.</param>
        /// <param name="item3">The 3rd item in the sequence.</param>
        /// <param name="item4">The 4th item in the sequence.</param>
        public FiveItemEnumerable(T item0, T item1, T item2, T item3, T item4)
            : this()
        {
            // Chaining to this() zeroes the auto-property backing fields first, which a struct
            // constructor needs before it may assign through the setters.
            Item0 = item0;
            Item1 = item1;
            Item2 = item2;
            Item3 = item3;
            Item4 = item4;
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
        /// Gets the number of elements in the sequence.
        /// </summary>
        public byte Count
        {
            // Fixed at five regardless of the item values; null or default items still count.
            get { return 5; }
        }

        /// <summary>
        /// Returns an enumerator that iterates through the sequence.
        /// </summary>
        /// <returns>An enumerator that iterates through the sequence.</returns>
        public IEnumerator<T> GetEnumerator()
        {
            // Iteration always follows Item0 to Item4 order. The iterator copies this struct when
            // the enumerator is created, so setting items later does not change an enumerator
            // already obtained.
            yield return Item0;
            yield return Item1;
            yield return Item2;
            yield return Item3;
            yield return Item4;
        }

        /// <summary>
        /// Explicit non-generic form forwards to the generic enumerator so both yield the same
        /// sequence.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
