using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis;

namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    /// <summary>
    /// Computes a StaticScheduleClumping analysis for an input analysis members
    /// </summary>
    public static class StaticScheduleClumping
    {
        /// <summary>
        /// Perform Static Schedule Clumping transformation on an analysis
        /// </summary>
        /// <typeparam name="TActor"></typeparam>
        /// <typeparam name="TChannel"></typeparam>
        /// <param name="analysisTuple">Input analysis</param>
        /// <returns>Regions with clumps and static schedules</returns>
        public static IEnumerable<Region<TActor, TChannel>> Run<TActor, TChannel>(
            IAnalysisTupleMutable<TActor, TChannel> analysisTuple)
        {
            // Ports and PCSDF vertices never merge. An edge merges only when both configuration-0
            // access patterns exist and a delay between them can be computed.
            var singleEntryRegions = SingleEntryRegions.Compute(
                analysisTuple.AnalysisGraph,
                IsNotParameterizedOrPort,
                IsShiftedStaticAccessPattern);

            // Clumps are built first because building them rewrites the graph and the channel map.
            // ConvertRegions then maps vertices and edges back through ActorMap and ChannelMap.
            return
                ConvertResults.ConvertRegions(
                    SynthesizeClumps(analysisTuple.AnalysisGraph, analysisTuple.ChannelMap, singleEntryRegions),
                    analysisTuple.AnalysisGraph, HierarchicalVertexType.StaticSchedule, analysisTuple.ActorMap, analysisTuple.ChannelMap);
        }

        /// <summary>
        /// Creates clumps for the given regions of the given graph
        /// </summary>
        /// <typeparam name="TChannel"></typeparam>
        /// <param name="analysisGraph">Given Graph</param>
        /// <param name="channelMap"></param>
        /// <param name="singleEntryRegions">A set of regions</param>
        /// <returns>Composite regions with hints</returns>
        private static List<Region<IAnalysisVertex, IAnalysisEdge>> SynthesizeClumps<TChannel>(IAnalysisGraphMutable analysisGraph,
            IChannelMap<TChannel> channelMap,
            IEnumerable<IEnumerable<IAnalysisVertex>> singleEntryRegions)
        {
            var result = new List<Region<IAnalysisVertex, IAnalysisEdge>>();

            // Each region becomes its own clump in the same graph, one after another. Later clumps
            // see the graph as already changed by earlier ones.
            foreach (var singleEntryRegion in singleEntryRegions)
            {
                // Item1 is the new clump vertex. Item2 maps each replaced edge to its replacement,
                // whose TopEdge is the outer edge.
                var clump = analysisGraph.CreateSubGraph(HierarchicalVertexType.StaticSchedule, "clump", singleEntryRegion.ToList());
                // edge map in the form of (edge, changedEdgeWithHintsEdges)
                var edgeMap = clump.Item2;

                // update entries of channelMap
                // scenario where producer or consumer was not merged (i.e. edge was not part of mapping dictionary) handled by checking if key exists
                channelMap.UpdateValues(e => edgeMap.ContainsKey(e) ? edgeMap[e].TopEdge : e);

                // scheduling can be performed after all edges are updated to hints because hints use the new buffer size and delay
                result.Add(ScheduleClump(analysisGraph, clump.Item1));
            }

            return result;
        }

        /// <summary>
        /// Schedule a clump. Stores ModelOfComputation on given vertex and returns clump as a region
        /// </summary>
        /// <param name="analysisGraph">Graph that contains the clump</param>
        /// <param name="clump">Clump to be scheduled</param>
        /// <returns>Region with scheduled clump</returns>
        private static Region<IAnalysisVertex, IAnalysisEdge> ScheduleClump(IAnalysisGraph analysisGraph,
            IHierarchicalVertex clump)
        {
            // The clump's member vertices and the edges between them.
            var clumpGraph = analysisGraph.SubGraphUnder(clump);

            // clump is executed once as all actors are merged together to create a vertex
            IScheduleResult<IAnalysisVertex> scheduleResult = ScheduleComputation.ForStaticScheduleClumpWithSingleExecution(clumpGraph);

            // map of channels to their hints
            var channelHints = ComputeChannelHints(clumpGraph, scheduleResult);

            // create SMC
            clump.ModelOfComputation = new SDFVertexModelOfComputation(scheduleResult.ScheduleLatency, scheduleResult.InitiationInterval);

            // The region's actors are the clump's members, not the clump vertex itself.
            return new Region<IAnalysisVertex, IAnalysisEdge>(analysisGraph.SubGraphUnder(clump).Vertices, channelHints, scheduleResult);
        }

        /// <summary>
        /// Given a clump, compute the buffer size and delay hints for it using its schedule
        /// </summary>
        /// <param name="clump">Clump to compute the hints for</param>
        /// <param name="scheduleResult">Schedule of clump</param>
        /// <returns>Hint mapping for the given clump</returns>
        private static IDictionary<IAnalysisEdge, ChannelHints> ComputeChannelHints(IAnalysisGraph clump, IScheduleResult<IAnalysisVertex> scheduleResult)
        {
            // Only internal edges without initial tokens get hints. Other channels have no entry.
            var channelHints = new Dictionary<IAnalysisEdge, ChannelHints>();

            // actor timings are a mapping that returns a list of start times for a given analysis vertex (list per phase) 
            var actorTimings = scheduleResult.ActorStartTimes;

            foreach (var edge in clump.Edges.Where(e => !e.Source.IsPort() && !e.Target.IsPort() && e.InitialTokenCount == 0))
            {
                // Despite its name, this is the gap from source start to target start in phase 0.
                // For example, a source starting at 3 and a target starting at 10 give 7.
                var sourceTime = actorTimings[edge.Target][0] - actorTimings[edge.Source][0];

                // computing Delta_i = (ts(e) + tp(e.Source) - delay(e)) - tc(e.Target)
                // the equation is reordered to eliminate the tp(source) because that does not need to be added to latency
                var delayTo = edge.ProductionAccessPattern(0).CalculateDelayTo(edge.ConsumptionAccessPattern(0));
                // Example: a gap of 7 and a delayTo of 2 give 5, which is used as both size and
                // delay. Value throws if no delay exists. Edges admitted into a region were
                // already checked for this by IsShiftedStaticAccessPattern.
                var delta = sourceTime - delayTo.Value;

                // compute the size of the channel (delay = size because these will be merged into one actor)
                channelHints[edge] = new ChannelHints(delta, delta);
            }

            return channelHints;
        }

        /// <summary>
        /// Checks if an analysis vertex does not have a parameterized model of computation (PCSDF) or
        /// if it is not a port
        /// </summary>
        /// <param name="vertex">Analysis vertex to check</param>
        /// <returns>False if vertex is a port or PCSDF and True otherwise</returns>
        private static bool IsNotParameterizedOrPort(IAnalysisVertex vertex)
        {
            // Vertex predicate for region building.
            return !vertex.IsPCSDF() && !vertex.IsPort();
        }

        /// <summary>
        /// Checks whether both the source and target of the edge have an access pattern and the access 
        /// pattern's are shifted
        /// </summary>
        /// <param name="edge">Edge to check</param>
        /// <returns>True if the source and target have access pattern attributes and the access pattern's are shifted</returns>
        private static bool IsShiftedStaticAccessPattern(IAnalysisEdge edge)
        {
            // A PCSDF vertex on either side rejects the edge.
            if (edge.Source.IsPCSDF() || edge.Target.IsPCSDF())  //if either is a PCSDF, fail to merge
            {
                return false;
            }

            // Only configuration 0 is checked. Both sides need a pattern.
            if (edge.ProductionAccessPattern(0) == null) 
            {
                return false;
            }
            
            if (edge.ConsumptionAccessPattern(0) == null)
            {
                return false;
            }

            // computing Delta_i = (ts(e) + tp(e.Source) - delay(e)) - tc(e.Target)
            // = (ts(e) - delay(e)) - (tc(e.Target) - tp(e.Source))
            var delta = edge.ProductionAccessPattern(0).CalculateDelayTo(edge.ConsumptionAccessPattern(0));
            // Mergeable only when a delay between the two patterns can be computed.
            return delta.HasValue;
        }
    }
}
