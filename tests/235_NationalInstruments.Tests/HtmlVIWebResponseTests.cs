using System;
using System.Text;
using System.ComponentModel.Composition.Hosting;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.HtmlVI.Server;
using NationalInstruments.HtmlVI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.Design;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.VI.WebServer;
using NationalInstruments.WebServer;
using Xunit;
using RequestPanelType = NationalInstruments.WebServer.RequestPanelType;

namespace NationalInstruments.HtmlVI.Tests
{
    /// <summary>
    /// A web VI in a project: its envoy binds the HTML VI's web response service, which registers the VI's edit and run
    /// pages with the panels' web server until the VI is deleted; the response a page request gets is chosen by its
    /// panel type and extension.
    /// </summary>
    public class HtmlVIWebResponseTests
    {
        /// <summary>A VI file under a target of a new project; a web VI when it has the HTML VI's model definition type.</summary>
        private static Envoy CreateVI(ICompositionHost host, BindingKeyword overridingType)
        {
            var project = new Project(host, null, null);
            Envoy envoy = null;
            project.TransactionManager.TransactTopLevel("New web VI", TransactionPurpose.User, () =>
            {
                var target = project.AddNewScope((BindingKeyword)"ScopingEnvoy", new QualifiedName("Web Server"));
                envoy = project.CreateNewFile(target.Envoy, EnvoyCreateInfo.CreateForNew(
                    VirtualInstrument.ModelDefinitionTypeKeyword, "Page.gviweb", NameUniqueness.LocalToScope, overridingType)).Envoy;
            });
            return envoy;
        }

        private static ICompositionHost CreateHost() => CompositionHost.InitializeNew(new TypeCatalog(
            typeof(CompositionHost), typeof(FileTypeManager), typeof(VIDocumentType), typeof(VirtualInstrument), typeof(EnvoyHttpContentProvider), typeof(VIHttpBuiltComponentContentProvider),
            typeof(HtmlVIWebResponseEnvoyServiceFactory), typeof(Project).Assembly.GetType("NationalInstruments.SourceModel.TargetScopeServiceFactory")));

        [Fact]
        public void AWebVIsPagesAreRegisteredWithThePanelsWebServerUnderItsNameUntilItIsDeleted()
        {
            var host = CreateHost();
            var envoy = CreateVI(host, HtmlVirtualInstrumentHelpers.HtmlVIModelDefinitionType);
            var server = host.GetSharedExportedValue<EnvoyHttpContentProvider>();

            // The web VI's envoy binds the web response service, which registers its edit and run pages.
            Assert.Single(envoy.QueryService<HtmlVIWebResponseEnvoyService>());
            var editUri = server.BuildEditPanelUri(envoy);
            Assert.Equal("/edit/Web%20Server/Page.html", editUri.AbsolutePath);

            // A plain VI binds no web response service.
            var plain = CreateVI(host, default(BindingKeyword));
            Assert.Empty(plain.QueryService<HtmlVIWebResponseEnvoyService>());
            Assert.Null(server.BuildEditPanelUri(plain));

            // Deleted, the VI's pages are no longer served.
            envoy.TransactionManager.TransactTopLevel("Delete", TransactionPurpose.User, () => envoy.Delete());
            Assert.Null(server.BuildEditPanelUri(envoy));
            Assert.False(server.GetContent(editUri).ContentFound);
        }

        [Fact]
        public void TheEditPageHasNoViaCodeAndAnExtensionOtherThanThePagesOrTheCodesIsNotFound()
        {
            var host = CreateHost();
            var envoy = CreateVI(host, HtmlVirtualInstrumentHelpers.HtmlVIModelDefinitionType);
            var provider = new HtmlVIResponseProvider(host.GetSharedExportedValue<EnvoyHttpContentProvider>(), envoy, RequestPanelType.Edit);

            foreach (var extension in new[] { ".via.txt", ".htm" })
            {
                var content = new ContentProviderResponse { ContentFound = true };
                provider.CreateResponse(extension, content).Response();
                Assert.False(content.ContentFound, extension);
            }
            Assert.Throws<ArgumentException>(() => new HtmlVIResponseProvider(null, envoy, (RequestPanelType)2).CreateResponse(".html", new ContentProviderResponse()));
        }

        [Fact]
        public void TheRunPagesViaCodeOfAVIWithNoTargetCompilerIsTheErrorItsLookupGave()
        {
            var host = CreateHost();
            var envoy = CreateVI(host, HtmlVirtualInstrumentHelpers.HtmlVIModelDefinitionType);
            var provider = new HtmlVIResponseProvider(host.GetSharedExportedValue<EnvoyHttpContentProvider>(), envoy, RequestPanelType.Run);

            var content = new ContentProviderResponse();
            provider.CreateResponse(".via.txt", content).Response();
            Assert.StartsWith("Target compiler services not found", Encoding.UTF8.GetString(content.GetContent()));
        }
    }
}
