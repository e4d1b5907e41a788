using System;
using System.Collections;
using System.Collections.Generic;
using NationalInstruments.Restricted;

namespace NationalInstruments
{
    /// <summary>
    /// The custom properties of a waveform or spectrum, by name. Names are compared ordinally.
    /// </summary>
    [Serializable]
    public sealed class ExtendedPropertyDictionary : IEnumerable<KeyValuePair<string, object>>
    {
        private readonly Dictionary<string, object> _properties = new Dictionary<string, object>(StringComparer.Ordinal);

        public int Count => _properties.Count;

        public ICollection<string> Keys => _properties.Keys;

        public object this[string key]
        {
            get
            {
                key.GuardParam(nameof(key)).NotNull();
                return _properties.TryGetValue(key, out var value) ? value : null;
            }
            set
            {
                key.GuardParam(nameof(key)).NotNull();
                _properties[key] = value;
            }
        }

        public void Add(string key, object value)
        {
            key.GuardParam(nameof(key)).NotNull();
            _properties.Add(key, value);
        }

        public bool Contains(string key)
        {
            return key != null && _properties.ContainsKey(key);
        }

        /// <summary>Removes the property of the given name; returns whether it was held.</summary>
        public bool Remove(string key)
        {
            return key != null && _properties.Remove(key);
        }

        /// <summary>Removes all properties.</summary>
        public void Clear()
        {
            _properties.Clear();
        }

        /// <summary>Adds the properties of <paramref name="other"/> that this dictionary does not hold; values already held stay.</summary>
        public void Merge(ExtendedPropertyDictionary other)
        {
            other.GuardParam(nameof(other)).NotNull();
            if (ReferenceEquals(other, this))
            {
                return;
            }
            foreach (var pair in other._properties)
            {
                if (!_properties.ContainsKey(pair.Key))
                {
                    _properties.Add(pair.Key, pair.Value);
                }
            }
        }

        /// <summary>Copies the dictionary; the values themselves are shared.</summary>
        public ExtendedPropertyDictionary Clone()
        {
            var clone = new ExtendedPropertyDictionary();
            foreach (var pair in _properties)
            {
                clone._properties.Add(pair.Key, pair.Value);
            }
            return clone;
        }

        public IEnumerator<KeyValuePair<string, object>> GetEnumerator() => _properties.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
