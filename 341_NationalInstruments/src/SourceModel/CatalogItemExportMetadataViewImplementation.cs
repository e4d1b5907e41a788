using System;
using System.Collections.Generic;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// Implementation for catalog item export metadata.
	/// </summary>
	internal sealed class CatalogItemExportMetadataViewImplementation :
		MetadataViewBase,
		ICatalogItemExportMetadataView, IExportItemToCatalogAttributeMetadataView, IAddMetadataAttributeMetadataView
	{
		#region ICatalogItemExportMetadataView Members

		/// <inheritdoc/>
		public string ExpandedKindName { get; private set; }

		/// <inheritdoc/>
		public CatalogAccessModifier AccessModifier { get; private set; }

		/// <inheritdoc/>
		public IEnumerable<IEnumerable<string>> Keys { get; private set; }

		/// <inheritdoc/>
		public IEnumerable<IEnumerable<Type>> Types { get; private set; }

		/// <inheritdoc/>
		public IEnumerable<IEnumerable<string>> SerializedValues { get; private set; }

		/// <inheritdoc/>
		public IEnumerable<string> MetadataErrorMessages { get; private set; }

		/// <inheritdoc/>
		public string ExpandedItemName { get; private set; }

		/// <inheritdoc/>
		public string ErrorMessage { get; private set; }

		#endregion

		/// <summary>
		/// Create a <see cref="CatalogItemExportMetadataViewImplementation"/> from a <see cref="CatalogDescriptorAttribute"/> instance.
		/// </summary>
		/// <param name="metadataValues">Metadata values dictionary.</param>
		public CatalogItemExportMetadataViewImplementation(IDictionary<string, object> metadataValues)
			: base(metadataValues)
		{
		}
	}
}
