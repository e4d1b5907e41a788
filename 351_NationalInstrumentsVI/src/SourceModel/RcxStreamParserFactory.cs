/*
 * Exported as the IRcxParserService factory for envoys whose model definition type is
 * UdrDefinition, and its CreateService returns a new RcxStreamParser every time it is called.
 */
using NationalInstruments.Restricted.VI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Factory for creating RcxStreamParser instances.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IRcxParserService))]
    [BindsToModelDefinitionType("UdrDefinition", VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
    public class RcxStreamParserFactory : EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService()
        {
            // The parser is constructed with this factory's Host, so it works against that host.
            return new RcxStreamParser(Host);
        }
    }
}
