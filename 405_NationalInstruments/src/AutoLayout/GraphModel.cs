using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml;
using NationalInstruments.Core;

// The layout graph that the auto layouters work on (nodes with terminals, edges between terminals, containers with
// nested diagrams): written from its users (SimpleGraph, SimpleGraphXMLSerializer, the minimal nudge solvers, the
// hybrid layouter, and the source-model mappers of 341 and 381), as no part held it.
namespace NationalInstruments.AutoLayout
{
    /// <summary>
    /// A node of a layout graph.
    /// </summary>
    public interface INode
    {
        /// <summary>Gets the identifier of the node, unique in its graph.</summary>
        string Identifier { get; }

        /// <summary>Gets or sets the bounds of the node, in the coordinates of its graph.</summary>
        SMRect Bounds { get; set; }

        /// <summary>Gets the graph that holds the node.</summary>
        IGraph ParentGraph { get; }

        /// <summary>Calls the visitor's method for this kind of node.</summary>
        void AcceptVisitor(IGraphVisitor visitor);
    }

    /// <summary>
    /// An edge of a layout graph.
    /// </summary>
    public interface IEdge
    {
        /// <summary>Gets the identifier of the edge, unique in its graph.</summary>
        string Identifier { get; }

        /// <summary>Gets the node the edge starts at.</summary>
        INode Source { get; }

        /// <summary>Gets the node the edge ends at.</summary>
        INode Destination { get; }

        /// <summary>Gets the graph that holds the edge.</summary>
        IGraph ParentGraph { get; }

        /// <summary>Calls the visitor's method for this kind of edge.</summary>
        void AcceptVisitor(IGraphVisitor visitor);
    }

    /// <summary>
    /// A layout graph: nodes and the edges between them.
    /// </summary>
    public interface IGraph
    {
        /// <summary>Gets the nodes of the graph.</summary>
        IList<INode> Nodes { get; }

        /// <summary>Gets the edges of the graph.</summary>
        IList<IEdge> Edges { get; }

        /// <summary>Gets the union of the bounds of the nodes.</summary>
        SMRect Bounds { get; }

        /// <summary>Calls the visitor's method for this kind of graph.</summary>
        void AcceptVisitor(IGraphVisitor visitor);
    }

    /// <summary>
    /// A connection point on a node.
    /// </summary>
    public interface ITerminal
    {
        /// <summary>Gets the node the terminal belongs to.</summary>
        INode ParentNode { get; }

        /// <summary>Gets the side of the node the terminal sits on.</summary>
        TerminalDirection Direction { get; }

        /// <summary>Gets or sets the position of the terminal relative to the top left of its node (341's stacked tree layout
        /// moves the terminals of the nodes it places).</summary>
        SMPoint Offset { get; set; }

        /// <summary>Gets whether data flows into or out of the terminal.</summary>
        TerminalSense Sense { get; }
    }

    /// <summary>
    /// Visits the graphs, nodes and edges of a layout graph.
    /// </summary>
    public interface IGraphVisitor
    {
        /// <summary>Visits a graph.</summary>
        void Visit(Graph graph);

        /// <summary>Visits a simple graph.</summary>
        void Visit(SimpleGraph graph);

        /// <summary>Visits a nested diagram of a container.</summary>
        void Visit(SimpleNestedGraph graph);

        /// <summary>Visits a node.</summary>
        void Visit(TerminalNode node);

        /// <summary>Visits a border node.</summary>
        void Visit(TerminalBorderNode node);

        /// <summary>Visits a container node.</summary>
        void Visit(ContainerNode node);

        /// <summary>Visits a sequence container node.</summary>
        void Visit(SequenceDiagramContainerNode node);

        /// <summary>Visits an edge.</summary>
        void Visit(TerminalEdge edge);
    }

    /// <summary>
    /// The side of its node a terminal sits on.
    /// </summary>
    public enum TerminalDirection
    {
        /// <summary>No side.</summary>
        None,
        /// <summary>The left side.</summary>
        Left,
        /// <summary>The top side.</summary>
        Top,
        /// <summary>The right side.</summary>
        Right,
        /// <summary>The bottom side.</summary>
        Bottom,
    }

    /// <summary>
    /// Whether data flows into or out of a terminal.
    /// </summary>
    public enum TerminalSense
    {
        /// <summary>Not known.</summary>
        Unknown,
        /// <summary>Data flows in.</summary>
        Input,
        /// <summary>Data flows out.</summary>
        Output,
    }

