/*
 * Builds VIs in an in-memory project and checks the graph that the call hierarchy diagram derives
 * from them. The tests cover which VIs become nodes, which calls become edges, how an unresolved
 * name and a cycle are handled, and how the Show Call Hierarchy command's steps find or create the
 * document under the target. HierarchyTestProject composes a host from explicit types, installs a
 * scheduled activity manager by reflection, and creates a project with one target and a project
 * settings item. xUnit makes a new instance for each test, so every test gets a fresh project.
 * Tests compare sorted node and edge names, so the graph's own order does not matter.
 */
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.AutoLayout.Algorithms.StagedLayout;
using NationalInstruments.Core;
using NationalInstruments.HierarchyViewer.Design;
using NationalInstruments.Shell;
using NationalInstruments.VI.HierarchyViewer.Design;
using NationalInstruments.HierarchyViewer.SourceModel;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.HierarchyViewer.SourceModel;
using NationalInstruments.VI.SourceModel;
using Xunit;

namespace NationalInstruments.VI.HierarchyViewer.Tests
{
    /// <summary>The call hierarchy's document type, exported as 234's composition cache exports it.</summary>
    [ExportDocumentAndFileType(typeof(CallHierarchyDocument), "{" + CallHierarchyViewerNamespaceSchema.ParsableNamespaceName + "}" + CallHierarchyDefinition.ModelDefinitionTypeLocalName,
        typeof(ExportedCallHierarchyDocumentType), "{1}", ".gcallhierarchy", UserAddableState.DefaultToUserCreatable)]
    public sealed class ExportedCallHierarchyDocumentType : CallHierarchyDocumentType
    {
    }

    /// <summary>The application's feature set: every command runs as its handler says.</summary>
    [Export(typeof(IApplicationFeatureSet))]
    public sealed class CallHierarchyTestFeatureSet : IApplicationFeatureSet
    {
        public bool AllowParsingOfUnknownElementsAndProperties => false;

        public string ApplicationNameIdentifier => "Test";

        /// <summary>
        /// Edit selection returns just the envoy it is given.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Envoy> SelectEnvoysForEdit(Envoy envoy) => new[] { envoy };

        public NodeLayoutStrategy NodeLayoutStrategy => NodeLayoutStrategy.Legacy;
    }

    /// <summary>A project with one target, in a host that holds the VI and type definition models and both viewers.</summary>
    public abstract class HierarchyTestProject
    {
        protected readonly CompositionHost _host;
        protected readonly Project _project;
        /// <summary>
        /// _target is assigned inside a transaction lambda in the constructor, and a lambda cannot
        /// assign a readonly field, so this one is not readonly.
        /// </summary>
        protected ITargetScopeService _target;

        protected HierarchyTestProject()
        {
            // Two factories are looked up by full name through their assembly instead of being
            // named as types. If either name changes, the lookup breaks.
            _host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(VirtualInstrument), typeof(BlockDiagram),
                typeof(MocCommonMethodCall), typeof(Project).Assembly.GetType("NationalInstruments.SourceModel.TargetScopeServiceFactory"),
                typeof(CallHierarchyDefinition), typeof(ExportedCallHierarchyDocumentType), typeof(DocumentManager), typeof(FileTypeManager),
                typeof(AutoLayoutManager), typeof(StagedLayouter), typeof(CallHierarchyTestFeatureSet), typeof(GTypeDefinition),
                typeof(GTypeDefinitionCacheServiceFactory), typeof(TypeDefinitionNotificationServiceFactory), typeof(GTypeDefinitionIconProviderServiceFactory), typeof(ClassHierarchyDefinition), typeof(ExportedClassHierarchyDocumentType), typeof(Icon), typeof(IconPanelModel), typeof(IconTemplateModel),
                typeof(GTypeDefinition).Assembly.GetType("NationalInstruments.Restricted.MocCommon.SourceModel.TypePickerEnvoyIndexUpdateServiceFactory")));
            // The host's activity manager. Its start (OnImportsSatisfied) hooks the WPF dispatcher, which Mono's WindowsBase
            // lacks: only the start's first step, the list of running activities, is taken.
            var activities = new ScheduledActivityManager { Host = _host, TaskSchedulerManager = new TaskSchedulerManager() };
            // These lines depend on the private names SafeActivityList and _activities. If either
            // changes, GetNestedType or GetField returns null and the constructor throws.
            var list = typeof(ScheduledActivityManager).GetNestedType("SafeActivityList", BindingFlags.NonPublic);
            typeof(ScheduledActivityManager).GetField("_activities", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(activities, System.Activator.CreateInstance(list, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { activities }, null));
            // The manager refers to the host, so it is added after the host exists, through a
            // batch that exports it as IScheduledActivityManager.
            var batch = new CompositionBatch();
            batch.AddExportedValue<IScheduledActivityManager>(activities);
            _host.Compose(batch);
            // Every project change is made inside a top-level transaction. The target is added
            // first, because AddItem puts items under it.
            _project = new Project(_host, null, null);
            _project.TransactionManager.TransactTopLevel("Add target", TransactionPurpose.User,
                () => _target = _project.AddNewScope(TargetScopeService.NullTargetKeyword, new QualifiedName("Targets")));
            // The project's settings, which the type picker's index service binds to.
            var settings = new NationalInstruments.Restricted.SourceModel.Envoys.EmbeddedDefinitionReference { ModelDefinitionType = (BindingKeyword)"ProjectSettings" };
            _project.TransactionManager.TransactTopLevel("Add settings", TransactionPurpose.User, () =>
            {
                settings.Name = new QualifiedName("ZProjectSettings");
                _project.AddEnvoy(settings);
            });
        }

