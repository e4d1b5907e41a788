using System.ComponentModel.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// Port of the ExportItemToCatalog attribute compatible with the new metadata system.
	/// </summary>
	/// <remarks>
	/// This export should be <see cref="InheritedExportAttribute"/> compatible.
	/// </remarks>
	[MetadataViewImplementation(typeof(ExportItemToCatalogAttributeMetadataViewImplementation))]
	internal interface IExportItemToCatalogAttributeMetadataView : IAddMetadataAttributeMetadataView
	{
		/// <summary>
		/// Gets the fully-qualified item kind.
		/// </summary>
		/// <returns>The fully-qualified item kind.</returns>
		string ExpandedKindName { get; }

		/// <summary>
		/// Gets the catalog access modifier.
		/// </summary>
		CatalogAccessModifier AccessModifier { get; }
	}
}