    /// <summary>
    /// The border of its container a node keeps to.
    /// </summary>
    public enum BorderAffinity
    {
        /// <summary>No border.</summary>
        None = 0,
        /// <summary>The left border.</summary>
        Left = 1,
        /// <summary>The top border.</summary>
        Top = 2,
        /// <summary>The right border.</summary>
        Right = 3,
        /// <summary>The bottom border.</summary>
        Bottom = 4,
        /// <summary>Either the left or the right inner border.</summary>
        Flex = 5,
        /// <summary>The left border.</summary>
        LeftAffinity = Left,
        /// <summary>The top border.</summary>
        TopAffinity = Top,
        /// <summary>The right border.</summary>
        RightAffinity = Right,
        /// <summary>The bottom border.</summary>
        BottomAffinity = Bottom,
        /// <summary>Either the left or the right inner border.</summary>
        FlexAffinity = Flex,
        /// <summary>The top left corner (351's layout visitor holds an event structure's data node there; added without
        /// a value: no file gives one, and it is not saved).</summary>
        TopLeft,
        /// <summary>The bottom left corner (351's event filter node; added as <see cref="TopLeft"/> is).</summary>
        BottomLeft,
    }

    /// <summary>
    /// Where along its border a node with a <see cref="BorderAffinity"/> is held.
    /// </summary>
    [Flags]
    public enum AffinityLocation
    {
        /// <summary>Anywhere along the border.</summary>
        Floating = 0,
        /// <summary>Near the start (left or top) of the border.</summary>
        Left = 1,
        /// <summary>At the centre of the border.</summary>
        Center = 2,
        /// <summary>Near the end (right or bottom) of the border.</summary>
        Right = 4,
        /// <summary>Held where it is.</summary>
        Absolute = 8,
        /// <summary>Kept near the border, but may leave it.</summary>
        Loosely = 16,
        /// <summary>At the start of the border (351's layout visitor; no file gives a number and it is not saved: the
        /// next free flag, as the visitor combines it with <see cref="Center"/>).</summary>
        Start = 32,
        /// <summary>At the middle of the border (351's event timeout node; added as <see cref="Start"/> is).</summary>
        Middle = 64,
    }

    /// <summary>
    /// The order of the nested diagrams of a container.
    /// </summary>
    public enum DiagramOrder
    {
        /// <summary>Stacked on top of each other (only one shows at a time).</summary>
        Unspecified,
        /// <summary>Side by side, left to right.</summary>
        Horizontal,
        /// <summary>Above each other, top to bottom.</summary>
        Vertical,
    }

    /// <summary>
    /// Why two nodes were paired.
    /// </summary>
    public enum PairingMethod
    {
        /// <summary>Paired for one layout.</summary>
        TemporaryPairing,
        /// <summary>Paired by the model (e.g. the two tunnels of a shift register).</summary>
        PersistentPairing,
        /// <summary>A label paired with the node it labels.</summary>
        LabelPairing,
        /// <summary>Paired loosely by the model (351's layout visitor pairs a VI's left and right tunnels so; added without
        /// a value: no file gives one, and it is not saved).</summary>
        Weak,
    }

    /// <summary>
    /// How strictly a pair keeps its alignment.
    /// </summary>
    public enum AffinityPairingStrictness
    {
        /// <summary>The pair is kept near each other.</summary>
        Loose,
        /// <summary>The pair is kept at the same position along their borders.</summary>
        Equal,
    }

    /// <summary>
    /// The thickness of the four inner sides of a container, in whole units.
    /// </summary>
    public struct Inset
    {
        /// <summary>Makes an inset.</summary>
        public Inset(int left, int top, int right, int bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        /// <summary>Gets or sets the left side.</summary>
        public int Left { get; set; }

        /// <summary>Gets or sets the top side.</summary>
        public int Top { get; set; }

        /// <summary>Gets or sets the right side.</summary>
        public int Right { get; set; }

        /// <summary>Gets or sets the bottom side.</summary>
        public int Bottom { get; set; }
    }

