using System.Collections;
using System.Collections.Generic;

namespace NationalInstruments.Core
{
    /// <summary>
    /// An enumerable with one item.
    /// </summary>
    /// <typeparam name="T">The type of the items in the enumerable.</typeparam>
    public struct OneItemEnumerable<T> : IEnumerable<T>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OneItemEnumerable{T}"/> class.
        /// </summary>
        /// <param name="item0">The 0th item in the sequence.</param>
        public OneItemEnumerable(T item0)
            : this()
        {
            // this() zero-initialises the backing field so the setter can be called inside the
            // struct constructor.
            Item0 = item0;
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
        /// Gets the number of elements in the sequence.
        /// </summary>
        public byte Count
        {
            // Always one, including when Item0 is null.
            get { return 1; }
        }

        /// <summary>
        /// Returns an enumerator that iterates through the sequence.
        /// </summary>
        /// <returns>An enumerator that iterates through the sequence.</returns>
        public IEnumerator<T> GetEnumerator()
        {
            // The enumerator holds a copy of this struct, so changing Item0 afterwards does not
            // affect it.
            yield return Item0;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
