using System;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.FeatureToggles;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted.SourceModel.Envoys;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.WebServer;
using Xunit;

namespace NationalInstruments.PanelCommon.Tests
{
    // A control definition file (.gctrl) opened as the shell opens it: the document manager binds its envoy to the
    // document its document type makes, which offers the control definition panel's editor. The file's definition is
    // the tests' panel definition (WebPanelTestDefinition): a ControlDefinition (a VisualDefinition) can't load under
    // Mono, whose WPF stand-in has no platform visual for its clipboard formats' drag and drop support.
    public class VisualDefinitionDocumentTests
    {
        private static (ICompositionHost host, Project project, Envoy envoy) AddControlDefinitionFile()
        {
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(DocumentManager),
                typeof(ControlDefinitionDocumentType), typeof(EnvoyHttpContentProvider), typeof(ControlDefinitionPanelWebServerEnvoyServiceFactory)));
            var project = new Project(host, null, null);
            var envoy = new EmbeddedDefinitionReference { ModelDefinitionType = ControlDefinition.ModelDefinitionTypeKeyword };
            project.TransactionManager.TransactTopLevel("Add", TransactionPurpose.User, () =>
            {
                envoy.Name = new QualifiedName("Gauge.gctrl");
                envoy.SetEmbeddedDefinition(WebPanelTestDefinition.Create());
                project.AddEnvoy(envoy);
            });
            return (host, project, envoy);
        }

        [Fact]
        public void AControlDefinitionFileOpensThroughItsDocumentTypeWithItsPanelEditor()
        {
            var (host, _, envoy) = AddControlDefinitionFile();

            var document = Assert.IsType<ControlDefinitionDocument>(host.GetSharedExportedValue<IDocumentManager>().BindDocument(envoy));
            var editor = Assert.IsType<ControlDefinitionDocumentEditControlInfo>(Assert.Single(document.EditControlInfos));

            Assert.Same(envoy, document.Envoy);
            Assert.Equal(typeof(ControlDefinitionDocumentEditControl), editor.EditorType);
            Assert.Equal("NI.PanelCommon.ControlDefinitionDocumentEditor", editor.UniqueId);
            // Not an HTML panel: the panel palette and the edit control's keywords down to the shell's.
            Assert.Equal(VisualDefinitionDocumentEditControl.PaletteIdentifier, editor.PaletteIdentifier);
            Assert.Equal(new[] { typeof(ControlDefinitionDocumentEditControl).FullName, PanelDocumentEditControl.PanelDocumentEditControlIdentifier, typeof(DocumentEditControl).FullName },
                editor.BindingKeywords.Select(keyword => keyword.ToString()));
        }

        [Fact]
        public void AControlDefinitionsEditPanelAddressIsItsServedEditPage()
        {
            using (FeatureToggleSupport.TemporarilyEnableFeature("PanelCommon.FeatureToggle.HtmlControlDefinitionDocument"))
            {
                var (host, project, envoy) = AddControlDefinitionFile();
                using (var server = host.GetSharedExportedValue<EnvoyHttpContentProvider>())
                {
                    // The envoy's web server service registers its page when it is bound.
                    Assert.Single(envoy.QueryService<ControlDefinitionPanelWebServerEnvoyService>());
                    Assert.Equal(new Uri(server.EditPanelVirtualBaseUri, "Gauge.html"), server.BuildEditPanelUri(envoy));

                    project.TransactionManager.TransactTopLevel("Remove", TransactionPurpose.User, () => project.RemoveEnvoy(envoy));
                    Assert.Null(server.BuildEditPanelUri(envoy));
                }
            }
        }
    }
}