    /// <summary>
    /// Spatial sides (a label's place next to its node).
    /// </summary>
    [Flags]
    public enum SpatialDirections
    {
        /// <summary>No side.</summary>
        Invalid = 0,
        /// <summary>Above.</summary>
        Top = 1,
        /// <summary>Below.</summary>
        Bottom = 2,
        /// <summary>To the left.</summary>
        Left = 4,
        /// <summary>To the right.</summary>
        Right = 8,
        /// <summary>All sides.</summary>
        All = Top | Bottom | Left | Right,
    }

    /// <summary>
    /// The base of the layout graphs: the node and edge lists.
    /// </summary>
    public abstract class Graph : IGraph
    {
        /// <inheritdoc />
        public IList<INode> Nodes { get; } = new List<INode>();

        /// <inheritdoc />
        public IList<IEdge> Edges { get; } = new List<IEdge>();

        /// <inheritdoc />
        public virtual SMRect Bounds
        {
            get
            {
                if (Nodes.Count == 0)
                {
                    return SMRect.Zero;
                }
                var bounds = Nodes[0].Bounds;
                foreach (var node in Nodes.Skip(1))
                {
                    bounds = SMRect.Union(bounds, node.Bounds);
                }
                return bounds;
            }
        }

        /// <inheritdoc />
        public void AcceptVisitor(IGraphVisitor visitor)
        {
            AcceptGraph(visitor);
        }

        /// <summary>
        /// Calls the visitor's method for this kind of graph.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        protected virtual void AcceptGraph(IGraphVisitor visitor)
        {
            visitor.Visit(this);
        }
    }

    /// <summary>
    /// A terminal of a <see cref="TerminalNode"/>.
    /// </summary>
    public class Terminal : ITerminal
    {
        /// <summary>
        /// Makes a terminal of <paramref name="parentNode"/>.
        /// </summary>
        public Terminal(TerminalNode parentNode, SMPoint offset, TerminalDirection direction, TerminalSense sense)
        {
            ParentNode = parentNode;
            Offset = offset;
            Direction = direction;
            Sense = sense;
        }

        /// <inheritdoc />
        public INode ParentNode { get; }

        /// <inheritdoc />
        public TerminalDirection Direction { get; set; }

        /// <inheritdoc />
        public SMPoint Offset { get; set; }

        /// <inheritdoc />
        public TerminalSense Sense { get; set; }

        /// <summary>Gets or sets the name of the model terminal the terminal stands for.</summary>
        public string Name { get; set; }

        /// <summary>Gets or sets whether the layout may move the terminal along its node's border.</summary>
        public bool IsMoveable { get; set; }

        /// <summary>
        /// Gets the position of the terminal in the coordinates of its node's graph.
        /// </summary>
        public SMPoint DiagramOffset
        {
            get
            {
                var bounds = ParentNode.Bounds;
                return new SMPoint(bounds.X + Offset.X, bounds.Y + Offset.Y);
            }
        }
    }

    /// <summary>
    /// Two nodes that the layout keeps together.
    /// </summary>
    public class NodePairingInfo
    {
        private NodePairingInfo(TerminalNode first, TerminalNode second, PairingMethod method, AffinityPairingStrictness strictness)
        {
            First = first;
            Second = second;
            Method = method;
            Strictness = strictness;
        }

        /// <summary>Gets the first node of the pair.</summary>
        public TerminalNode First { get; }

        /// <summary>Gets the second node of the pair.</summary>
        public TerminalNode Second { get; }

        /// <summary>Gets why the nodes were paired.</summary>
        public PairingMethod Method { get; }

        /// <summary>Gets how strictly the pair keeps its alignment.</summary>
        public AffinityPairingStrictness Strictness { get; }

        /// <summary>
        /// Gets the node of the pair that is not <paramref name="node"/>.
        /// </summary>
        public TerminalNode GetTheOtherPairedNode(INode node)
        {
            return ReferenceEquals(node, First) ? Second : First;
        }

        /// <summary>
        /// Pairs two nodes; both nodes list the pairing.
        /// </summary>
        public static NodePairingInfo PairNodes(TerminalNode first, TerminalNode second, PairingMethod method, AffinityPairingStrictness strictness = AffinityPairingStrictness.Equal)
        {
            var info = new NodePairingInfo(first, second, method, strictness);
            first.AddPairingInfo(info);
            second.AddPairingInfo(info);
            return info;
        }

        /// <summary>
        /// Removes the pairing from both nodes.
        /// </summary>
        public void Unpair()
        {
            First.RemovePairingInfo(this);
            Second.RemovePairingInfo(this);
        }
    }

