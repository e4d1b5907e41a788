/*
 * Collects metadata pairs in a MetadataDictionary builder and converts them once, through a Lazy,
 * into CatalogMetadata, so every ToMetadataDictionary call returns the same object. All adding and
 * querying must happen before that first call, because the conversion discards the builder.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
	internal sealed class CatalogMetadataDictionaryBuilder : IMetadataDictionaryBuilder
	{
		private MetadataDictionary.Builder _builder;
		private readonly Lazy<CatalogMetadata> _metadata;

		public CatalogMetadataDictionaryBuilder(IKindRegistry kindRegistry)
		{
			_builder = MetadataDictionary.CreateBuilder(kindRegistry);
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

		/// <inheritdoc />
		public bool TryGetKind(XName key, out KindInfo kind)
		{
			return _builder.TryGetKind(key, out kind);
		}

		/// <inheritdoc />
		public bool TryGetValue<T>(XName key, out T value)
		{
			return _builder.TryGetValue(key, out value);
		}

		/// <inheritdoc />
		public IEnumerable<KeyValuePair<XName, object>> Items => _builder.Items;

		private CatalogMetadata ConvertBuilderToCatalogMetadata()
		{
			var catalogMetadata = CatalogMetadata.GetFrom(_builder.ToMetadataDictionary());
			// The builder is dropped here; the result is null when no AccessModifier value was
			// added, because CatalogMetadata.GetFrom requires one.
			_builder = null;
			return catalogMetadata;
		}
	}
}
