using System.Xml.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// Interface representing the root tree of catalog items.	
	/// </summary>
	[StableApi]
	public interface ICatalogTree : ITree, ISystemModelContent, IQueryService
	{
		/// <summary>
		/// Gets the catalog item name.
		/// </summary>
		/// <remarks>
		/// This name is a globally unique key that can be used (in conjunction with the
		/// <see cref="ISystemModelPersistenceService" />) to reference the catalog
		/// item in persistence.  As such, this name should not be changed once set.
		/// </remarks>
		XName CatalogItemName { get; }
	}
}
