using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Text;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.HtmlVI.Server;
using NationalInstruments.HtmlVI.SourceModel;
using NationalInstruments.Restricted.HtmlVI.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.Design;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.VI.WebServer;
using NationalInstruments.WebServer;
using Xunit;

namespace NationalInstruments.HtmlVI.Tests
{
    /// <summary>
    /// A web VI opened as a document: the web VI document edits its panel in the HTML panel editor, whose browser loads
    /// the edit page the panels' web server generates from the VI's panel.
    /// </summary>
    public class HtmlVIDocumentTests
    {
        [Fact]
        public void AWebVIsDocumentEditsItsPanelInTheHtmlPanelEditorWhosePageIsGeneratedFromThePanel()
        {
            var host = CompositionHost.InitializeNew(new TypeCatalog(
                typeof(CompositionHost), typeof(FileTypeManager), typeof(VIDocumentType), typeof(HtmlVIDocumentType), typeof(VirtualInstrument),
                typeof(EnvoyHttpContentProvider), typeof(VIHttpBuiltComponentContentProvider), typeof(HtmlVIWebResponseEnvoyServiceFactory), typeof(HtmlVIInitializerFactory),
                typeof(Project).Assembly.GetType("NationalInstruments.SourceModel.TargetScopeServiceFactory")));
            var project = new Project(host, null, null);
            Envoy envoy = null;
            project.TransactionManager.TransactTopLevel("New web VI", TransactionPurpose.User, () =>
            {
                var target = project.AddNewScope((BindingKeyword)"ScopingEnvoy", new QualifiedName("Web Server"));
                envoy = project.CreateNewFile(target.Envoy, EnvoyCreateInfo.CreateForNew(VirtualInstrument.ModelDefinitionTypeKeyword, "Page.gviweb",
                    NameUniqueness.LocalToScope, HtmlVirtualInstrumentHelpers.HtmlVIModelDefinitionType)).Envoy;
            });

            // (Made as its document type makes it, less the composition: the VI document's window-manager hook names a WPF
            // type Mono's WindowsBase lacks.)
            var document = new HtmlVIDocument { Host = host };
            document.InitializeToEnvoy(envoy);

            // The document's front panel editor is the HTML panel editor over the VI's panel.
            var panelEditor = Assert.IsType<HtmlVIPanelDocumentEditControlInfo>(
                document.EditorInfos.Single(info => info.UniqueId == HtmlVIPanelControl.HtmlVIPanelControlUniqueId));
            Assert.Equal(typeof(HtmlVIPanelControl), panelEditor.EditorType);
            Assert.Same(((VirtualInstrument)envoy.ReferenceDefinition).FrontPanel, panelEditor.RootElement);

            // The page the editor's browser loads is generated from the panel.
            var server = host.GetSharedExportedValue<EnvoyHttpContentProvider>();
            var page = server.GetContent(server.BuildEditPanelUri(envoy));
            Assert.True(page.ContentFound);
            Assert.StartsWith("text/html", page.MimeType);
            Assert.Contains("<ni-front-panel", Encoding.UTF8.GetString(page.GetContent()));
        }
    }
}
