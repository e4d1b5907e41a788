using System.Collections.Generic;
using NationalInstruments.Internal;

namespace NationalInstruments.DataInfrastructure.Internal
{
    /// <summary>
    /// Compares arrays element by element, and hashes them so that equal contents give equal
    /// hashes.
    /// </summary>
    internal sealed class ArrayEqualityComparer<T> : IEqualityComparer<T[]>
    {
        /// <summary>
        /// The default instance of this comparer.
        /// </summary>
        public static readonly ArrayEqualityComparer<T> Instance = new ArrayEqualityComparer<T>();

        private ArrayEqualityComparer()
        {
        }

        /// <summary>
        /// This method performs an element equality comparison between two arrays.
        /// </summary>
        /// <param name="x">First array.</param>
        /// <param name="y">Second array.</param>
        /// <returns>True iff x equals y.</returns>
        public bool Equals(T[] x, T[] y)
        {
            // The same reference, including both arrays being null, counts as equal.
            if (x == y)
            {
                return true;
            }

            if (x == null ||
                y == null ||
                x.Length != y.Length)
            {
                return false;
            }

            for (int i = 0; i < x.Length; i++)
            {
                if (!Equals(x[i], y[i]))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// A null element equals only another null element. Any other element uses its own Equals
        /// override.
        /// </summary>
        private static bool Equals(T lhs, T rhs)
        {
            if (lhs == null)
            {
                return rhs == null;
            }

            return lhs.Equals(rhs);
        }

        /// <summary>
        /// Computes the hash of an array.
        /// </summary>
        /// <param name="array">Array to hash.</param>
        /// <returns>Hash of <paramref name="array"/>.</returns>
        public int GetHashCode(T[] array)
        {
            // Null and empty arrays both hash to 0, so they collide, though Equals still tells
            // them apart.
            if (array == null || array.Length == 0)
            {
                return 0;
            }

            return ComputeHash(array, 0, array.Length);
        }

        /// <summary>
        /// Splits the range in half and recurses, so the nesting depth grows only as log2 of the
        /// length. length must be at least 1; callers handle the empty case.
        /// </summary>
        private static int ComputeHash(T[] array, int index, int length)
        {
            if (length == 1)
            {
                return ConversionUtility.GetHashCode(array[index]);
            }

            var halfLength = length / 2;
            var lHash = ComputeHash(array, index, halfLength);
            var rHash = ComputeHash(array, index + halfLength, length - halfLength);
            return ConversionUtility.CombineHashCodes(lHash, rHash);
        }
    }
}
