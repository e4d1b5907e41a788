/*
 * Exercises a document's lookup of the view model for one of its model elements. A project is
 * built around a test view definition that holds the given elements, and the document is bound
 * through the shared document manager. A designer with a selection tool over the same definition
 * stands in for the editor that shows the document. Each lookup answers through a callback, and
 * any failure reason is read back from the options as FindViewModelErrorInfo. The second test goes
 * through the edit site, which resolves the file by its absolute qualified name, and then removes
 * first the element and then the file to check the errors reported.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Restricted.SourceModel.Envoys;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Tests.PlatformFramework.Design;
using Xunit;

namespace NationalInstruments.Tests.PlatformFramework.Shell
{
    /// <summary>The feature set of the find service tests: each envoy is edited as itself.</summary>
    [Export(typeof(IApplicationFeatureSet))]
    public sealed class FindTestFeatureSet : IApplicationFeatureSet
    {
        public bool AllowParsingOfUnknownElementsAndProperties => false;

        public string ApplicationNameIdentifier => "FindApp";

        /// <summary>
        /// Returning the envoy itself means the envoy edited is exactly the one asked for.
        /// </summary>
        public IEnumerable<Envoy> SelectEnvoysForEdit(Envoy envoy) => new[] { envoy };

        public NodeLayoutStrategy NodeLayoutStrategy => NodeLayoutStrategy.Legacy;
    }

    /// <summary>
    /// The designer's find service: a document finds (or creates) the view model of one of its elements in the designer
    /// of the editor that shows it, shows and selects it as asked, and says why when it can't.
    /// </summary>
    public class FindViewModelTests
    {
        /// <summary>
        /// The catalog exports this file's feature set alongside the document manager. The returned
        /// manager is the host's shared export, cast to its concrete type.
        /// </summary>
        private static (Project Project, EmbeddedDefinitionReference Envoy, DocumentManager Manager) CreateProject(params Element[] elements)
        {
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(DocumentManager), typeof(FindTestFeatureSet)));
            var project = new Project(host, null, null);
            var envoy = new EmbeddedDefinitionReference();
            var root = new TestViewDefinition();
            project.TransactionManager.TransactTopLevel("Add", TransactionPurpose.User, () =>
            {
                envoy.Name = new QualifiedName("Panel.gvi");
                // The envoy joins the project before its definition is set, and the elements are
                // added to the root in the same transaction.
                project.AddEnvoy(envoy);
                envoy.SetEmbeddedDefinition(root);
                foreach (var element in elements)
                {
                    root.AddComponent(element);
                }
            });
            return (project, envoy, (DocumentManager)host.GetSharedExportedValue<IDocumentManager>());
        }

        private static SelectionToolViewModel ShowInEditor(Document document)
        {
            var editControl = new DocumentEditControl();
            // The editor is created and not kept. Later lookups reach the designer only through
            // the document after this call.
            new DocumentEditor(document) { Content = editControl };
            // The designer's definition is the document's root, so its view models belong to the
            // elements added in CreateProject.
            var designer = new DesignerEditControlViewModel(editControl) { Definition = document.Envoy.ReferenceDefinition };
            return new SelectionToolViewModel(designer);
        }

        /// <summary>
        /// The helper fails the test if the callback never ran, so a null result means the callback
        /// was given null rather than skipped.
        /// </summary>
        private static IViewModel Find(Document document, Element element, FindViewModelOptions options)
        {
            IViewModel found = null;
            var called = false;
            document.FindViewModelForModelElement(element, options, viewModel =>
            {
                called = true;
                found = viewModel;
            });
            Assert.True(called);
            return found;
        }

        [Fact]
        public void TheViewModelIsFoundInTheDesignerShowingTheDocumentAndShownAndSelectedAsAsked()
        {
            var a = new TestViewElement(new SMRect(10, 10, 20, 20));
            var b = new TestViewElement(new SMRect(50, 10, 20, 20));
            var (_, envoy, manager) = CreateProject(a, b);
            var document = manager.BindDocument(envoy);

            // No editor shows the document yet: nothing to tell the user, a lookup that shows it may follow.
            var options = new FindViewModelOptions(false, false, false);
            // With no editor showing the document, the lookup yields null and one error of type
            // Silent.
            Assert.Null(Find(document, a, options));
            Assert.Equal(ErrorType.Silent, options.QueryService<FindViewModelErrorInfo>().Single().ErrorType);

            var tool = ShowInEditor(document);
            options = new FindViewModelOptions();
            var viewModelA = Find(document, a, options);
            // Asking the designer again with a null first argument returns the same instance, so
            // the lookup did not create a second view model.
            Assert.Same(tool.Designer.FindOrCreateViewModelForModel(null, a), viewModelA);
            Assert.Empty(options.QueryService<FindViewModelErrorInfo>());
            Assert.Empty(tool.SelectedItems);
            // Default options neither select the view model nor make the document active.
            Assert.Null(manager.ActiveDocument);

            // These flags make the document active and select the found view model.
            var viewModelB = Find(document, b, new FindViewModelOptions(true, true, false));
            Assert.Same(document, manager.ActiveDocument);
            Assert.Equal(new[] { viewModelB }, tool.SelectedItems);
            Find(document, a, new FindViewModelOptions(true, true, false));
            // A third flag of false adds to the selection, so b stays selected and a is appended.
            Assert.Equal(new[] { viewModelB, viewModelA }, tool.SelectedItems);
            Find(document, a, new FindViewModelOptions(true, true, true));
            // A third flag of true replaces the selection with just the found item.
            Assert.Equal(new[] { viewModelA }, tool.SelectedItems);
        }

        [Fact]
        public async Task AnElementOrFileThatIsGoneIsReportedToTheUser()
        {
            var a = new TestViewElement(new SMRect(10, 10, 20, 20));
            var (project, envoy, manager) = CreateProject(a);
            // The site is made over the project's host, the same host that created the document
            // manager binding the document.
            var site = new DocumentEditSite(project.Host);
            // The name is taken while the envoy is still in the project, so it can still be asked
            // for after the file is removed.
            var name = envoy.MakeAbsoluteQualifiedName();
            var tool = ShowInEditor(manager.BindDocument(envoy));

            // Through the edit site: the file's envoy is resolved by name and its document finds the element.
            var viewModel = await site.FindViewModelForModelElementAsync(project, name, e => ((Definition)e.ReferenceDefinition).Components.First(), new FindViewModelOptions(true, true, true));
            Assert.Same(a, ((IElementViewModel)viewModel).Element);
            Assert.Equal(new[] { viewModel }, tool.SelectedItems);

            // An element taken out of the document.
            var root = envoy.ReferenceDefinition;
            project.TransactionManager.TransactTopLevel("Remove", TransactionPurpose.User, () => root.RemoveComponent(a));
            var options = new FindViewModelOptions(true, true, true);
            // The element is gone from the root, so the lookup returns null with a Message error
            // that names the file.
            Assert.Null(Find(manager.BindDocument(envoy), a, options));
            var error = options.QueryService<FindViewModelErrorInfo>().Single();
            Assert.Equal(ErrorType.Message, error.ErrorType);
            Assert.Contains("Panel.gvi", error.Info);

            // A file taken out of the project.
            project.TransactionManager.TransactTopLevel("Remove file", TransactionPurpose.User, () => project.RemoveEnvoy(envoy));
            options = new FindViewModelOptions(true, true, true);
            // The selector ignores its argument. With the envoy removed, the test expects null and
            // a message naming the file.
            Assert.Null(await site.FindViewModelForModelElementAsync(project, name, e => a, options));
            error = options.QueryService<FindViewModelErrorInfo>().Single();
            Assert.Equal(ErrorType.Message, error.ErrorType);
            Assert.Contains("Panel.gvi", error.Info);
        }
    }
}
