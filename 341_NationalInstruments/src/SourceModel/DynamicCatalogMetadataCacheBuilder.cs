/*
 * Collects one item's metadata and turns it into the MEF metadata dictionary for its export. The
 * name, kind and access modifier come from the deserialized item. MetadataCache builds the
 * dictionary on first read, and if the name or the kind is missing it logs each missing part and
 * throws CatalogItemBuilderException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    internal sealed class DynamicCatalogMetadataCacheBuilder : MetadataCacheBuilder, IDynamicCatalogMetadataBuilder
    {
        private readonly Lazy<Dictionary<string, object>> _metadataCache;
        private readonly ICompositionHost _host;
        private readonly string _filePath;

        public DynamicCatalogMetadataCacheBuilder(ICompositionHost host, IDeserializedCatalogItemMetadata metadata, string filePath)
        {
            _host = host;
            CatalogItemName = metadata.CatalogItemName;
            KindName = metadata.KindName;
            AccessModifier = metadata.AccessModifier;
            _filePath = filePath;
            _metadataCache = new Lazy<Dictionary<string, object>>(ValidateAndBuildMefMetadata);
        }

        /// <summary>
        /// Array values report List&lt;T&gt; as their metadata type; for example an int[] value
        /// gives List&lt;int&gt;.
        /// </summary>
        public override Type GetMetadataTypeForArrayValue<T>(T[] value)
        {
            return typeof(List<T>);
        }

        public XName CatalogItemName { get; }
        public XName KindName { get; }
        public CatalogAccessModifier AccessModifier { get; }

        public IDictionary<string, object> MetadataCache => _metadataCache.Value;

        private Dictionary<string, object> ValidateAndBuildMefMetadata()
        {
            var failed = false;
            // Both checks run before anything is thrown, so an item missing both its name and its
            // kind logs two errors.
            if (CatalogItemName == null)
            {
                DynamicCatalogBuilderErrorLogger.LogError(_filePath, LocalizedStrings.DynamicCatalogBuilder_MissingCatalogNameInMetadata, _host);
                failed = true;
            }
            if (KindName == null)
            {
                DynamicCatalogBuilderErrorLogger.LogError(_filePath, LocalizedStrings.DynamicCatalogBuilder_MissingCatalogKindInMetadata, _host);
                failed = true;
            }

            if (failed)
            {
                throw new CatalogItemBuilderException("Invalid metadata");
            }

            return BuildMefMetadata();
        }

        private Dictionary<string, object> BuildMefMetadata()
        {
            var metadata = new Dictionary<string, object>();
            // ExpandedItemName and ExpandedKindName hold the XName string forms that Validate in
            // the exporter later compares against the built tree.
            AddMetadataValue((XName)"ExportTypeIdentity", typeof(ICatalogItemExport).FullName);
            AddMetadataValue((XName)"ExpandedItemName", CatalogItemName.ToString());
            AddMetadataValue((XName)"ExpandedKindName", KindName.ToString());
            AddMetadataValue((XName)"AccessModifier", AccessModifier);
            AddMetadataValue((XName)"ErrorMessage", string.Empty);
            // Keys, Types and SerializedValues are parallel sequences. Each serialized value is
            // decoded with the type at the same position, and Zip stops at the end of the shorter
            // sequence.
            var deserialized = SerializedValues.Zip<string, Type, object>(Types, MetadataSerializationUtilities.DeserializeValue).ToArray();
            foreach (var pair in Keys.Zip(deserialized, (x, y) => new KeyValuePair<string, object>(x, y)))
            {
                metadata.Add(pair.Key, pair.Value);
            }

            // The raw parallel lists are stored as well, each one wrapped in an outer list with a
            // single element.
            metadata.Add("Keys", new List<List<string>> { Keys.ToList() });
            metadata.Add("Types", new List<List<Type>> { Types.ToList() });
            metadata.Add("SerializedValues", new List<List<string>> { SerializedValues.ToList() });
            
            return metadata;
        }
    }
}
