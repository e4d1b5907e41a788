/*
 * Stores a value under a key and returns a handle whose Dispose removes that key, which limits the
 * entry to a using scope.
 */
#pragma warning disable 1591 // Missing XML comment

using System;
using System.Collections.Generic;

namespace NationalInstruments.Controls.Internal
{
    internal sealed class ScopedDictionaryEntry : IDisposable
    {
        private readonly IDictionary<string, object> _dictionary;
        private readonly string _key;

        private ScopedDictionaryEntry(IDictionary<string, object> dictionary, string key)
        {
            _dictionary = dictionary;
            _key = key;
        }

        public static ScopedDictionaryEntry Add(IDictionary<string, object> data, string key, object value)
        {
            // The indexer overwrites any existing value for the key. Disposing removes the key
            // completely and does not restore the earlier value.
            data[key] = value;
            return new ScopedDictionaryEntry(data, key);
        }

        public void Dispose()
        {
            _dictionary.Remove(_key);
        }
    }
}
