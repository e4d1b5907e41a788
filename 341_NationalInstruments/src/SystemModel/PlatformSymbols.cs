/*
 * Declares the sealed PlatformType symbol, whose XName value is serialized with the string
 * serializer.
 */
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Symbols describing a platform.
    /// </summary>
    [ExportSymbols(SystemModelNamespaceSchema.ParsableNamespaceName)]
    public sealed class PlatformSymbols : SymbolsExport
    {
        /// <summary>
        /// Declared before PlatformType so it is initialized when that symbol's builder reads it;
        /// static initializers run in textual order.
        /// </summary>
        private static readonly XNamespace XmlNamespace = SystemModelNamespaceSchema.XmlNamespace;

        /// <summary>
        /// Identifies the type of the platform.
        /// </summary>
        public static readonly DynamicPropertySymbol<XName> PlatformType = DynamicPropertySymbol.CreateBuilder<XName>("Platform.PlatformType", XmlNamespace)
            .WithSerializer(PropertySerializers.StringSerializer)
            .AsSealed()
            .ToSymbol();
    }
}
