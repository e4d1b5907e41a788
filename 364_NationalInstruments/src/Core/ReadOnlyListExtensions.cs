using System;
using System.Collections.Generic;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Holds methods that work on readonly lists that cannot be members of
    /// the OneItemReadOnlyList often used in the app.
    /// </summary>
    public static class ReadOnlyListExtensions
    {
        /// <summary>
        /// Copies the elements of the <see cref="IReadOnlyList{T}"/> to an array.
        /// Faster if your read-only list is a list or an array.
        /// </summary>
        public static void CopyTo<T>(this IReadOnlyList<T> readOnlyList, T[] array)
        {
            CopyTo(readOnlyList, array, 0);
        }

        /// <summary>
        /// Copies the elements of the <see cref="IReadOnlyList{T}"/> to an array,
        /// starting at a particular array index.
        /// </summary>
        public static void CopyTo<T>(this IReadOnlyList<T> readOnlyList, T[] array, int arrayIndex)
        {
            // Lists and arrays go through ICollection<T>.CopyTo and its own bounds checks.
            if (readOnlyList is ICollection<T> collection)
            {
                collection.CopyTo(array, arrayIndex);
            }
            else
            {
                // Checked before writing so a short destination is never partly overwritten.
                if (readOnlyList.Count + arrayIndex > array.Length)
                {
                    throw new ArgumentException("Destination array was not long enough");
                }

                // Indexed access avoids an enumerator allocation for lists that are not
                // ICollection<T>.
                var count = readOnlyList.Count;
                for (var i = 0; i < count; i++)
                {
                    array[arrayIndex++] = readOnlyList[i];
                }
            }
        }

        /// <summary>
        /// Copy a range from an IReadOnlyList into an IList.
        /// </summary>
        /// <remarks>Used by code that has a read-only list, wants to copy just a
        /// small portion of it to some other list and <b>wants to avoid allocating a List</b>
        /// that would only get copied to the first list and then cleared out.</remarks>
        /// <param name="readOnlyList">Source read-only list; need not be readonly</param>
        /// <param name="index">Index into source read-only list</param>
        /// <param name="array">Destination array</param>
        /// <param name="arrayIndex">Index into the destination array</param>
        /// <param name="count">Number of items to copy</param>
        public static void CopyTo<T>(this IReadOnlyList<T> readOnlyList, int index, T[] array, int arrayIndex, int count)
        {
            // Arrays and List<T> use their built-in range copies, which check the source range,
            // the destination range and negative values themselves.
            if (readOnlyList is T[] genericArray)
            {
                Array.Copy(genericArray, index, array, arrayIndex, count);
            }
            else if (readOnlyList is List<T> list)
            {
                list.CopyTo(index, array, arrayIndex, count);
            }
            else
            {
                // Both ranges are checked before any write. Example: index 4 and count 3 need a
                // source Count of at least 7.
                if (count + arrayIndex > array.Length)
                {
                    throw new ArgumentException("Destination array was not long enough");
                }

                if (count + index > readOnlyList.Count)
                {
                    throw new ArgumentException("Source array is not long enough");
                }

                for (var i = index; i < count + index; i++)
                {
                    array[arrayIndex++] = readOnlyList[i];
                }
            }
        }

        /// <inheritdoc cref="MoreLinq.Extensions.SequenceEqualExtension.SequenceEqual{T}(IEnumerable{T}, IEnumerable{T})"/>
        public static bool SequenceEqual<T>(this IReadOnlyList<T> first, IReadOnlyList<T> second)
        {
            return SequenceEqual(first, second, EqualityComparer<T>.Default);
        }

        /// <inheritdoc cref="MoreLinq.Extensions.SequenceEqualExtension.SequenceEqual{T}(IEnumerable{T}, IEnumerable{T}, IEqualityComparer{T})"/>
        public static bool SequenceEqual<T>(this IReadOnlyList<T> first, IReadOnlyList<T> second, IEqualityComparer<T> comparer)
        {
            Verifier.VerifyArgumentIsNotNull(first, nameof(first));
            Verifier.VerifyArgumentIsNotNull(second, nameof(second));

            var count = first.Count;
            // Lists of different lengths differ without comparing any element; two empty lists are
            // equal.
            if (count != second.Count)
            {
                return false;
            }

            for (var i = 0; i < count; i++)
            {
                if (!comparer.Equals(first[i], second[i])) //DevSkim: ignore DS127133 comparing against known value
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Gets the index of the item in the list.
        /// </summary>
        /// <param name="list">The list to search.</param>
        /// <param name="item">The item to search for.</param>
        /// <returns>The index of the item in the list or -1 if not found.</returns>
        public static int IndexOf<T>(this IReadOnlyList<T> list, T item)
        {
            return list.IndexOf(item, 0);
        }

        /// <summary>
        /// Finds the index of a given item using the default equality comparer,
        /// starting the search at the given index.
        /// </summary>
        /// <param name="list">The list to search.</param>
        /// <param name="item">The item to find.</param>
        /// <param name="startIndex">Start the search from this index.</param>
        /// <returns><c>-1</c> if not found.</returns>
        public static int IndexOf<T>(this IReadOnlyList<T> list, T item, int startIndex)
        {
            var count = list.Count;

            // A startIndex equal to Count is allowed and simply finds nothing, returning -1.
            if (startIndex > count)
            {
                throw new ArgumentOutOfRangeException(nameof(startIndex), "must not be greater than the number of items in list");
            }

            var comparer = EqualityComparer<T>.Default;
            for (var i = startIndex; i < count; i++)
            {
                var current = list[i];
                if (comparer.Equals(current, item)) //DevSkim: ignore DS127133 comparing against known value
                {
                    return i;
                }
            }

            return -1;
        }

        /// <inheritdoc cref="MoreLinq.Extensions.ConvertAllExtension.ConvertAll{T,TOut}(IEnumerable{T},Converter{T,TOut})"/>
        public static IReadOnlyList<TOut> ConvertAll<T, TOut>(this IReadOnlyList<T> collection, Converter<T, TOut> convert)
        {
            // When T[], ConvertAll is faster and also returns a TOut[]
            if (collection is T[] array)
            {
                // Array.ConvertAll also returns a TOut[], so both paths give an array.
                return Array.ConvertAll(array, convert);
            }

            var count = collection.Count;
            var convertedCollection = new TOut[count];
            for (var i = 0; i < count; i++)
            {
                convertedCollection[i] = convert(collection[i]);
            }

            return convertedCollection;
        }
    }
}
