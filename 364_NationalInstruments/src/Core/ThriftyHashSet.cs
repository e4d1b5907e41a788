/*
 * Wraps a HashSet that is created only by the first Add and dropped again by Clear, so an empty
 * set holds just the comparer and a null reference. Every read treats the missing set as empty.
 */
using System.Collections;
using System.Collections.Generic;

namespace NationalInstruments.Core
{
    /// <summary>
    /// A hash set that allocates its table only when the first item is added, so the many empty
    /// sets cost no more than a field.
    /// </summary>
    public class ThriftyHashSet<T> : ICollection<T>
    {
        private readonly IEqualityComparer<T> _comparer;
        private HashSet<T> _set;

        public ThriftyHashSet()
            : this(null)
        {
        }

        public ThriftyHashSet(IEqualityComparer<T> comparer)
        {
            // Kept so that each set created after a Clear compares items the same way. Passing
            // null selects the type's default equality.
            _comparer = comparer ?? EqualityComparer<T>.Default;
        }

        public int Count => _set?.Count ?? 0;

        public bool IsReadOnly => false;

        public bool Add(T item)
        {
            if (_set == null)
            {
                _set = new HashSet<T>(_comparer);
            }
            return _set.Add(item);
        }

        void ICollection<T>.Add(T item)
        {
            Add(item);
        }

        public bool Remove(T item)
        {
            return _set != null && _set.Remove(item);
        }

        public bool Contains(T item)
        {
            return _set != null && _set.Contains(item);
        }

        public void Clear()
        {
            // Drops the whole set rather than emptying it, which frees its table; the next Add
            // builds a new one with the same comparer.
            _set = null;
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            _set?.CopyTo(array, arrayIndex);
        }

        public IEnumerator<T> GetEnumerator()
        {
            // With nothing added, an empty array's enumerator is returned, so callers never have
            // to check for null.
            return _set != null ? _set.GetEnumerator() : ((IEnumerable<T>)new T[0]).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
