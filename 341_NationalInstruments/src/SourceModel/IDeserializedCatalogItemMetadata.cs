using System.Xml.Linq;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// Deserialized metadata for a catalog item includes certain built-in metadata which is necessary for providers to be able to work with the catalog item even 
	/// before they've instantiated the actual .NET type of the associated registration export.
	/// </summary>
	public interface IDeserializedCatalogItemMetadata
	{
		/// <summary>
		/// Gets the catalog item name.
		/// </summary>
		XName CatalogItemName { get; }

		/// <summary>
		/// Gets Kind name.
		/// </summary>
		XName KindName { get; }
		
		/// <summary>
		/// Gets catalog access modifer.
		/// </summary>
		/// <seealso cref="CatalogAccessModifier"/>
		CatalogAccessModifier AccessModifier { get; }
	}
}
