using System.Xml.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// Produces new instances of catalog items.
	/// </summary>
	[StableApi]
	public interface ICatalogItemInstantiator
	{
		/// <summary>
		/// Instantiates the catalog item of the specified name without a parent.
		/// </summary>
		/// <param name="catalogItemName">The catalog name of the item to instantiate.</param>
		/// <returns>The instantiated item.</returns>
		IProcess Instantiate(XName catalogItemName);

		/// <summary>
		/// Instantiates the catalog item of the specified name with a parent.
		/// </summary>
		/// <param name="catalogItemName">The catalog name of the item to instantiate.</param>
		/// <param name="parent">The parent of the catalog item instance that is returned.</param>
		/// <returns>The instantiated item.</returns>
		IProcess Instantiate(XName catalogItemName, IProcess parent);
	}
}
