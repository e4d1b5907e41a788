using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// Represents a catalog
	/// </summary>
	[StableApi]
	public interface ICatalog
	{
		/// <summary>
		/// Gets the catalog item for the given name.
		/// </summary>
		/// <param name="name">The name of the catalog item.</param>
		/// <returns>The catalog item corresponding to the given name.</returns>
		ICatalogTree GetItem(XName name);

		/// <summary>
		/// Gets a dictionary of all the registered catalog metadata for the catalog item with the specified <paramref name="itemName"/>.
		/// </summary>
		/// <param name="itemName">The name of the catalog item for which to get the metadata.</param>
		/// <returns>A dictionary of registered metadata for the specified catalog item.</returns>
		CatalogMetadata GetMetadata(XName itemName);

		/// <summary>
		/// Gets a read-only view of the registered catalog items and their associated metadata dictionaries.
		/// </summary>
		/// <returns>A mapping from catalog item name to metadata dictionary.</returns>
		IReadOnlyDictionary<XName, CatalogMetadata> GetMetadata();

		/// <summary>
		/// Gets a read-only view of the registered catalog items and their associated metadata dictionaries for items with the specified <paramref name="kinds"/>.
		/// </summary>
		/// <param name="kinds">The kinds for which to filter the result set based on (based on existing of <see cref="KindServiceTraits.CatalogItem"/> service in kind registry).</param>
		/// <returns>
		/// A mapping from catalog item name to metadata dictionary, which includes only the catalog items whose associated kind matches any of the specified kinds.
		/// </returns>
		IReadOnlyDictionary<XName, CatalogMetadata> GetMetadata(IEnumerable<KindInfo> kinds);
	}
}