    /// <summary>
    /// A node with terminals: the common layout node.
    /// </summary>
    public class TerminalNode : INode
    {
        private readonly List<ITerminal> _terminals = new List<ITerminal>();
        private readonly List<NodePairingInfo> _pairingInfo = new List<NodePairingInfo>();

        /// <summary>
        /// Makes a node of <paramref name="parentGraph"/>.
        /// </summary>
        public TerminalNode(SMRect bounds, string identifier, IGraph parentGraph)
        {
            Bounds = bounds;
            Identifier = identifier;
            ParentGraph = parentGraph;
        }

        /// <inheritdoc />
        public string Identifier { get; }

        /// <inheritdoc />
        public SMRect Bounds { get; set; }

        /// <inheritdoc />
        public IGraph ParentGraph { get; protected set; }

        /// <summary>Gets or sets the name of the model element the node stands for (its identifier in the model).</summary>
        public string Name { get; set; }

        /// <summary>Gets the terminals of the node.</summary>
        public IEnumerable<ITerminal> Terminals => _terminals;

        /// <summary>Gets the terminals data flows in through (sense <see cref="TerminalSense.Input"/>).</summary>
        public IEnumerable<ITerminal> InputTerminals => _terminals.Where(terminal => terminal.Sense == TerminalSense.Input);

        /// <summary>Gets or sets the border of its container the node keeps to.</summary>
        public BorderAffinity Affinity { get; set; }

        /// <summary>Gets or sets the side of the diagram the node is held to (the hierarchical layout puts it in the first
        /// or the last layer); <see cref="AutoLayout.DiagramPosition.None"/> at first.</summary>
        public DiagramPosition DiagramPosition { get; set; }

        /// <summary>Gets or sets where along a top or bottom border the node is held.</summary>
        public AffinityLocation AffinityLocationHorizontalBorder { get; set; }

        /// <summary>Gets or sets where along a left or right border the node is held.</summary>
        public AffinityLocation AffinityLocationVerticalBorder { get; set; }

        /// <summary>Gets the pairings the node is part of.</summary>
        public IEnumerable<NodePairingInfo> PairingInfo => _pairingInfo;

        /// <summary>Gets or sets the label node attached to this node, if any.</summary>
        public TerminalNode AttachedLabel { get; set; }

        /// <summary>Gets whether this node is the label of another node.</summary>
        public bool IsLabelNode => _pairingInfo.Any(p => p.Method == PairingMethod.LabelPairing && ReferenceEquals(p.GetTheOtherPairedNode(this).AttachedLabel, this));

        /// <summary>Gets the edges of the node's graph that end at this node.</summary>
        public IEnumerable<IEdge> InEdges => ParentGraph?.Edges.Where(e => ReferenceEquals(e.Destination, this)) ?? Enumerable.Empty<IEdge>();

        /// <summary>Gets the edges of the node's graph that start at this node.</summary>
        public IEnumerable<IEdge> OutEdges => ParentGraph?.Edges.Where(e => ReferenceEquals(e.Source, this)) ?? Enumerable.Empty<IEdge>();

        /// <summary>
        /// Adds a terminal at <paramref name="offset"/> from the node's top left.
        /// </summary>
        public Terminal AddTerminal(SMPoint offset, TerminalDirection direction, TerminalSense sense)
        {
            var terminal = new Terminal(this, offset, direction, sense);
            _terminals.Add(terminal);
            return terminal;
        }

        /// <summary>
        /// Adds a terminal to the node as it stands in <paramref name="graph"/> (the graph the mapping of a diagram
        /// fills; the terminal is the node's whichever graph is named).
        /// </summary>
        public Terminal AddTerminal(SMPoint offset, TerminalDirection direction, TerminalSense sense, IGraph graph)
        {
            return AddTerminal(offset, direction, sense);
        }

        /// <summary>
        /// Attaches <paramref name="label"/> as this node's label and pairs the two.
        /// </summary>
        public void AttachLabel(TerminalNode label)
        {
            AttachedLabel = label;
            NodePairingInfo.PairNodes(this, label, PairingMethod.LabelPairing, AffinityPairingStrictness.Loose);
        }

        internal void AddPairingInfo(NodePairingInfo info)
        {
            _pairingInfo.Add(info);
        }

