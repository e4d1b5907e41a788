using System;
using System.Collections.Generic;
using System.Collections.Concurrent;

namespace System.Collections.Concurrent
{
    class ConcurrentDictionary<TKey, TValue> : IEnumerable<KeyValuePair<TKey, TValue>>
    {
        readonly object _sync = new object();
        readonly Dictionary<TKey, TValue> _dictionary;

        public ConcurrentDictionary()
            : this(null)
        { }

        public ConcurrentDictionary(IEqualityComparer<TKey> comparer)
        {
            _dictionary = new Dictionary<TKey, TValue>(comparer);
        }

        public TValue this[TKey key]
        {
            set { lock (_sync) _dictionary[key] = value; }
        }

        public int Count { get { lock (_sync)return _dictionary.Count; } }

        public IEnumerable<TKey> Keys { get { lock (_sync) return new List<TKey>(_dictionary.Keys); } }

        public IEnumerable<TValue> Values { get { lock (_sync)return new List<TValue>(_dictionary.Values); } }

        public bool TryGetValue(TKey key, out TValue value) { lock (_sync)return _dictionary.TryGetValue(key, out value); }

        public bool TryRemove(TKey key, out TValue value)
        {
            lock (_sync)
                return _dictionary.TryGetValue(key, out value) && _dictionary.Remove(key);
        }

        public TValue GetOrAdd(TKey key, Func<TKey, TValue> valueFactory)
        {
            lock (_sync)
            {
                TValue val;
                if (!_dictionary.TryGetValue(key, out val))
                {
                    val = valueFactory(key);
                    _dictionary[key] = val;
                }
                return val;
            }
        }

        public bool ContainsKey(TKey key) { lock (_sync)return _dictionary.ContainsKey(key); }

        public void Clear() { lock (_sync) _dictionary.Clear(); }

        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
        {
            lock (_sync)
                return new List<KeyValuePair<TKey, TValue>>(_dictionary).GetEnumerator();
        }

        System.Collections.IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public IEnumerable<KeyValuePair<TKey, TValue>> WrapEnumerable() { return this; }
    }
}
