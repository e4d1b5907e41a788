/*
 * Test doubles and a fixture for the hierarchy viewer. HierarchyFixture builds a project of named
 * envoys, a source file over a TestHierarchyDefinition and a TestHierarchyDiagram added to it.
 * Tests then declare calls with Calls, build and show the graph with ShowAsync, and read back
 * nodes and wiring with Node and Callees. The diagram turns its Calls map into a HierarchyGraph by
 * a recursive walk, and makes every graph node a TestHierarchyNode. Calls must be declared before
 * ShowAsync, because the graph is read from the map only when it is built.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using NationalInstruments.AutoLayout.Algorithms.StagedLayout;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.HierarchyViewer.SourceModel;
using NationalInstruments.Restricted.SourceModel.Envoys;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Tests.HierarchyViewer
{
    /// <summary>A hierarchy definition of the tests, as a viewer's definition holds its diagram.</summary>
    public sealed class TestHierarchyDefinition : HierarchyDefinition
    {
        public override BindingKeyword ModelDefinitionType => (BindingKeyword)"TestHierarchyDefinition";

        public override XName XmlElementName => XName.Get("TestHierarchyDefinition", "http://tests.example/HierarchyViewer");
    }

    /// <summary>A hierarchy diagram whose graph is the calls between the envoys of a project, as a call hierarchy's.</summary>
    public sealed class TestHierarchyDiagram : HierarchyDiagram
    {
        /// <summary>
        /// Maps each caller to the envoys it calls; an envoy with no entry is a leaf.
        /// </summary>
        public Dictionary<Envoy, Envoy[]> Calls { get; } = new Dictionary<Envoy, Envoy[]>();

        public static TestHierarchyDiagram Create()
        {
            var diagram = new TestHierarchyDiagram();
            // Init with ElementCreateInfo.ForNew readies the element before it is added to a
            // definition.
            diagram.Init(ElementCreateInfo.ForNew);
            return diagram;
        }

        protected override Task<HierarchyGraph> BuildHierarchyGraphAsync(Envoy startEnvoy)
        {
            var graph = new HierarchyGraph();
            // The walk runs synchronously, so the result is handed back as an already completed
            // task.
            Walk(graph, startEnvoy);
            return Task.FromResult(graph);
        }

        protected override Task<HierarchyGraph> BuildHierarchyGrpahAsync(ITargetScopeService target)
        {
            return Task.FromResult(new HierarchyGraph());
        }

        /// <summary>
        /// Every graph node becomes a TestHierarchyNode, so every shown node has the fixed minimum
        /// size.
        /// </summary>
        protected override HierarchyNode CreateSourceModelNode(HierarchyGraphNode graphNode)
        {
            return TestHierarchyNode.Create(graphNode);
        }

        private HierarchyGraphNode Walk(HierarchyGraph graph, Envoy envoy)
        {
            // Callees are walked only when GetOrCreateNode returns true, so an envoy reported
            // false gets no further edges here. With a cycle A→B→A, the second visit to A must
            // return false for the recursion to end.
            if (graph.GetOrCreateNode(envoy, out var node))
            {
                foreach (var callee in Calls.TryGetValue(envoy, out var callees) ? callees : new Envoy[0])
                {
                    // An edge is made for every listed call, even when the callee's node already
                    // existed. If A calls B and C, and B calls C, this gives edges A→B, B→C and
                    // A→C.
                    graph.CreateEdge(node, Walk(graph, callee));
                }
            }
            return node;
        }
    }

    /// <summary>A node the size of an icon, as a viewer's nodes are.</summary>
    public sealed class TestHierarchyNode : HierarchyNode
    {
        private TestHierarchyNode(HierarchyGraphNode node)
            : base(node)
        {
        }

        public override SMSize MinimumSize => new SMSize(42, 28);

        public static TestHierarchyNode Create(HierarchyGraphNode graphNode)
        {
            var node = new TestHierarchyNode(graphNode);
            node.Init(ElementCreateInfo.ForNew);
            return node;
        }
    }

    /// <summary>A project of envoys, one hierarchy document's model over it and the host they share.</summary>
    public sealed class HierarchyFixture
    {
        public HierarchyFixture(params string[] names)
        {
            // The catalog holds only the composition host and the auto-layout types that the
            // diagram's layout draws on.
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(AutoLayoutManager), typeof(StagedLayouter)));
            Project = new Project(host, null, null);
            foreach (var name in names)
            {
                var envoy = new EmbeddedDefinitionReference();
                // Each envoy is named and added in its own top-level transaction on the project's
                // transaction manager.
                Project.TransactionManager.TransactTopLevel("Add " + name, TransactionPurpose.User, () =>
                {
                    envoy.Name = new QualifiedName(name);
                    Project.AddEnvoy(envoy);
                });
                // Stored with the indexer, so a repeated name replaces the earlier envoy in this
                // map, while both stay in the project.
                Envoys[name] = envoy;
            }
            Definition = new TestHierarchyDefinition();
            // The file must exist before Transact is used, because Transact runs on the file's
            // transaction manager.
            File = SourceFile.Create(host, Definition);
            Diagram = TestHierarchyDiagram.Create();
            Transact("Add diagram", () => Definition.AddComponent(Diagram));
        }

        public Project Project { get; }

        public Dictionary<string, Envoy> Envoys { get; } = new Dictionary<string, Envoy>();

        public TestHierarchyDefinition Definition { get; }

        public SourceFile File { get; }

        public TestHierarchyDiagram Diagram { get; }

        public void Calls(string caller, params string[] callees)
        {
            // Replaces any earlier callees of this caller. Any unknown name throws
            // KeyNotFoundException.
            Diagram.Calls[Envoys[caller]] = callees.Select(c => Envoys[c]).ToArray();
        }

        public void Transact(string description, System.Action action)
        {
            File.TransactionManager.TransactTopLevel(description, TransactionPurpose.User, action);
        }

        /// <summary>Builds the hierarchy under an envoy and shows it, as a hierarchy document does.</summary>
        public async Task ShowAsync(string start)
        {
            // The graph is built outside a transaction; only applying it to the diagram is
            // transacted.
            var graph = await Diagram.InitializeDependencyGraphAsync(Envoys[start]);
            Transact("Show hierarchy", () => Diagram.InitializeOrUpdateHierarchy(graph));
        }

        public HierarchyNode Node(string name)
        {
            // Matches on the last segment of the dependency name: null when no node matches, an
            // exception when two match.
            return Diagram.HierarchyNodes.SingleOrDefault(n => n.AssociatedDependencyName.Last == name);
        }

        /// <summary>The names of the nodes a node's output wire reaches.</summary>
        public IEnumerable<string> Callees(string name)
        {
            // Only a missing terminal or wire gives an empty result; a name with no node at all
            // throws here.
            var wire = Node(name).OutputTerminal?.ConnectedWire;
            return wire == null
                ? Enumerable.Empty<string>()
                : wire.ConnectedWireables.OfType<HierarchyNode>().Where(n => n != Node(name)).Select(n => n.AssociatedDependencyName.Last).OrderBy(n => n);
        }
    }
}
