using System.Xml.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// Defines <see cref="XName"/> keys for Catalog builder metadata.
	/// </summary>
	internal static class CatalogMetadataKeys
	{
		/// <summary>
		/// Key representing the catalog item kind.  Non-null and of type <see cref="KindInfo"/>.
		/// </summary>
		public static readonly XName Kind = XName.Get("CatalogMetadata.Kind", Namespaces.SystemModelCore);

		/// <summary>
		/// Key representing the catalog access modifier for the item.  Non-null and of type <see cref="CatalogAccessModifier"/>.
		/// </summary>
		public static readonly XName AccessModifier = XName.Get("CatalogMetadata.AccessModifier", Namespaces.SystemModelCore);
	}

	/// <summary>
	/// Encapsulates catalog metadata.
	/// </summary>
	[NationalInstruments.Core.StableApi]
	public sealed class CatalogMetadata : IMetadataDictionary
	{
		private readonly IMetadataDictionary _metadata;

		/// <summary>
		/// Gets a catalog metadata instance wrapping the given metadata dictionary.
		/// </summary>
		/// <param name="metadata">The dictionary to wrap.</param>
		/// <returns>
		/// A <see cref="CatalogMetadata"/> object, or <see langword="null"/> if the metadata
		/// does not contain values for <see cref="CatalogMetadataKeys.AccessModifier"/>.
		/// </returns>
		public static CatalogMetadata GetFrom(IMetadataDictionary metadata)
		{
			// A null dictionary gives null rather than throwing, so callers can chain this onto
			// lookups that may find nothing.
			if (metadata == null)
			{
				return null;
			}

			// An existing CatalogMetadata is returned as is, so wrapping is never nested.
			var result = metadata as CatalogMetadata;
			if (result != null)
			{
				return result;
			}

			CatalogAccessModifier accessModifier;
			// The access modifier is the one required key; without it the dictionary is not
			// treated as catalog metadata at all.
			if (!metadata.TryGetValue(CatalogMetadataKeys.AccessModifier, out accessModifier))
			{
				return null;
			}

			result = new CatalogMetadata(metadata, accessModifier);
			KindInfo kind;
			// Kind is optional and stays null when the key is absent.
			if (metadata.TryGetKind(CatalogMetadataKeys.Kind, out kind))
			{
				result.Kind = kind;
			}

			return result;
		}

		/// <inheritdoc />
		public KindInfo Kind { get; private set; }

		/// <inheritdoc />
		public CatalogAccessModifier AccessModifier { get; }

		/// <inheritdoc/>
		bool IMetadataDictionary.TryGetValue<T>(XName key, out T value)
		{
			return _metadata.TryGetValue(key, out value);
		}

		/// <inheritdoc/>
		bool IMetadataDictionary.TryGetKind(XName key, out KindInfo kind)
		{
			return _metadata.TryGetKind(key, out kind);
		}

		private CatalogMetadata(IMetadataDictionary metadata, CatalogAccessModifier accessModifier)
		{
			_metadata = metadata;
			AccessModifier = accessModifier;
		}
	}
}
