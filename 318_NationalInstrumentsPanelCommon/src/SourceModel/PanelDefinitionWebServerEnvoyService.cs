using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.WebServer;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// The envoy service that serves a panel definition's edit page from the program's web server: attached to its
    /// envoy, it registers the envoy's response provider with the shared <see cref="EnvoyHttpContentProvider"/>, and
    /// unregisters it when detached or when the project closes. Written new (declared in no part) from its derived
    /// services and factories.
    /// </summary>
    public class PanelDefinitionWebServerEnvoyService : EnvoyService
    {
        private EnvoyHttpContentProvider _contentProvider;

        /// <inheritdoc />
        protected override void OnAttached(Envoy associatedEnvoy)
        {
            base.OnAttached(associatedEnvoy);
            if (_contentProvider == null)
            {
                _contentProvider = Host.GetSharedExportedValue<EnvoyHttpContentProvider>();
            }
            _contentProvider.RegisterEnvoy(associatedEnvoy, CreateResponseProvider(_contentProvider, associatedEnvoy, ".html"));
        }

        /// <inheritdoc />
        protected override void OnDetach(Envoy associatedEnvoy)
        {
            if (associatedEnvoy != null)
            {
                _contentProvider?.UnregisterEnvoy(associatedEnvoy);
            }
            base.OnDetach(associatedEnvoy);
        }

        /// <inheritdoc />
        protected override System.Threading.Tasks.Task OnProjectCloseAsync(Envoy associatedEnvoy)
        {
            if (AssociatedEnvoy != null)
            {
                _contentProvider?.UnregisterEnvoy(AssociatedEnvoy);
            }
            return base.OnProjectCloseAsync(associatedEnvoy);
        }

        /// <summary>
        /// Creates the response provider of the envoy's page.
        /// </summary>
        /// <param name="contentProvider">The web server.</param>
        /// <param name="envoy">The panel definition's envoy.</param>
        /// <param name="supportedExtension">The extension the page is served with.</param>
        /// <returns>The response provider.</returns>
        protected virtual IEnvoyResponseProvider CreateResponseProvider(EnvoyHttpContentProvider contentProvider, Envoy envoy, string supportedExtension)
        {
            return new PanelDefinitionResponseProvider(contentProvider, envoy, supportedExtension);
        }
    }
}
