using System.Collections;
using System.Collections.Generic;

namespace NationalInstruments.Core
{
    /// <summary>
    /// An enumerable with four items.
    /// </summary>
    /// <typeparam name="T">The type of the items in the enumerable.</typeparam>
    public struct FourItemEnumerable<T> : IEnumerable<T>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FourItemEnumerable{T}"/> class.
        /// </summary>
        /// <param name="item0">The 0th item in the sequence.</param>
        /// <param name="item1">The 1st item in the sequence.</param>
        /// <param name="item2">The 2nd item in the sequence.</param>
        /// <param name="item3">The 3rd item in the sequence.</param>
        public FourItemEnumerable(T item0, T item1, T item2, T item3)
            : this()
        {
            // Calling this() first clears every backing field, so the setters can be used before
            // all fields are assigned.
            Item0 = item0;
            Item1 = item1;
            Item2 = item2;
            Item3 = item3;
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
        /// Gets the number of elements in the sequence.
        /// </summary>
        public byte Count
        {
            // Always four, even when some items are null or default.
            get { return 4; }
        }

        /// <summary>
        /// Returns an enumerator that iterates through the sequence.
        /// </summary>
        /// <returns>An enumerator that iterates through the sequence.</returns>
        public IEnumerator<T> GetEnumerator()
        {
            // Yields Item0 through Item3 in order. The enumerator works on a copy of the struct
            // taken at the call, so later setter calls on the original are not seen.
            yield return Item0;
            yield return Item1;
            yield return Item2;
            yield return Item3;
        }

        /// <summary>
        /// Non-generic callers get the same four items through the generic enumerator.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
