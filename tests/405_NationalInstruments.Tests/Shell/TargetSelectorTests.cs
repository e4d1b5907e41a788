using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Reflection;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Shell;
using NationalInstruments.Restricted.SourceModel.Envoys;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using Xunit;

namespace NationalInstruments.Tests.PlatformFramework.Shell
{
    /// <summary>
    /// The targets a project offers and the target selector of a document's tool bar: it counts the project's targets
    /// as they are added and removed (told by the project's model observers), and offers the targets that hold a copy
    /// of the document, leaving out the null target and the mirrors of other targets.
    /// </summary>
    public class TargetSelectorTests
    {
        private const string ScopingEnvoy = "ScopingEnvoy";

        private readonly ICompositionHost _host = CompositionHost.InitializeNew(new TypeCatalog(
            typeof(CompositionHost), typeof(TestDefinition), typeof(TestContent),
            typeof(Project).Assembly.GetType("NationalInstruments.SourceModel.TargetScopeServiceFactory")));

        private readonly Project _project;

        public TargetSelectorTests()
        {
            _project = new Project(_host, null, null);
        }

        private ITargetScopeService AddTarget(BindingKeyword type, string name)
        {
            ITargetScopeService target = null;
            _project.TransactionManager.TransactTopLevel("Add " + name, TransactionPurpose.User, () => target = _project.AddNewScope(type, new QualifiedName(name)));
            return target;
        }

        // The same file under a target: the envoys of one file are linked across the targets.
        private SourceFileReference AddFile(ITargetScopeService target)
        {
            var envoy = new SourceFileReference { StoragePath = "Item.test" };
            _project.TransactionManager.TransactTopLevel("Add file", TransactionPurpose.User, () =>
            {
                envoy.Name = new QualifiedName("Item.test");
                target.Envoy.AddEnvoy(envoy);
            });
            return envoy;
        }

        private SourceFileReference AddLoadedFile(ITargetScopeService target)
        {
            var envoy = AddFile(target);
            var stream = new MemoryStream();
            new UniversalGenerator().WriteSourceFile(SourceFile.Create(_host, new TestDefinition()), stream);
            stream.Position = 0;
            envoy.ReferencedFileStorageHelper.LoadFromStreamAsync(stream, new EnvoyLoadOptions()).Result.Dispose();
            return envoy;
        }

        // The selector as a tool bar creates it, attached to the editor of the envoy's document. Mono's WindowsBase has
        // no weak event managers, so the attach's last step (listening to the linked envoys of the document's envoy)
        // fails here; the steps before it are done.
        private TargetSelectorViewModel CreateSelector(Envoy documentEnvoy)
        {
            var manager = new DocumentManager { ActiveProject = _project };
            var selector = (TargetSelectorViewModel)System.Activator.CreateInstance(typeof(TargetSelectorViewModel), true);
            try
            {
                typeof(TargetSelectorViewModel).GetProperty("DocumentEditor", BindingFlags.Instance | BindingFlags.NonPublic)
                    .SetValue(selector, new DocumentEditor(manager.BindDocument(documentEnvoy)));
            }
            catch (TargetInvocationException e) when (e.InnerException is System.NotImplementedException)
            {
            }
            return selector;
        }

        // Mono has no WPF: the last step of the selector's update, handing the choices to its view (a PlatformVisual),
        // fails here once the choices are made.
        private static void IgnoringTheView(System.Action action)
        {
            try
            {
                action();
            }
            catch (System.TypeInitializationException)
            {
            }
        }

        [Fact]
        public void TheProjectOffersItsTargetsAndTheSelectorCountsTheNewOnes()
        {
            var first = AddTarget((BindingKeyword)ScopingEnvoy, "First");
            var second = AddTarget((BindingKeyword)ScopingEnvoy, "Second");
            var innerEnvoy = new EmbeddedDefinitionReference { ModelDefinitionType = (BindingKeyword)ScopingEnvoy, Name = new QualifiedName("Inner") };
            _project.TransactionManager.TransactTopLevel("Inner", TransactionPurpose.User, () => second.Envoy.AddEnvoy(innerEnvoy));
            var inner = innerEnvoy.GetTargetScopeService();
            Assert.Equal(new[] { first, second, inner }, _project.GetTargets(true));
            Assert.Equal(new[] { first, second }, _project.GetTargets(false));

            var selector = CreateSelector(AddLoadedFile(first));
            Assert.Equal(3, selector.NumberOfTargets);
            Assert.True(selector.ShowTargetSelector);

            AddTarget((BindingKeyword)ScopingEnvoy, "Third");
            _project.TransactionManager.TransactTopLevel("Item", TransactionPurpose.User, () => first.Envoy.AddEnvoy(new SourceFileReference { Name = new QualifiedName("Other.test") }));
            Assert.Equal(4, selector.NumberOfTargets);
        }

