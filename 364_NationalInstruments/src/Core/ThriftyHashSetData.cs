using System.Collections;
using System.Collections.Generic;

namespace NationalInstruments.Core
{
    /// <summary>
    /// The data of a hash set held in a field: nothing is allocated until the first item is added.
    /// Being a mutable struct it must be used only as a field, never copied.
    /// </summary>
    public struct ThriftyHashSetData<T> : IEnumerable<T>
    {
        private HashSet<T> _set;

        public int Count => _set?.Count ?? 0;

        public bool Add(T item)
        {
            if (_set == null)
            {
                _set = new HashSet<T>();
            }
            return _set.Add(item);
        }

        public bool Remove(T item)
        {
            return _set != null && _set.Remove(item);
        }

        public bool Contains(T item)
        {
            return _set != null && _set.Contains(item);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return _set != null ? _set.GetEnumerator() : ((IEnumerable<T>)new T[0]).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