        internal void RemovePairingInfo(NodePairingInfo info)
        {
            _pairingInfo.Remove(info);
        }

        /// <inheritdoc />
        public virtual void AcceptVisitor(IGraphVisitor visitor)
        {
            visitor.Visit(this);
        }

        /// <inheritdoc />
        public override string ToString()
        {
            return Identifier + " " + Bounds;
        }
    }

    /// <summary>
    /// A node on the border of a container (a tunnel): it lives in the container's common diagram (add it through
    /// that graph's <see cref="SimpleGraph.AddBorderNode"/>).
    /// </summary>
    public class TerminalBorderNode : TerminalNode
    {
        /// <summary>
        /// Makes a border node of <paramref name="parentContainerNode"/>.
        /// </summary>
        public TerminalBorderNode(SMRect bounds, string identifier, ContainerNode parentContainerNode, bool isInput)
            : base(bounds, identifier, parentContainerNode.CommonDiagramGraph)
        {
            ParentContainerNode = parentContainerNode;
            IsInputNode = isInput;
            Affinity = isInput ? BorderAffinity.Left : BorderAffinity.Right;
        }

        /// <summary>Gets the container the node sits on.</summary>
        public ContainerNode ParentContainerNode { get; }

        /// <summary>Gets whether data flows into the container through this node.</summary>
        public bool IsInputNode { get; }

        /// <summary>Gets the kind of border node.</summary>
        public virtual string BorderType => IsInputNode ? "Input" : "Output";

        /// <inheritdoc />
        public override void AcceptVisitor(IGraphVisitor visitor)
        {
            visitor.Visit(this);
        }
    }

    /// <summary>
    /// A border node of a sequence container that belongs to one of its frames.
    /// </summary>
    public class TerminalSequenceBorderNode : TerminalBorderNode
    {
        /// <summary>
        /// Makes a border node of frame <paramref name="owningDiagramIndex"/> of <paramref name="parentContainerNode"/>.
        /// </summary>
        public TerminalSequenceBorderNode(SMRect bounds, string identifier, ContainerNode parentContainerNode, bool isInput, int owningDiagramIndex)
            : base(bounds, identifier, parentContainerNode, isInput)
        {
            MainDiagram = parentContainerNode.GetNestedGraph(owningDiagramIndex);
        }

        /// <summary>Gets the frame the node belongs to.</summary>
        public SimpleNestedGraph MainDiagram { get; protected set; }

        /// <inheritdoc />
        public override string BorderType => "Sequence" + base.BorderType;
    }

    /// <summary>
    /// A border node between two neighbouring frames of a sequence container (a sequence local): it belongs to both.
    /// </summary>
    public class TerminalSequenceSiblingBorderNode : TerminalSequenceBorderNode
    {
        /// <summary>
        /// Makes a border node between frames <paramref name="firstDiagramIndex"/> and the next one.
        /// </summary>
        public TerminalSequenceSiblingBorderNode(SMRect bounds, string identifier, ContainerNode parentContainerNode, bool isInput, int firstDiagramIndex)
            : base(bounds, identifier, parentContainerNode, isInput, firstDiagramIndex)
        {
            FirstDiagram = parentContainerNode.GetNestedGraph(firstDiagramIndex);
            SecondDiagram = parentContainerNode.GetNestedGraph(firstDiagramIndex + 1);
        }

        /// <summary>Gets the frame before the node.</summary>
        public SimpleNestedGraph FirstDiagram { get; }

        /// <summary>Gets the frame after the node.</summary>
        public SimpleNestedGraph SecondDiagram { get; }

        /// <inheritdoc />
        public override string BorderType => "SequenceSibling";
    }

    /// <summary>
    /// A structure: a node with nested diagrams and a common diagram that holds its border nodes.
    /// </summary>
    public class ContainerNode : TerminalNode
    {
        private readonly List<SimpleNestedGraph> _nestedGraphs = new List<SimpleNestedGraph>();

        /// <summary>
        /// Makes a container of <paramref name="parentGraph"/>.
        /// </summary>
        public ContainerNode(SMRect bounds, string identifier, SimpleGraph parentGraph)
            : base(bounds, identifier, parentGraph)
        {
            CommonDiagramGraph = new SimpleGraph(parentGraph?.GridSize ?? 5);
        }