        [Fact]
        public void TheSelectorOffersTheTargetsOfTheDocumentsCopiesAndFollowsTheirChanges()
        {
            var first = AddTarget((BindingKeyword)ScopingEnvoy, "First");
            var firstEnvoy = first.Envoy;
            var second = AddTarget((BindingKeyword)ScopingEnvoy, "Second");
            var nullTarget = AddTarget((BindingKeyword)TargetScopeService.NullTargetKeyword, "Shared");
            var document = AddLoadedFile(second);
            AddFile(first);
            AddFile(nullTarget);
            AddTarget((BindingKeyword)ScopingEnvoy, "Unrelated");

            var selector = CreateSelector(document);
            IgnoringTheView(selector.UpdateTargets);
            Assert.Equal(new[] { "First", "Second" }, selector.Targets.Select(t => t.Label));
            Assert.Equal("Second", selector.SelectedTargetName);
            Assert.Same(document, selector.Targets.Last().DocumentEnvoy);

            // Renaming a target renames its choice (the selector observes the project).
            IgnoringTheView(() => _project.TransactionManager.TransactTopLevel("Rename", TransactionPurpose.User, () => first.Envoy.Name = new QualifiedName("Bench")));
            Assert.Equal(new[] { "Bench", "Second" }, selector.Targets.Select(t => t.Label));

            // A removed target is no choice; it is again once the removal is undone.
            _project.TransactionManager.TransactTopLevel("Delete", TransactionPurpose.User, () => firstEnvoy.Delete());
            IgnoringTheView(selector.UpdateTargets);
            Assert.Equal(new[] { "Second" }, selector.Targets.Select(t => t.Label));
            _project.TransactionManager.Undo();
            IgnoringTheView(selector.UpdateTargets);
            Assert.Equal(new[] { "Bench", "Second" }, selector.Targets.Select(t => t.Label));

            // A target that mirrors another is no choice of its own.
            var bench = (TargetScopeService)firstEnvoy.GetTargetScopeService();
            bench.MirrorName = new QualifiedName("Second");
            Assert.Same(second, bench.MirroredScope);
            IgnoringTheView(selector.UpdateTargets);
            Assert.Equal(new[] { "Second" }, selector.Targets.Select(t => t.Label));
        }

        private sealed class ListedTargets : SelectableTargetSource
        {
            public List<Envoy> Envoys { get; } = new List<Envoy>();

            public override IEnumerable<Envoy> GetTargetEnvoys() => Envoys;
        }

        // A dialog's selector (390's add-new-component dialog) offers the targets its source lists: each choice stands
        // for the target itself, in label order, and the choices follow the source when updated.
        [Fact]
        public void ASelectorOnATargetSourceOffersTheListedTargetsThemselves()
        {
            var first = AddTarget((BindingKeyword)ScopingEnvoy, "First");
            var second = AddTarget((BindingKeyword)ScopingEnvoy, "Second");
            var source = new ListedTargets();
            source.Envoys.Add(second.Envoy);
            source.Envoys.Add(first.Envoy);

            var selector = new TargetSelectorViewModel(_host, source);
            selector.UpdateTargets();
            Assert.Equal(new[] { "First", "Second" }, selector.GenerateTargetChoices().Select(c => c.Label));
            Assert.Equal(new[] { first.Envoy, second.Envoy }, selector.Targets.Select(t => t.TargetEnvoy));

            source.Envoys.Remove(first.Envoy);
            selector.UpdateTargets();
            Assert.Equal(new[] { "Second" }, selector.GenerateTargetChoices().Select(c => c.Label));
        }
    }
}