        /// <summary>Adds an item of this model under the target, its file in memory.</summary>
        protected Envoy AddItem(string name, Definition definition)
        {
            // The envoy takes the definition's model type. Its name and its place under the target
            // are set in one transaction, and its file is set after that transaction, built from
            // the definition in the host.
            var envoy = new SourceFileReference { ModelDefinitionType = definition.ModelDefinitionType };
            _project.TransactionManager.TransactTopLevel("Add " + name, TransactionPurpose.User, () =>
            {
                envoy.Name = new QualifiedName(name);
                _target.Envoy.AddEnvoy(envoy);
            });
            envoy.SetReferencedFile(SourceFile.Create(_host, definition, envoy));
            return envoy;
        }
    }

    /// <summary>
    /// The call hierarchy of a VI: the call hierarchy definition's diagram builds its graph through the envoy dependency
    /// walk (each VI's loaded definition gives the names it calls, resolved in its target), keeping only VIs.
    /// </summary>
    public class CallHierarchyTests : HierarchyTestProject
    {

        /// <summary>Adds a VI to the target whose block diagram calls other items by name.</summary>
        private Envoy AddVI(string name, params string[] callees)
        {
            // The VI is added as an item first. Its calls are then added through the VI's own
            // transaction manager, each as a method call node whose Target holds only the callee's
            // name.
            var vi = VirtualInstrument.Create(new ElementCreateInfo(_host));
            var envoy = AddItem(name, vi);
            vi.TransactionManager.TransactTopLevel("Calls", TransactionPurpose.User, () =>
            {
                foreach (var callee in callees)
                {
                    var call = MocCommonMethodCall.Create(ElementCreateInfo.ForNew);
                    call.Target = new QualifiedName(callee);
                    vi.BlockDiagram.AddNode(call);
                }
            });
            return envoy;
        }

        private CallHierarchyDiagram CreateDiagram()
        {
            // The new definition is given a source file in the host. Its single component is the
            // diagram, and Single throws if there is none or more than one.
            var definition = CallHierarchyDefinition.Create(new ElementCreateInfo(_host));
            SourceFile.Create(_host, definition);
            return (CallHierarchyDiagram)definition.Components.Single();
        }

        /// <summary>
        /// Each edge becomes a "Source&gt;Destination" string built from the last part of each
        /// dependency name, and the strings are sorted. Main calling Sub gives
        /// "Main.gvi&gt;Sub.gvi" whatever order the edges come in.
        /// </summary>
        private static string[] EdgeNames(HierarchyGraph graph) =>
            graph.Edges.Select(e => e.Source.AssociatedDependencyName.Last + ">" + e.Destination.AssociatedDependencyName.Last).OrderBy(n => n).ToArray();

        private Task<HierarchyGraph> BuildCallHierarchyAsync(Envoy start) => CreateDiagram().InitializeDependencyGraphAsync(start);

        [Fact]
        public async Task TheCallHierarchyOfAVIHoldsTheSubVIsItCallsAndNotOthers()
        {
            // Main calls Sub and Sub calls Leaf, while Other is called by no VI. The walk from
            // Main therefore reaches three VIs and two edges and leaves Other out.
            var main = AddVI("Main.gvi", "Sub.gvi");
            AddVI("Sub.gvi", "Leaf.gvi");
            AddVI("Leaf.gvi");
            AddVI("Other.gvi");

            var graph = await BuildCallHierarchyAsync(main);

            Assert.Equal(new[] { "Leaf.gvi", "Main.gvi", "Sub.gvi" }, graph.Nodes.Select(n => n.AssociatedDependencyName.Last).OrderBy(n => n));
            Assert.Equal(new[] { "Main.gvi>Sub.gvi", "Sub.gvi>Leaf.gvi" },
                EdgeNames(graph));
        }

        [Fact]
        public async Task ACallToANameNoItemHoldsIsAnErrorNodeAndACycleIsWalkedOnce()
        {
            // Missing.gvi names no item, and Sub calls back into Main. The result is three nodes,
            // Main, Missing and Sub, with the cycle's edge Sub>Main listed once.
            var main = AddVI("Main.gvi", "Missing.gvi", "Sub.gvi");
            AddVI("Sub.gvi", "Main.gvi");

            var graph = await BuildCallHierarchyAsync(main);

            var missing = graph.Nodes.Single(n => n.AssociatedDependencyName.Last == "Missing.gvi");
            // The unresolved call still becomes a node, marked by a non-empty error message.
            Assert.False(string.IsNullOrEmpty(missing.ErrorMessage));
            Assert.Equal(3, graph.Nodes.Count);
            Assert.Equal(new[] { "Main.gvi>Missing.gvi", "Main.gvi>Sub.gvi", "Sub.gvi>Main.gvi" },
                EdgeNames(graph));
        }
    
        [Fact]
        public async Task AVIsCallHierarchyDocumentIsMadeOnceUnderItsTargetAndItsDiagramShowsTheCallees()
        {
            // The steps of the Show Call Hierarchy command below its window (the document manager's EditDocument needs
            // WPF's Freezable, which Mono lacks).
            var main = AddVI("Main.gvi", "Sub.gvi");
            AddVI("Sub.gvi", "Leaf.gvi");
            AddVI("Leaf.gvi");
            var parameter = new BaseCommandParameter { Parameter = main };
            var scoped = new SelectionCommandParameter();
            // The command parameter carries a selection parameter attached to the host with an
            // empty selection and a document edit site.
            scoped.Attach(Enumerable.Empty<IViewModel>(), _host, new DocumentEditSite(_host));
            parameter.AttachService(scoped);
            // The command can run for a VI's envoy but not for the target's envoy.
            Assert.True(CallHierarchyCommands.ShowCallHierarchyCommand.CanExecute(parameter, null));
            parameter.Parameter = _target.Envoy;
            Assert.False(CallHierarchyCommands.ShowCallHierarchyCommand.CanExecute(parameter, null));

            // The View menu's command shows the project's only target.
            Assert.Same(_target, HierarchyViewerCommandExtensions.GetTargetForShowingHierarchy(_project));
            // The document is made under the VI's parent envoy, which is the target. The second
            // FindOrCreate call returns the same document, so running the command again adds no
            // second one.
            var parent = HierarchyViewerCommandExtensions.GetParentEnvoy(main);
            Assert.Same(_target.Envoy, parent);
            var document = HierarchyDocumentHelper.FindOrCreateHierarchyDocument<CallHierarchyDocument>(parent, CallHierarchyDefinition.ModelDefinitionTypeKeyword);
            Assert.Same(_target.Envoy, document.Envoy.Owner);
            Assert.Same(document, HierarchyDocumentHelper.FindOrCreateHierarchyDocument<CallHierarchyDocument>(parent, CallHierarchyDefinition.ModelDefinitionTypeKeyword));

            var diagram = document.HierarchyDefinition.RootDiagram;
            var graph = await diagram.InitializeDependencyGraphAsync(main);
            // The graph built from Main is applied to the document's root diagram inside a
            // transaction. After that, the diagram's hierarchy nodes are the three VIs.
            diagram.TransactionManager.TransactTopLevel("Show", TransactionPurpose.User, () => diagram.InitializeOrUpdateHierarchy(graph));
            Assert.Equal(new[] { "Leaf.gvi", "Main.gvi", "Sub.gvi" }, diagram.HierarchyNodes.Select(n => n.AssociatedDependencyName.Last).OrderBy(n => n));
        }

        [Fact]
        public async Task TheCallHierarchyOfATargetHoldsEveryVIUnderItWithTheirCalls()
        {
            AddVI("Main.gvi", "Sub.gvi");
            AddVI("Sub.gvi");
            AddVI("Other.gvi");

            // This overload starts from the target scope instead of a VI. Every VI under the
            // target becomes a node, including Other.gvi, which no VI calls, and edges appear only
            // for real calls.
            var graph = await CreateDiagram().InitializeDependencyGraphAsync(_target);

            Assert.Equal(new[] { "Main.gvi", "Other.gvi", "Sub.gvi" }, graph.Nodes.Select(n => n.AssociatedDependencyName.Last).OrderBy(n => n));
            Assert.Equal(new[] { "Main.gvi>Sub.gvi" }, EdgeNames(graph));
        }
    }
}
