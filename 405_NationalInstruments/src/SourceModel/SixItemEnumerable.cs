using System.Collections.Generic;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// This <see cref="IEnumerable{T}"/> implementation has the ability to enumerate
    /// up to six items. See <see cref="FourItemEnumerable{T}"/> for more
    /// information.
    /// </summary>
    public struct SixItemEnumerable<T> : IEnumerable<T> where T : Element
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="item0">item 0</param>
        /// <param name="item1">item 1</param>
        /// <param name="item2">item 2</param>
        /// <param name="item3">item 3</param>
        /// <param name="item4">item 4</param>
        /// <param name="item5">item 5</param>
        public SixItemEnumerable(
            T item0,
            T item1,
            T item2,
            T item3,
            T item4,
            T item5) : this()
        {
            // The chained this() call initializes the struct's auto-property backing fields, which
            // must be assigned before the property setters can run.
            Item0 = item0;
            Item1 = item1;
            Item2 = item2;
            Item3 = item3;
            Item4 = item4;
            Item5 = item5;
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
        /// the 5 item.
        /// </summary>
        public T Item5 { get; set; }

        /// <summary>
        /// The total number of items contained in the enumerable
        /// </summary>
        public byte Count
        {
            // The count is fixed at six regardless of whether any item is null; null slots are
            // still yielded by the enumerator.
            get
            {
                return 6;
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
            // Items are always yielded in slot order 0 through 5, including nulls, so callers that
            // skip nulls must filter them themselves.
            yield return Item1;
            yield return Item2;
            yield return Item3;
            yield return Item4;
            yield return Item5;
        }

        #endregion

        #region IEnumerable Members

        /// <inheritdoc />
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            // The non-generic enumerator forwards to the generic iterator so both paths yield the
            // same six items in the same order.
            return GetEnumerator();
        }
        #endregion
    }
}
