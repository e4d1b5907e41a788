/*
 * Collects metadata key/value pairs through a wrapped MetadataDictionary.Builder and, on first
 * request, converts the built dictionary into one CatalogMetadata. Adds and reads go straight to
 * the wrapped builder, so every Add, AddRange, TryGetKind, TryGetValue and Items use must come
 * before ToMetadataDictionary, which discards that builder.
 */
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace NationalInstruments.Restricted.SourceModel
{
    internal class CatalogMetadataDictionaryBuilder : IMetadataDictionaryBuilder, IMetadataDictionary
    {
        private MetadataDictionary.Builder _builder;
        private Lazy<CatalogMetadata> _metadata;

        public CatalogMetadataDictionaryBuilder(IKindRegistry kindRegistry)
        {
            _builder = MetadataDictionary.CreateBuilder(kindRegistry);
            // Lazy runs the conversion at most once, so later ToMetadataDictionary calls return
            // the same CatalogMetadata instance.
            _metadata = new Lazy<CatalogMetadata>(ConvertBuilderToCatalogMetadata);
        }

        public void Add(XName key, object value)
        {
            _builder.Add(key, value);
        }

        public void AddRange(IEnumerable<KeyValuePair<XName, object>> items)
        {
            _builder.AddRange(items);
        }

        public IMetadataDictionary ToMetadataDictionary()
        {
            return _metadata.Value;
        }

        public bool TryGetKind(XName key, out KindInfo kind)
        {
            return _builder.TryGetKind(key, out kind);
        }

        public bool TryGetValue<T>(XName key, out T value)
        {
            return _builder.TryGetValue<T>(key, out value);
        }

        public IEnumerable<KeyValuePair<XName, object>> Items
        {
            get { return _builder.Items; }
        }

        private CatalogMetadata ConvertBuilderToCatalogMetadata()
        {
            var answer = CatalogMetadata.GetFrom(_builder.ToMetadataDictionary());
            // The builder is released once its contents have been converted, so this object stops
            // reading from it.
            _builder = null;

            return answer;
        }
    }
}
