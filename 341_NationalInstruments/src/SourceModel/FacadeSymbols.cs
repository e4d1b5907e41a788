using NationalInstruments.SourceModel;
using System.Xml.Linq;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// <see cref="IFacade"/> symbols.
    /// </summary>
    [ExportSymbols("http://www.maker.example/SystemDesigner/SystemModel")]
    public sealed class FacadeSymbols : SymbolsExport
    {
        /// <summary>
        /// Symbols in this class share the source model schema namespace, so their serialized names
        /// are qualified by it.
        /// </summary>
        private static readonly XNamespace XmlNamespace = SourceModelNamespaceSchema.XmlNamespace;

        /// <summary>
        /// The local name of the element the envoy facade manager is saved under (in the envoy management namespace).
        /// </summary>
        internal const string EnvoyFacadeManagerXmlName = "EnvoyFacadeManager";

        /// <summary>
        /// Symbol for catalog item name.
        /// </summary>
        public static readonly DynamicPropertySymbol<XName> CatalogItemName = DynamicPropertySymbol.CreateBuilder<XName>("Process.CatalogItemName", XmlNamespace)
            .WithSerializer(CatalogItemNameSerializer.Instance)
            .AsSealed()
            .ToSymbol();
    }
}
