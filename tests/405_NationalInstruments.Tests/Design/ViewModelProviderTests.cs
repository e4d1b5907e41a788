using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.Tests.PlatformFramework.Design
{
    /// <summary>The view model the tests' provider makes for every view element.</summary>
    public sealed class ProvidedViewModel : ViewElementViewModel
    {
        public ProvidedViewModel(Element model, string kind)
            : base(model)
        {
            Kind = kind;
        }

        public string Kind { get; }
    }

    /// <summary>A provider for every editor: view elements, and the tests' definition by a more derived registration.</summary>
    [ExportProvideViewModels(typeof(DocumentEditControl), "NationalInstruments.Tests")]
    public sealed class TestViewModelProvider : ViewModelProvider
    {
        public static List<Element> Created { get; } = new List<Element>();

        protected override void AddSupportedModels()
        {
            AddSupportedModel<IViewElement>(e => new ProvidedViewModel((Element)e, "view element"));
            AddSupportedModel<TestViewDefinition>(e => new ProvidedViewModel(e, "definition"));
        }

        public override void OnAnyViewModelCreated(Element model, IElementViewModel viewModel) => Created.Add(model);
    }

    /// <summary>
    /// The designer's view models come from the providers exported for its edit control: the most derived registered
    /// model type decides, an element no provider supports gets the designer's default, and the providers hear of each.
    /// </summary>
    public class ViewModelProviderTests
    {
        [Fact]
        public void TheProvidersOfTheEditControlMakeTheViewModelsOfTheElementsTheySupport()
        {
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(TestViewModelProvider)));
            var root = new TestViewDefinition();
            var element = new TestViewElement(new SMRect(0, 0, 10, 10));
            var content = new TestContent();
            var file = SourceFile.Create(host, root);
            file.TransactionManager.TransactTopLevel("View", TransactionPurpose.User, () =>
            {
                root.AddComponent(element);
                root.AddComponent(content);
            });
            var designer = new DesignerEditControlViewModel(null) { Definition = root };
            TestViewModelProvider.Created.Clear();

            Assert.Equal("view element", Assert.IsType<ProvidedViewModel>(designer.FindOrCreateViewModelForModel(null, element)).Kind);
            Assert.Equal("definition", Assert.IsType<ProvidedViewModel>(designer.FindOrCreateViewModelForModel(null, root)).Kind);
            Assert.IsType<ElementViewModel>(designer.FindOrCreateViewModelForModel(null, content));
            Assert.Same(designer.FindOrCreateViewModelForModel(null, element), designer.FindOrCreateViewModelForModel(null, element));
            Assert.Equal(new Element[] { element, root, content }, TestViewModelProvider.Created);
        }
    }
}
