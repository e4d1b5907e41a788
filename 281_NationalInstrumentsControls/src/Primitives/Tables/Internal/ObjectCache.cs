using NationalInstruments.Controls.Internal;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Controls.Primitives.Tables.Internal
{
    /// <summary>
    /// A class that caches objects to conserve memory.
    /// </summary>
    /// <typeparam name="TKey">The type that will be used to store into the cache.</typeparam>
    /// <typeparam name="TValue">The type of the values that will be stored into the cache.</typeparam>
    internal class ObjectCache<TKey, TValue>
    {
        /// <summary>
        /// A collection to store the cached objects.
        /// </summary>
        private readonly Dictionary<TKey, Pair<TValue, long>> _cache;

        /// <summary>
        /// Defines the maximum number of items in the cache.
        /// </summary>
        private readonly int _capacity;

        /// <summary>
        /// Initializes a new instance of ObjectCache.
        /// </summary>
        /// <param name="capacity">Defines the maximum number of items in the cache.</param>
        public ObjectCache(int capacity)
        {
            // A capacity below 1 is raised to 1, so Add always has room for one entry; for
            // example, a capacity of 0 gives a one-entry cache.
            _capacity = Math.Max(1, capacity);
            _cache = new Dictionary<TKey, Pair<TValue, long>>(capacity);
        }

        /// <summary>
        /// Attempts to get a value from the cache.
        /// </summary>  
        /// <param name="key">The desired key.</param>
        /// <param name="value">Corresponding value if one could be found, otherwise, default.</param>
        /// <returns>True if element found.</returns>
        public bool TryGetValue(TKey key, out TValue value)
        {
            Pair<TValue, long> cachedValue;
            if (_cache.TryGetValue(key, out cachedValue))
            {
                // A hit stores the value again with a fresh timestamp, which makes eviction
                // least-recently-used rather than oldest-inserted.
                Update(key, cachedValue.Item1);
                value = cachedValue.Item1;
                return true;
            }
            else
            {
                value = default(TValue);
                return false;
            }
        }

        /// <summary>
        /// Adds a new value to the cache.
        /// </summary>
        /// <param name="key">The key used to access the value.</param>
        /// <param name="value">The object to cache.</param>
        public void Add(TKey key, TValue value)
        {
            // The count check ignores whether key is already present, so re-adding an existing key
            // at capacity still evicts the least recently used entry first.
            if (_cache.Count >= _capacity)
            {
                FreeLeastRecentlyUsed();
            }
            Update(key, value);
        }

        /// <summary>
        /// Stores the value in the cache together with the current time of access.
        /// </summary>
        /// <param name="key">The key of the item to update in the cache.</param>
        /// <param name="value">The item in the cache.</param>
        private void Update(TKey key, TValue value)
        {
            long ticks = DateTime.UtcNow.Ticks;
            _cache[key] = Create.Pair(value, ticks);
        }

        /// <summary>
        /// Removes the element in the cache that's least recently used based on time of last access.
        /// </summary>
        private void FreeLeastRecentlyUsed()
        {
            var min = long.MaxValue;
            TKey lru = default(TKey);

            foreach(var pair in _cache)
            {
                var val = pair.Value.Item2;
                // The strict comparison means that when several entries share the same tick, the
                // first one enumerated is removed.
                if(val < min)
                {
                    min = val;
                    lru = pair.Key;
                }
            }

            // This is only reached when Count >= capacity >= 1, so lru is always a key taken from
            // the dictionary.
            _cache.Remove(lru);
        }
    }
}
