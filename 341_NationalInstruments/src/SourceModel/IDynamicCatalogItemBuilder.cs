using System.Xml.Linq;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// Catalog item builder that looks up kinds and symbols by name.
	/// </summary>
	public interface IDynamicCatalogItemBuilder : ICatalogBuilderHelper
	{
		/// <summary>
		/// Gets the kind with the specified name.
		/// </summary>
		/// <param name="kindName">The name of the kind.</param>
		KindInfo GetKind(XName kindName);

		/// <summary>
		/// Gets the symbol with the specified name.
		/// </summary>
		/// <param name="symbolName">The name of the symbol.</param>
		DynamicPropertySymbol GetSymbol(XName symbolName);
	}
}
