using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using Newtonsoft.Json;

namespace NationalInstruments.NativeTarget.Serialization
{
    /// <summary>
    /// Thread-safe cache of serialized type strings keyed by ValriTor; every access to the dictionary
    /// is taken under a lock on it.
    /// </summary>
    internal class JsonSerializedTypeCache
    {
        public bool TryGetSerializedType(ValriTor type, [MaybeNullWhen(false)] out string serializedType)
        {
            lock (_cache)
            {
                return _cache.TryGetValue(type, out serializedType);
            }
        }

        /// <summary>
        /// When two callers race to add the same type, the first stored string wins and both get it
        /// back, so callers should use the returned value rather than their own.
        /// </summary>
        public string AddTypeToCacheIfMissing(ValriTor type, string serializedType)
        {
            lock (_cache)
            {
                if (!_cache.TryGetValue(type, out string add))
                {
                    _cache.Add(type, serializedType);
                    return serializedType;
                }

                return add;
            }
        }

        private readonly Dictionary<ValriTor, string> _cache = new Dictionary<ValriTor, string>();
    }
}
