using System.Collections.Generic; // For Dictionary

namespace NationalInstruments.MeasurementStudio.Collections
{
    /// <summary>
    /// Provides a dictionary-like class that maps values (of type <typeparamref name="TValue"/>)
    /// based on two different types of keys (<typeparamref name="TKey1"/> and <typeparamref name="TKey2"/>).
    /// </summary>
    /// <typeparam name="TKey1">Specfies the first key type.</typeparam>
    /// <typeparam name="TKey2">Specifies the second key type.</typeparam>
    /// <typeparam name="TValue">Specifies the type of the values stored at each
    /// key (TKey1, TKey2) location.</typeparam>
    public class MultiKeyDictionary<TKey1, TKey2, TValue>
    {
        /// <summary>
        /// An internal map to key type 1 to a value holding another dictionary mapping
        /// to key type 2. Key types 1 map to the value type of another dictionary where the
        /// key is the type of the key (TKey2) to its value (TValue).
        /// </summary> 
        Dictionary<TKey1, Dictionary<TKey2, TValue>> _map;

        /// <summary>
        /// Instantiates a new instance of <see cref="MultiKeyDictionary{TKey1, TKey2, TValue}"/>.
        /// </summary>
        public MultiKeyDictionary()
        {
            _map = new Dictionary<TKey1, Dictionary<TKey2, TValue>>();
        }

        /// <summary>
        /// Returns a value based on the pair of given keys.
        /// </summary>
        /// <remarks>
        /// For input validation, use the <see cref="TryGetValue(TKey1, TKey2, out TValue)"/> method
        /// instead to avoid exceptions that can occur by indexing this property.
        /// </remarks>
        /// <param name="key1">The first key used to determine what setting of
        /// of <typeparamref name="TValue"/> to retrieve.</param>
        /// <param name="key2">The second key used to determine what setting of <typeparamref name="TValue"/>
        /// to retrieve.</param>
        public TValue this[TKey1 key1, TKey2 key2]
        {
            get
            {
                // Throws KeyNotFoundException if either key is missing; TryGetValue avoids the
                // exception.
                return _map[key1][key2];
            }
            set
            {
                // Creates the inner dictionary on first use of key1; the setter then adds or
                // overwrites the pair.
                if (!_map.ContainsKey(key1))
                {
                    _map.Add(key1, new Dictionary<TKey2, TValue>());
                }

                _map[key1][key2] = value;
            }
        }

        /// <summary>
        /// Adds an item to the collection.
        /// </summary>
        /// <param name="key1">Specifies the first key to the item.</param>
        /// <param name="key2">Specifies the second key to the item.</param>
        /// <param name="value">Specifies the value of the item.</param>
        public void Add(TKey1 key1, TKey2 key2, TValue value)
        {
            ParameterCheck.NoValidation(key1, "key1");
            ParameterCheck.NoValidation(key2, "key2");
            ParameterCheck.NoValidation(value, "value");

            if (!_map.ContainsKey(key1))
            {
                _map.Add(key1, new Dictionary<TKey2, TValue>());
            }

            // Unlike the indexer, this throws ArgumentException on a duplicate pair; the inner
            // dictionary is already created for key1 by then.
            _map[key1].Add(key2, value);
        }

        /// <summary>
        /// Clears all elements in the map.
        /// </summary>
        public void Clear()
        {
            _map.Clear();
        }

        /// <summary>
        /// Returns a Boolean value indicating whether the given key pair exists in the
        /// map.
        /// </summary>
        /// <param name="key1">The first key to find.</param>
        /// <param name="key2">The second key to find.</param>
        public bool ContainsKey(TKey1 key1, TKey2 key2)
        {
            ParameterCheck.NoValidation(key1, "key1");
            ParameterCheck.NoValidation(key2, "key2");

            var doesContain = false;
            if (_map.ContainsKey(key1))
            {
                doesContain = _map[key1].ContainsKey(key2);
            }

            return doesContain;
        }

        /// <summary>
        /// Removes an element from the map.
        /// </summary>
        /// <param name="key1">Specifies the first key to remove.</param>
        /// <param name="key2">Specifies the second key to remove.</param>
        public void Remove(TKey1 key1, TKey2 key2)
        {
            ParameterCheck.NoValidation(key1, "key1");
            ParameterCheck.NoValidation(key2, "key2");

            // Removing a pair that is missing does nothing.
            if (_map.ContainsKey(key1))
            {
                Dictionary<TKey2, TValue> dictionary = _map[key1];
                dictionary.Remove(key2);
                // If the second key has no associated values, just remove the first key entirely.
                if (dictionary.Count == 0)
                    _map.Remove(key1);
            }
        }

        /// <summary>
        /// Indicates whether a specified key pair exists in the map and returns the
        /// value of specified key pair through the <paramref name="value"/> parameter.
        /// </summary>
        /// <param name="key1">Specifies the first key to get the value for.</param>
        /// <param name="key2">Specifies the second key to get the value for.</param>
        /// <param name="value">The value associated for the pair of keys -or- the default value
        /// of <typeparamref name="TValue"/> when the key doesn't exist in the map..</param>
        /// <returns><b>true</b> if the key exists in the map, otherwise <b>false</b>.</returns>
        public bool TryGetValue(TKey1 key1, TKey2 key2, out TValue value)
        {
            ParameterCheck.NoValidation(key1, "key1");
            ParameterCheck.NoValidation(key2, "key2");

            // The value is reset first so that a missing key1 also returns default(TValue).
            value = default(TValue);
            bool success = false;
            if (_map.ContainsKey(key1))
            {
                success = _map[key1].TryGetValue(key2, out value);    
            }

            return success;
        }
    }
}
