/*
 * Converts a DFIR block diagram into an analysis tuple, which holds an analysis graph, a map from
 * diagram nodes to vertices and a map from wires to edges. The conversion makes two passes. First,
 * each accepted non-wire node becomes a vertex. Clump nodes become hierarchical vertices whose
 * subgraphs hold the vertices of their inner nodes. Second, each wire whose ends are accepted
 * becomes an edge, and that pass reads the vertex map filled by the first. Parameterized timing
 * and token counts are expanded into one entry per parameter configuration, and wires that cross a
 * clump through a tunnel get port vertices inside the clump's subgraph.
 */
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.Linking;
using NationalInstruments.Restricted.MultirateDiagram.Analysis.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Utilities;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Transforms;
using ClumpNode = NationalInstruments.Restricted.MultirateDiagram.Dfir.Core.ClumpNode;
using BranchNode = NationalInstruments.Restricted.MultirateDiagram.Dfir.Core.BranchNode;
using Tunnel = NationalInstruments.Dfir.Tunnel;

namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Dfir
{
    /// <summary>
    /// This class turns a DFIR tree model into a multi-rate, analyzable graph structure.
    /// </summary>
    public class DfirToAnalysisTuple
    {
        // Variables used to create the graph structure corresponding to the block diagram.
        private DfirRoot _dfirRoot;                         // The block diagram being considered.
        private readonly IAnalysisGraphMutable _analysisGraph; // The graph being built.
        private readonly IActorMap<Node> _analysisVertexMap; // Map between block diagram nodes and graph vertexes.
        private readonly IChannelMap<Wire> _analysisEdgeMap; // Map between block diagram wires and graph edges.

        /// <summary>
        /// Set by CreateAnalysisTuple and read by IsNotClumpable, which forwards it to nodes that
        /// supply their own clumpability answer.
        /// </summary>
        private ImplementationMode _implementationMode;
        /// <summary>
        /// The number of configurations here sizes the graph and every per-configuration array
        /// built in this class.
        /// </summary>
        private readonly IParameterConfigurations _parameterConfigurations;

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="parameterConfigurations">The parameter configurations.</param>
        public DfirToAnalysisTuple(IParameterConfigurations parameterConfigurations)
        {
            _parameterConfigurations = parameterConfigurations;
            // The graph is sized by the configuration count, so each vertex and edge can carry one
            // value per configuration.
            _analysisGraph = new AnalysisGraph(_parameterConfigurations.AllConfigurations.Count()); // A new graph to build.
            _analysisVertexMap = new ActorMap<Node>();       // An initially empty actor map.
            _analysisEdgeMap = new ChannelMap<Wire>();       // An initially empty Channel map.
        }

        /// <summary>
        /// Creates an analysis tuple using the given DFIR root and implementation options.
        /// </summary>
        /// <param name="model">The DFIR root to convert into an analysis tuple.</param>
        /// <param name="implementationOptions">Implementation options for the compile result.</param>
        public static IAnalysisTupleMutable<Node, Wire> CreateAnalysisTupleUsing(DfirRoot model, ImplementationOptions implementationOptions)
        {
            // The converter takes its parameter configurations from the model's own diagram
            // attributes, so the graph size matches the model.
            DfirToAnalysisTuple converter = new DfirToAnalysisTuple(model.GetDiagramAttributes().ParameterConfigurations);
            var analysisTuple = converter.CreateAnalysisTuple(model, implementationOptions);

            // Verification runs only in this static entry point; calling CreateAnalysisTuple
            // directly skips it.
            analysisTuple.AnalysisGraph.GraphConstructVerification();

            return analysisTuple;
        }
        
        /// <summary>
        /// Creates an analysis tuple using the given DFIR root and implementation options.
        /// </summary>
        /// <param name="model">The DFIR root to convert into an analysis tuple.</param>
        /// <param name="implementationOptions">Implementation options for the compile result.</param>
        public IAnalysisTupleMutable<Node, Wire> CreateAnalysisTuple(DfirRoot model, ImplementationOptions implementationOptions)
        {
            // The graph and maps are created once in the constructor and never cleared, so a
            // second call on the same instance adds to the first result.
            _dfirRoot = model;
            _implementationMode = implementationOptions.ImplementationMode;
            // Make sure all nodes are added first, then wires.
            foreach (Node node in _dfirRoot.BlockDiagram.GetAllNodes().Where(node => !(node is Wire)))
            {
                ProcessNode(node);
            }
            // Wires are handled only after every node, because SetUpEdgeCalculation looks up both
            // ends in the vertex map.
            foreach (Wire wire in _dfirRoot.BlockDiagram.GetAllNodes().OfType<Wire>())
            {
                ProcessWire(wire);
            }

            ExtendedQualifiedName name = model.Name.CreateExtendedQualifiedName();
            // The frequency is converted from hertz to megahertz; for example, 40000000 Hz gives
            // 40.
            double designClockFreqMHz = model.GetDiagramAttributes().DesignClockFrequencyHertz / 1000000;

            // Set graph clumpabilities
            _analysisGraph.DfirSetClumpabilities();
            // The tuple is named with only the last segment of the model's qualified name.
            return new AnalysisTuple<Node, Wire>(name.Name.Last, _analysisGraph, _analysisVertexMap, _analysisEdgeMap, _parameterConfigurations, designClockFreqMHz, implementationOptions);
        }

        /// <summary>
        /// Picks the vertex kind from the node type, attaches the vertex to its enclosing clump if
        /// it has one, and registers it in the graph and the vertex map.
        /// </summary>
        private void CreateVertex(Node node)
        {
            var actorAttributes = _dfirRoot.GetActorAttributes(node);
            
            IVertexModelOfComputation vertexModel = ModelOfComputationForNode(node);

            // Parent stays null for nodes whose diagram is not owned by a ClumpNode, which places
            // their vertex at the top level.
            IHierarchicalVertex parent = null;
            if (node.ParentDiagram.ParentNode is ClumpNode)
            {
                // The enclosing clump must already have a vertex in the map; the `as` cast gives
                // null if that vertex is not hierarchical.
                parent = _analysisVertexMap[node.ParentDiagram.ParentNode] as IHierarchicalVertex;
            }

            IAnalysisVertex analysisVertex;
            if (node is DataAccessor)
            {
                // Data accessors become port vertices: an input terminal gives an input port and
                // any other direction gives an output port, and the computed model of computation
                // is not used.
                analysisVertex = new PortVertex(
                    ((DataAccessor) node).Terminal.Direction == Direction.Input
                        ? PortDirection.Input
                        : PortDirection.Output, actorAttributes.Name, parent);
            }
            else if (node is ClumpNode)
            {
                analysisVertex = new HierarchicalVertex(ClumpNodeToHierarchicalVertexType((ClumpNode) node),
                    false, vertexModel, actorAttributes.Name,
                    parent);
            }
            else if (node is DataProbeNode)
            {
                analysisVertex = new ProbeVertex(vertexModel, actorAttributes.Name, parent);
            }
            else
            {
                analysisVertex = new AnalysisVertex(vertexModel, actorAttributes.Name, parent);
            }

            Clumpability clumpability = GetClumpabilityForNode(node);
            analysisVertex.Clumpability = clumpability;
            // A node that must not be clumped also marks every non-null ancestor as DoNotClump, so
            // no enclosing hierarchy gets clumped around it.
            if (clumpability == Clumpability.DoNotClump)
            {
                analysisVertex.Parents().Where(p => p != null).SafeForEach(p => p.Clumpability = Clumpability.DoNotClump);
            }

            // Subdiagram nodes never get a harness, even when they are parameterized.
            analysisVertex.HasHarness = actorAttributes.IsParameterized && !(node is SubdiagramNode);
            _analysisGraph.AddVertex(analysisVertex);
            // This entry lets later child nodes find their parent and lets wires find their ends.
            _analysisVertexMap[node] = analysisVertex;
        }
        
        /// <summary>
        /// Builds an SDF model from single timing values, or a PCSDF model holding one timing value
        /// per configuration when the actor is parameterized.
        /// </summary>
        private IVertexModelOfComputation ModelOfComputationForNode(Node node)
        {
            var actorAttributes = _dfirRoot.GetActorAttributes(node);

            // Retrieve the execution time and initiation interval attributes of the node. 
            IExecutionTime executionTime = actorAttributes.ExecutionTime;
            IInitiationInterval initiationInterval = actorAttributes.InitiationInterval;
            if (actorAttributes.IsParameterized)
            {
                int numIndices = _parameterConfigurations.AllConfigurations.Count();
                // Each outer slot is one configuration and holds a one-element array; for example,
                // three configurations give three arrays such as [5], [7] and [9].
                int[][] executionTimeForVertex = new int[numIndices][];
                int[][] initiationIntervalForVertex = new int[numIndices][];
                int configurationIndex = 0;
                // The lambda ignores its configuration argument; the captured counter supplies the
                // index, so slots follow the enumeration order of AllConfigurations.
                _parameterConfigurations.AllConfigurations.SafeForEach(configuration =>
                {
                    executionTimeForVertex[configurationIndex] =
                        new[] {executionTime.ForConfigurationIndex(configurationIndex)};
                    initiationIntervalForVertex[configurationIndex] =
                        new[] {initiationInterval.ForConfigurationIndex(configurationIndex)};
                    configurationIndex++;
                });

                return new PCSDFVertexModelOfComputation(executionTimeForVertex,
                    initiationIntervalForVertex); // parameterized
            }

            // Non-parameterized actors use only the single values of execution time and initiation
            // interval.
            return new SDFVertexModelOfComputation(actorAttributes.ExecutionTime.SingleValue,
                actorAttributes.InitiationInterval.SingleValue); // not parameterized
        }

        /// <summary>
        /// The order of checks decides the result. A feedback input is always DelayNode, even if it
        /// would otherwise be unclumpable, and the HLS check applies only to nodes that pass
        /// IsNotClumpable.
        /// </summary>
        private Clumpability GetClumpabilityForNode(Node node)
        {
            if (node is FeedbackInputNode)
            {
                return Clumpability.DelayNode;
            }
            else if (IsNotClumpable(node))
            {
                return Clumpability.DoNotClump;
            }
            else
            {
                return IsHlsClumpable(node) ? Clumpability.HLSClump : Clumpability.Clump;
            }
        }
        
        /// <summary>
        /// Resolves both ends of the wire, builds an edge with token counts, access patterns and
        /// buffer settings, and then, if the ends sit in different hierarchies, moves the edge up
        /// to a common parent before adding it to that subgraph.
        /// </summary>
        private void CreateEdge(Wire wire, Node sourceNode, Terminal sourceTerm, Node sinkNode, Terminal sinkTerm)
        {
            // The vertices and graphs associated with the wire's ends might need to be handled specially. These are
            // initialized by SetUpEdgeCalculation.
            int initialTokens = 0;
            // initialTokens stays 0 unless the source is a feedback output; the graph references
            // stay null unless the matching end is a tunnel.
            IAnalysisVertex sinkVertex;
            AnalysisGraph graphContainingSourceVertex = null;
            AnalysisGraph graphContainingSinkVertex = null;
            int sourceTermId;
            int sinkTermId;

            IAnalysisVertex sourceVertex = SetUpEdgeCalculation(wire, sourceNode, sourceTerm, sinkNode, sinkTerm,
                ref initialTokens, ref graphContainingSourceVertex, out sinkVertex,
                ref graphContainingSinkVertex, out sourceTermId, out sinkTermId);

            var sourceTerminalAttributes = sourceTerm.GetTerminalAttributes();
            var sinkTerminalAttributes = sinkTerm.GetTerminalAttributes();

            // The buffer depth and the parameter-driven delay both come from the wire's buffer
            // properties, separate from the feedback initial tokens.
            ChannelAttributes channelAttributes = wire.GetBufferProperties();
            int bufferDepth = channelAttributes.Depth;
            int initialTokensFromParameters = channelAttributes.Delay;

            AnalysisEdge analysisEdge = new AnalysisEdge(sourceVertex, sinkVertex, sourceTermId, sinkTermId, TokenCountForNodeTerminal(sourceTerm), TokenCountForNodeTerminal(sinkTerm), sourceTerminalAttributes.AccessPattern,
                sinkTerminalAttributes.AccessPattern, sourceTerm.DataType, initialTokens, bufferDepth, initialTokensFromParameters);

            IAnalysisVertex source = analysisEdge.Source;
            IAnalysisVertex target = analysisEdge.Target;
            IHierarchicalVertex edgeParent;
            // Ends with the same parent keep the edge as built, in that parent's subgraph.
            if (source.Parent == target.Parent)
            {
                edgeParent = source.Parent;
            }
            else
            {
                //the edge needs to be handled specially if the source vertex and the target vertex are under different parent vertices
                var commonUncommonParents = source.CommonUncommonParents(target);
                var commonParents = commonUncommonParents.Item1;
                var uncommonSourceParents = commonUncommonParents.Item2;
                var uncommonSinkParents = commonUncommonParents.Item3;
                // The edge is placed under the first entry of the common-parent list.
                edgeParent = commonParents[0];

                //if the uncommon part of a hierarchy doesn't have any vertices, the original end is kept
                IAnalysisVertex newSource =
                    uncommonSourceParents.Count == 0 ? source : uncommonSourceParents.Last();

                IAnalysisVertex newSink = 
                    uncommonSinkParents.Count == 0 ? target : uncommonSinkParents.Last();
                
                // If the edge no longer ends at a tunnel port vertex, that port is removed from
                // the clump subgraph so no unconnected port is left there.
                if (graphContainingSourceVertex != null && sourceVertex != newSource)
                {
                    graphContainingSourceVertex.RemoveVertex(sourceVertex);
                }
                if (graphContainingSinkVertex != null && sinkVertex != newSink)
                {
                    graphContainingSinkVertex.RemoveVertex(sinkVertex);
                }
                
                // The rebuilt edge keeps the original terminal ids and token counts and passes the
                // first edge in place of the data type, token and depth values.
                analysisEdge = new AnalysisEdge(newSource, newSink, sourceTermId, sinkTermId,
                    TokenCountForNodeTerminal(sourceTerm), TokenCountForNodeTerminal(sinkTerm),  sourceTerminalAttributes.AccessPattern, sinkTerminalAttributes.AccessPattern, analysisEdge);

            }
            
            //find the graph the edge should be added to
            AnalysisGraph graph = _analysisGraph.SubGraphUnder(edgeParent) as AnalysisGraph;
            // If no AnalysisGraph exists under the chosen parent, the edge is added to no graph
            // but is still recorded in the edge map below.
            graph?.AddEdge(analysisEdge);
            
            _analysisEdgeMap[wire] = analysisEdge;
        }
        
        /// <summary>
        /// Returns the source vertex and sets the sink vertex, terminal ids and initial tokens.
        /// Feedback outputs are mapped to their paired input's vertex, and each tunnel end gets a
        /// new port vertex in its clump's subgraph.
        /// </summary>
        private IAnalysisVertex SetUpEdgeCalculation(Wire wire, Node sourceNode, Terminal sourceTerm, Node sinkNode,
            Terminal sinkTerm, ref int initialTokens, ref AnalysisGraph graphContainingSourceVertex,
            out IAnalysisVertex sinkVertex, ref AnalysisGraph graphContainingSinkVertex, out int sourceTermId,
            out int sinkTermId)
        {
            // The vertices and graphs associated with the wire's ends might need to be handled specially. This method
            // handles accounting for that.
            IAnalysisVertex sourceVertex;
            if (sourceNode is FeedbackOutputNode)
            {
                FeedbackInputNode inputNode = ((FeedbackOutputNode) sourceNode).InputNode;
                // Feedback output nodes never get their own vertex, so the edge starts at the
                // paired feedback input's vertex.
                sourceVertex = _analysisVertexMap[inputNode];
                ActorAttributes actorAttributes = _dfirRoot.GetActorAttributes(inputNode);
                
                // Initial tokens equal the number of comma-separated entries in the InitialTokens
                // attribute; for example, "0,0,0" gives 3.
                initialTokens = actorAttributes.CustomAttributes["InitialTokens"].Split(',').Count();
                // Terminal ids come from the current out-degree, so edges leaving one vertex are
                // numbered 0, 1, 2 in the order their wires are processed.
                sourceTermId = _analysisGraph.SubGraphUnder(sourceVertex.Parent).OutDegree(sourceVertex);
            }
            else if (sourceNode is Tunnel)
            {
                // If the source is a tunnel, then we know that we are crossing a hierarchy
                IHierarchicalVertex tunnelHierarchyVertex =
                    _analysisVertexMap[sourceNode.ParentNode] as IHierarchicalVertex;
                AnalysisGraph tunnelHierarchyGraph =
                    _analysisGraph.SubGraphUnder(tunnelHierarchyVertex) as AnalysisGraph;
                // The port direction is chosen by comparing the tunnel with the wire's ParentNode;
                // the new port belongs to the tunnel's clump vertex.
                IAnalysisVertex portVertex = VertexFactory.PortVertex(
                    sourceTerm.ParentNode == wire.ParentNode ? PortDirection.Output : PortDirection.Input, "clumpIn",
                    tunnelHierarchyVertex);
                tunnelHierarchyGraph.AddVertex(portVertex);

                sourceVertex = portVertex;
                // The analysis graph for the vertex is going to eventually be somewhere underneath the graph for the hierarchy the tunnel is in
                graphContainingSourceVertex = tunnelHierarchyGraph;
                // For a tunnel, the id is counted on the clump vertex in the subgraph one level
                // above it, not on the new port.
                sourceTermId = _analysisGraph.SubGraphUnder(sourceVertex.Parent.Parent).OutDegree(sourceVertex.Parent);
            }
            else
            {
                sourceVertex = _analysisVertexMap[sourceNode];
                sourceTermId = _analysisGraph.SubGraphUnder(sourceVertex.Parent).OutDegree(sourceVertex);
            }

            // We need to do the same hierarchy crossing maneuvers for destinations as we do for sources
            if (sinkNode is Tunnel)
            {
                // The sink side repeats the tunnel handling with the directions swapped, and its
                // ids come from in-degree instead of out-degree.
                IHierarchicalVertex tunnelHierarchyVertex = _analysisVertexMap[sinkNode.ParentNode] as IHierarchicalVertex;
                AnalysisGraph tunnelHierarchyGraph = _analysisGraph.SubGraphUnder(tunnelHierarchyVertex) as AnalysisGraph;

                IAnalysisVertex portVertex = VertexFactory.PortVertex(
                    sinkTerm.ParentNode == wire.ParentNode ? PortDirection.Input : PortDirection.Output, "clumpOut",
                    tunnelHierarchyVertex);
                tunnelHierarchyGraph.AddVertex(portVertex);
                sinkVertex = portVertex;
                graphContainingSinkVertex = tunnelHierarchyGraph;
                // For example, a clump that already has two incoming edges in its outer subgraph
                // gives this wire sinkTermId 2.
                sinkTermId = _analysisGraph.SubGraphUnder(sinkVertex.Parent.Parent).InDegree(sinkVertex.Parent);
            }
            else
            {
                sinkVertex = _analysisVertexMap[sinkNode];
                sinkTermId = _analysisGraph.SubGraphUnder(sinkVertex.Parent).InDegree(sinkVertex);
            }

            return sourceVertex;
        }

        /// <summary>
        /// Data accessor terminals always move one token. Other terminals take their count from the
        /// terminal attributes, expanded per configuration when parameterized.
        /// </summary>
        private TokenCount TokenCountForNodeTerminal(Terminal terminal)
        {
            if (terminal.ParentNode is DataAccessor)
            {
                return new TokenCount(1);
            }
            
            var terminalAttributes = _dfirRoot.GetTerminalAttributes(terminal);
            ITokenCount tokenCount = terminalAttributes.TokenCount;

            if (tokenCount.IsParameterized)
            {
                int numIndices = _parameterConfigurations.AllConfigurations.Count();
                // Each configuration gets a one-element array, so two configurations with rates 4
                // and 8 give [[4],[8]].
                int[][] tokenCounts = new int[numIndices][];
                int configurationIndex = 0;
                _parameterConfigurations.AllConfigurations.SafeForEach(configuration =>
                {
                    tokenCounts[configurationIndex] = new[]{(int)tokenCount.ForConfigurationIndex(configurationIndex)};
                    configurationIndex++;
                });
                return new TokenCount(tokenCounts);
            }
            // A non-parameterized count is cast to int from its single value.
            return new TokenCount((int)tokenCount.SingleValue);
        }

        /// <summary>
        /// Maps each known clump subclass to its hierarchy kind in the order checked; a clump node
        /// matching none stays Invalid.
        /// </summary>
        private static HierarchicalVertexType ClumpNodeToHierarchicalVertexType(ClumpNode clumpNode)
        {
            HierarchicalVertexType hierarchicalVertexType = HierarchicalVertexType.Invalid;
            if (clumpNode is SimpleClumpNode)
                hierarchicalVertexType = HierarchicalVertexType.Simple;
            else if (clumpNode is HomogenousClumpNode)
                hierarchicalVertexType = HierarchicalVertexType.DSPDHomogeneous;
            else if (clumpNode is HLSClumpNode)
                hierarchicalVertexType = HierarchicalVertexType.HLSHomogeneous;
            else if (clumpNode is UnwiredActorClumpNode)
                hierarchicalVertexType = HierarchicalVertexType.UnwiredActor;
            else if (clumpNode is HomogeneousBuddyClumpNode)
                hierarchicalVertexType = HierarchicalVertexType.BuddyHomogeneous;
            else if (clumpNode is StaticScheduleClumpNode)
                hierarchicalVertexType = HierarchicalVertexType.StaticSchedule;

            return hierarchicalVertexType;
        }

        /// <summary>
        /// Decides which nodes get vertices. Clump and branch nodes always do; all others must lie
        /// on the source model diagram, and data accessors are kept only when they are not
        /// parameter ports.
        /// </summary>
        private static bool IsInteresting(Node node)
        {
            if (node is ClumpNode || node is BranchNode)
            {
                return true;
            }
            if (!node.GetActorAttributes().IsOnSourceModelDiagram)
            {
                return false;
            }
            if (node is DataAccessor)
            {
                return
                    !(
                        (node as DataAccessor).DfirRoot.GetDataAccessorAttributes(node as DataAccessor)
                        .IsParameterPort);
            }
            // Tunnels and feedback output nodes are not in this list, so they get no vertex;
            // ProcessWire accepts them separately as wire ends.
            return node is Primitive ||
                   node is ToFixedPointPrimitive ||
                   node is ToComplexFixedPointPrimitive ||
                   node is SubdiagramNode ||
                   node is Constant ||
                   node is NodeExtension ||
                   node is FeedbackInputNode ||
                   node is CompoundArithmeticNode ||
                   node is NationalInstruments.VI.Dfir.MultiplyAccumulateNode || 
                   node is AlvinNode ||
                   node is ArrayIndexNode ||
                   node is BuildArrayNode ||
                   node is ReplaceArraySubsetNode ||
                   node is InsertIntoArrayNode ||
                   node is InitializeArrayNode ||
                   node is ArraySubsetNode;
        }

        /// <summary>
        /// A node's own override wins. Otherwise, any array-typed terminal makes the node
        /// unclumpable, and the remaining nodes are checked against the homogeneous clumping
        /// blacklist.
        /// </summary>
        private bool IsNotClumpable(Node node)
        {
            // If this node provides its own implementation of this method, use that result.
            var overrides = node as IAnalysisOverrides;
            if (overrides != null)
                return overrides.IsNotClumpable(_implementationMode);

            // We can't clump array functions.
            var terms = node.Terminals;
            if (terms.Any(term => term.DataType.IsArray()))
            {
                return true;
            }

            return HomogeneousClumpingTransform.IsBlacklistedForHomogeneousClumping(node);
        }

        /// <summary>
        /// For simple and unwired-actor clumps, the center actor node is checked for HLS support; a
        /// null center node gives false.
        /// </summary>
        private static bool IsHlsClumpable(Node node)
        {
            Node potentialHlsNode = node;
            if (node is SimpleClumpNode)
            {
                potentialHlsNode = (node as SimpleClumpNode).CenterActorNode();
            }
            else if (node is UnwiredActorClumpNode)
            {
                potentialHlsNode = (node as UnwiredActorClumpNode).CenterActorNode();
            }
            return potentialHlsNode != null && potentialHlsNode.IsSupportedByHLS();
        }

        private void ProcessNode(Node node)
        {
            if (!IsInteresting(node))
                return;

            // Skipping mapped nodes keeps a node visited twice from getting a second vertex.
            if (!(_analysisVertexMap.ContainsKey(node)))
                CreateVertex(node);
        }

        /// <summary>
        /// Builds at most one edge per wire. The source is resolved through
        /// GetImmediateSourceTerminal, and only the first sink terminal is used.
        /// </summary>
        private void ProcessWire(Wire wire)
        {
            // Extract relevant information from the wire.
            Terminal sourceTerm = wire.SourceTerminal.GetImmediateSourceTerminal();
            Node sourceNode = sourceTerm.ParentNode;
            Terminal sinkTerm = wire.SinkTerminals.First().ConnectedTerminal;
            Node sinkNode = sinkTerm.ParentNode;

            // Verify that we're interested in the ends.
            if ((!IsInteresting(sourceNode)) && (!(sourceNode is FeedbackOutputNode)) && (!(sourceNode is Tunnel)))
                return;
            if ((!IsInteresting(sinkNode)) && (!(sinkNode is Tunnel)))
                return;
        
            CreateEdge(wire, sourceNode, sourceTerm, sinkNode, sinkTerm);

        }
    }
}
