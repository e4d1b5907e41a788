/*
 * Defines dynamic property symbols in the MXI namespace for connectors and banks. Link offset and
 * available link width are written onto new connectors by ReconfigurableMxiConnectorBuilder and
 * read back from connectors and banks by the reconfigurable connection facilitator endpoint.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using System.Xml.Linq;

namespace NationalInstruments.Mxi.SystemModel
{
    /// <summary>
    /// Provides symbols for the MXIe namespace
    /// </summary>
    [ExportSymbols(MxiSystemModelNamespaceSchema.ParsableNamespaceName)]
    public sealed class MxiSymbols : SymbolsExport
    {
        /// <summary>
        /// Must equal MxiSystemModelNamespaceSchema.ParsableNamespaceName, which holds the same
        /// literal.
        /// </summary>
        private static readonly XNamespace XmlNamespace = "http://www.ni.com/Mxi.Framework.LabVIEW.Extensions/SystemModel";

        public static readonly DynamicPropertySymbol<int> DownstreamPortIndex = DynamicPropertySymbol.CreateBuilder<int>("DownstreamPortIndex", XmlNamespace)
            .WithDefaultValue(0)
            .WithSerializer(SourceModel.Persistence.PropertySerializers.IntegerSerializer)
            .ToSymbol();

        public static readonly DynamicPropertySymbol<int> LinkOffset = DynamicPropertySymbol.CreateBuilder<int>("LinkOffset", XmlNamespace)
            .WithDefaultValue(0)
            .WithSerializer(SourceModel.Persistence.PropertySerializers.IntegerSerializer)
            .ToSymbol();

        /// <summary>
        /// Unlike the other integer symbols, this one sets no default value.
        /// </summary>
        public static readonly DynamicPropertySymbol<int> AvailableLinkWidth = DynamicPropertySymbol.CreateBuilder<int>("AvailableLinkWidth", XmlNamespace)
           .WithSerializer(SourceModel.Persistence.PropertySerializers.IntegerSerializer)
           .ToSymbol();

        /// <summary>
        /// Sealed and without a serializer; upstream support defaults to false while downstream
        /// support defaults to true.
        /// </summary>
        public static readonly DynamicPropertySymbol<bool> SupportsUpstreamConfigurations = DynamicPropertySymbol.CreateBuilder<bool>("SupportsUpstreamConfigurations", XmlNamespace)
            .WithDefaultValue(false)
            .AsSealed()
            .ToSymbol();

        public static readonly DynamicPropertySymbol<bool> SupportsDownstreamConfigurations = DynamicPropertySymbol.CreateBuilder<bool>("SupportsDownstreamConfigurations", XmlNamespace)
            .WithDefaultValue(true)
            .AsSealed()
            .ToSymbol();
    }
}
