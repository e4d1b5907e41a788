/*
 * Compares sequences element by element in order, using either a supplied item comparer or the
 * default one for T. It hashes sequences to match that comparison, so sequences can serve as
 * dictionary or set keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Skyline.Salt.Core
{
    /// <summary>
    /// http://stackoverflow.com/questions/3804367/c-sharp-sequence-equals-not-implemented
    /// </summary>
    internal class EnumerableEqualityComparer<T> : IEqualityComparer<IEnumerable<T>>
    {
        private IEqualityComparer<T> _itemEqualityComparer;

        public EnumerableEqualityComparer()
        {
            _itemEqualityComparer = EqualityComparer<T>.Default;
        }

        public EnumerableEqualityComparer(IEqualityComparer<T> itemEqualityComparer)
        {
            _itemEqualityComparer = itemEqualityComparer;
        }

        public bool Equals(IEnumerable<T> sequence, IEnumerable<T> otherSequence)
        {
            // Two nulls are equal, while one null and one non-null are not, and in that case
            // SequenceEqual is never called.
            if (sequence == null && otherSequence == null) return true;
            return sequence != null && otherSequence != null && sequence.SequenceEqual(otherSequence, _itemEqualityComparer);
        }

        public int GetHashCode(IEnumerable<T> sequence)
        {
            var hash = -2043608133;
            if (sequence != null)
            {
                // For each item, the running total is multiplied and then that item's hash is
                // added, so order changes the result; a null or empty sequence yields the seed.
                hash = sequence.Aggregate(hash, (total, item) => total * -1521134295 + _itemEqualityComparer.GetHashCode(item));
            }
            return hash;
        }
    }
}
