using System.Xml.Linq;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// An interface for dynamic property symbol registries.
	/// </summary>
    public interface IDynamicPropertySymbolRegistry
    {
		/// <summary>
		/// Get a symbol based on its name.
		/// </summary>
		/// <param name="name">The name of the symbol to retrieve.</param>
		/// <param name="symbol">The symbol being retrieved.</param>
		/// <returns>True if the symbol can be retrieved, false otherwise.</returns>
	    bool TryGetSymbol(XName name, out DynamicPropertySymbol symbol);
    }
}
