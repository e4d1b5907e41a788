/*
 * Compares read-only collections element by element in order, using each element's Equals and
 * treating two null elements as equal, through the single shared Instance. A hash splits the
 * collection into halves recursively and combines the hashes of the halves, so null and empty
 * collections both hash to 0.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using NationalInstruments.Internal;

namespace NationalInstruments.DataInfrastructure.Internal
{
    internal sealed class ReadOnlyCollectionEqualityComparer<T> : IEqualityComparer<ReadOnlyCollection<T>>
    {
        private ReadOnlyCollectionEqualityComparer()
        {
        }

        public bool Equals(ReadOnlyCollection<T> x, ReadOnlyCollection<T> y)
        {
            // Reference equality short-circuits, which also covers two null collections.
            if (x == y)
            {
                return true;
            }
            if (x == null || y == null || x.Count != y.Count)
            {
                return false;
            }
            for (int i = 0; i < x.Count; i++)
            {
                // This call resolves to the static T overload below, which tolerates null
                // elements.
                if (!Equals(x[i], y[i]))
                {
                    return false;
                }
            }
            return true;
        }

        private static bool Equals(T x, T y)
        {
            return (x == null) ? y == null : x.Equals(y);
        }

        public int GetHashCode(ReadOnlyCollection<T> collection)
        {
            return (collection == null || collection.Count == 0) ? 0 : GetHashCode(collection, 0, collection.Count);
        }

        private static int GetHashCode(ReadOnlyCollection<T> collection, int start, int count)
        {
            if (count == 1)
            {
                return ConversionUtility.GetHashCode(collection[start]);
            }

            // For example, 5 elements split into 2 and 3, then 1 and 1, and 1 and 2. The recursion
            // depth grows with the logarithm of the count.
            int half = count / 2;
            int leftHash = GetHashCode(collection, start, half);
            int rightHash = GetHashCode(collection, start + half, count - half);
            return ConversionUtility.CombineHashCodes(leftHash, rightHash);
        }

        public static readonly ReadOnlyCollectionEqualityComparer<T> Instance =
            new ReadOnlyCollectionEqualityComparer<T>();
    }
}
