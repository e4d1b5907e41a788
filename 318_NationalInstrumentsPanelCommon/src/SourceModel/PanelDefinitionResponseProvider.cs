using System.Linq;
using System.Text;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.WebServer;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Answers the request for a panel definition's edit page: the HTML its panel generates
    /// (<see cref="ControlPanelModel.GenerateHtmlEditPanel"/>). Written new (declared in no part) from its callers, the
    /// panel definitions' web server envoy services.
    /// </summary>
    public class PanelDefinitionResponseProvider : PanelResponseProvider
    {
        /// <summary>
        /// Creates the provider of an envoy's edit page.
        /// </summary>
        /// <param name="contentProvider">The web server.</param>
        /// <param name="envoy">The panel definition's envoy.</param>
        /// <param name="supportedExtension">The extension the page is served with.</param>
        public PanelDefinitionResponseProvider(EnvoyHttpContentProvider contentProvider, Envoy envoy, string supportedExtension)
            : base(contentProvider, envoy, RequestPanelType.Edit, supportedExtension)
        {
        }

        /// <inheritdoc />
        public override EnvoyResponse CreateResponse(string extension, ContentProviderResponse contentResponse)
        {
            return new PanelDefinitionResponse(Envoy, extension, contentResponse);
        }

        private sealed class PanelDefinitionResponse : EnvoyResponse
        {
            private readonly Envoy _envoy;

            public PanelDefinitionResponse(Envoy envoy, string extension, ContentProviderResponse contentResponse)
                : base(extension, contentResponse)
            {
                _envoy = envoy;
            }

            public override void Response()
            {
                var panel = _envoy.ReferenceDefinition?.QueryService<IPanelDefinition>().FirstOrDefault()?.Panel;
                var html = Extension == ".html" ? panel?.GenerateHtmlEditPanel() : null;
                ContentResponse.ContentFound = html != null;
                if (html != null)
                {
                    ContentResponse.MimeType = "text/html";
                    ContentResponse.SetContent(html, Encoding.UTF8);
                }
            }
        }
    }
}
