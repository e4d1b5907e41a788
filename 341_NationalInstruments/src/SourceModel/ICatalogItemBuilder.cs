using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// This interface is a an abstraction layer that provides the means for the catalog contribution to
	/// gather data from other systems for the catalog loader to act upon.
	/// </summary>
	[StableApi]
	public interface ICatalogItemBuilder : ICatalogBuilderHelper
	{
		/// <summary>
		/// Gets the catalog metadata for the specified catalog item.
		/// </summary>
		/// <param name="catalogItemName">the name of the catalog item.</param>
		CatalogMetadata GetCatalogMetadata(string catalogItemName);
	}
}
