using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace NationalInstruments.Restricted
{
    /// <summary>
    /// A thread-safe cache that creates the value of a key on first use. The factory runs outside
    /// the lock, so it may read the map again; when two threads create the same key, the first
    /// value stored is the one every caller gets.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public sealed class LazyMap<TKey, TValue>
    {
        private readonly Func<TKey, TValue> _factory;
        private readonly Dictionary<TKey, TValue> _values;
        private bool _isCaching = true;

        public LazyMap(Func<TKey, TValue> factory)
            : this(factory, null)
        {
        }

        public LazyMap(Func<TKey, TValue> factory, IEqualityComparer<TKey> comparer)
        {
            factory.GuardParam(nameof(factory)).NotNull();
            _factory = factory;
            _values = new Dictionary<TKey, TValue>(comparer ?? EqualityComparer<TKey>.Default);
        }

        /// <summary>Gets or sets which keys are stored; the values of other keys are created on every use.</summary>
        public Func<TKey, bool> KeyFilter { get; set; }

        /// <summary>Gets whether created values are stored.</summary>
        public bool IsCaching
        {
            get { lock (_values) return _isCaching; }
        }

        /// <summary>Stops storing values and drops those stored.</summary>
        public void DisableCaching()
        {
            lock (_values)
            {
                _isCaching = false;
                _values.Clear();
            }
        }

        /// <summary>Gets how many values are stored now.</summary>
        public int CurrentCount
        {
            get { lock (_values) return _values.Count; }
        }

        /// <summary>Tells whether a value is stored for the key, without creating one.</summary>
        public bool CurrentlyContainsKey(TKey key)
        {
            lock (_values)
            {
                return _values.ContainsKey(key);
            }
        }

        public TValue this[TKey key]
        {
            get
            {
                TValue value;
                lock (_values)
                {
                    if (_values.TryGetValue(key, out value))
                    {
                        return value;
                    }
                }
                value = _factory(key);
                Func<TKey, bool> keyFilter = KeyFilter;
                if (keyFilter != null && !keyFilter(key))
                {
                    return value;
                }
                lock (_values)
                {
                    TValue stored;
                    if (_values.TryGetValue(key, out stored))
                    {
                        return stored;
                    }
                    if (_isCaching)
                    {
                        _values.Add(key, value);
                    }
                }
                return value;
            }
            set
            {
                lock (_values)
                {
                    if (_isCaching)
                    {
                        _values[key] = value;
                    }
                }
            }
        }
    }

    /// <summary>
    /// A cache for one thread that creates the value of a key on first use. The factory may read
    /// the map again while it builds a value.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public sealed class LazyLocalMap<TKey, TValue>
    {
        private readonly Func<TKey, TValue> _factory;
        private readonly Dictionary<TKey, TValue> _values;

        public LazyLocalMap(Func<TKey, TValue> factory)
            : this(factory, null)
        {
        }

        /// <summary>A map whose keys are compared by the given comparer (the default comparer when null).</summary>
        public LazyLocalMap(Func<TKey, TValue> factory, IEqualityComparer<TKey> comparer)
        {
            factory.GuardParam(nameof(factory)).NotNull();
            _factory = factory;
            _values = new Dictionary<TKey, TValue>(comparer);
        }

        /// <summary>A map whose values start as the default value of their type.</summary>
        public LazyLocalMap()
            : this(key => default(TValue))
        {
        }

        public TValue this[TKey key]
        {
            get
            {
                TValue value;
                if (!_values.TryGetValue(key, out value))
                {
                    value = _factory(key);
                    _values[key] = value;
                }
                return value;
            }
            set
            {
                _values[key] = value;
            }
        }

        /// <summary>The entries created so far.</summary>
        public IEnumerable<KeyValuePair<TKey, TValue>> CurrentItems => _values;

        /// <summary>The values created so far.</summary>
        public IEnumerable<TValue> CurrentValues => _values.Values;

        /// <summary>The keys whose values have been created so far.</summary>
        public IEnumerable<TKey> CurrentKeys => _values.Keys;

        /// <summary>Removes the value of the key when it has been created, and gives it back.</summary>
        public bool TryRemoveCurrent(TKey key, out TValue value)
        {
            return _values.TryGetValue(key, out value) && _values.Remove(key);
        }

        /// <summary>The number of values created so far.</summary>
        public int CurrentCount => _values.Count;

        /// <summary>Forgets the values created so far; they are created again on next use.</summary>
        public void Clear() => _values.Clear();

        /// <summary>Whether the value of the key has been created, without creating it.</summary>
        public bool CurrentlyContainsKey(TKey key) => _values.ContainsKey(key);

        /// <summary>Gets the value of the key when it has been created, without creating it.</summary>
        public bool TryGetCurrent(TKey key, out TValue value) => _values.TryGetValue(key, out value);
    }
}
