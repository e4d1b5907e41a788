using System.ComponentModel.Composition.Hosting;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.HtmlControls.Design;
using NationalInstruments.HtmlVI.Design;
using NationalInstruments.HtmlVI.SourceModel;
using NationalInstruments.Restricted.HtmlVI.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.Design;
using NationalInstruments.VI.SourceModel;
using Xunit;

namespace NationalInstruments.HtmlVI.Tests
{
    /// <summary>
    /// The web VI panel editor's designer asks the view model providers exported for its edit control: a control placed on
    /// a web VI's panel gets its HTML view model, and the panel its HTML front panel view model; other editors get none.
    /// </summary>
    public class HtmlPanelViewModelProviderTests
    {
        [Fact]
        public void AControlOnAWebVIsPanelGetsItsHtmlViewModelInTheWebPanelEditor()
        {
            var host = CompositionHost.InitializeNew(new TypeCatalog(
                typeof(CompositionHost), typeof(FileTypeManager), typeof(VIDocumentType), typeof(VirtualInstrument), typeof(HtmlPanelViewModelProvider), typeof(HtmlVIInitializerFactory), typeof(PanelCommon.SourceModel.PanelPropertyBindingInfoServiceFactory),
                typeof(Project).Assembly.GetType("NationalInstruments.SourceModel.TargetScopeServiceFactory")));
            var project = new Project(host, null, null);
            Envoy envoy = null;
            project.TransactionManager.TransactTopLevel("New web VI", TransactionPurpose.User, () =>
            {
                var target = project.AddNewScope((BindingKeyword)"ScopingEnvoy", new QualifiedName("Web Server"));
                envoy = project.CreateNewFile(target.Envoy, EnvoyCreateInfo.CreateForNew(VirtualInstrument.ModelDefinitionTypeKeyword, "Page.gviweb",
                    NameUniqueness.LocalToScope, HtmlVirtualInstrumentHelpers.HtmlVIModelDefinitionType)).Envoy;
            });
            var vi = (VirtualInstrument)envoy.ReferenceDefinition;
            var checkBox = HtmlCheckBoxModel.Create(ElementCreateInfo.ForNew);
            vi.TransactionManager.TransactTopLevel("Place", TransactionPurpose.User, () => vi.FrontPanel.AddChild(checkBox));

            // The designer of the web panel editor asks the providers exported for its edit control's type (the editor's WPF
            // content can't be made here: Mono has no WPF).
            var provider = Assert.Single(ViewModelProvider.GetProviders(host, typeof(HtmlVIPanelControl)).OfType<HtmlPanelViewModelProvider>());

            Assert.IsType<HtmlCheckBoxViewModel>(provider.CreateViewModel(checkBox));
            Assert.IsType<HtmlFrontPanelViewModel>(provider.CreateViewModel(vi.FrontPanel));
            Assert.Empty(ViewModelProvider.GetProviders(host, typeof(DocumentEditControl)).OfType<HtmlPanelViewModelProvider>());
        }
    }
}
