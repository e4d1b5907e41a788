/*
 * Translates analysis data between the caller's actor and channel types and the internal vertex
 * and edge types, using actor and channel maps whose entries pair each caller item with its vertex
 * or edge. ConvertInput goes from channels to edges, the ConvertResult overloads go back, and
 * ConvertRegions combines actor, hint and schedule conversion for each region. The collection
 * overloads loop over the map rather than the input, so output order follows the map and input
 * items with no map entry are dropped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Restricted.MultirateDiagram.Analysis.Core;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis;

namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    /// <summary>
    /// ConvertResult converts inputs and outputs from IAnalysis into TActor and TChannel for IAnalysisMutable.
    /// </summary>
    public static class ConvertResults
    {
        /// <summary>
        /// Used for result1.ExecutionTimeForPhases
        /// </summary>
        public static IDictionary<IAnalysisEdge, TValue> ConvertInput<TChannel, TValue>(this IDictionary<TChannel, TValue> result1, IChannelMap<TChannel> channelMap)
        {
            // Runs opposite to the ConvertResult overloads, turning channel-keyed input into
            // edge-keyed data for the analysis.
            return result1.ComposeWithInverse(channelMap);
        }

        /// <summary>
        /// ConvertResult converts IDictionary AnalysisVertex into TActor.
        /// </summary>
        public static IDictionary<TActor, TValue> ConvertResult<TActor, TValue>(this IDictionary<IAnalysisVertex, TValue> result1, IActorMap<TActor> actorMap)
        {
            return result1.ComposeWith(actorMap);
        }

        /// <summary>
        /// Convert IDictionary IAnalysisEdge into TChannel.
        /// </summary>
        public static IDictionary<TChannel, TValue> ConvertResult<TChannel, TValue>(this IDictionary<IAnalysisEdge, TValue> result1, IChannelMap<TChannel> channelMap)
        {
            return result1.ComposeWith(channelMap);
        }

        /// <summary>
        /// Convert ICollection of AnalysisVertex into TActor.
        /// </summary>
        public static ICollection<TActor> ConvertResult<TActor>(this ICollection<IAnalysisVertex> result1, IActorMap<TActor> actorMap)
        {
            // Inverse mapping from IAnalysisVertex to TActor
            ICollection<TActor> result2 = new List<TActor>();
            // Each map entry whose vertex is in the input contributes its actor, so two actors
            // mapped to one vertex both appear. Unlike the IList overload no HashSet is built, so
            // each Contains costs whatever the incoming collection's lookup costs.
            foreach (var keyValuePairMake in actorMap)
            {
                TActor actor = keyValuePairMake.Key;
                IAnalysisVertex vertex = keyValuePairMake.Value;

                if (result1.Contains(vertex))
                {
                    result2.Add(actor);
                }
            }
            return result2;
        }

        public static IEnumerable<Region<TActor, TChannel>> ConvertRegions<TActor, TChannel>(
            this IEnumerable<Region<IAnalysisVertex, IAnalysisEdge>> regions,
            IAnalysisGraph analysisGraph,
            HierarchicalVertexType clumpType,
            IActorMap<TActor> actorMap,
            IChannelMap<TChannel> channelMap)
        {
            var result1 = new List<Region<TActor, TChannel>>();
            // One output region per input region, in the same order, built eagerly into a list.
            foreach (Region<IAnalysisVertex, IAnalysisEdge> region in regions)
            {
                ICollection<TActor> actors = region.Actors.ConvertResult(actorMap);
                IDictionary<TChannel, ChannelHints> hints = ConvertHints(region.ChannelHints, analysisGraph, clumpType, channelMap);
                IScheduleResult<TActor> scheduleResult = ConvertSchedule(region.ScheduleResult, actorMap);
                var regionResult = new Region<TActor, TChannel>(actors, hints, scheduleResult);

                result1.Add(regionResult);
            }
            return result1;
        }

        private static IDictionary<TChannel, ChannelHints> ConvertHints<TChannel>(
            IDictionary<IAnalysisEdge, ChannelHints> hints,
            IAnalysisGraph analysisGraph,
            HierarchicalVertexType clumpType,
            IChannelMap<TChannel> channelMap)
        {
            var converted = new Dictionary<TChannel, ChannelHints>();
            foreach (KeyValuePair<TChannel, IAnalysisEdge> curChannelEdgePair in channelMap)
            {
                TChannel channel = curChannelEdgePair.Key;
                IAnalysisEdge edge = curChannelEdgePair.Value;
                ChannelHints channelHint;

                // When the channel feeds a clump vertex, its hint is taken from inside the clump:
                // the first edge leaving the subgraph input port at the channel's target terminal,
                // so terminal 1 looks at InputPorts[1] and uses OutEdge(v, 0).
                IHierarchicalVertex hV = edge.Target as IHierarchicalVertex;
                if (hV != null && hV.Type == clumpType)
                {
                    IHierarchicalVertex underlyingV = edge.Target as IHierarchicalVertex;
                    IAnalysisGraph g = analysisGraph.SubGraphUnder(underlyingV);
                    int tt = edge.TargetTerminal;
                    // If the subgraph is missing, the terminal is past the port count, or the port
                    // has no outgoing edge, the outer edge is used as is.
                    if (g != null && tt < g.InputPortCount)
                    {
                        IPortVertex v = g.InputPorts[tt];
                        if (g.OutDegree(v) > 0)
                        {
                            edge = g.OutEdge(v, 0);
                        }
                    }
                }

                // Channels whose chosen edge has no hint are left out rather than given a default.
                if (hints.TryGetValue(edge, out channelHint))
                {
                    converted[channel] = channelHint;
                }
            }

            return converted;
        }

        /// <summary>
        /// Only the start-time dictionary is rekeyed by actor; latency, periodicity, period,
        /// iteration count and the steady-state flag are passed across unchanged.
        /// </summary>
        public static IScheduleResult<TActor> ConvertSchedule<TActor>(
            IScheduleResult<IAnalysisVertex> schedule,
            IActorMap<TActor> actorMap)
        {
            IDictionary<TActor, IList<int>> actorStartTimes = schedule.ActorStartTimes.ConvertResult(actorMap);
            return new ScheduleResult<TActor>(
                schedule.ScheduleLatency,
                schedule.RPeriodicity,
                schedule.TPeriod,
                actorStartTimes,
                schedule.NumberOfIterationsAnalyzed,
                schedule.ReachedSteadyState
            );
        }

        /// <summary>
        /// Convert IList of IAnalysisEdge into TChannel.
        /// </summary>
        public static IList<TChannel> ConvertResult<TChannel>(this IList<IAnalysisEdge> result1, IChannelMap<TChannel> channelMap)
        {
            IList<TChannel> result2 = new List<TChannel>();
            // A HashSet gives constant-time lookups inside the map loop; duplicates in the input
            // collapse, and output order follows channelMap, not the input list.
            ICollection<IAnalysisEdge> edgeSet = new HashSet<IAnalysisEdge>(result1);
            foreach (KeyValuePair<TChannel, IAnalysisEdge> curChannelEdgePair in channelMap)
            {
                TChannel channel = curChannelEdgePair.Key;
                IAnalysisEdge edge = curChannelEdgePair.Value;
                if (edgeSet.Contains(edge))
                {
                    result2.Add(channel);
                }
            }

            return result2;
        }

        /// <summary>
        /// Convert ISet of IAnalysisEdge into TChannel.
        /// </summary>
        public static ISet<TChannel> ConvertResult<TChannel>(this ISet<IAnalysisEdge> result1, IChannelMap<TChannel> channelMap)
        {
            // Same walk as the IList overload, but the input is already a set and the output is a
            // set.
            ISet<TChannel> result2 = new HashSet<TChannel>();
            foreach (KeyValuePair<TChannel, IAnalysisEdge> curChannelEdgePair in channelMap)
            {
                TChannel channel = curChannelEdgePair.Key;
                IAnalysisEdge edge = curChannelEdgePair.Value;
                if (result1.Contains(edge))
                {
                    result2.Add(channel);
                }
            }

            return result2;
        }
    } // ConvertResults
}
