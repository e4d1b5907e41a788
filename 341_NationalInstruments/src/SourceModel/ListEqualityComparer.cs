/*
 * Compares two read-only lists by their elements in order and offers one shared Default instance;
 * Equals and GetHashCode both depend only on the elements, so lists with equal sequences compare
 * equal and hash alike.
 */
using System.Collections.Generic;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Compares two read only lists.
    /// </summary>
    [StableApi]
    public class ListEqualityComparer<T> : EqualityComparer<IReadOnlyList<T>>
    {
        private static ListEqualityComparer<T> _defaultComparer;

        /// <summary>
        /// Shared global instance for comparing read only lists.
        /// </summary>
        public static ListEqualityComparer<T> Default
        {
            get
            {
                // The instance is created on first access with no lock, so two threads may each
                // build one; either works, as the comparer holds no state.
                return _defaultComparer ?? (_defaultComparer = new ListEqualityComparer<T>());
            }
        }

        /// <inheritdoc/>
        public override bool Equals(IReadOnlyList<T> x, IReadOnlyList<T> y)
        {
            // With a null list, object.Equals gives true for two nulls and false for null against
            // a list.
            if (x == null || y == null)
            {
                return object.Equals(x, y);
            }
            // Lists of different length, such as [1,2] and [1,2,3], return false here before
            // SequenceEqual compares any elements.
            if (x.Count != y.Count)
            {
                return false;
            }
            return x.SequenceEqual(y);
        }

        /// <inheritdoc/>
        public override int GetHashCode(IReadOnlyList<T> obj)
        {
            if (obj == null)
            {
                return 0;
            }
            
            return HashCodeHelper.CombineHashCodes<T>(0, obj);
        }
    }
}
