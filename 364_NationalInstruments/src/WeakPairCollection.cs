using System;
using System.Collections;
using System.Collections.Generic;

namespace NationalInstruments
{
    /// <summary>
    /// Pairs keyed by keys that are held weakly: a pair goes away once its key has been collected.
    /// Keys are compared by reference.
    /// </summary>
    public class WeakPairCollection<TKey, TValue> : IEnumerable<KeyValuePair<TKey, TValue>>
        where TKey : class
    {
        private readonly List<Entry> _entries = new List<Entry>();

        /// <summary>
        /// Gets the value paired with a live key.
        /// </summary>
        public bool TryGetValue(TKey key, out TValue value)
        {
            var index = IndexOf(key);
            value = index >= 0 ? _entries[index].Value : default(TValue);
            return index >= 0;
        }

        /// <summary>
        /// Pairs the value with the key, replacing any value the key had.
        /// </summary>
        protected void AddCore(TKey key, TValue value)
        {
            var index = IndexOf(key);
            if (index >= 0)
            {
                _entries[index] = new Entry(_entries[index].Key, value);
            }
            else
            {
                _entries.Add(new Entry(new WeakReference<TKey>(key), value));
            }
        }

        /// <summary>
        /// Removes the pair of the key.
        /// </summary>
        protected bool RemoveCore(TKey key)
        {
            var index = IndexOf(key);
            if (index >= 0)
            {
                _entries.RemoveAt(index);
            }
            return index >= 0;
        }

        public void Clear()
        {
            _entries.Clear();
        }

        /// <summary>
        /// Removes the pairs whose keys have been collected. Returns whether any were, and gives the
        /// number of pairs left.
        /// </summary>
        public bool Purge(out int count)
        {
            var removed = _entries.RemoveAll(entry => !entry.Key.TryGetTarget(out _));
            count = _entries.Count;
            return removed > 0;
        }

        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
        {
            foreach (var entry in _entries.ToArray())
            {
                if (entry.Key.TryGetTarget(out var key))
                {
                    yield return new KeyValuePair<TKey, TValue>(key, entry.Value);
                }
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private int IndexOf(TKey key)
        {
            for (var i = 0; i < _entries.Count; i++)
            {
                if (_entries[i].Key.TryGetTarget(out var existing) && ReferenceEquals(existing, key))
                {
                    return i;
                }
            }
            return -1;
        }

        private struct Entry
        {
            public Entry(WeakReference<TKey> key, TValue value)
            {
                Key = key;
                Value = value;
            }

            public WeakReference<TKey> Key { get; }

            public TValue Value { get; }
        }
    }
}
