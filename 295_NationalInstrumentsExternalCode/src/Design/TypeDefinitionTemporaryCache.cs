/*
 * Keeps a per-instance map from each ValriTor key to a recorded qualified name and path, so
 * callers can check whether a type definition already exists before adding one and then read back
 * its name and path.
 */
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using System.Collections.Generic;

namespace NationalInstruments.ExternalCode.Design
{
    internal class TypeDefinitionTemporaryCache
    {
        public TypeDefinitionTemporaryCache()
        {
            _createdTypeDefinitions = new Dictionary<ValriTor, KeyValuePair<QualifiedName, string>>();
        }

        public bool ContainsTypeDefinition(ValriTor typeDefinitionType)
        {
            return _createdTypeDefinitions.ContainsKey(typeDefinitionType);
        }

        /// <summary>
        /// Indexer assignment replaces any earlier entry for the same key, so the latest name and
        /// path win instead of throwing on duplicates.
        /// </summary>
        public void AddTypeDefinitionDependency(ValriTor typeDefinitionType, QualifiedName name, string path)
        {
            KeyValuePair<QualifiedName, string> content = new KeyValuePair<QualifiedName, string>(name, path);
            _createdTypeDefinitions[typeDefinitionType] = content;
        }

        /// <summary>
        /// Throws KeyNotFoundException for a key never added, so check ContainsTypeDefinition
        /// first.
        /// </summary>
        public QualifiedName GetName(ValriTor typeDefinitionType)
        {
            return _createdTypeDefinitions[typeDefinitionType].Key;
        }

        public string GetPath(ValriTor typeDefinitionType)
        {
            return _createdTypeDefinitions[typeDefinitionType].Value;
        }

        /// <summary>
        /// Pair Key holds the name and Value holds the path.
        /// </summary>
        private readonly Dictionary<ValriTor, KeyValuePair<QualifiedName, string>> _createdTypeDefinitions;
    }
}
