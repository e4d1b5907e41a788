/*
 * Provides value equality for whole sequences so that they can serve as dictionary or set keys.
 * Two sequences are equal when they have the same length and pairwise-equal items in the same
 * order. The hash is built from the same per-item comparer, so equal sequences hash alike.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.RepositoryService.WebApi.Infrastructure
{
    public class EnumerableEqualityComparer<T> : IEqualityComparer<IEnumerable<T>>
    {
        /// <summary>
        /// Used by both Equals and GetHashCode; the parameterless constructor fills it with the
        /// default comparer for T.
        /// </summary>
        private IEqualityComparer<T> _itemEqualityComparer = null;

        public EnumerableEqualityComparer()
        {
            _itemEqualityComparer = EqualityComparer<T>.Default;
        }

        public EnumerableEqualityComparer(IEqualityComparer<T> itemEqualityComparer)
        {
            _itemEqualityComparer = itemEqualityComparer;
        }

        public bool Equals(IEnumerable<T>? x, IEnumerable<T>? y)
        {
            if (x == null && y == null)
            {
                return true;
            }
            if (x == null || y == null)
            {
                return false;
            }
            return x.SequenceEqual(y, _itemEqualityComparer);
        }

        public int GetHashCode(IEnumerable<T>? obj)
        {
            // The hash depends on item order: [a] gives -2043608133 * -1521134295 + h(a), which
            // wraps on overflow. A null sequence returns the seed unchanged, and a null item adds
            // 0.
            int hashCode = -2043608133;
            if (obj != null)
            {
                hashCode = obj.Aggregate(hashCode,
                    (total, item) =>
                        total * -1521134295 + (item == null ? 0 : _itemEqualityComparer.GetHashCode(item))
                );
            }

            return hashCode;
        }
    }
}
