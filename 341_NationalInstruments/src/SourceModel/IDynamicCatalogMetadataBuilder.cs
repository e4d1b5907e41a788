using System.Xml.Linq;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// Builds the metadata of a dynamically registered catalog item.
	/// </summary>
	public interface IDynamicCatalogMetadataBuilder : IMetadataCacheBuilder
	{
		/// <summary>
		/// Gets the catalog item name.
		/// </summary>
		XName CatalogItemName { get; }

		/// <summary>
		/// Gets the kind name.
		/// </summary>
		XName KindName { get; }

		/// <summary>
		/// Gets the catalog access modifier.
		/// </summary>
		CatalogAccessModifier AccessModifier { get; }
	}
}
