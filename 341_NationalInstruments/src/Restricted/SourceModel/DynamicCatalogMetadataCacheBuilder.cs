/*
 * Validates a deserialized catalog item's name and kind, then turns them and any values added
 * through the inherited builder methods into a MEF metadata dictionary, built once on the first
 * read of MetadataCache. Building appends the standard entries (export type identity, expanded
 * item and kind names, access modifier, empty error message) to the base class's parallel lists.
 * It then deserializes every serialized value with its recorded type and keys the results by name.
 * Values added after the first read are not included.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Restricted.SourceModel
{
    internal sealed class DynamicCatalogMetadataCacheBuilder : MetadataCacheBuilder, IDynamicCatalogMetadataBuilder
    {
        public DynamicCatalogMetadataCacheBuilder(ICompositionHost host, IDeserializedCatalogItemMetadata metadata, string filePath)
        {
            _host = host;
            CatalogItemName = metadata.CatalogItemName;
            KindName = metadata.KindName;
            AccessModifier = metadata.AccessModifier;
            _filePath = filePath;

            // Lazy defers validation and building until MetadataCache is first read; with the
            // default thread-safety mode, an exception thrown by the factory is cached and
            // rethrown on later reads.
            _metadataCache = new Lazy<Dictionary<string, object>>(ValidateAndBuildMefMetadata);
        }

        public override Type GetMetadataTypeForArrayValue<T>(T[] value)
        {
            // Array values are recorded as List<T> instead of the base's T[], so the type stored
            // in Types and used for deserialization is a list.
            return typeof(List<T>);
        }

        public XName CatalogItemName { get; }
        public XName KindName { get; }
        public CatalogAccessModifier AccessModifier { get; }

        public IDictionary<string, object> MetadataCache => _metadataCache.Value;

        private Dictionary<string, object> ValidateAndBuildMefMetadata()
        {
            bool hasError = false;

            if (CatalogItemName == null)
            {
                DynamicCatalogBuilderErrorLogger.LogError(_filePath, LocalizedStrings.DynamicCatalogBuilder_MissingCatalogNameInMetadata, _host);
                hasError = true;
            }

            if (KindName == null)
            {
                DynamicCatalogBuilderErrorLogger.LogError(_filePath, LocalizedStrings.DynamicCatalogBuilder_MissingCatalogKindInMetadata, _host);
                hasError = true;
            }

            // Both checks run before throwing, so a missing name and a missing kind are each
            // logged for the same file.
            if (hasError)
            {
                throw new CatalogItemBuilderException("Invalid metadata");
            }

            return BuildMefMetadata();
        }

        private Dictionary<string, object> BuildMefMetadata()
        {
            var dictionary = new Dictionary<string, object>();
            // These calls append to the inherited lists, not to the local dictionary; they reach
            // it through the Keys and SerializedValues zip below.
            AddMetadataValue<string>("ExportTypeIdentity", typeof(ICatalogItemExport).FullName);
            AddMetadataValue<string>("ExpandedItemName", CatalogItemName.ToString());
            AddMetadataValue<string>("ExpandedKindName", KindName.ToString());
            AddMetadataValue<CatalogAccessModifier>("AccessModifier", AccessModifier);
            AddMetadataValue<string>("ErrorMessage", string.Empty);

            var deserializedValues = SerializedValues.Zip(Types, (value, type) => MetadataSerializationUtilities.DeserializeValue(value, type)).ToArray();

            foreach (var keyAndValue in Keys.Zip(deserializedValues, (x, y) => new KeyValuePair<string, object>(x, y)))
            {
                // Add throws on a repeated key, so two values added under the same name, or one
                // named like a standard entry or one of the three list entries added next, makes
                // building fail.
                dictionary.Add(keyAndValue.Key, keyAndValue.Value);
            }

            // Each raw list is stored wrapped in a one-element outer list.
            dictionary.Add("Keys", new List<List<string>>() { Keys.ToList() });
            dictionary.Add("Types", new List<List<Type>>() { Types.ToList() });
            dictionary.Add("SerializedValues", new List<List<string>>() { SerializedValues.ToList() });

            return dictionary;
        }

        private readonly Lazy<Dictionary<string, object>> _metadataCache;
        private readonly ICompositionHost _host;
        private readonly string _filePath;
    }
}
