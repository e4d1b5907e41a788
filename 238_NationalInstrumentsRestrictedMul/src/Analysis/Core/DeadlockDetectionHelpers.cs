/*
 * Turns a stalled token simulation into a reported deadlock cycle, reading the fire counts and
 * channel token counts that simulation produced. One method walks backward from an unfinished
 * vertex along starved input edges; the other widens the found cycle with edges running the
 * opposite way between the same vertex pairs.
 */
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis;
using QuikGraph;
using System.Collections.Generic;

namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    internal static class DeadlockDetectionHelpers
    {
        /// <summary>
        /// Expands deadlock cycle with parallel edges.
        /// </summary>
        /// <param name="g">Involved graph, could be top-level graph, conditional boundary nodes graph or clump graph.</param>
        /// <param name="edges">Deadlock cycle to be expand.</param>
        public static ISet<IAnalysisEdge> ExpandDeadlockCycle(this IAnalysisGraph g, ICollection<IAnalysisEdge> edges)
        {
            // Starting from the cycle itself, the set form drops any edge added twice.
            ISet<IAnalysisEdge> result = new HashSet<IAnalysisEdge>(edges);
            foreach (var e in edges)
            {
                IAnalysisEdge feedbackEdge = null;
                // For a cycle edge A→B, this looks up B→A in the same graph and adds it when
                // present.
                if (g.TryGetEdge(e.Target, e.Source, out feedbackEdge))
                    result.Add(feedbackEdge);
            }
            return result;
        }

        public static ICollection<IAnalysisEdge> EnumerateDeadlockCycleFromVertex(this IAnalysisGraph analysisGraph, IAnalysisVertex startVertex, int configurationIndex, IDictionary<IAnalysisVertex, int> vertexFireCount, IDictionary<IAnalysisEdge, int> channelTokensCount)
        {
            ICollection<IAnalysisEdge> deadlockCycle = new List<IAnalysisEdge>();
            IDictionary<IAnalysisVertex, bool> visited = new Dictionary<IAnalysisVertex, bool>();
            foreach (var v in analysisGraph.Vertices)
            {
                // Every vertex gets an entry so the indexer reads below never miss a key.
                visited[v] = false;
            }

            // The walk ends on reaching a vertex seen before, which closes the cycle. If no
            // starved input edge is found, startVertex stays put and is already marked, so the
            // loop also ends.
            while (visited[startVertex] == false)
            {
                visited[startVertex] = true;

                // The phase is the number of firings so far, modulo the phase count; five firings
                // with three phases gives phase 2.
                var phaseIndex = vertexFireCount[startVertex] % startVertex.NumberOfPhases(configurationIndex);
                foreach (var inEdge in analysisGraph.InEdges(startVertex))
                {
                    // The first input edge holding fewer tokens than this phase consumes is taken
                    // as the blocker, and the walk moves to its source.
                    if (channelTokensCount[inEdge] < inEdge.ConsumptionPhaseCount(configurationIndex)[phaseIndex])
                    {
                        deadlockCycle.Add(inEdge);
                        startVertex = inEdge.Source;
                        break;
                    }
                }
            }
            return deadlockCycle;
        }
    }
}
