namespace NationalInstruments.Core
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// A simple static class for creating read-only lists
    /// </summary>
    /// <remarks>Helps creation of read-only lists without allocating arrays for callers of .NET methods like Zip.</remarks>
    public static class ReadOnlyList
    {
        /// <summary>
        /// Creates a read-only list into which elements from an input read-only list are copied
        /// </summary>
        /// <typeparam name="TInput">Type generally inferred and not specified; specifies type of input read-only list</typeparam>
        /// <typeparam name="TOutput">Type generally inferred and not specified; specifies type of output read-only list</typeparam>
        /// <param name="input">Read-only list of items to be converted</param>
        /// <param name="convert">Function to convert items</param>
        /// <returns>A read-only list into which all of the elements from input having been converted</returns>
        public static TOutput[] ConvertAll<TInput, TOutput>(IReadOnlyList<TInput> input, Converter<TInput, TOutput> convert)
        {
            Verifier.VerifyArgumentIsNotNull(input, nameof(input));
            Verifier.VerifyArgumentIsNotNull(convert, nameof(convert));

            // Count is read once; a list that changes size during conversion is not re-read.
            var count = input.Count;
            var converted = new TOutput[count];

            for (var i = 0; i < count; i++)
            {
                // Each converter call runs in index order, from 0 to count minus 1.
                converted[i] = convert(input[i]);
            }

            return converted;
        }

        /// <summary>
        /// Creates a read-only list with one item
        /// </summary>
        /// <typeparam name="T">Type of item in list</typeparam>
        /// <param name="item">Item to put into the list</param>
        /// <returns>The read-only list</returns>
        public static OneItemReadOnlyList<T> Create<T>(T item)
        {
            // Returns the concrete type rather than IReadOnlyList<T>, so callers can hold it
            // without boxing or an interface allocation.
            return new OneItemReadOnlyList<T>(item);
        }

        /// <summary>
        /// Creates a read-only list with one item
        /// </summary>
        /// <typeparam name="T">Type generally inferred and not specified; specifies the type of the object to put into the list</typeparam>
        /// <param name="item">The item to put into the list.</param>
        /// <returns>The read only list made of one item.</returns>
        public static OneItemReadOnlyList<T> ToReadOnlyList<T>(this T item)
        {
            // Any value can become a one-item list this way, including null, which becomes the
            // single element rather than an empty list.
            return Create(item);
        }

        /// <summary>
        /// Creates a read-only list of the items of an array (a read-only view of it, in the array's order)
        /// </summary>
        /// <typeparam name="T">Type generally inferred and not specified; specifies the type of the items</typeparam>
        /// <param name="items">The items to put into the list.</param>
        /// <returns>The read only list of the items.</returns>
        /// <remarks>Written new: 351's nodes and 371's filter strategies make their terminal and filter lists with
        /// <c>new[] { ... }.ToReadOnlyList()</c>; an array is the list of its items, not a list of one array.</remarks>
        public static IReadOnlyList<T> ToReadOnlyList<T>(this T[] items)
        {
            return Array.AsReadOnly(items);
        }

        /// <summary>
        /// Creates a read-only list with two items
        /// </summary>
        /// <typeparam name="T">Type of items in list</typeparam>
        /// <param name="item0">First item in the list</param>
        /// <param name="item1">Second item in the list</param>
        /// <returns>The read-only list</returns>
        public static TwoItemReadOnlyList<T> Create<T>(T item0, T item1)
        {
            // The two-to-six item overloads exist so short fixed lists need no backing array; each
            // keeps the argument order as index order.
            return new TwoItemReadOnlyList<T>(item0, item1);
        }

        /// <summary>
        /// Creates a read-only list with three items
        /// </summary>
        /// <typeparam name="T">Type of items in list</typeparam>
        /// <param name="item0">First item in the list</param>
        /// <param name="item1">Second item in the list</param>
        /// <param name="item2">Third item in the list</param>
        /// <returns>The read-only list</returns>
        public static ThreeItemReadOnlyList<T> Create<T>(T item0, T item1, T item2)
        {
            return new ThreeItemReadOnlyList<T>(item0, item1, item2);
        }

        /// <summary>
        /// Creates a read-only list with four items
        /// </summary>
        /// <typeparam name="T">Type of items in list</typeparam>
        /// <param name="item0">First item in the list</param>
        /// <param name="item1">Second item in the list</param>
        /// <param name="item2">Third item in the list</param>
        /// <param name="item3">Fourth item in the list</param>
        /// <returns>The read-only list</returns>
        public static FourItemReadOnlyList<T> Create<T>(T item0, T item1, T item2, T item3)
        {
            return new FourItemReadOnlyList<T>(item0, item1, item2, item3);
        }

        /// <summary>
        /// Creates a read-only list with five items
        /// </summary>
        /// <typeparam name="T">Type of items in list</typeparam>
        /// <param name="item0">First item in the list</param>
        /// <param name="item1">Second item in the list</param>
        /// <param name="item2">Third item in the list</param>
        /// <param name="item3">Fourth item in the list</param>
        /// <param name="item4">Fifth item in the list</param>
        /// <returns>The read-only list</returns>
        public static FiveItemReadOnlyList<T> Create<T>(T item0, T item1, T item2, T item3, T item4)
        {
            return new FiveItemReadOnlyList<T>(item0, item1, item2, item3, item4);
        }

        /// <summary>
        /// Creates a read-only list with six items
        /// </summary>
        /// <typeparam name="T">Type of items in list</typeparam>
        /// <param name="item0">First item in the list</param>
        /// <param name="item1">Second item in the list</param>
        /// <param name="item2">Third item in the list</param>
        /// <param name="item3">Fourth item in the list</param>
        /// <param name="item4">Fifth item in the list</param>
        /// <param name="item5">Sixth item in the list</param>
        /// <returns>The read-only list</returns>
        public static SixItemReadOnlyList<T> Create<T>(T item0, T item1, T item2, T item3, T item4, T item5)
        {
            return new SixItemReadOnlyList<T>(item0, item1, item2, item3, item4, item5);
        }
    }
}
