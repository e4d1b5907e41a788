/*
 * Groups connected runs of homogeneous vertices in an analysis graph into hierarchical clump
 * vertices, then gives each new clump a schedule-derived model of computation. Run flattens
 * earlier automatic clumps, then CreateClumps asks IdentifyRegions for a region number per vertex
 * and turns each region with at least two non-delay vertices into a subgraph, keeping the channel
 * map pointed at the new boundary edges. SynthesizeClumps then visits clumps that still lack a
 * model of computation, schedules DSPD clumps to derive per-edge buffer depths and delays, and
 * writes those back onto the edges. Region assignment can change token counts in the graph, so
 * these steps must run in this order on one graph.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuikGraph;
using QuikGraph.Algorithms;
using QuikGraph.Algorithms.ConnectedComponents;
using QuikGraph.Algorithms.TopologicalSort;
using QuikGraph.Predicates;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis;

namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    internal static class HomogeneousClumping
    {
        /// <summary>
        /// Region id for vertices outside every region; every vertex starts at this value, and the
        /// later passes treat it as "no region to join".
        /// </summary>
        private static readonly int NotInRegion = -1;

        /// <summary>
        /// Clumps regions of HomogeneousHierarchical vertex types in 
        /// analysisGraph. Owns the existing clumps, and will remove all mappings from 
        /// TActor/TChannel lists to clumps of clumpType 
        /// AnalysisTupleMutable as needed. This method will return 
        /// Region structs with TActor and TChannel mappings so that 
        /// the parent may properly reference the newly analyzed clumps.
        /// </summary>
        /// <typeparam name="TActor">The actor type of the parent (i.e. IAlgorithmInstance)</typeparam>
        /// <typeparam name="TChannel">The channel type of the parent (i.e. HostChannel)</typeparam>
        /// <param name="analysisTuple">The analysis tuple</param>
        /// <param name="clumpType">CLump type to detect Valid options are HierarchicalVertexType.DSPDHomogeneous or
        /// HierarchicalVertexType.HLSHomogenous</param>
        /// <returns>A list of Region objects for the parent to incorporate
        /// back in.</returns>
        public static IEnumerable<Region<TActor, TChannel>> Run<TActor, TChannel>(
            IAnalysisTupleMutable<TActor, TChannel> analysisTuple,
            HierarchicalVertexType clumpType)
        {
            // Automatic DSPD clumps are flattened whichever type is requested, so their vertices
            // can be regrouped; clumps marked user-defined stay in place.
            RemoveExistingClumps(analysisTuple.AnalysisGraph, HierarchicalVertexType.DSPDHomogeneous,
                analysisTuple.ActorMap, analysisTuple.ChannelMap);
            // HLS clumps are flattened only when HLS clumping is requested, so a DSPD run keeps
            // existing HLS clumps as they are.
            if (clumpType == HierarchicalVertexType.HLSHomogeneous)
            {
                RemoveExistingClumps(analysisTuple.AnalysisGraph, HierarchicalVertexType.HLSHomogeneous,
                    analysisTuple.ActorMap, analysisTuple.ChannelMap);
            }

            // Clumps must exist before synthesis, because SynthesizeClumps looks for top-level
            // clumps of clumpType that have no model of computation yet.
            CreateClumps(analysisTuple.AnalysisGraph, analysisTuple.ChannelMap, clumpType);
            return
                ConvertResults.ConvertRegions(SynthesizeClumps(analysisTuple.AnalysisGraph, clumpType),
                    analysisTuple.AnalysisGraph, clumpType, analysisTuple.ActorMap, analysisTuple.ChannelMap);
        }

        private static void RemoveExistingClumps<TActor, TChannel>(IAnalysisGraphMutable analysisGraph,
            HierarchicalVertexType type, IActorMap<TActor> actorMap, IChannelMap<TChannel> edgeMap)
        {
            // The query is copied with ToArray because flattening changes the set of top-level
            // vertices being enumerated.
            foreach (
                var oldClump in
                    analysisGraph.TopLevelHierarchicalVertices()
                        .Where(v => (v != null) && (v.Type == type) && (!v.IsUserDefined))
                        .ToArray())
            {
                var oldClumpMap = analysisGraph.Flatten(oldClump);
                // The map returned by Flatten is applied to the channel map before the clump
                // vertex is dropped from the actor map.
                edgeMap.UpdateValues(oldClumpMap);
                actorMap.RemoveValue(oldClump);
            }
        }

        /// <summary>
        /// Creates a subgraph clump for every identified region that holds more than one non-delay vertex.
        /// </summary>
        /// <param name="g">An IAnalysisGraph representing the graph to clump</param>
        /// <param name="edgeMap">Mapping of channels in the host diagram, to their corresponding edges in the AnalysisGraph</param>
        /// <param name="clumpType">HLS vs. DSPD</param>
        private static void CreateClumps<TChannel>(IAnalysisGraphMutable g, IChannelMap<TChannel> edgeMap,
            HierarchicalVertexType clumpType)
        {
            var regionData = IdentifyRegions(g, clumpType);
            var clumpCount = regionData.Item1;
            var regionId = regionData.Item2;

            for (var i = 0; i < clumpCount; i++)
            {
                // Regions with at most one non-delay vertex are skipped, so a lone vertex, a lone
                // vertex plus delay nodes, or an id that was allocated but later emptied produces
                // no clump.
                if (regionId.Where(v => regionId[v.Key] == i && !Clumpability.DelayNode.Equals(v.Key.Clumpability))
                            .Count() <= 1)
                {
                    continue;
                }

                // The predicate looks up every vertex in regionId, including clump vertices made
                // in earlier iterations.
                var clumpTuple = g.CreateSubGraph(clumpType, "clump",
                    v => regionId[v] == i);

                var clumpVertex = clumpTuple.Item1;
                var clumpEdgeMap = clumpTuple.Item2;
                // Channels whose edge was taken into the new clump are redirected to that edge's
                // TopEdge; all other edges map to themselves.
                edgeMap.UpdateValues(e => clumpEdgeMap.ContainsKey(e) ? clumpEdgeMap[e].TopEdge : e);

                // Giving the new clump vertex a NotInRegion entry lets the region lookups of later
                // iterations find it and keeps it out of other clumps.
                regionId[clumpVertex] = NotInRegion;
                g.FixTokenCountsOfHomogeneousHierarchicalVertex(clumpVertex);

                clumpVertex.Clumpability = Clumpability.DSPDHomogeneous;
            }
        }

        private static Tuple<int, IDictionary<IAnalysisVertex, int>> IdentifyRegionsUsingConnectedComponents(
            IAnalysisGraph g, HashSet<IAnalysisVertex> eligibleVertices)
        {
            IDictionary<IAnalysisVertex, int> regionId = new Dictionary<IAnalysisVertex, int>(g.VertexCount);
            // Every vertex starts unassigned, so non-eligible vertices keep NotInRegion after the
            // merge below.
            g.Vertices.ForEach(v => { regionId[v] = NotInRegion; });
            // Components span only eligible vertices and edges without initial tokens, so a
            // token-carrying edge separates two regions even when both ends are eligible.
            var components = new WeaklyConnectedComponentsAlgorithm<IAnalysisVertex, IAnalysisEdge>(
                new FilteredBidirectionalGraph<IAnalysisVertex, IAnalysisEdge, IAnalysisGraph>(g,
                    v => eligibleVertices.Contains(v), e => (e.InitialTokenCount == 0)));
            components.Compute();
            // Component ids run from zero, so the count is the largest id plus one; the -1 default
            // gives a count of 0 when there are no components.
            var clumpCount = components.Components.Values.Max(-1) + 1;
            // Component ids overwrite the NotInRegion defaults for the vertices they cover.
            regionId.MergeLeft(components.Components);
            return Tuple.Create(clumpCount, regionId);
        }

        public static Tuple<int, IDictionary<IAnalysisVertex, int>> IdentifyRegionsUsingTreeAlgorithm(
            IAnalysisGraph g, HierarchicalVertexType clumpType)
        {
            var eligibleSet =
                new HashSet<IAnalysisVertex>(
                    g.Vertices.Where(v => IsEligibleForHomogeneousClumping(v, clumpType)));

            // With nothing eligible there are no regions, so CreateClumps loops zero times.
            if (eligibleSet.Count == 0)
            {
                return Tuple.Create(0, (IDictionary<IAnalysisVertex, int>)
                    new Dictionary<IAnalysisVertex, int>());
            }

            var graphWithoutInitialTokenEdges =
                new FilteredBidirectionalGraph<IAnalysisVertex, IAnalysisEdge, IAnalysisGraph>(g,
                    v => true, e => (e.InitialTokenCount == 0));

            // If token-free edges form a cycle, the topological sorts below are impossible, so no
            // regions are reported.
            if (!graphWithoutInitialTokenEdges.IsDirectedAcyclicGraph())
            {
                return Tuple.Create(0, (IDictionary<IAnalysisVertex, int>)
                    new Dictionary<IAnalysisVertex, int>());
            }

            if (clumpType == HierarchicalVertexType.HLSHomogeneous)
            {
                // For HLS, delay nodes that can join without forming a cycle become eligible and
                // their out-edges lose their tokens; this happens before the component search so
                // those nodes receive component ids.
                graphWithoutInitialTokenEdges = IncludeFeedForwardNodes(g, eligibleSet, graphWithoutInitialTokenEdges);
            }

            var regionIdTuple = IdentifyRegionsUsingConnectedComponents(g, eligibleSet);
            var clumpCount = regionIdTuple.Item1;
            var regionId = regionIdTuple.Item2;
            // Collects non-eligible vertices whose token-free paths end without reaching an
            // eligible vertex; edges into them are ignored when deciding region membership below.
            var sinkSet = new HashSet<IAnalysisVertex>();
            // Backward order visits a vertex after its successors along token-free edges, so their
            // sink status is usually known already.
            foreach (var v in graphWithoutInitialTokenEdges.SourceFirstBidirectionalTopologicalSort(
                TopologicalSortDirection.Backward))
            {
                if (eligibleSet.Contains(v))
                {
                    continue;
                }
                if (g.OutDegree(v) == 0)
                {
                    sinkSet.Add(v);
                    continue;
                }
                var outEdges = g.OutEdges(v);
                var firstId = regionId[outEdges.First().Target];
                // Example: with X→Y→Z, Z without out-edges and none of them eligible, Z, then Y,
                // then X enter sinkSet.
                var allTheSame = outEdges.All(e => sinkSet.Contains(e.Target));
                if (allTheSame)
                {
                    sinkSet.Add(v);
                }
            }

            // Hides sink vertices so an eligible vertex that also feeds dead-end non-eligible
            // vertices is judged only by its other successors.
            var sinkFilteredGraph = new FilteredBidirectionalGraph<IAnalysisVertex, IAnalysisEdge, IAnalysisGraph>(g,
                v => !sinkSet.Contains(v), e => true);

            // Second pass, successors first: an eligible vertex joins the region shared by all its
            // visible successors, otherwise it starts a new region.
            foreach (var v in graphWithoutInitialTokenEdges.SourceFirstBidirectionalTopologicalSort(
                TopologicalSortDirection.Backward))
            {
                if (!eligibleSet.Contains(v))
                {
                    continue;
                }
                var regionNum = regionId[v];

                // A vertex with no visible successors keeps its component id.
                if (sinkFilteredGraph.OutDegree(v) > 0)
                {
                    IEnumerable<IAnalysisEdge> outEdges = sinkFilteredGraph.OutEdges(v);

                    var firstId = regionId[outEdges.First().Target];
                    // Any out-edge with initial tokens or a target in another region makes
                    // allTheSame false. Example: A feeding B and C, both in region 2 through
                    // token-free edges, takes 2; if C were in region 3, A would get a fresh id.
                    var allTheSame =
                        outEdges.All(e => (e.InitialTokenCount == 0) && regionId[e.Target] == firstId);

                    if (allTheSame)
                    {
                        if (firstId != NotInRegion)
                        {
                            regionNum = firstId;
                        }
                        else
                        {
                            // All successors are NotInRegion, which only non-eligible vertices
                            // are, so the vertex starts a fresh region.
                            regionNum = clumpCount;
                            clumpCount++;
                        }
                    }
                    else
                    {
                        regionNum = clumpCount;
                        clumpCount++;
                    }
                }
                regionId[v] = regionNum;
            }

            // Third pass, predecessors first: an eligible vertex whose in-edges all carry no
            // tokens and come from one assigned region joins that region.
            foreach (var v in graphWithoutInitialTokenEdges.SourceFirstBidirectionalTopologicalSort(
                TopologicalSortDirection.Forward))
            {
                if (!eligibleSet.Contains(v))
                {
                    continue;
                }
                var regionNum = regionId[v];

                // In-edges come from the full graph, so one predecessor with tokens or outside
                // every region leaves the vertex's id unchanged.
                if (g.InDegree(v) > 0)
                {
                    var inEdges = g.InEdges(v);

                    var firstId = regionId[inEdges.First().Source];
                    var allTheSame =
                        inEdges.All(e => (e.InitialTokenCount == 0) && regionId[e.Source] == firstId);
                    if (allTheSame && firstId != NotInRegion)
                    {
                        regionNum = firstId;
                    }
                }
                regionId[v] = regionNum;
            }

            // Some ids below clumpCount may no longer hold any vertex after the passes above.
            return Tuple.Create(clumpCount, regionId);
        }

        /// <summary>
        /// Adds each delay node to the eligible set when its output edges can be treated as
        /// token-free without creating a cycle, and clears the initial tokens on those edges.
        /// </summary>
        /// <param name="g">The graph to clump</param>
        /// <param name="eligibleSet">All vertices eligible to clump</param>
        /// <param name="graphWithoutInitialTokenEdges">Existing graph without initial-token-carrying edges</param>
        /// <returns>A graph without initial-token-carrying edges, rebuilt after the delay nodes were updated</returns>
        private static
            FilteredBidirectionalGraph<IAnalysisVertex, IAnalysisEdge, IAnalysisGraph>
            IncludeFeedForwardNodes(IAnalysisGraph g, HashSet<IAnalysisVertex> eligibleSet,
                FilteredBidirectionalGraph<IAnalysisVertex, IAnalysisEdge, IAnalysisGraph>
                graphWithoutInitialTokenEdges)
        {
            var delayNodes =
                new List<IAnalysisVertex>(
                    g.Vertices.Where(v => v.Clumpability == Clumpability.DelayNode));
            foreach (var delayNode in delayNodes)
            {
                // The test view adds only this delay node's out-edges to the token-free edges;
                // edges cleared for earlier delay nodes already count as token-free, so each
                // acceptance depends on the ones before it.
                var g2 = new FilteredBidirectionalGraph<IAnalysisVertex, IAnalysisEdge, IAnalysisGraph>(g,
                    v => true, e => ((e.InitialTokenCount == 0) || g.OutEdges(delayNode).Contains(e)));
                if (g2.IsDirectedAcyclicGraph())
                {
                    eligibleSet.Add(delayNode);
                    foreach (var outEdge in g.OutEdges(delayNode))
                    {
                        // Clearing tokens changes the shared graph, so these edges stay token-free
                        // for the component search, the topological sorts and CreateSubGraph
                        // later.
                        outEdge.InitialTokenCount = 0;
                    }
                }
            }
            graphWithoutInitialTokenEdges = new FilteredBidirectionalGraph<IAnalysisVertex, IAnalysisEdge, IAnalysisGraph>(g,
                v => true, e => (e.InitialTokenCount == 0));
            return graphWithoutInitialTokenEdges;
        }

        public static Tuple<int, IDictionary<IAnalysisVertex, int>> IdentifyRegions(IAnalysisGraph g,
            HierarchicalVertexType clumpType)
        {
            return IdentifyRegionsUsingTreeAlgorithm(g, clumpType);
        }

        /// <summary>
        /// Synthesize the clump graph
        /// </summary>
        /// <param name="g">
        /// The AnalysisGraph containing the input root-level homogeneous clumps
        /// </param>
        /// <param name="clumpType">
        /// Resolve HLS vs. DSPD
        /// </param>
        /// <returns>
        /// A Region object containing the clump vertices that were output
        /// </returns>
        public static IEnumerable<Region<IAnalysisVertex, IAnalysisEdge>> SynthesizeClumps(
            IAnalysisGraph g, HierarchicalVertexType clumpType)
        {
            var newClumps = new List<Region<IAnalysisVertex, IAnalysisEdge>>(5);
            foreach (
                var clump in
                    g.TopLevelHierarchicalVertices()
                        .Where(c => (c.Type == clumpType) && (c.ModelOfComputation == null)))
            {
                // Each clump is scheduled over its own subgraph; its execution time and initiation
                // interval become its SDF model, and the hints are written onto its inner edges.
                var region = SynthesizeClump(g.SubGraphUnder(clump), clumpType);

                UpdateClumpMoC(clump, region.ExecutionTime, region.InitiationInterval);
                UpdateEdgeSizesAndDelays(region.ChannelHints);

                newClumps.Add(region);
            }
            return newClumps;
        }

        /// <summary>
        /// Update clump vertex with a static pairs of execution period
        /// and initiation interal. There is an assumption that the model
        /// only works with a single configuration, otherwise the Vector
        /// would probably have been used.
        /// </summary>
        /// <param name="clump">Clump to update</param>
        /// <param name="et">Exeuction time</param>
        /// <param name="ii">Initiation Interval</param>
        private static void UpdateClumpMoC(IHierarchicalVertex clump, int et, int ii)
        {
            SDFVertexModelOfComputation clumpMoC = new SDFVertexModelOfComputation(et, ii);
            (clump as AnalysisVertex).ModelOfComputation = clumpMoC;
        }

        private static void UpdateEdgeSizesAndDelays(IDictionary<IAnalysisEdge, ChannelHints> hints)
        {
            foreach (var pair in hints)
            {
                var edge = pair.Key;
                var channelHints = pair.Value;
                // Edges without a hint keep their previous depth and delay.
                edge.ChannelBufferDepth = channelHints.Size;
                edge.Delay = channelHints.Delay;
            }
        }

        private static Region<IAnalysisVertex, IAnalysisEdge> SynthesizeClump(IAnalysisGraph analysisGraph,
            HierarchicalVertexType clumpType)
        {
            // Scheduling needs an acyclic subgraph; a cycle raises InvalidOperationException
            // instead of returning a region.
            if (!analysisGraph.IsDirectedAcyclicGraph())
            {
                throw new System.InvalidOperationException("cannot synthesize homogeneous clump that has cycles");
            }

            // No vertices, nothing to do.
            if (analysisGraph.VertexCount == 0)
            {
                return new Region<IAnalysisVertex, IAnalysisEdge>();
            }

            var hints = new Dictionary<IAnalysisEdge, ChannelHints>();
            IScheduleResult<IAnalysisVertex> schedule;

            //Logic for Synthesis
            if (clumpType == HierarchicalVertexType.DSPDHomogeneous)
            {
                schedule = ScheduleClump(analysisGraph, out hints);
            }
            else
            {
                // HLS clumps are not scheduled: every edge gets depth 1 and delay 1, and the
                // schedule is empty.
                foreach (IAnalysisEdge e in analysisGraph.Edges)
                {
                    hints[e] = new ChannelHints(1, 1);
                }
                schedule = new ScheduleResult<IAnalysisVertex>();
            }

            // Port vertices are left out of the region's vertex list.
            return new Region<IAnalysisVertex, IAnalysisEdge>(analysisGraph.Vertices.Where(v => !v.IsPort()), hints,
                schedule);
        }

        private static IScheduleResult<IAnalysisVertex> ScheduleClump(IAnalysisGraph analysisGraph,
                out Dictionary<IAnalysisEdge, ChannelHints> hints)
        {
            #region integer-weighted ScheduleResult

            // Edges leaving zero-delay vertices or input ports, or entering output ports, weigh 0
            // in the schedule; all others weigh 1.
            Func<IAnalysisEdge, int> weighting = e => 
                (e.Source.IsZeroDelay() ||
                e.Target.IsOutputPort() ||
                e.Source.IsInputPort()) 
                ? 0 : 1;

            IScheduleResult<IAnalysisVertex> schedule =
                ScheduleComputation.ForHomogeneousClump(analysisGraph, false, weighting, false);

            int II = schedule.InitiationInterval;
            
            // Only the start time at index 0 of each vertex is used.
            Func<IAnalysisVertex, int> startTime =
                    v => schedule.ActorStartTimes[v][0];
            // The source's last busy cycle is its start plus execution time minus one; the clamp
            // keeps a zero execution time from giving -1.
            Func<IAnalysisVertex, int> ETMinusOne =
                v => System.Math.Max(0, v.ExecutionTime(0)[0] - 1);

            #endregion

            #region determine buffering and delays
            
            hints = new Dictionary<IAnalysisEdge, ChannelHints>();
            foreach (var edge in analysisGraph.Edges)
            {
                var et = startTime(edge.Target);
                var st = startTime(edge.Source)+ETMinusOne(edge.Source);
                
                // Example: source starts at 2 with execution time 3 and target starts at 7, so st
                // = 4 and delay = 3; with II = 2, ceil(3 / 2) = 2, so capacity is 2 unless the
                // edge already holds more initial tokens.
                int delay = et - st;

                int capacity = System.Math.Max(
                    (int)System.Math.Ceiling((double)delay / II), edge.InitialTokenCount);

                hints[edge] = new ChannelHints(capacity, delay);
            }

            // Compute the scheduling of external edges which 
            // are the initial tokens of the source's internal graph.
            foreach (var v in analysisGraph.Vertices)
            {
                // For each simple clump nested here, inner edges leaving a zero-delay source other
                // than an input port get capacity and delay both equal to that clump's start time
                // in this schedule.
                if (v.IsSimpleClump())
                {
                    var src = startTime(v);
                    
                    var h = v as IHierarchicalVertex;
                    var g2 = analysisGraph.SubGraphUnder(h);
                    foreach (var edge in g2.Edges.Where(
                        e => (e.Source.IsZeroDelaySource(g2) && !e.Source.IsInputPort())))
                    {
                        int delay = src;
                        int capacity = src;
                        hints[edge] = new ChannelHints(capacity, delay);
                    }
                }
            }

            #endregion

            return schedule;
        }

        /// <summary>
        /// HLS clumping accepts only HLS-homogeneous vertices; DSPD clumping accepts DSPD- or
        /// HLS-homogeneous ones; no other clumpability is eligible.
        /// </summary>
        public static bool IsEligibleForHomogeneousClumping(IAnalysisVertex v, HierarchicalVertexType clumpType)
        {
            if (clumpType == HierarchicalVertexType.HLSHomogeneous &&
                (v.Clumpability != Clumpability.HLSHomogeneous))
            {
                return false;
            }
            if ((v.Clumpability != Clumpability.DSPDHomogeneous) &&
                (v.Clumpability != Clumpability.HLSHomogeneous))
            {
                return false;
            }
            return true;
        }
    }
}
