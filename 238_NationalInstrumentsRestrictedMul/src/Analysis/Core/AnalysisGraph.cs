/*
 * Holds a hierarchical dataflow graph in which some vertices own a nested subgraph and port
 * vertices carry edges across the boundaries between levels. AddVertex routes each vertex into the
 * graph of the vertex it sits under, and AddEdgeAcrossHierarchy splits an edge whose ends sit at
 * different levels into a chain of edges through new output and input ports, returning the pieces
 * as an EdgeTree. CreateSubGraph moves selected vertices into a new hierarchical vertex and
 * reroutes the edges that cross the new boundary through that method. Flatten pulls a hierarchical
 * vertex's contents back up and joins each outside edge directly to the vertex behind its port.
 * BackEdge presents an existing edge in reverse with production and consumption swapped, and the
 * graph can be read from and written to GraphML and checked for consistent phase counts.
 */
using QuikGraph;
using QuikGraph.Algorithms;
using QuikGraph.Algorithms.Search;
using QuikGraph.Serialization;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using NationalInstruments.Restricted.MultirateDiagram.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Core;
using Environment = System.Environment;

namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{   
    /// <summary>
    /// Runs from the real edge's target to its source and answers every rate and access-pattern
    /// query by asking the real edge for the opposite side, so it keeps no rate data of its own.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("{Source}->{Target}")]
    internal class BackEdge: TermEdge<IAnalysisVertex>, IAnalysisEdge
    {
        public IAnalysisEdge RealEdge { get; private set; }

        /// <summary>
        /// The initial tokens are what the buffer holds beyond the real edge's tokens: with depth 8
        /// and 3 tokens on the real edge the back edge starts with 5, so the two counts add up to
        /// the depth. Delay is not set here and stays 0.
        /// </summary>
        public BackEdge(IAnalysisEdge realEdge, int bufferDepth)
           : base(realEdge.Target, realEdge.Source, realEdge.TargetTerminal, realEdge.SourceTerminal)
        {
            RealEdge = realEdge;
            InitialTokenCount = bufferDepth - realEdge.InitialTokenCount;
            ChannelBufferDepth = bufferDepth;
            
        }

        /// <summary>
        /// Requires RealEdge to be an AnalysisEdge; for any other edge type the cast yields null
        /// and the property access throws.
        /// </summary>
        TokenCount ProductionCountStructure
        {
            get { return ((RealEdge as AnalysisEdge).ConsumptionCountStructure); }
        }

        TokenCount ConsumptionCountStructure
        {
            get { return (RealEdge as AnalysisEdge).ProductionCountStructure; }
        }

        public NationalInstruments.DataTypes.ValriTor DataType
        {
            get { return RealEdge.DataType; }
        }

        /// <summary>
        /// Each production phase of the back edge is the real edge's consumption in that phase, so
        /// the arrays have the length of the real target's phase count, which is this edge's
        /// source.
        /// </summary>
        public int[] ProductionPhaseCount(int configurationIndex)
        {
            return RealEdge.ConsumptionPhaseCount(configurationIndex);
        }
 
        public int[] ConsumptionPhaseCount(int configurationIndex)
        {
            return RealEdge.ProductionPhaseCount(configurationIndex);
        }
        public int InitialTokenCount { get; set; }

        public int ChannelBufferDepth { get; set; }

        public int Delay { get; set; }

        /// <summary>
        /// Mirrors the phase counts above: the back edge produces with the pattern the real edge
        /// consumes with.
        /// </summary>
        public AccessPattern ProductionAccessPattern(int configurationIndex)
        {
            return RealEdge.ConsumptionAccessPattern(configurationIndex);
        }

        public AccessPattern ConsumptionAccessPattern(int configurationIndex)
        {
            return RealEdge.ProductionAccessPattern(configurationIndex);
        }

        #region GraphML Serialization support

        // block names are used as identifiers for GraphML serialization
        public int InitialTokenCountForGraphML
        {
            get { return InitialTokenCount; }
            set { InitialTokenCount = value; }
        }

        /// <summary>
        /// Only configuration 0 is exported, and the setter throws so that GraphML input can never
        /// set rates on a back edge.
        /// </summary>
        public IList<int> ProductionCountForGraphML
        {
            get { return this.ProductionPhaseCount(0); }
            set { throw new InvalidOperationException("creation of BackEdge through GraphML is not supported"); }
        }

        public IList<int> ConsumptionCountForGraphML
        {
            get { return this.ConsumptionPhaseCount(0); }
            set { throw new InvalidOperationException("creation of BackEdge through GraphML is not supported"); }
        }

        public int ChannelBufferDepthForGraphML
        {
            get { return ChannelBufferDepth; }
            set { ChannelBufferDepth = value; }
        }

        /// <summary>
        /// Back edges report weight 0 and ignore any weight given to them.
        /// </summary>
        public int WeightForGraphML
        {
            get { return 0; }
            set { }
        }

        #endregion


        /// <summary>
        /// Prints both ends with their terminals, the production and consumption counts over all
        /// configurations, then initial tokens, buffer depth and delay.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public override string ToString()
        {
            var prodStr = this.ProductionCountStructure.ForAllConfigurations.ToString2();
            var consStr = this.ConsumptionCountStructure.ForAllConfigurations.ToString2();
            return String.Format(System.Globalization.CultureInfo.InvariantCulture,
                "{0}.{1} -> {2}.{3}: backedge [{4}] [{5}] {6} {7} {8}",
                                    Source.Id, SourceTerminal, Target.Id, TargetTerminal, prodStr,
                                    consStr, InitialTokenCount, ChannelBufferDepth, Delay);
        }
    }

    /// <summary>
    /// Parent is the hierarchical vertex this graph lies under, or null for the top-level graph;
    /// vertices and edges whose parent matches it live here, and deeper ones live in the
    /// UnderlyingGraph of their own hierarchical parent.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("{VertexCount} vertices, {EdgeCount} edges")]
    public class AnalysisGraph : BidirectionalGraph<IAnalysisVertex, IAnalysisEdge>, IAnalysisGraphMutable
    {
        /// <summary>
        /// Ports are kept in the order they were added, and a port's index in its list is the
        /// terminal number that edges on the owning hierarchical vertex use to reach it.
        /// </summary>
        readonly IList<IPortVertex> _inputPorts;
        readonly IList<IPortVertex> _outputPorts;

        public AnalysisGraph()
            : this(1, null)
        {
        }

        public AnalysisGraph(int configurationCount)
            : this(configurationCount, null)
        {
        }

        /// <summary>
        /// A null parent makes this the top-level graph, which is the only case where SubGraphUnder
        /// accepts a null vertex.
        /// </summary>
        public AnalysisGraph(int configurationCount, IHierarchicalVertex parent)
        {
            Parent = parent;
            ConfigurationCount = configurationCount;
            _inputPorts = new List<IPortVertex>();
            _outputPorts = new List<IPortVertex>();
        }

        /// <summary>
        /// The base constructor takes the vertices and edges; other must really be a
        /// BidirectionalGraph of these types, or the cast throws before any field is set.
        /// </summary>
        public AnalysisGraph(IAnalysisGraph other)
            : base((BidirectionalGraph<IAnalysisVertex, IAnalysisEdge>)other)
        {
            Parent = other.Parent;
            ConfigurationCount = other.ConfigurationCount;
            _inputPorts = other.InputPorts.Clone1();
            _outputPorts = other.OutputPorts.Clone1();
        }

        public int ConfigurationCount { get; private set; }
        public int InputPortCount { get { return InputPorts.Count; } }
        public int OutputPortCount { get { return OutputPorts.Count; } }
        public IList<IPortVertex> InputPorts { get { return _inputPorts; } }
        public IList<IPortVertex> OutputPorts { get { return _outputPorts; } }
        public IHierarchicalVertex Parent { get; private set; }

        /// <summary>
        /// The cast assumes any vertex below the top level has a HierarchicalVertex as parent; the
        /// graph returned is the one that vertex's parent owns, however deep it sits.
        /// </summary>
        AnalysisGraph ParentGraphForVertex(IAnalysisVertex v)
        {
            // if this is not the top-level graph, return the graph that this vertex is under
            // if this is the top-level graph, just return the top-level graph

            return (v.Parent != Parent) ? (v.Parent as HierarchicalVertex).UnderlyingGraph :
                                           this;
        }

        /// <summary>
        /// Adds straight to this graph with no check that the vertex belongs here, so callers pick
        /// the right level first. A port is appended to the list for its direction, which makes its
        /// terminal index the old port count. A duplicate vertex is not added, so it is not listed
        /// twice either. A new hierarchical vertex gets an empty underlying graph with the same
        /// configuration count and a parent pointing back to it.
        /// </summary>
        bool AddVertexUnsafe(IAnalysisVertex vertex)
        {
            // need this check to guard against users of the API directly calling AddVertexUnsafe with an
            // input port who haven't yet figured out how input ports are to be created
            if ((vertex is IPortVertex) && ((vertex as IPortVertex).Direction == PortDirection.None))
            {
                throw new ArgumentException("port vertex with invalid direction", "vertex");
            }

            var added = base.AddVertex(vertex);
            if (added && (vertex is IPortVertex))
            {
                var port = (vertex as IPortVertex);
                if (port.Direction == PortDirection.Input)
                {
                    _inputPorts.Add(port);
                }
                else if (port.Direction == PortDirection.Output)
                {
                    _outputPorts.Add(port);
                }
            }
            else if (added && (vertex is HierarchicalVertex))
            {
                var h = (vertex as HierarchicalVertex);
                if (h.UnderlyingGraph == null)
                {
                    h.UnderlyingGraph = new AnalysisGraph(ConfigurationCount);
                    h.UnderlyingGraph.Parent = h;
                }
            }
            return added;
        }

        /// <summary>
        /// Adds without the parent check that AddEdge makes, so cross-hierarchy code can place
        /// edges into the subgraph it has already chosen.
        /// </summary>
        private bool AddEdgeUnsafe(IAnalysisEdge edge)
        {
            var added = base.AddEdge(edge);
            return added;
        }

        /// <summary>
        /// Resets the configuration count to 0 as well, so after this GraphConstructVerification
        /// checks nothing until the graph is rebuilt.
        /// </summary>
        public void Clear()
        {
            base.Clear();
            _inputPorts.Clear();
            _outputPorts.Clear();
            Parent = null;
            ConfigurationCount = 0;
        }

        /// <summary>
        /// The vertex may be anywhere below this graph's parent; it is added to the subgraph that
        /// owns it, which may not be this graph.
        /// </summary>
        public override bool AddVertex(IAnalysisVertex v)
        {
            if (!v.IsUnder(Parent))
                throw new ArgumentException("vertex does not belong to this graph");
            return ParentGraphForVertex(v).AddVertexUnsafe(v);
        }

        /// <summary>
        /// Any port whose direction is not Input is taken out of the output list; removing a port
        /// missing from a list has no effect. The base call also drops every edge touching the
        /// vertex.
        /// </summary>
        public override bool RemoveVertex(IAnalysisVertex v)
        {
            var p = v as IPortVertex;
            if (p != null)
            {
                if (p.Direction == PortDirection.Input)
                {
                    _inputPorts.Remove(p);
                }
                else
                {
                    _outputPorts.Remove(p);
                }
            }
            return base.RemoveVertex(v);
        }

        /// <summary>
        /// Both ends must share a single parent equal to this graph's Parent; edges between
        /// different levels have to go through AddEdgeAcrossHierarchy instead.
        /// </summary>
        public override bool AddEdge(IAnalysisEdge e)
        {
            var source = e.Source;
            var target = e.Target;

            if (!e.HasSingleParent())
            {
                throw new ArgumentException("edge does not have single parent");
            }

            if (e.SingleParent() != Parent)
                throw new ArgumentException("edge does not belong to this graph");

            return AddEdgeUnsafe(e);
        }

        /// <summary>
        /// When both ends share a parent, the edge goes unchanged into that parent's graph and
        /// forms the whole tree. Otherwise the original edge is not added; instead a branch edge is
        /// built for each parent on the source side, a leaf edge for each parent on the target
        /// side, and a new root edge in the first common parent's graph joins the outermost ends.
        /// For a source inside hierarchical vertex H and a target beside H, one branch runs source
        /// to a new output port inside H, and the root runs from H at that port's terminal to the
        /// target.
        /// </summary>
        public EdgeTree AddEdgeAcrossHierarchy(IAnalysisEdge edge)
        {
            IAnalysisEdge treeRoot = null;
            IList<IAnalysisEdge> sourceTreeBranches = null;
            IList<IAnalysisEdge> targetTreeLeaves = null;

            var source = edge.Source;
            var target = edge.Target;

            var sourceTerminal = edge.SourceTerminal;
            var targetTerminal = edge.TargetTerminal;

            if (source.Parent == target.Parent)
            {
                var commonParent = source.Parent;
                if (!commonParent.IsEqualOrUnder(Parent))
                    throw new ArgumentException("edge does not belong to this graph");

                var underlyingGraph = SubGraphUnder(commonParent) as AnalysisGraph;
                underlyingGraph.AddEdgeUnsafe(edge);

                treeRoot = edge;
                sourceTreeBranches = new IAnalysisEdge[0];
                targetTreeLeaves = new IAnalysisEdge[0];
            }
            else
            {
                var result = IAnalysisVertexExtensions.CommonUncommonParents(source, target);
                var commonParents = result.Item1;
                var parentsUnderSource = result.Item2;
                var parentsUnderTarget = result.Item3;

                // Only the first of the common parents is used; its subgraph receives the root
                // edge and must lie at or under this graph.
                var commonParent = commonParents[0];
                if (!commonParent.IsEqualOrUnder(Parent))
                    throw new ArgumentException("edge not under this graph");

                var oldProductionStructure = (edge as AnalysisEdge).ProductionCountStructure;
                var oldConsumptionStructure = (edge as AnalysisEdge).ConsumptionCountStructure;

                var productionPattern = (edge as AnalysisEdge).ProductionAccessPatternAttribute;
                var consumptionPattern = (edge as AnalysisEdge).ConsumptionAccessPatternAttribute;

                // The port end of every branch and leaf edge gets a count built from 1, while
                // outer levels get an empty count and no access pattern once the original rates
                // have been used at the innermost edge.
                var multiple = new TokenCount(1);
                var emptyCount = new TokenCount();

                /*** start captured variables ***/
                var prevProductionStructure = oldProductionStructure;
                var prevConsumptionStructurePrevChain = oldConsumptionStructure;
                var prevProdPattern = productionPattern;
                var prevConsPatternPrevChain = consumptionPattern;

                var prevSource = source;
                var prevTerminalPrevChain = sourceTerminal;
                var prevTerminalPrevTree = sourceTerminal;

                var dataType = edge.DataType;

                /*** end captured variables ***/

                sourceTreeBranches = new IAnalysisEdge[parentsUnderSource.Count];
                int edgeIdx = 0;

                foreach (var p in parentsUnderSource)
                {
                    var underlyingGraph = SubGraphUnder(p) as AnalysisGraph;
                    // The port's parent is p, so it belongs in p's underlying graph and is added
                    // there directly.
                    var outPort = VertexFactory.PortVertex(PortDirection.Output, "clumpout", p);
                    underlyingGraph.AddVertexUnsafe(outPort);

                    // The first branch carries the original production count and pattern; later
                    // branches start from a hierarchical vertex and carry the empty count and no
                    // pattern.
                    var prevToCurrent = new AnalysisEdge(prevSource, outPort,
                                                         prevTerminalPrevTree, 0,
                                                         prevProductionStructure, multiple, prevProdPattern, null, dataType, 0, -1, 0);
                    underlyingGraph.AddEdgeUnsafe(prevToCurrent);
                    sourceTreeBranches[edgeIdx++] = prevToCurrent;

                    prevSource = p;
                    // The port was just appended to p's output list, so its index is the count
                    // minus one; Flatten later finds it again through that terminal.
                    prevTerminalPrevTree = underlyingGraph.OutputPortCount - 1;
                    prevProductionStructure = emptyCount;
                    prevProdPattern = null;

                    prevTerminalPrevChain = prevTerminalPrevTree;
                }

                targetTreeLeaves = new IAnalysisEdge[parentsUnderTarget.Count];
                edgeIdx = 0;
                var prevTarget = target;
                var prevTerminal = targetTerminal;
                var prevConsumptionStructure = oldConsumptionStructure;
                var prevPattern = consumptionPattern;
                // in this loop, the prev channel (which started as a copy of the original channel that we
                // were processing) is cut right before it goes into this parent graph and a new one
                // is producted that goes into the target vertex
                foreach (var p in parentsUnderTarget)
                {
                    var underlyingGraph = SubGraphUnder(p) as AnalysisGraph;
                    var inPort = VertexFactory.PortVertex(PortDirection.Input, "clumpin", p);
                    underlyingGraph.AddVertexUnsafe(inPort);

                    // A leaf edge leaves its input port at terminal 0 and, for the innermost
                    // level, ends at the original target terminal with the original consumption
                    // count and pattern.
                    var prevToCurrent = new AnalysisEdge(inPort, prevTarget,
                                                         0, prevTerminal,
                                                         multiple, prevConsumptionStructure, null, prevPattern, dataType, 0, -1, 0);
                    underlyingGraph.AddEdgeUnsafe(prevToCurrent);
                    targetTreeLeaves[edgeIdx++] = prevToCurrent;

                    prevConsumptionStructure = emptyCount;
                    prevConsumptionStructurePrevChain = prevConsumptionStructure;

                    prevPattern = null;
                    prevConsPatternPrevChain = prevPattern;

                    prevTarget = p;
                    // The new input port's index, taken as count minus one, is the terminal the
                    // next outer edge enters p through.
                    prevTerminal = underlyingGraph.InputPortCount - 1;
                }

                var underlyingCommonGraph = SubGraphUnder(commonParent) as AnalysisGraph;
                // If no parent lay on the source side the root keeps the original production count
                // and pattern, and likewise on the target side; any side that was routed through
                // ports gets the empty count instead. The original edge is passed in as well.
                treeRoot = new AnalysisEdge(prevSource, prevTarget,
                                            prevTerminalPrevChain, prevTerminal,
                                            prevProductionStructure, prevConsumptionStructurePrevChain,
                                            prevProdPattern, prevConsPatternPrevChain, edge);
                underlyingCommonGraph.AddEdgeUnsafe(treeRoot);
            }
            return new EdgeTree(treeRoot, sourceTreeBranches, targetTreeLeaves);
        }

        public Tuple<IHierarchicalVertex, IDictionary<IAnalysisEdge, EdgeTree>>
            CreateSubGraph(HierarchicalVertexType hierarchicalVertexType, string name, Predicate<IAnalysisVertex> selectVertex)
        {
            // Only vertices at this graph's own level are tested, and the list is built before the
            // graph is changed by the steps that follow.
            var selectedVertices = Vertices.Where(v => { return selectVertex(v); }).ToList();
            return CreateSubGraph(hierarchicalVertexType, name, selectVertex, selectedVertices);
        }

        public Tuple<IHierarchicalVertex, IDictionary<IAnalysisEdge, EdgeTree>>
            CreateSubGraph(HierarchicalVertexType hierarchicalVertexType, string name, ICollection<IAnalysisVertex> vertices)
        {
            // Membership is tested once per end of every edge, so a collection with a fast
            // Contains keeps this cheap.
            return CreateSubGraph(hierarchicalVertexType, name, v => { return vertices.Contains(v); }, vertices);
        }

        /// <summary>
        /// Edges with both ends selected move into the new subgraph, edges with one end selected
        /// are rerouted across the new boundary, and edges with neither stay. Vertices must be
        /// reparented before the rerouting, because AddEdgeAcrossHierarchy decides by comparing
        /// parents. Removing the selected vertices from this graph comes last and also drops their
        /// old edges here, including the original boundary edges. The dictionary maps each boundary
        /// edge to the tree that replaced it.
        /// </summary>
        Tuple<IHierarchicalVertex, IDictionary<IAnalysisEdge, EdgeTree>>
            CreateSubGraph(HierarchicalVertexType hierarchicalVertexType, string name, Predicate<IAnalysisVertex> selectVertex, IEnumerable<IAnalysisVertex> selectedVertices)
        {
            var edgesOverBoundary = new List<IAnalysisEdge>(10);
            var edgesInSubGraph = new List<IAnalysisEdge>(10);

            foreach (var e in Edges)
            {
                var beginSelected = selectVertex(e.Source);
                var endSelected = selectVertex(e.Target);

                if (beginSelected && endSelected)
                {
                    edgesInSubGraph.Add(e);
                }
                else if (beginSelected || endSelected)
                {
                    edgesOverBoundary.Add(e);
                }
            }

            // Created under this graph's own parent so that it sits at this level; adding it gives
            // it a fresh underlying graph.
            var hgraph = new HierarchicalVertex(hierarchicalVertexType, null, name, Parent);
            AddVertexUnsafe(hgraph);

            var analysisSubGraph = hgraph.UnderlyingGraph;
            foreach (var vertex in selectedVertices)
            {
                vertex.Parent = hgraph;
                analysisSubGraph.AddVertexUnsafe(vertex);
            }

            foreach (var edge in edgesInSubGraph)
            {
                analysisSubGraph.AddEdgeUnsafe(edge);
            }

            var edgeTreeFromCreateSubGraph = new Dictionary<IAnalysisEdge, EdgeTree>();
            foreach (var e in edgesOverBoundary)
            {
                EdgeTree edgeTree = AddEdgeAcrossHierarchy(e);
                edgeTreeFromCreateSubGraph[e] = edgeTree;
            }

            foreach (var vertex in selectedVertices)
            {
                RemoveVertex(vertex);
            }

            return System.Tuple.Create((IHierarchicalVertex)hgraph, (IDictionary<IAnalysisEdge, EdgeTree>)edgeTreeFromCreateSubGraph);
        }

        /// <summary>
        /// Non-port vertices and the edges between them move up to this graph, with the vertices
        /// reparented to this graph's parent, so the hierarchical vertex must sit directly in this
        /// graph. Every edge into or out of it is replaced by one edge that skips the port, for
        /// example X at terminal 2 into input port 1, whose edge leads to Y at terminal 0, becomes
        /// X(2) to Y(0) with X's production and Y's consumption. Only edge 0 of each port is
        /// followed. Removing the vertex after both loops drops the old outside edges, and the
        /// returned map gives each one's replacement.
        /// </summary>
        public IDictionary<IAnalysisEdge, IAnalysisEdge> Flatten(IHierarchicalVertex hierarchicalVertex)
        {
            var hgraph = hierarchicalVertex as HierarchicalVertex;
            var underlyingGraph = hgraph.UnderlyingGraph;

            foreach (var v in underlyingGraph.Vertices)
            {
                if (!(v is IPortVertex))
                {
                    v.Parent = Parent;
                    AddVertexUnsafe(v);
                }
            }

            foreach (var edge in underlyingGraph.Edges)
            {
                var source = edge.Source;
                var target = edge.Target;
                if ((!(source is IPortVertex)) &&
                    (!(target is IPortVertex)))
                {
                    AddEdgeUnsafe(edge);
                }
            }

            var edgesFromFlatten = new Dictionary<IAnalysisEdge, IAnalysisEdge>();
            foreach (var e in InEdges(hgraph))
            {
                var source = e.Source;
                var sourceTerm = e.SourceTerminal;
                var prodStructure = (e as AnalysisEdge).ProductionCountStructure;
                var prodPattern = (e as AnalysisEdge).ProductionAccessPatternAttribute;

                // The outside edge's target terminal is the index of the input port in the
                // subgraph, kept in step by AddEdgeAcrossHierarchy.
                var port = underlyingGraph.InputPorts[e.TargetTerminal];
                var outEdge = underlyingGraph.OutEdge(port, 0);
                var target = outEdge.Target;
                var targetTerm = outEdge.TargetTerminal;
                var consStructure = (outEdge as AnalysisEdge).ConsumptionCountStructure;
                var consPattern = (outEdge as AnalysisEdge).ConsumptionAccessPatternAttribute;

                var replacement = new AnalysisEdge(source, target,
                                                  sourceTerm, targetTerm,
                                                  prodStructure, consStructure, prodPattern, consPattern, e);
                AddEdgeUnsafe(replacement);
                edgesFromFlatten[e] = replacement;
            }

            foreach (var e in OutEdges(hgraph))
            {
                
                var target = e.Target;
                var targetTerm = e.TargetTerminal;
                var consStructure = (e as AnalysisEdge).ConsumptionCountStructure;
                var consPattern = (e as AnalysisEdge).ConsumptionAccessPatternAttribute;

                // Likewise the source terminal selects the output port whose incoming edge
                // supplies the inner source and its production rate.
                var port = underlyingGraph.OutputPorts[e.SourceTerminal];
                var inEdge = underlyingGraph.InEdge(port, 0);
                var source = inEdge.Source;
                var sourceTerm = inEdge.SourceTerminal;
                var prodStructure = (inEdge as AnalysisEdge).ProductionCountStructure;
                var prodPattern = (inEdge as AnalysisEdge).ProductionAccessPatternAttribute;

                
                var replacement = new AnalysisEdge(source, target,
                                                    sourceTerm, targetTerm,
                                                    prodStructure, consStructure, prodPattern, consPattern, e);
                AddEdgeUnsafe(replacement);
                edgesFromFlatten[e] = replacement;
            }

            RemoveVertex(hgraph);
            hgraph.UnderlyingGraph.Clear();

            return edgesFromFlatten;
        }

        /// <summary>
        /// The reader is disposed once the graph has been read, even if reading throws.
        /// </summary>
        public void ReadGraphML(string fileName)
        {
            using (var reader = new StreamReader(fileName))
            {
                ReadGraphML(reader);
            }
        }

        /// <summary>
        /// GraphML vertex ids are parsed as integers with the invariant culture, so a non-numeric
        /// id throws; edges start blank from the factory before the deserializer fills them in.
        /// </summary>
        public void ReadGraphML(TextReader reader)
        {
            using (var graphReader = XmlReader.Create(reader))
            {
                Func<string, AnalysisVertex> vertexCreator = (id) =>
                {
                    return new AnalysisVertex(Convert.ToInt32(id, System.Globalization.CultureInfo.InvariantCulture));
                };
                Func<IAnalysisVertex, IAnalysisVertex, string, IAnalysisEdge> edgeCreator = (source, target, id) =>
                {
                    return EdgeFactory.BlankEdge(source, target);
                };
                this.DeserializeFromGraphML<IAnalysisVertex, IAnalysisEdge, AnalysisGraph>(graphReader,
                        new IdentifiableVertexFactory<IAnalysisVertex>(vertexCreator),
                        new IdentifiableEdgeFactory<IAnalysisVertex, IAnalysisEdge>(edgeCreator));
            }
        }

        /// <summary>
        /// A null vertex stands for the top level and is accepted only when this graph has no
        /// parent. Any HierarchicalVertex returns its own underlying graph, whether or not it lies
        /// below this graph, and other vertex types throw.
        /// </summary>
        public IAnalysisGraph SubGraphUnder(IHierarchicalVertex vertex)
        {
            if(vertex == null)
            {
                if(Parent != null)
                {
                    throw new ArgumentNullException("vertex");
                }
                return this;
            }
            else if(vertex is HierarchicalVertex)
            {
                return (vertex as HierarchicalVertex).UnderlyingGraph;
            }
            throw new ArgumentException("not a hierarchical vertex", "vertex");
        }

        public void WriteGraphML()
        {
            WriteGraphML( String.Empty );
        }
        
        /// <summary>
        /// An empty or whitespace name writes to the global log writer instead of a file.
        /// </summary>
        public void WriteGraphML(string fileName)
        {
            if (string.IsNullOrWhiteSpace(fileName))
            {
                // default to log
                WriteGraphML(LogTextWriter.Global);
                return;
            }
            using (var writer = new StreamWriter(fileName))
            {
                WriteGraphML(writer);
            }
        }

        /// <summary>
        /// Edge ids are numbered 1, 2, 3 and so on in the order the serializer asks for them,
        /// because the counter captured by the lambda starts fresh on each call; vertex ids are
        /// their Id values.
        /// </summary>
        public void WriteGraphML(TextWriter writer)
        {         
            using (var graphWriter = writer.CreatePersistenceWriter())
            {
                var edgeId = 1;
                Func<IAnalysisVertex, string> vertexNameFormatter = (v) => { return v.Id.ToString(System.Globalization.CultureInfo.InvariantCulture); };
                Func<IAnalysisEdge, string> edgeNameFormatter = (e) => { return (edgeId++).ToString( System.Globalization.CultureInfo.InvariantCulture ); };
                this.SerializeToGraphML<IAnalysisVertex, IAnalysisEdge, AnalysisGraph>(graphWriter,
                        new VertexIdentity<IAnalysisVertex>(vertexNameFormatter),
                        new EdgeIdentity<IAnalysisVertex, IAnalysisEdge>(edgeNameFormatter));
            }
        }

        /// <summary>
        /// For each configuration, every vertex at this level must have at least one phase and as
        /// many execution times and initiation intervals as phases. Every edge needs one production
        /// value per source phase and one consumption value per target phase, none negative, and a
        /// non-negative initial token count. A source with 2 phases in configuration 0 thus needs a
        /// production array such as [1, 0]. The first failed check throws, and vertices inside
        /// subgraphs are not visited.
        /// </summary>
        public void GraphConstructVerification()
        {
            for (int configIdx = 0; configIdx < ConfigurationCount; ++configIdx)
            {
                foreach (var block in Vertices)
                {
                    if (block.NumberOfPhases(configIdx) < 1)
                    {
                        throw new InvalidOperationException("Non-positive phase count for a block.");
                    }
                    if (block.ExecutionTime(configIdx).Count != block.NumberOfPhases(configIdx))
                    {
                        throw new InvalidOperationException("Incorrect number of execution time phases for a block.");
                    }
                    if (block.InitiationInterval(configIdx).Count != block.NumberOfPhases(configIdx))
                    {
                        throw new InvalidOperationException("Incorrect number of initiation interval phases for a block.");
                    }
                }
                foreach (var channel in Edges)
                {
                    if (channel.ProductionPhaseCount(configIdx).Length != channel.Source.NumberOfPhases(configIdx))
                    {
                        throw new InvalidOperationException("Incorrect number of production count phases on a channel.");
                    }
                    if(channel.ProductionPhaseCount(configIdx).Any(c => c < 0))
                    {
                        throw new InvalidOperationException("Negative production count on a channel.");
                    }
                    if (channel.ConsumptionPhaseCount(configIdx).Length != channel.Target.NumberOfPhases(configIdx))
                    {
                        throw new InvalidOperationException("Incorrect number of consumption count phases on a channel.");
                    }
                    if (channel.ConsumptionPhaseCount(configIdx).Any(c => c < 0))
                    {
                        throw new InvalidOperationException("Negative consumption count on a channel.");
                    }
                    if (channel.InitialTokenCount < 0)
                    {
                        throw new InvalidOperationException("Negative sample count on a channel.");
                    }
                }
            }
        }

        /// <summary>
        /// Lists the vertex count and each vertex, then the edge count and each edge, one per line.
        /// </summary>
        public override string ToString()
        {
            string str = String.Empty;
            str += "Vertex count: " + VertexCount.ToString(System.Globalization.CultureInfo.InvariantCulture) + System.Environment.NewLine;
            foreach (var v in Vertices)
            {
                str += v.ToString() + System.Environment.NewLine;
            }
            str += "Edge count: " + EdgeCount.ToString(System.Globalization.CultureInfo.InvariantCulture) + System.Environment.NewLine;
            foreach (var edge in Edges)
            {
                str += edge.ToString() + System.Environment.NewLine;
            }
            return str;
        }

        /// <summary>
        /// Only the vertex id counter is reset.
        /// </summary>
        public static void ResetIdCounters()
        {
            AnalysisVertex.ResetIdCounter();
        }

        /// <summary>
        /// The new graph has one configuration and no parent before the file is read into it.
        /// </summary>
        public static AnalysisGraph CreateFromGraphML(string fileName)
        {
            AnalysisGraph analysisGraph = new AnalysisGraph();
            analysisGraph.ReadGraphML(fileName);
            return analysisGraph;
        }
    }
}
