using System.ComponentModel.Composition.Hosting;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.HtmlVI.SourceModel;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.Design;
using NationalInstruments.VI.SourceModel;
using Xunit;

namespace NationalInstruments.HtmlVI.Tests
{
    /// <summary>
    /// The "new web VI" job: the exported initializer gives a new web VI an HTML panel, and the panel's target work
    /// (asked through the front panel) is the HTML panel's own.
    /// </summary>
    public class HtmlVIInitializerTests
    {
        [Fact]
        public void ANewWebVIGetsAnHtmlPanelWithTheWebTargetsAnswers()
        {
            var vi = NewWebVI();
            FrontPanel panel = Assert.IsType<HtmlFrontPanel>(vi.FrontPanel);
            Assert.Equal(HtmlVirtualInstrumentHelpers.HtmlVIModelDefinitionType, vi.OverridingModelDefinitionType);
            Assert.Equal(HtmlFrontPanelConstants.PanelBindingKeywordString, panel.PanelBindingKeyword.ToString());
            // A mouse event is a native panel's; the web target supports none.
            Assert.False(panel.IsDescendantEventSupported(new MouseDownDiagramEvent(panel)));
        }

        /// <summary>
        /// The page generation's first step: the web VI's panel generates its panel element through the HTML target's
        /// generator (the native one takes every panel for a native panel).
        /// </summary>
        [Fact]
        public void AWebVIsPanelGeneratesItsPanelElement()
        {
            var element = NewWebVI().FrontPanel.GenerateHtml();

            Assert.Equal("ni-front-panel", element.HtmlElementName);
        }

        private static VirtualInstrument NewWebVI()
        {
            var host = CompositionHost.InitializeNew(new TypeCatalog(
                typeof(CompositionHost), typeof(DocumentManager), typeof(FileTypeManager), typeof(VIDocumentType), typeof(VirtualInstrument), typeof(HtmlVIInitializerFactory),
                typeof(Project).Assembly.GetType("NationalInstruments.SourceModel.TargetScopeServiceFactory")));
            var project = new Project(host, null, null);
            Envoy web = null;
            project.TransactionManager.TransactTopLevel("New web VI", TransactionPurpose.User, () =>
            {
                var scope = project.AddNewScope((BindingKeyword)"ScopingEnvoy", new QualifiedName("Web Server")).Envoy;
                web = project.CreateNewFile(scope, EnvoyCreateInfo.CreateForNew(VirtualInstrument.ModelDefinitionTypeKeyword, "Page.gviweb",
                    NameUniqueness.LocalToScope, HtmlVirtualInstrumentHelpers.HtmlVIModelDefinitionType)).Envoy;
            });

            return (VirtualInstrument)web.ReferenceDefinition;
        }
    }
}
