using System.Xml.Linq;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.SourceModel.Persistence
{
    /// <summary>
    /// Gives the serializable property symbols of the XML namespaces it serves, by name (written new from its implementer,
    /// the system designer's dynamic property symbol registry, which the caches export under this contract).
    /// </summary>
    public interface ISymbolFactory
    {
        /// <summary>Gets whether the factory gives symbols of <paramref name="xmlNamespace"/>.</summary>
        bool IsFactoryFor(XNamespace xmlNamespace);

        /// <summary>Gets the symbol named <paramref name="symbolName"/>, or null when the factory has none by that name.</summary>
        SerializablePropertySymbol GetSymbol(XName symbolName);
    }
}
