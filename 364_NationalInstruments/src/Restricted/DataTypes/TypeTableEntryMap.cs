using System.Collections;
using System.Collections.Generic;

namespace NationalInstruments.Restricted.DataTypes
{
    /// <summary>
    /// A structure mapping an ValriTor to some value.
    /// </summary>
    /// <typeparam name="T">The type of value to map to.</typeparam>
    internal class TypeTableEntryMap<T> : IEnumerable<KeyValuePair<TypeTableEntry, T>>
    {
        /// <summary>
        /// Keys are wrapped so that the dictionary uses the equality of TypeTableEntryKey instead
        /// of reference equality of the entry.
        /// </summary>
        private readonly Dictionary<TypeTableEntryKey, T> _map = new Dictionary<TypeTableEntryKey, T>();

        /// <summary>
        /// Adds an element to the map.
        /// </summary>
        /// <param name="key">The type to add. Must not be <see langword="null"/>. Cannot
        /// already exist in the set.</param>
        /// <param name="value">The value to map the key to.</param>
        public void Add(TypeTableEntry key, T value)
        {
            // Like Dictionary.Add, this throws on a duplicate key.
            _map.Add(new TypeTableEntryKey(key), value);
        }

        /// <summary>
        /// Adds a sequence of key-value pairs to the map.
        /// </summary>
        /// <param name="sequence">The sequence to add. None of the entries can already exist
        /// in map.</param>
        public void Add(IEnumerable<KeyValuePair<TypeTableEntry, T>> sequence)
        {
            // If a duplicate appears partway through, the pairs added before it remain in the map.
            foreach (var item in sequence)
            {
                Add(item.Key, item.Value);
            }
        }

        /// <summary>
        /// Gets or sets the value with the given key in the map.
        /// </summary>
        /// <param name="key">The key to retrieve. Must not be <see langword="null"/>.</param>
        /// <returns>The value for the given key.</returns>
        /// <exception cref="System.Collections.Generic.KeyNotFoundException"><paramref name="key"/> is not in the
        /// map when getting an item.</exception>
        public T this[TypeTableEntry key]
        {
            get { return _map[new TypeTableEntryKey(key)]; }
            // The setter adds or overwrites, unlike Add, which throws on a duplicate.
            set { _map[new TypeTableEntryKey(key)] = value; }
        }

        /// <summary>
        /// Attempts to get the value associated with a key in the map.
        /// </summary>
        /// <param name="key">The key to use for lookup. Must not be <see langword="null"/>.</param>
        /// <param name="value">Returns the value associated with the key (default(T) if no match is found.)</param>
        /// <returns>Whether the key was found (and therefore <paramref name="value"/> is valid).</returns>
        public bool TryGetValue(TypeTableEntry key, out T value)
        {
            return _map.TryGetValue(new TypeTableEntryKey(key), out value);
        }

        /// <summary>
        /// Checks whether a given key is in the map.
        /// </summary>
        /// <param name="key">The key to check. Must not be <see langword="null"/>.</param>
        /// <returns>Whether the key was found.</returns>
        public bool ContainsKey(TypeTableEntry key)
        {
            return _map.ContainsKey(new TypeTableEntryKey(key));
        }

        /// <summary>
        /// Returns an enumerator that iterates through the map.
        /// </summary>
        /// <returns>An enumerator that iterates through the map.</returns>
        public IEnumerator<KeyValuePair<TypeTableEntry, T>> GetEnumerator()
        {
            foreach (var item in _map)
            {
                // Each entry is unwrapped from its key, so callers never see TypeTableEntryKey.
                yield return new KeyValuePair<TypeTableEntry, T>(item.Key.Entry, item.Value);
            }
        }

        /// <summary>
        /// Returns an enumerator that iterates through the map.
        /// </summary>
        /// <returns>An enumerator that iterates through the map.</returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
