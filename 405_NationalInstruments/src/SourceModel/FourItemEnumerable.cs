using System.Collections.Generic;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// This <see cref="IEnumerable{T}"/> implementation has the ability to enumerate
    /// up to four items without allocating an array for them.
    /// </summary>
    public struct FourItemEnumerable<T> : IEnumerable<T> where T : Element
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="item0">item 0</param>
        /// <param name="item1">item 1</param>
        /// <param name="item2">item 2</param>
        /// <param name="item3">item 3</param>
        public FourItemEnumerable(
            T item0,
            T item1,
            T item2,
            T item3) : this()
        {
            // The chained this() call initializes the auto-property backing fields before these
            // setters run, as the struct requires.
            Item0 = item0;
            Item1 = item1;
            Item2 = item2;
            Item3 = item3;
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
        /// The total number of items contained in the enumerable
        /// </summary>
        public byte Count
        {
            get
            {
                // The count is always four, even when some slots hold null; it does not count
                // non-null items.
                return 4;
            }
        }

        #region IEnumerable<T> Members

        /// <inheritdoc />
        public IEnumerator<T> GetEnumerator()
        {
            // The iterator yields each slot in order, nulls included; because this is a struct,
            // the iterator captures a copy, so later property writes on the caller's value are not
            // seen.
            yield return Item0;
            yield return Item1;
            yield return Item2;
            yield return Item3;
        }

        #endregion

        #region IEnumerable Members

        /// <inheritdoc />
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        #endregion
    }
}
