using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Xml.Linq;

namespace NationalInstruments.MetaDiagram.SourceModel
{
    /// <summary>
    /// Provides symbols used to create <see cref="ISystemDocumentContent"/>s for
    /// <c>SystemModelContent</c>.
    /// </summary>
    [ExportSymbols(MetaDiagramNamespaceSchema.ParsableNamespaceName)]
    public sealed class SystemDocumentSymbols : SymbolsExport
    {
        private static readonly XNamespace XmlNamespace = MetaDiagramNamespaceSchema.XmlNamespace;

        /// <summary>
        /// Defines a symbol that determines whether or not the owning element
        /// will be represented by a visual by default.
        /// A value of true indicates that there will be a visual representation.
        /// A value of false indicates that the element is not represented graphically.
        /// </summary>
        public static readonly DynamicPropertySymbol<bool> ShowInDiagram =
            DynamicPropertySymbol.CreateBuilder<bool>(nameof(ShowInDiagram), XmlNamespace)
                .WithDefaultValue(true)
                .WithSerializer(PropertySerializers.BooleanSerializer)
                .AsNonSemantic()
                .ToSymbol();

        /// <summary>
        /// Defines a symbol that determines whether or not the owning element
        /// will be represented by a palette item by default.
        /// A value of true indicates that there will be a visual representation.
        /// A value of false indicates that the element is not represented graphically.
        /// </summary>
        public static readonly DynamicPropertySymbol<bool> ShowInPalette =
            DynamicPropertySymbol.CreateBuilder<bool>(nameof(ShowInPalette), XmlNamespace)
                .WithDefaultValue(true)
                .WithSerializer(PropertySerializers.BooleanSerializer)
                .AsNonSemantic()
                .ToSymbol();

    }
}
