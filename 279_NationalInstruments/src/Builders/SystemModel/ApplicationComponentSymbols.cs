using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Builders.SystemModel
{
    /// <summary>
    /// Defines the symbols for properties of application component <see cref="Envoy"/>s.
    /// </summary>
    [ExportSymbols(BuildersSystemModelNamespaceSchema.ParsableNamespaceName)]
    public sealed class ApplicationComponentSymbols : SymbolsExport
    {
        /// <summary>
        /// The symbol below is created from this field during static initialization, so it must
        /// stay declared above it.
        /// </summary>
        private static readonly XNamespace XmlNamespace = BuildersSystemModelNamespaceSchema.XmlNamespace;

        /// <summary>
        /// The identifier that designates whether an application should be launched when built together with its distribution
        /// </summary>
        public static readonly DynamicPropertySymbol<bool> IsStartupApplication =
            DynamicPropertySymbol.CreateBuilder<bool>(nameof(IsStartupApplication), XmlNamespace)
                .WithDefaultValue(false)
                .WithSerializer(PropertySerializers.BooleanSerializer)
                .AsNonCopyable()
                .AsNonSemantic()
                .ToSymbol();
    }
}