        /// <summary>Gets the diagram that holds the border nodes.</summary>
        public SimpleGraph CommonDiagramGraph { get; }

        /// <summary>Gets the diagram that holds the border nodes.</summary>
        public SimpleGraph CommonNodeDiagram => CommonDiagramGraph;

        /// <summary>Gets the nested diagrams, in order.</summary>
        public IList<SimpleNestedGraph> NestedGraphs => _nestedGraphs;

        /// <summary>Gets or sets the smallest size of the container.</summary>
        public System.Windows.Size MinimumSize { get; set; }

        /// <summary>Gets or sets the inner sides of the container.</summary>
        public Inset Inset { get; set; }

        /// <summary>Gets or sets the order of the nested diagrams.</summary>
        public DiagramOrder DiagramOrder { get; set; }

        /// <summary>
        /// Adds a nested diagram.
        /// </summary>
        public SimpleNestedGraph AddNestedGraph()
        {
            var graph = new SimpleNestedGraph(this, _nestedGraphs.Count, (ParentGraph as SimpleGraph)?.GridSize ?? 5);
            _nestedGraphs.Add(graph);
            return graph;
        }

        /// <summary>
        /// Gets nested diagram <paramref name="index"/>, adding diagrams up to it where there are fewer.
        /// </summary>
        public SimpleNestedGraph GetNestedGraph(int index)
        {
            while (_nestedGraphs.Count <= index)
            {
                AddNestedGraph();
            }
            return _nestedGraphs[index];
        }

        /// <inheritdoc />
        public override void AcceptVisitor(IGraphVisitor visitor)
        {
            visitor.Visit(this);
        }
    }

    /// <summary>
    /// A container whose frames run in sequence; the splitters are the positions between frames.
    /// </summary>
    public class SequenceDiagramContainerNode : ContainerNode
    {
        /// <summary>
        /// Makes a sequence container of <paramref name="parentGraph"/>.
        /// </summary>
        public SequenceDiagramContainerNode(SMRect bounds, string identifier, SimpleGraph parentGraph, bool isHorizontalSequence)
            : base(bounds, identifier, parentGraph)
        {
            DiagramOrder = isHorizontalSequence ? DiagramOrder.Horizontal : DiagramOrder.Vertical;
        }

        /// <summary>Gets the positions between neighbouring frames.</summary>
        public IList<double> Splitters { get; } = new List<double>();

        /// <inheritdoc />
        public override void AcceptVisitor(IGraphVisitor visitor)
        {
            visitor.Visit(this);
        }
    }

    /// <summary>
    /// A node that stands for a group of nodes (a cluster) of another graph: its own graph holds them.
    /// </summary>
    public class SimpleClusterNode : TerminalNode
    {
        /// <summary>
        /// Makes a cluster node of <paramref name="parentGraph"/>.
        /// </summary>
        public SimpleClusterNode(string identifier, string clusterId, SimpleGraph parentGraph)
            : base(SMRect.Zero, identifier, parentGraph)
        {
            ClusterId = clusterId;
            ClusterGraph = new SimpleGraph(parentGraph?.GridSize ?? 5);
        }

        /// <summary>Gets the identifier of the cluster.</summary>
        public string ClusterId { get; }

        /// <summary>Gets the graph of the nodes in the cluster.</summary>
        public SimpleGraph ClusterGraph { get; }

        /// <summary>Gets the nodes in the cluster.</summary>
        public IList<INode> Nodes => ClusterGraph.Nodes;

        /// <summary>
        /// Gets whether the cluster is a node and its label.
        /// </summary>
        public bool IsLabelCluster()
        {
            return Nodes.Count == 2 && Nodes.OfType<TerminalNode>().Any(n => n.AttachedLabel != null && Nodes.Contains(n.AttachedLabel));
        }

        /// <summary>
        /// Sizes the cluster node to hold its nodes (their bounds are relative to the cluster).
        /// </summary>
        public void EvaluateSize()
        {
            var bounds = ClusterGraph.Bounds;
            Bounds = new SMRect(Bounds.X, Bounds.Y, Math.Max(0, bounds.Right), Math.Max(0, bounds.Bottom));
        }
    }

    /// <summary>
    /// A bend of an edge.
    /// </summary>
    public class BendPoint
    {
        /// <summary>Makes a bend at <paramref name="location"/>.</summary>
        public BendPoint(SMPoint location)
        {
            Location = location;
        }

