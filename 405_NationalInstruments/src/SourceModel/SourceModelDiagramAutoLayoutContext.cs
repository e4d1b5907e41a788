using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.AutoLayout;
using NationalInstruments.Composition;
using NationalInstruments.Core;

// Written new (no part held it): the layout of a source-model diagram: its nodes and wires as a layout graph for a
// layouter the host exports under a name, and the layout written back to the diagram.
namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A constant docked to the terminal it feeds (written new from 351's VI layout visitor, its one caller): the
    /// element it is docked to, the constant, the wire between them and that wire's two ends.
    /// </summary>
    public class NodeDockingInformation
    {
        /// <summary>Initializes a new instance of the <see cref="NodeDockingInformation"/> class.</summary>
        /// <param name="dockedTo">The element the constant is docked to.</param>
        /// <param name="dockedNode">The docked constant.</param>
        /// <param name="wire">The wire between them.</param>
        /// <param name="dockedNodeWireTerminal">The wire's end at the constant.</param>
        /// <param name="dockedToWireTerminal">The wire's end at the element.</param>
        public NodeDockingInformation(Wireable dockedTo, Node dockedNode, Wire wire, WireTerminal dockedNodeWireTerminal, WireTerminal dockedToWireTerminal)
        {
            DockedTo = dockedTo;
            DockedNode = dockedNode;
            Wire = wire;
            DockedNodeWireTerminal = dockedNodeWireTerminal;
            DockedToWireTerminal = dockedToWireTerminal;
        }

        /// <summary>Gets the element the constant is docked to.</summary>
        public Wireable DockedTo { get; }

        /// <summary>Gets the docked constant.</summary>
        public Node DockedNode { get; }

        /// <summary>Gets the wire between them.</summary>
        public Wire Wire { get; }

        /// <summary>Gets the wire's end at the constant.</summary>
        public WireTerminal DockedNodeWireTerminal { get; }

        /// <summary>Gets the wire's end at the element.</summary>
        public WireTerminal DockedToWireTerminal { get; }
    }

    /// <summary>
    /// A diagram as a graph for a layouter: each node of the diagram is a node of the graph, each connection a wire
    /// makes from its source node to a node it drives an edge.
    /// </summary>
    public class SourceModelDiagramAutoLayoutContext : StagingAutoLayoutContext
    {
        private readonly Dictionary<TerminalNode, Node> _nodes = new Dictionary<TerminalNode, Node>();
        private readonly Dictionary<WireableTerminal, ITerminal> _terminals = new Dictionary<WireableTerminal, ITerminal>();
        private TerminalNode _anchor;
        private readonly Dictionary<Content, TerminalNode> _nodeMapping = new Dictionary<Content, TerminalNode>();
        private readonly Dictionary<string, string> _clusterIds = new Dictionary<string, string>();

        private SourceModelDiagramAutoLayoutContext(Diagram diagram)
        {
            Diagram = diagram;
        }

        /// <summary>Gets the diagram laid out.</summary>
        public Diagram Diagram { get; }

        /// <summary>Gets the graph of the diagram.</summary>
        public SimpleGraph Graph { get; } = new SimpleGraph();

        /// <summary>Gets the layouter that lays the graph out.</summary>
        public IAutoLayouter Layouter { get; private set; }

        /// <summary>Gets the options of the layouter (set them before the layout runs).</summary>
        public IAutoLayouterOptions RootGraphAlgorithmOptions => Layouter.Options;

        /// <summary>Gets the layouter of the root graph with its options.</summary>
        public AutoLayoutAlgorithmContext RootAlgorithmContext => new AutoLayoutAlgorithmContext(Layouter);

        // The mapping of the diagram that a model's auto-layout facade (its SourceModelToAutoLayoutMapperVisitor) fills
        // and reads back.

        /// <summary>Gets the diagram laid out (the root of the mapping).</summary>
        public Diagram RootDiagram => Diagram;

        /// <summary>Gets the layout graph of each mapped diagram (the root diagram's is <see cref="Graph"/>).</summary>
        public IDictionary<Diagram, SimpleGraph> DiagramMapping { get; } = new Dictionary<Diagram, SimpleGraph>();

        /// <summary>Gets or sets the layout graph of the root diagram that the mapping filled.</summary>
        public SimpleGraph RootLayoutGraph { get; set; }

        /// <summary>Gets the layout node of each mapped model element.</summary>
        public IReadOnlyDictionary<Content, TerminalNode> NodeMapping => _nodeMapping;

        /// <summary>Gets the layout terminal of each mapped model terminal.</summary>
        public IDictionary<Terminal, AutoLayout.Terminal> ModelToLayoutTerminalMapping { get; } = new Dictionary<Terminal, AutoLayout.Terminal>();

        /// <summary>Gets the model terminal of each mapped layout terminal.</summary>
        public IDictionary<ITerminal, Terminal> LayoutToModelTerminalMapping { get; } = new Dictionary<ITerminal, Terminal>();

        /// <summary>Gets the layout edges of each mapped wire.</summary>
        public IDictionary<Wire, IList<TerminalEdge>> EdgeMapping { get; } = new Dictionary<Wire, IList<TerminalEdge>>();

        /// <summary>Gets the constants docked to a terminal that the mapping left out of the graph (351's VI visitor records
        /// them; 309's docked-constant rule redocks each one when the node it feeds moves).</summary>
        public IList<NodeDockingInformation> NodeDockingInformation { get; } = new List<NodeDockingInformation>();

        /// <summary>Gets whether any node has been given a cluster id.</summary>
        public bool HasClusters => _clusterIds.Count > 0;

        /// <summary>
        /// Records the layout node of a model element. A node the context had already made for the element is taken
        /// out of its graph (with its edges and terminals), so that each element stands once in the layout.
        /// </summary>
        /// <param name="content">The model element.</param>
        /// <param name="layoutNode">Its layout node.</param>
        public void AddNodeMap(Content content, TerminalNode layoutNode)
        {
            TerminalNode old;
            if (_nodeMapping.TryGetValue(content, out old) && old != layoutNode)
            {
                var graph = old.ParentGraph as SimpleGraph;
                if (graph != null)
                {
                    foreach (var edge in graph.Edges.OfType<TerminalEdge>().Where(e => e.Source == old || e.Destination == old).ToList())
                    {
                        graph.DeleteEdge(edge);
                    }
                    graph.DeleteNode(old);
                }
                _nodes.Remove(old);
                foreach (var terminal in _terminals.Where(pair => pair.Value.ParentNode == old).Select(pair => pair.Key).ToList())
                {
                    _terminals.Remove(terminal);
                }
                SMRect bounds;
                if (NodeToTargetBoundMap.TryGetValue(old, out bounds))
                {
                    NodeToTargetBoundMap.Remove(old);
                    SetTargetBounds(layoutNode, bounds);
                }
                _anchor = _anchor == old ? layoutNode : _anchor;
            }
            _nodeMapping[content] = layoutNode;
            var node = content as Node;
            if (node != null)
            {
                _nodes[layoutNode] = node;
            }
        }

        /// <summary>Sets the target bounds of the node with this identifier.</summary>
        /// <param name="identifier">The node's identifier.</param>
        /// <param name="bounds">Its bounds before the layout.</param>
        public void SetTargetBounds(string identifier, SMRect bounds)
        {
            NodeIdToTargetBoundsMap[identifier] = bounds;
        }

        /// <summary>Puts the node of this name in a cluster (the clustered layouters lay out and place each cluster as one).</summary>
        /// <param name="nodeName">The node's name (the model identifier it was mapped with).</param>
        /// <param name="clusterId">The cluster.</param>
        public void SetClusterId(string nodeName, string clusterId)
        {
            _clusterIds[nodeName] = clusterId;
        }

        /// <summary>Gets the cluster of the node of this name, or null.</summary>
        /// <param name="nodeName">The node's name.</param>
        public string GetClusterId(string nodeName)
        {
            string clusterId;
            return nodeName != null && _clusterIds.TryGetValue(nodeName, out clusterId) ? clusterId : null;
        }

        /// <summary>Runs the layouter on the graph (the layout is not yet written back to the diagram).</summary>
        /// <returns>The outcome of the layout.</returns>
        public LayoutAlgorithmResult DoLayout()
        {
            return Layouter.LayoutGraph();
        }

        /// <summary>
        /// Creates the layout of a diagram in which only the selected nodes are laid out: the other nodes keep their
        /// bounds as their target bounds and stay where they are.
        /// </summary>
        /// <param name="host">The host that exports the layouter.</param>
        /// <param name="layouterName">The layouter's export name.</param>
        /// <param name="diagram">The diagram.</param>
        /// <param name="selectedItems">The nodes to lay out.</param>
        public static SourceModelDiagramAutoLayoutContext CreateAutoLayoutContextForSelectiveLayout(ICompositionHost host, string layouterName, Diagram diagram, IEnumerable<Content> selectedItems)
        {
            var context = Create(host, layouterName, diagram);
            var selected = new HashSet<Content>(selectedItems ?? Enumerable.Empty<Content>());
            foreach (var pair in context._nodes.Where(pair => !selected.Contains(pair.Value)))
            {
                context.SetTargetBounds(pair.Key, pair.Value.Bounds);
                context._anchor = context._anchor ?? pair.Key;
            }
            return context;
        }

        /// <summary>
        /// Names two wired terminals of the diagram's nodes to line up (the layouters that align read them): the first
        /// terminal's node stays where it is, the second's moves. Terminals not wired between two nodes of the diagram
        /// are not in the layout and are left out.
        /// </summary>
        /// <param name="fixedTerminal">The terminal that stays.</param>
        /// <param name="movedTerminal">The terminal whose node moves.</param>
        public void SetAsAlignedTerminalPairs(WireableTerminal fixedTerminal, WireableTerminal movedTerminal)
        {
            ITerminal first, second;
            if (fixedTerminal != null && movedTerminal != null && _terminals.TryGetValue(fixedTerminal, out first) && _terminals.TryGetValue(movedTerminal, out second))
            {
                AlignedTerminalPairs.Add(new KeyValuePair<ITerminal, ITerminal>(first, second));
                _anchor = first.ParentNode as TerminalNode;
            }
        }

        /// <summary>Marks a wire to stay horizontally straight: its identifier and its layout edges'.</summary>
        /// <param name="wire">The wire.</param>
        public void MarkAsHorizontalEdge(Wire wire)
        {
            MarkEdges(wire, HorizontalEdgeIds);
        }

        /// <summary>Marks a wire to stay vertically straight: its identifier and its layout edges'.</summary>
        /// <param name="wire">The wire.</param>
        public void MarkAsVerticalEdge(Wire wire)
        {
            MarkEdges(wire, VerticalEdgeIds);
        }

        private void MarkEdges(Wire wire, ISet<string> edgeIds)
        {
            edgeIds.Add(wire.Identifier.IdToString());
            IList<TerminalEdge> edges;
            if (EdgeMapping.TryGetValue(wire, out edges))
            {
                edgeIds.UnionWith(edges.Where(e => e != null).Select(e => e.Identifier));
            }
        }

        /// <summary>Lays the graph out with the layouter the host exports under this name instead.</summary>
        /// <param name="host">The host that exports the layouter.</param>
        /// <param name="layouterName">The layouter's export name.</param>
        public void SetRootAlgorithm(ICompositionHost host, string layouterName)
        {
            Layouter = GetLayouter(host, layouterName);
            Layouter.Initialize(Graph, this);
        }

        private static IAutoLayouter GetLayouter(ICompositionHost host, string layouterName)
        {
            var layouter = host.GetExports<IAutoLayouter, IAutoLayouterMetadata>().FirstOrDefault(e => e.Metadata.ExportName == layouterName)?.Value;
            if (layouter == null)
            {
                throw new InvalidOperationException("No layouter is exported as " + layouterName + ".");
            }
            return layouter;
        }

        /// <summary>
        /// Creates the layout of a diagram with the layouter the host exports under a name.
        /// </summary>
        /// <param name="host">The host that exports the layouter.</param>
        /// <param name="layouterName">The layouter's export name.</param>
        /// <param name="diagram">The diagram.</param>
        public static SourceModelDiagramAutoLayoutContext Create(ICompositionHost host, string layouterName, Diagram diagram)
        {
            var layouter = GetLayouter(host, layouterName);
            var context = new SourceModelDiagramAutoLayoutContext(diagram);
            // A null diagram (the converter's definitions without one) gives an empty graph that still keeps bounds.
            if (diagram != null)
            {
                context.DiagramMapping[diagram] = context.Graph;
            }
            foreach (var node in diagram?.Nodes ?? Enumerable.Empty<Node>())
            {
                var graphNode = context.Graph.AddNode("n" + context._nodes.Count, node.Bounds);
                context._nodes.Add(graphNode, node);
                context._nodeMapping[node] = graphNode;
            }
            var graphNodes = context._nodes.ToDictionary(pair => pair.Value, pair => pair.Key);
            foreach (var wire in diagram?.Wires ?? Enumerable.Empty<Wire>())
            {
                var source = wire.SourceTerminal?.ConnectedWireableTerminal;
                if (source == null || !graphNodes.ContainsKey(source.Owner as Node))
                {
                    continue;
                }
                foreach (var destination in wire.ConnectedWireableTerminals.Where(t => t != source && t.Owner is Node && graphNodes.ContainsKey((Node)t.Owner)))
                {
                    var sourceNode = graphNodes[(Node)source.Owner];
                    var destinationNode = graphNodes[(Node)destination.Owner];
                    var sourceTerminal = sourceNode.AddTerminal(source.Hotspot, TerminalDirection.None, TerminalSense.Output);
                    var destinationTerminal = destinationNode.AddTerminal(destination.Hotspot, TerminalDirection.None, TerminalSense.Input);
                    var edge = context.Graph.AddEdge("e" + context.Graph.Edges.Count, sourceTerminal, destinationTerminal);
                    IList<TerminalEdge> edges;
                    if (!context.EdgeMapping.TryGetValue(wire, out edges))
                    {
                        context.EdgeMapping[wire] = edges = new List<TerminalEdge>();
                    }
                    edges.Add(edge);
                    context._terminals[source] = sourceTerminal;
                    context._terminals[destination] = destinationTerminal;
                }
            }
            context.Layouter = layouter;
            layouter.Initialize(context.Graph, context);
            return context;
        }

        /// <summary>
        /// Writes the layout back to the diagram: the nodes take their places, the whole moved so that its top left
        /// corner (or the node that stays, when the layout has one) stays where it was, and the wires are laid again.
        /// </summary>
        public override void SyncToOriginal()
        {
            if (_nodes.Count == 0)
            {
                return;
            }
            // A layout that keeps some nodes where they are (an anchor: a node that stays) is placed by that node;
            // otherwise the laid-out whole keeps its top left corner.
            var before = _anchor != null ? _nodes[_anchor].Bounds : _nodes.Values.Select(n => n.Bounds).Aggregate(SMRect.Union);
            var after = _anchor != null ? _anchor.Bounds : _nodes.Keys.Select(n => n.Bounds).Aggregate(SMRect.Union);
            foreach (var pair in _nodes)
            {
                var b = pair.Key.Bounds;
                pair.Value.Bounds = new SMRect(b.X - after.X + before.X, b.Y - after.Y + before.Y, b.Width, b.Height);
            }
            foreach (var wire in Diagram.Wires.ToList())
            {
                wire.GetWiringBehavior().RouteWire(wire);
            }
        }
    }
}
