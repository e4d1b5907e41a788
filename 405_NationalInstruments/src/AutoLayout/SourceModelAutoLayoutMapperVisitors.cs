using System.Collections.Generic;
using System.Linq;
using NationalInstruments.AutoLayout;
using NationalInstruments.Core;

// Written new (no part held them; the facades of 341, 351 and 381 derive their visitors from them): the two halves of a
// diagram's layout. The first maps the diagram's nodes and wires into a layout context's graph (a node for each node,
// a terminal for each of its terminals, an edge from a wire's source to each other end); the second writes the laid-out
// graph back (the nodes take their new bounds, and the wires are routed again).
namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Maps a source-model diagram into the graph of a layout context.
    /// </summary>
    public abstract class SourceModelToAutoLayoutMapperVisitor
    {
        /// <summary>Gets or sets the context being filled.</summary>
        protected SourceModelDiagramAutoLayoutContext Context { get; set; }

        /// <summary>Gets or sets the graph being filled.</summary>
        protected SimpleGraph CurrentLayoutDiagram { get; set; }

        private int _objectId;

        /// <summary>Gets the number the next layout element is named by (each read gives the next number), or sets where the numbering starts.</summary>
        protected int ObjectId
        {
            get { return _objectId++; }
            set { _objectId = value; }
        }

        /// <summary>Gets or sets the model structure being mapped, null at the root.</summary>
        protected Node CurrentModelStructure { get; set; }

        /// <summary>Gets or sets the layout node of the structure being mapped, null at the root.</summary>
        protected TerminalNode CurrentLayoutStructure { get; set; }

        /// <summary>Maps the context's whole diagram.</summary>
        /// <param name="context">The context to fill.</param>
        public void DoMapping(SourceModelDiagramAutoLayoutContext context)
        {
            Context = context;
            ObjectId = 0;
            CurrentModelStructure = null;
            CurrentLayoutStructure = null;
            using (context.RootDiagram.AcquireModelReadLock())
            {
                var rootDiagram = context.RootDiagram as RootDiagram;
                if (rootDiagram != null)
                {
                    VisitRootDiagram(rootDiagram);
                }
                Context.RootLayoutGraph = CreateOrGetMappedGraph(context.RootDiagram);
            }
        }

        /// <summary>Maps the root diagram's nodes and wires.</summary>
        /// <param name="rootDiagram">The root diagram.</param>
        public virtual void VisitRootDiagram(RootDiagram rootDiagram)
        {
            CurrentLayoutDiagram = CreateOrGetMappedGraph(rootDiagram);
            foreach (var node in rootDiagram.Nodes)
            {
                VisitNode(node);
            }
            foreach (var wire in rootDiagram.Wires.ToList())
            {
                VisitWire(wire);
            }
        }

        /// <summary>Maps a node of the current graph's diagram: a layout node with its bounds and a terminal for each of its wireable terminals.</summary>
        /// <param name="node">The node.</param>
        public virtual void VisitNode(Node node)
        {
            MapWireable(node, node.Bounds);
        }

        /// <summary>Maps a border node of the current graph's diagram as a node is mapped (351's VI visitor maps the
        /// border nodes it pairs through it).</summary>
        /// <param name="borderNode">The border node.</param>
        public virtual void VisitBorderNode(BorderNode borderNode)
        {
            MapWireable(borderNode, borderNode.Bounds);
        }

        private void MapWireable(Wireable node, SMRect bounds)
        {
            var layoutNode = CurrentLayoutDiagram.AddNode("N" + ObjectId, bounds);
            Context.AddNodeMap(node, layoutNode);
            foreach (var terminal in node.Terminals.OfType<WireableTerminal>())
            {
                var layoutTerminal = layoutNode.AddTerminal(terminal.Hotspot, terminal.Side.ToLayoutTerminalDirection(), terminal.Direction == Direction.Output ? TerminalSense.Output : TerminalSense.Input);
                Context.ModelToLayoutTerminalMapping[terminal] = layoutTerminal;
                Context.LayoutToModelTerminalMapping[layoutTerminal] = terminal;
            }
        }

        /// <summary>Maps a wire: an edge from each of its source ends to each other end whose terminal is mapped.</summary>
        /// <param name="wire">The wire.</param>
        public virtual void VisitWire(Wire wire)
        {
            var sourceJoints = new HashSet<WireJoint>(GetSourceJoints(wire));
            var sources = wire.WireTerminals.Where(t => t.Joint != null && sourceJoints.Contains(t.Joint)).Select(t => t.ConnectedWireableTerminal).Where(t => t != null).ToList();
            var edges = new List<TerminalEdge>();
            foreach (var source in sources)
            {
                AutoLayout.Terminal layoutSource;
                if (!Context.ModelToLayoutTerminalMapping.TryGetValue(source, out layoutSource))
                {
                    continue;
                }
                foreach (var destination in wire.ConnectedWireableTerminals.Where(t => t != source && !sources.Contains(t)))
                {
                    AutoLayout.Terminal layoutDestination;
                    if (Context.ModelToLayoutTerminalMapping.TryGetValue(destination, out layoutDestination))
                    {
                        var graph = (layoutSource.ParentNode.ParentGraph as SimpleGraph) ?? CurrentLayoutDiagram;
                        edges.Add(graph.AddEdge("E" + ObjectId, layoutSource, layoutDestination));
                    }
                }
            }
            Context.EdgeMapping[wire] = edges;
        }

        /// <summary>Gets the joints where the wire's data comes from (by default the joint of its source end).</summary>
        /// <param name="wire">The wire.</param>
        protected virtual IEnumerable<WireJoint> GetSourceJoints(Wire wire)
        {
            var joint = wire.SourceTerminal?.Joint;
            return joint == null ? Enumerable.Empty<WireJoint>() : new[] { joint };
        }

        /// <summary>Gets the layout graph of a diagram, made (and recorded in the context) the first time.</summary>
        /// <param name="diagram">The diagram.</param>
        protected SimpleGraph CreateOrGetMappedGraph(Diagram diagram)
        {
            SimpleGraph graph;
            if (!Context.DiagramMapping.TryGetValue(diagram, out graph))
            {
                graph = diagram == Context.RootDiagram ? Context.Graph : new SimpleGraph();
                Context.DiagramMapping[diagram] = graph;
            }
            return graph;
        }
    }

    /// <summary>
    /// Writes the layout of a context's graph back to its source-model diagram.
    /// </summary>
    public abstract class AutoLayoutToSourceModelMapperVisitor
    {
        /// <summary>Gets or sets the context read.</summary>
        protected SourceModelDiagramAutoLayoutContext Context { get; set; }

        /// <summary>Gets or sets the graph being read.</summary>
        protected SimpleGraph CurrentLayoutDiagram { get; set; }

        private int _objectId;

        /// <summary>Gets the number of the next layout element read (each read gives the next number), or sets where the numbering starts.</summary>
        protected int ObjectId
        {
            get { return _objectId++; }
            set { _objectId = value; }
        }

        /// <summary>Gets or sets the model structure being written, null at the root.</summary>
        protected Node CurrentModelStructure { get; set; }

        /// <summary>Gets or sets the layout node of the structure being written, null at the root.</summary>
        protected TerminalNode CurrentLayoutStructure { get; set; }

        /// <summary>Writes the layout of the context's whole diagram back.</summary>
        /// <param name="context">The laid-out context.</param>
        public void DoMapping(SourceModelDiagramAutoLayoutContext context)
        {
            Context = context;
            ObjectId = 0;
            CurrentModelStructure = null;
            CurrentLayoutStructure = null;
            var rootDiagram = context.RootDiagram as RootDiagram;
            if (rootDiagram != null)
            {
                VisitRootDiagram(rootDiagram);
            }
        }

        /// <summary>Gives each mapped node of the root diagram its laid-out bounds, then routes the wires.</summary>
        /// <param name="rootDiagram">The root diagram.</param>
        public virtual void VisitRootDiagram(RootDiagram rootDiagram)
        {
            CurrentLayoutDiagram = Context.DiagramMapping.TryGetValue(rootDiagram, out var graph) ? graph : Context.Graph;
            foreach (var node in rootDiagram.Nodes)
            {
                VisitNode(node);
            }
            foreach (var wire in rootDiagram.Wires.ToList())
            {
                VisitWire(wire);
            }
        }

        /// <summary>Gives a mapped node its laid-out bounds.</summary>
        /// <param name="node">The node.</param>
        public virtual void VisitNode(Node node)
        {
            TerminalNode layoutNode;
            if (Context.NodeMapping.TryGetValue(node, out layoutNode))
            {
                node.Bounds = layoutNode.Bounds;
            }
        }

        /// <summary>Gives a mapped border node its laid-out bounds.</summary>
        /// <param name="borderNode">The border node.</param>
        public virtual void VisitBorderNode(BorderNode borderNode)
        {
            TerminalNode layoutNode;
            if (Context.NodeMapping.TryGetValue(borderNode, out layoutNode))
            {
                borderNode.Bounds = layoutNode.Bounds;
            }
        }

        /// <summary>Routes a wire again between its ends' new places.</summary>
        /// <param name="wire">The wire.</param>
        public virtual void VisitWire(Wire wire)
        {
            wire.GetWiringBehavior().RouteWire(wire);
        }
    }
}