        /// <summary>Gets or sets the position of the bend.</summary>
        public SMPoint Location { get; set; }
    }

    /// <summary>
    /// An edge between two terminals.
    /// </summary>
    public class TerminalEdge : IEdge
    {
        /// <summary>
        /// Makes an edge of <paramref name="parentGraph"/> from <paramref name="sourceTerminal"/> to <paramref name="destinationTerminal"/>.
        /// </summary>
        public TerminalEdge(string identifier, IGraph parentGraph, ITerminal sourceTerminal, ITerminal destinationTerminal, IList<SMPoint> bendPoints)
        {
            Identifier = identifier;
            ParentGraph = parentGraph;
            SourceTerminal = sourceTerminal;
            DestinationTerminal = destinationTerminal;
            BendPoints = (bendPoints ?? Enumerable.Empty<SMPoint>()).Select(p => new BendPoint(p)).ToList();
            Thickness = 1;
        }

        /// <inheritdoc />
        public string Identifier { get; }

        /// <inheritdoc />
        public IGraph ParentGraph { get; }

        /// <summary>Gets the terminal the edge starts at.</summary>
        public ITerminal SourceTerminal { get; }

        /// <summary>Gets the terminal the edge ends at.</summary>
        public ITerminal DestinationTerminal { get; }

        /// <inheritdoc />
        public INode Source => SourceTerminal.ParentNode;

        /// <inheritdoc />
        public INode Destination => DestinationTerminal.ParentNode;

        /// <summary>Gets the bends of the edge.</summary>
        public IList<BendPoint> BendPoints { get; }

        /// <summary>Gets or sets the thickness of the edge.</summary>
        public int Thickness { get; set; }

        /// <summary>Gets or sets whether the layout moved an end of the edge, so the wire needs to be routed again.</summary>
        public bool NeedsCleanup { get; set; }

        /// <summary>Gets the position of the source terminal in the graph's coordinates.</summary>
        public SMPoint SourcePoint => GetPoint(SourceTerminal);

        /// <summary>Gets the position of the destination terminal in the graph's coordinates.</summary>
        public SMPoint DestinationPoint => GetPoint(DestinationTerminal);

        private static SMPoint GetPoint(ITerminal terminal)
        {
            var bounds = terminal.ParentNode.Bounds;
            return new SMPoint(bounds.X + terminal.Offset.X, bounds.Y + terminal.Offset.Y);
        }

        /// <inheritdoc />
        public void AcceptVisitor(IGraphVisitor visitor)
        {
            visitor.Visit(this);
        }
    }

    /// <summary>
    /// Extra information about a graph that a layouter honours.
    /// </summary>
    public abstract class GraphAnnotation
    {
    }

    /// <summary>
    /// Asks a hierarchical layout to place the successors at least <see cref="MinimumLength"/> ranks after the predecessors.
    /// </summary>
    /// <typeparam name="T">The node type.</typeparam>
    public class HierarchicalOrderConstraint<T> : GraphAnnotation
    {
        /// <summary>Makes a constraint with no nodes.</summary>
        public HierarchicalOrderConstraint(int minimumLength, int weight)
        {
            MinimumLength = minimumLength;
            Weight = weight;
        }

        /// <summary>Gets the nodes that come first.</summary>
        public List<T> Predecessors { get; } = new List<T>();

        /// <summary>Gets the nodes that come after.</summary>
        public List<T> Successors { get; } = new List<T>();

        /// <summary>Gets the smallest number of ranks between the two groups.</summary>
        public int MinimumLength { get; }

        /// <summary>Gets the weight of the constraint.</summary>
        public int Weight { get; }
    }

    /// <summary>
    /// Extra data that <see cref="SimpleGraphXMLSerializer"/> writes with a node, terminal or edge.
    /// </summary>
    public class SerializationHelper
    {
        /// <summary>Gets the name-value pairs to write.</summary>
        public IDictionary<string, string> Values { get; } = new Dictionary<string, string>();

        /// <summary>
        /// Writes the values as a <c>Data</c> element.
        /// </summary>
        public virtual void ToXml(XmlWriter writer)
        {
            writer.WriteStartElement("Data");
            foreach (var pair in Values)
            {
                writer.WriteAttributeString(pair.Key, pair.Value);
            }
            writer.WriteEndElement();
        }
    }
}
