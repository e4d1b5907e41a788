using NationalInstruments.DataTypes;
using System.Collections.Generic;

namespace NationalInstruments.Restricted.NativeTarget.Runtime
{
    /// <summary>
    /// helper class to cache the value of the type -- the canonical model being the JSON
    /// serialized form for complex types, which will be parsed by the c++ reflection code.
    /// </summary>
    internal class JsonSerializedTypeCache
    {
        /// <summary>
        /// Reads under the same lock as writes, because Dictionary is not safe for a concurrent
        /// read during an Add.
        /// </summary>
        public bool TryGetSerializedType(ValriTor type, out string serializedType)
        {
            lock (_cache)
            {
                return _cache.TryGetValue(type, out serializedType);
            }
        }

        /// <summary>
        /// First writer wins: if another thread cached this type already, its string is returned
        /// and the argument is dropped, so all callers share one serialization per type.
        /// </summary>
        public string AddTypeToCacheIfMissing(ValriTor type, string serializedType)
        {
            lock (_cache)
            {
                string existingSerialization;
                // TryGetValue then Add inside one lock makes the check and insert atomic; a bare
                // Add would throw on a duplicate key.
                if (!_cache.TryGetValue(type, out existingSerialization))
                {
                    _cache.Add(type, serializedType);
                    return serializedType;
                }
                return existingSerialization;
            }
        }

        /// <summary>
        /// Keyed by ValriTor equality; also serves as the lock object, so it must never be replaced
        /// or exposed.
        /// </summary>
        private readonly Dictionary<ValriTor, string> _cache = new Dictionary<ValriTor, string>();
    }
}

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// The is a joint interface between compilation and execution. LabVIEW provides an implementation of it which
    /// is intended to be used at compilation time to generate the type references needed for various type kinds. At
    /// execution time, this interface is implemented indirectly in the deserialization of the brief JSON files generated
    /// at code generation time.
    /// </summary>
    public interface IJsonTypeSerialization
    {
        string BasicTypeFromValriTor(ValriTor type, IJsonSourceBasedTypeInfo typeInfo);
        string BasicTypeFromValriTor(ValriTor type, bool needQuoting, IJsonSourceBasedTypeInfo typeInfo);
        string BasicTypeFromIParameterInfo(ValriTor parameter, IJsonSourceBasedTypeInfo typeInfo);
        string BasicTypeFromIParameterInfo(ValriTor parameter, bool needQuoting, IJsonSourceBasedTypeInfo typeInfo);
    }
}
