using System.Xml.Linq;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// Provides a filter on top of a process factory to determine if certain process types should not be adopted by a parent.
	/// </summary>
	public interface IProcessFactoryFilter
	{
		/// <summary>
		/// Determines if a certain process should never be adopted by a parent.
		/// </summary>
		bool ShouldNotAdopt(IProcess parentProcess, XName childCatalogItemName, CatalogMetadata childMetadata);
	}
}
