using System;
using System.Collections.Generic;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Extension methods for <see cref="IReadOnlyCollection{T}"/>.
    /// </summary>
    public static class ReadOnlyCollectionExtensions
    {
        /// <summary>
        /// Copies the elements of the <see cref="IReadOnlyCollection{T}"/> to an array.
        /// </summary>
        /// <typeparam name="T">the type of the elements in the collection</typeparam>
        /// <param name="readOnlyCollection">source collection</param>
        /// <param name="array">The one-dimensional Array that is the destination of the elements copied from Collection. The Array must have zero-based indexing.</param>
        public static void CopyTo<T>(this IReadOnlyCollection<T> readOnlyCollection, T[] array)
        {
            CopyTo(readOnlyCollection, array, 0);
        }

        /// <summary>
        /// Copies the elements of the <see cref="IReadOnlyCollection{T}"/> to an array,
        /// starting at a particular array index.
        /// </summary>
        /// <typeparam name="T">the type of the elements in the collection</typeparam>
        /// <param name="readOnlyCollection">source collection</param>
        /// <param name="array">The one-dimensional Array that is the destination of the elements copied from Collection. The Array must have zero-based indexing.</param>
        /// <param name="arrayIndex">The zero-based index in array at which copying begins.</param>
        public static void CopyTo<T>(this IReadOnlyCollection<T> readOnlyCollection, T[] array, int arrayIndex)
        {
            // Lists and arrays implement ICollection<T>, so they use their own CopyTo, which does
            // its own bounds checks and throws its own exception types.
            if (readOnlyCollection is ICollection<T> collection)
            {
                collection.CopyTo(array, arrayIndex);
            }
            else
            {
                // Checked before any write, so a too-short destination is left untouched rather
                // than half filled. Example: 3 items at index 2 need a length of at least 5.
                if (readOnlyCollection.Count + arrayIndex > array.Length)
                {
                    throw new ArgumentException("Destination array was not long enough");
                }
                // Count is trusted to match what enumeration yields; the length check above relies
                // on it.
                foreach (T item in readOnlyCollection)
                {
                    array[arrayIndex++] = item;
                }
            }
        }

        /// <inheritdoc cref="MoreLinq.Extensions.ConvertAllExtension.ConvertAll{T,TOut}(IEnumerable{T},Converter{T,TOut})"/>
        public static IReadOnlyCollection<TOut> ConvertAll<T, TOut>(this IReadOnlyCollection<T> collection, Converter<T, TOut> convert)
        {
            // When T[], ConvertAll is faster and also returns a TOut[]
            if (collection is T[] array)
            {
                return Array.ConvertAll(array, convert);
            }

            // The result is always a new array of exactly Count elements, even when the source is
            // not an array; an empty source gives an empty array.
            int index = 0;
            var convertedCollection = new TOut[collection.Count];
            // Elements are converted in enumeration order, so a converter with side effects sees
            // them in that order.
            foreach (var item in collection)
            {
                convertedCollection[index] = convert(item);
                index++;
            }

            return convertedCollection;
        }
    }
}
