using System.Collections.Generic;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// This <see cref="IEnumerable{T}"/> implementation has the ability to enumerate
    /// up to five items. See <see cref="FourItemEnumerable{T}"/> for more
    /// information.
    /// </summary>
    public struct FiveItemEnumerable<T> : IEnumerable<T> where T : Element
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="item0">item 0</param>
        /// <param name="item1">item 1</param>
        /// <param name="item2">item 2</param>
        /// <param name="item3">item 3</param>
        /// <param name="item4">item 4</param>
        public FiveItemEnumerable(
            T item0,
            T item1,
            T item2,
            T item3,
            T item4) : this()
        {
            // The chained this() call initializes the backing fields before these setters run.
            Item0 = item0;
            Item1 = item1;
            Item2 = item2;
            Item3 = item3;
            Item4 = item4;
        }

        /// <summary>
        /// The 0 item.
        /// </summary>
        public T Item0 { get; set; }

        /// <summary>
        /// The 1 item.
        /// </summary>
        public T Item1 { get; set; }

        /// <summary>
        /// The 2 item.
        /// </summary>
        public T Item2 { get; set; }

        /// <summary>
        /// the 3 item.
        /// </summary>
        public T Item3 { get; set; }

        /// <summary>
        /// the 4 item.
        /// </summary>
        public T Item4 { get; set; }

        /// <summary>
        /// The total number of items contained in the enumerable
        /// </summary>
        public byte Count
        {
            get
            {
                // The count is always five, with null slots included.
                return 5;
            }
        }

        #region IEnumerable<T> Members

        /// <inheritdoc />
        public IEnumerator<T> GetEnumerator()
        {
            // Do not use the Array class here.
            // This code "should" be faster than
            // the alternative.
            yield return Item0;
            // Slots are yielded in order 0 through 4, nulls included, from a copy of the struct
            // taken when enumeration starts.
            yield return Item1;
            yield return Item2;
            yield return Item3;
            yield return Item4;
        }

        #endregion

        #region IEnumerable Members

        /// <inheritdoc />
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            // The non-generic path forwards to the generic iterator so both enumerate identically.
            return GetEnumerator();
        }
        #endregion
    }
}
