using System.ComponentModel.Composition;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>Implements a WebServerEnvoyService for GTypeControlDefinitions.</summary>
    public class GTypeControlDefinitionPanelWebServerEnvoyService : NationalInstruments.PanelCommon.SourceModel.PanelDefinitionWebServerEnvoyService
    {
        /// <summary>
        /// Creates a <see cref="EnvoyResponseProvider"/> for the envoy over http access.
        /// </summary>
        /// <param name="contentProvider">Content provider.</param>
        /// <param name="envoy">Envoy.</param>
        /// <param name="supportedExtension">Specifies the supported extension to use for this file. Generally if not null, it is used as the file extension for the output. This is typically null for all outputs</param>
        /// <returns>Newly created response provider.</returns>
        protected override NationalInstruments.WebServer.IEnvoyResponseProvider CreateResponseProvider(NationalInstruments.WebServer.EnvoyHttpContentProvider contentProvider, NationalInstruments.SourceModel.Envoys.Envoy envoy, string supportedExtension)
        {
            // A new response provider is built on every call, so no state is shared between
            // requests. The content provider, envoy and supported extension are passed through
            // unchanged, and the extension may be null, in which case the base provider picks the
            // output naming.
            return new GTypeControlDefinitionResponseProvider(contentProvider, envoy, supportedExtension);
        }
    }
}
