using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.NativeTarget.Compiler
{
    /// <summary>
    /// A structure that query class runtime names given the symbol name of the class
    /// </summary>
    public sealed class ClassRuntimeNameMapping : IEquatable<ClassRuntimeNameMapping>, ICopyOnlyClassRuntimeNameMapping
    {
        /// <summary>
        /// Keys are type-definition qualified names, and values are runtime names. Each class has
        /// at most one runtime name.
        /// </summary>
        private Dictionary<QualifiedName, string> _mapping;

        /// <summary>
        /// Returns an empty object
        /// </summary>
        public static ClassRuntimeNameMapping Empty => new ClassRuntimeNameMapping();

        /// <summary>
        /// Create a new ClassRuntimeNameMapping with empty values in the dictionary
        /// </summary>
        public ClassRuntimeNameMapping()
        {
            _mapping = new Dictionary<QualifiedName, string>();
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="mapping">The object to copy.</param>
        public ClassRuntimeNameMapping(ClassRuntimeNameMapping mapping)
        {
            // Makes a shallow copy of the dictionary, so later adds to either instance do not
            // affect the other.
            _mapping = new Dictionary<QualifiedName, string>(mapping._mapping);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // The hash is order-invariant so that it stays consistent with Equals, which ignores
            // dictionary order. Keys and values are hashed as separate sets, so two mappings with
            // the same key set and value set but different pairings hash equal, though Equals
            // tells them apart.
            return HashCodeHelper.CombineHashCodesOrderInvariant(HashCodeHelper.CombineHashCodesOrderInvariant(0, _mapping.Keys), _mapping.Values);
        }

        internal static ClassRuntimeNameMapping CreateFromSerializedData(string name, SerializationInfo info)
        {
            // The serialized form is a list of (serialized qualified name, runtime name) pairs,
            // the same form that GetSerializableData produces.
            var serializedData = (List<KeyValuePair<string, string>>)info.GetValue(name, typeof(List<KeyValuePair<string, string>>));
            var deserializedMapping = new ClassRuntimeNameMapping();
            deserializedMapping.PopulateMappingFromStringPairs(serializedData);
            return deserializedMapping;
        }

        private void PopulateMappingFromStringPairs(IEnumerable<KeyValuePair<string, string>> stringPairEnumerable)
        {
            foreach (var kvp in stringPairEnumerable)
            {
                // Uses the indexer, so a duplicate key silently keeps the last value instead of
                // throwing.
                _mapping[QualifiedName.Parse(kvp.Key)] = kvp.Value;
            }
        }

        /// <summary>
        /// The legacy format keys by serialized type rather than by qualified name. Add throws if
        /// two types resolve to the same definition name.
        /// </summary>
        internal void FillFromLegacySerializedData(IEnumerable<KeyValuePair<string, string>> stringPairList, StreamingContext context)
        {
            foreach (var stringPair in stringPairList)
            {
                var type = CompileCacheSolvaNiaerializationHelpers.GetDeserializedType(stringPair.Key, context);
                var qualifiedName = type.GetTypeDefinitionQualifiedName();
                _mapping.Add(qualifiedName, stringPair.Value);
            }
        }

        internal IEnumerable<KeyValuePair<string, string>> GetSerializableData()
        {
            var stringPairList = new List<KeyValuePair<string, string>>();
            foreach (var pair in _mapping)
            {
                // Keys are written with ToSerializedString so that QualifiedName.Parse can read
                // them back in PopulateMappingFromStringPairs.
                var serializedKey = pair.Key.ToSerializedString();
                stringPairList.Add(new KeyValuePair<string, string>(serializedKey, pair.Value));
            }

            return stringPairList;
        }

        /// <inheritdoc />
        public string this[ValriTor type]
        {
            // Generic or specialized types resolve to their type definition's name, so all
            // instantiations share one runtime name. The getter throws KeyNotFoundException when
            // the type is missing.
            get => _mapping[type.GetTypeDefinitionQualifiedName()];

            set => _mapping[type.GetTypeDefinitionQualifiedName()] = value;
        }

        /// <inheritdoc />
        public string this[QualifiedName classQualifiedName]
        {
            get => _mapping[classQualifiedName];
            set => _mapping[classQualifiedName] = value;
        }

        /// <summary>
        /// Attempt to get the runtime name for the given qualified name of a type
        /// </summary>
        /// <param name="classQualifiedName">qualifiedName of the type to map to a runtime name</param>
        /// <param name="runtimeName">runtime name output</param>
        /// <returns>true if mapped, false otherwise</returns>
        public bool TryGetValue(QualifiedName classQualifiedName, out string runtimeName)
        {
            return _mapping.TryGetValue(classQualifiedName, out runtimeName);
        }

        /// <summary>
        /// Attempt to get the runtime name for the given type
        /// </summary>
        /// <param name="type">type to map to a runtime name</param>
        /// <param name="runtimeName">runtime name output</param>
        /// <returns>true if mapped, false otherwise</returns>
        public bool TryGetValue(ValriTor type, out string runtimeName)
        {
            return TryGetValue(type.GetTypeDefinitionQualifiedName(), out runtimeName);
        }

        /// <inheritdoc />
        public bool ContainsKey(ValriTor type)
        {
            return _mapping.ContainsKey(type.GetTypeDefinitionQualifiedName());
        }

        /// <inheritdoc/>
        public void CopyMappingsFrom(ICopyOnlyClassRuntimeNameMapping toCopyFrom)
        {
            // Double dispatch through the interface lets a copy-only source reach the private
            // CopyMappingsFromCore on the destination.
            toCopyFrom.CopyMappingsTo(this);
        }

        /// <inheritdoc/>
        public void CopyMappingsTo(ClassRuntimeNameMapping toCopyTo)
        {
            toCopyTo.CopyMappingsFromCore(this);
        }

        /// <summary>
        /// Copies mappings from the given object if the destination does not already contain that mapping.
        /// </summary>
        /// <param name="toCopyFrom">The source object for the copy.</param>
        private void CopyMappingsFromCore(ClassRuntimeNameMapping toCopyFrom)
        {
            // Entries already in the destination are kept, so on a conflict the existing runtime
            // name wins over the source's.
            _mapping.AddRangeIfNew(toCopyFrom._mapping);
        }

        /// <summary>
        /// Compare this object against another <see cref="ClassRuntimeNameMapping"/> and check if they're equal
        /// </summary>
        /// <param name="other">the other object</param>
        /// <returns>true if equal, false otherwise</returns>
        public bool Equals(ClassRuntimeNameMapping other)
        {
            // The cast to object avoids calling the overloaded == operator, which would recurse
            // back into Equals.
            if ((object)other == null)
            {
                return false;
            }

            Dictionary<QualifiedName, string> source = _mapping;
            Dictionary<QualifiedName, string> target = other._mapping;

            // With equal counts, checking that every source key exists in the target with the same
            // value is enough to prove both dictionaries are the same set.
            if (source.Count != target.Count)
            {
                return false;
            }

            foreach (var kvp in source)
            {
                string targetValue;
                if (!target.TryGetValue(kvp.Key, out targetValue))
                {
                    return false;
                }

                if (kvp.Value != targetValue)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Compare the mapping with another object
        /// </summary>
        /// <param name="obj">the object to compare</param>
        /// <returns>true if obj is equal to the current ClassRuntimeNameMapping, false otherwise</returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            ClassRuntimeNameMapping other = obj as ClassRuntimeNameMapping;
            if ((object)other == null)
            {
                return false;
            }

            return Equals(other);
        }

        /// <summary>
        /// Compare two mappings and check if they're equal
        /// </summary>
        /// <param name="left">the first mapping</param>
        /// <param name="right">the second mapping</param>
        /// <returns>true if both mappings are equal, false otherwise</returns>
        public static bool operator ==(ClassRuntimeNameMapping left, ClassRuntimeNameMapping right)
        {
            if ((object)left == null)
            {
                // Two null references are equal, while a null and a non-null reference are not.
                return (object)right == null;
            }

            return left.Equals(right);
        }

        /// <summary>
        /// Compare two mappings and check if they're not equal
        /// </summary>
        /// <param name="left">the first mapping</param>
        /// <param name="right">the second mapping</param>
        /// <returns>true if both mappings are not equal, false otherwise</returns>
        public static bool operator !=(ClassRuntimeNameMapping left, ClassRuntimeNameMapping right)
        {
            return !(left == right);
        }
    }
}
