/*
 * Tests that a control definition's edit page is served over HTTP while its envoy is in the
 * project. CreateProject composes a host with the envoy content provider and the panel web server
 * service factory, then returns a project and the shared provider. AddControlDefinition adds an
 * envoy of the control definition type that embeds a WebPanelTestDefinition. Get makes a real HTTP
 * request and turns error responses into a status code. The service binds only while the HTML
 * document feature toggle is on.
 */
using System;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Json;
using System.Linq;
using System.Net;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.FeatureToggles;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted.SourceModel.Envoys;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.WebServer;
using Xunit;

namespace NationalInstruments.PanelCommon.Tests
{
    /// <summary>A control definition of the tests: a definition that holds a control definition's panel.</summary>
    public sealed class WebPanelTestDefinition : PanelDefinition
    {
        public override XName XmlElementName => XName.Get("WebPanelTestDefinition", PanelTestDefinition.Namespace);

        public override BindingKeyword ModelDefinitionType => (BindingKeyword)"WebPanelTestDefinition";

        /// <summary>
        /// The new definition is initialized as a new element before AddControlDefinition embeds
        /// it.
        /// </summary>
        public static WebPanelTestDefinition Create()
        {
            var definition = new WebPanelTestDefinition();
            definition.Initialize(ElementCreateInfo.ForNew);
            return definition;
        }

        /// <summary>
        /// The definition's panel is a ControlDefinitionPanelModel, the panel kind the web server
        /// test expects a control definition to hold.
        /// </summary>
        protected override ControlPanelModel CreateControlPanel(IElementCreateInfo info) => ControlDefinitionPanelModel.Create(info);
    }

    // The program's panel web server: a control definition's envoy, bound by the program's own factory, serves its
    // panel's edit page on the loopback address to the embedded browser.
    public class PanelWebServerTests
    {
        /// <summary>
        /// The first test enables this toggle for its own scope only; the second runs with it off.
        /// </summary>
        private const string HtmlDocumentToggle = "PanelCommon.FeatureToggle.HtmlControlDefinitionDocument";

        private static (Project project, EnvoyHttpContentProvider server) CreateProject()
        {
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(EnvoyHttpContentProvider),
                typeof(ControlDefinitionPanelWebServerEnvoyServiceFactory)));
            // The provider is fetched as a shared export, and each test disposes it when done.
            return (new Project(host, null, null), host.GetSharedExportedValue<EnvoyHttpContentProvider>());
        }

        private static EmbeddedDefinitionReference AddControlDefinition(Project project, string name)
        {
            var envoy = new EmbeddedDefinitionReference
            {
                ModelDefinitionType = (BindingKeyword)XName.Get("ControlDefinition", PanelCommonNamespace.NamespaceName).ToString()
            };
            // Name, embedded definition and project membership are set in one transaction. The
            // name "Gauge.gcdl" is served as "Gauge.html".
            project.TransactionManager.TransactTopLevel("Add " + name, TransactionPurpose.User, () =>
            {
                envoy.Name = new QualifiedName(name);
                envoy.SetEmbeddedDefinition(WebPanelTestDefinition.Create());
                project.AddEnvoy(envoy);
            });
            return envoy;
        }

        private static (HttpStatusCode status, string type, string body) Get(Uri uri)
        {
            // GetResponse throws WebException for error statuses such as 404. The filter below
            // catches only exceptions that carry an HTTP response and returns that status with a
            // null body, while other failures such as a refused connection propagate.
            var request = (HttpWebRequest)WebRequest.Create(uri);
            try
            {
                using (var response = (HttpWebResponse)request.GetResponse())
                using (var reader = new StreamReader(response.GetResponseStream()))
                {
                    return (response.StatusCode, response.ContentType, reader.ReadToEnd());
                }
            }
            catch (WebException e) when (e.Response is HttpWebResponse failed)
            {
                using (failed)
                {
                    return (failed.StatusCode, failed.ContentType, null);
                }
            }
        }

        [Fact]
        public void AControlDefinitionsEditPageIsServedOnLoopbackUntilItsEnvoyLeaves()
        {
            // The toggle is on only inside this block, so the service binds only for envoys added
            // within it.
            using (FeatureToggleSupport.TemporarilyEnableFeature(HtmlDocumentToggle))
            {
                var (project, server) = CreateProject();
                // The server is disposed at the end of the test.
                using (server)
                {
                    var envoy = AddControlDefinition(project, "Gauge.gcdl");
                    Assert.Single(envoy.QueryService<ControlDefinitionPanelWebServerEnvoyService>());
                    Assert.True(server.EditPanelVirtualBaseUri.IsLoopback);

                    // The page name is the envoy name with its extension replaced by .html,
                    // relative to the edit base address.
                    var page = Get(new Uri(server.EditPanelVirtualBaseUri, "Gauge.html"));
                    Assert.Equal(HttpStatusCode.OK, page.status);
                    Assert.StartsWith("text/html", page.type);
                    var html = new HtmlAgilityPack.HtmlDocument();
                    html.LoadHtml(page.body);
                    // The page must wrap an ni-front-panel element in the wrapper div, and that
                    // element must carry a non-empty control id.
                    var panel = html.DocumentNode.SelectSingleNode("//div[@class='ni-front-panel-wrapper']/ni-front-panel");
                    Assert.NotNull(panel);
                    Assert.False(string.IsNullOrEmpty(panel.GetAttributeValue("ni-control-id", null)));
                    Assert.Equal("IDE_EDIT", html.DocumentNode.SelectSingleNode("//body/ralnelor-application").GetAttributeValue("location", null));
                    Assert.Equal("NATIVE", html.DocumentNode.SelectSingleNode("//ralnelor-application").GetAttributeValue("engine", null));

                    // Another extension, another name and the run page are not served.
                    Assert.Equal(HttpStatusCode.NotFound, Get(new Uri(server.EditPanelVirtualBaseUri, "Gauge.via.txt")).status);
                    Assert.Equal(HttpStatusCode.NotFound, Get(new Uri(server.EditPanelVirtualBaseUri, "Other.html")).status);
                    Assert.Equal(HttpStatusCode.NotFound, Get(new Uri(server.RunPanelVirtualBaseUri, "Gauge.html")).status);

                    // Removing the envoy in a transaction stops its page from being served, so the
                    // same request now gets 404.
                    project.TransactionManager.TransactTopLevel("Remove", TransactionPurpose.User, () => project.RemoveEnvoy(envoy));
                    Assert.Equal(HttpStatusCode.NotFound, Get(new Uri(server.EditPanelVirtualBaseUri, "Gauge.html")).status);
                }
            }
        }

        [Fact]
        public void WithoutTheHtmlDocumentToggleNoServiceBindsAndNoPageIsServed()
        {
            var (project, server) = CreateProject();
            using (server)
            {
                var envoy = AddControlDefinition(project, "Gauge.gcdl");
                // Without the toggle no web server service is attached, so the same page gives
                // 404.
                Assert.Empty(envoy.QueryService<ControlDefinitionPanelWebServerEnvoyService>());
                Assert.Equal(HttpStatusCode.NotFound, Get(new Uri(server.EditPanelVirtualBaseUri, "Gauge.html")).status);
            }
        }
    }
}
