using System.ComponentModel.Composition.Hosting;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.PanelCommon.Tests
{
    // The panel editor's view models: the designer of a panel edit control asks the view model providers exported for
    // it (the panel's, and the guideline's for every editor) for the view model of each element it shows, and each
    // provider then attaches its services to the view model made. (The control definition editor, whose provider gives its
    // panel a view model of its own, makes WPF shapes as it is made: not under Mono.)
    public class PanelViewModelProviderTests
    {
        private sealed class TestPanelEditControl : PanelDocumentEditControl
        {
        }

        private static DesignerEditControlViewModel CreatePanelDesigner(params Element[] elements)
        {
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(PanelViewModelProvider), typeof(GuidelineModelViewModelProvider)));
            var definition = new PanelTestDefinition();
            var file = SourceFile.Create(host, definition);
            file.TransactionManager.TransactTopLevel("Add", TransactionPurpose.User, () =>
            {
                foreach (var element in elements)
                {
                    definition.AddComponent(element);
                }
            });
            return new DesignerEditControlViewModel(new TestPanelEditControl()) { Definition = definition };
        }

        [Fact]
        public void ThePanelEditorGetsThePanelsViewModelsFromItsProviders()
        {
            var label = LabelModel.Create(ElementCreateInfo.ForNew);
            var array = ArrayViewerModel.Create(ElementCreateInfo.ForNew);
            var cluster = new ClusterModel();
            var guideline = GuidelineModel.Create(ElementCreateInfo.ForNew);
            var designer = CreatePanelDesigner(label, array, cluster, guideline);

            Assert.IsType<LabelViewModel>(designer.FindOrCreateViewModelForModel(null, label));
            Assert.IsType<ArrayViewerViewModel>(designer.FindOrCreateViewModelForModel(null, array));
            Assert.IsType<ClusterViewModel>(designer.FindOrCreateViewModelForModel(null, cluster));
            Assert.IsType<GuidelineViewModel>(designer.FindOrCreateViewModelForModel(null, guideline));
        }

        [Fact]
        public void PathTextImageAndOtherShapesGetTheirOwnRunFinishedServiceAndControlsNone()
        {
            var path = PathModel.Create(ElementCreateInfo.ForNew);
            var text = TextModel.Create(ElementCreateInfo.ForNew);
            var image = ImageModel.Create(ElementCreateInfo.ForNew);
            var ellipse = EllipseModel.Create(ElementCreateInfo.ForNew);
            var control = new PanelTestControl();
            var designer = CreatePanelDesigner(path, text, image, ellipse, control);

            IRunnableUIViewModel RunFinishedService(Element model) =>
                Assert.Single(designer.FindOrCreateViewModelForModel(null, model).QueryService<IRunnableUIViewModel>());

            Assert.IsType<PathRunnableUIViewModel>(RunFinishedService(path));
            Assert.IsType<TextRunnableUIViewModel>(RunFinishedService(text));
            Assert.IsType<ImageRunnableUIViewModel>(RunFinishedService(image));
            Assert.IsType<RunnableUIViewModel>(RunFinishedService(ellipse));
            Assert.Empty(designer.FindOrCreateViewModelForModel(null, control).QueryService<IRunnableUIViewModel>());
        }
    }
}
