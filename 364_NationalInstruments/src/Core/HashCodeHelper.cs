using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Combines hash codes.
    /// </summary>
    public static class HashCodeHelper
    {
        public static int CombineHashCodes(this int hash1, int hash2)
        {
            unchecked
            {
                return ((hash1 << 5) + hash1) ^ hash2;
            }
        }

        public static int CombineHashCodes(params int[] hashes)
        {
            var hash = 0;
            for (var i = 0; i < hashes.Length; i++)
            {
                hash = i == 0 ? hashes[0] : CombineHashCodes(hash, hashes[i]);
            }
            return hash;
        }

        /// <summary>
        /// Combines hash codes, a missing one counting as 0.
        /// </summary>
        public static int CombineHashCodes(params int?[] hashes)
        {
            return CombineHashCodes(hashes.Select(hash => hash ?? 0).ToArray());
        }

        /// <summary>
        /// Combines a hash code with the hash codes of the items, in order; a null item counts as 0.
        /// </summary>
        public static int CombineHashCodes(int hash, IEnumerable items)
        {
            foreach (var item in items)
            {
                hash = CombineHashCodes(hash, item?.GetHashCode() ?? 0);
            }
            return hash;
        }

        /// <summary>
        /// Combines a hash code with the hash codes of the items taken in any order (see
        /// <see cref="CombineHashCodesOrderInvariant(IEnumerable)"/>).
        /// </summary>
        /// <summary>Combines a hash code with those of the items, in their order (the typed form of the callers that name the items' type).</summary>
        public static int CombineHashCodes<T>(int hash, IEnumerable<T> items) => CombineHashCodes(hash, (IEnumerable)items);

        /// <summary>Combines a hash code with those of the items, whatever their order (the typed form of the callers that name the items' type).</summary>
        public static int CombineHashCodesOrderInvariant<T>(int hash, IEnumerable<T> items) => CombineHashCodesOrderInvariant(hash, (IEnumerable)items);

        public static int CombineHashCodesOrderInvariant(int hash, IEnumerable items)
        {
            return CombineHashCodes(hash, items.CombineHashCodesOrderInvariant());
        }

        /// <summary>
        /// Combines two hash codes so that the order in which a set's hash codes are combined doesn't matter (see
        /// <see cref="CombineHashCodesOrderInvariant(IEnumerable)"/>).
        /// </summary>
        public static int CombineHashCodesOrderInvariant(this int hash1, int hash2)
        {
            return unchecked(hash1 + hash2);
        }

        /// <summary>
        /// Combines the hash codes of the items in any order: the same items in another order give the same hash
        /// code; a null item counts as 0.
        /// </summary>
        public static int CombineHashCodesOrderInvariant(this IEnumerable items)
        {
            var hash = 0;
            foreach (var item in items)
            {
                hash = unchecked(hash + (item?.GetHashCode() ?? 0));
            }
            return hash;
        }
    }
}
