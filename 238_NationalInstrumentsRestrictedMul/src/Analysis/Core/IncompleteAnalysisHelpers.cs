/*
 * Picks a small set of configuration indices that together reach every per-vertex and per-edge
 * maximum, so an analysis can run on those instead of on all configurations. It scans every
 * configuration once, tracking for each vertex the largest repetition count and for each edge the
 * largest tokens per cycle, buffer lower bound, single-phase production and single-phase
 * consumption, each with the index where it was first reached. The union of those indices is
 * returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis;

namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    /// <summary>
    /// Helpers that support incomplete configuration analysis.
    /// </summary>
    internal static class IncompleteAnalysisHelpers
    {
        /// <summary>
        /// Returns a subset of configurations for performing partial analysis.
        /// The algorithm's critial assumption is that a configuration with max repetition
        /// count of one actor has the max for all actors, and likewise for edges.
        /// </summary>
        public static HashSet<int> ConfigurationsForIncompleteAnalysis(this IAnalysisGraph analysisGraph,
            IList<IDictionary<IAnalysisVertex, int>> repetitionsVectors)
        {
            int configurationCount = analysisGraph.ConfigurationCount;
            // Each tuple is (largest value seen, configuration index that produced it).
            var maxVertexRepetitionCount = new Dictionary<IAnalysisVertex, Tuple<int, int>>();
            var maxEdgeDataCount = new Dictionary<IAnalysisEdge, Tuple<int, int>>();
            var maxEdgeBufferLowerBoundCount = new Dictionary<IAnalysisEdge, Tuple<int, int>>();
            var maxEdgeProductionCount = new Dictionary<IAnalysisEdge, Tuple<int, int>>();
            var maxEdgeConsumptionCount = new Dictionary<IAnalysisEdge, Tuple<int, int>>();

            // Starting at (0, 0) with a strict greater-than means ties keep the earliest
            // configuration, and a quantity never above zero records configuration 0. Example:
            // counts 4, 6, 6 in configurations 0, 1, 2 end as (6, 1).
            analysisGraph.Vertices.ForEach(v => maxVertexRepetitionCount[v] = new Tuple<int, int>(0, 0));
            analysisGraph.Edges.ForEach(e => maxEdgeDataCount[e] = new Tuple<int, int>(0, 0));
            analysisGraph.Edges.ForEach(e => maxEdgeBufferLowerBoundCount[e] = new Tuple<int, int>(0, 0));
            analysisGraph.Edges.ForEach(e => maxEdgeProductionCount[e] = new Tuple<int, int>(0, 0));
            analysisGraph.Edges.ForEach(e => maxEdgeConsumptionCount[e] = new Tuple<int, int>(0, 0));

            for (int configurationIndex = 0; configurationIndex < configurationCount; configurationIndex++)
            {
                // repetitionsVectors needs an entry for every configuration index and every
                // vertex, or the lookups throw.
                IDictionary<IAnalysisVertex, int> repetitionsVector = repetitionsVectors[configurationIndex];

                foreach (IAnalysisVertex vertex in analysisGraph.Vertices)
                {
                    if (repetitionsVector[vertex] > maxVertexRepetitionCount[vertex].Item1)
                    {
                        maxVertexRepetitionCount[vertex] = new Tuple<int, int>(repetitionsVector[vertex], configurationIndex);
                    }
                }

                foreach (IAnalysisEdge edge in analysisGraph.Edges)
                {
                    int production = edge.ProductionPhaseCount(configurationIndex).Sum();
                    int consumption = edge.ConsumptionPhaseCount(configurationIndex).Sum();
                    // Production plus consumption sums, so production [1, 2] and consumption [3]
                    // give 6.
                    if (production + consumption > maxEdgeDataCount[edge].Item1)
                    {
                        maxEdgeDataCount[edge] = new Tuple<int, int>(production + consumption, configurationIndex);
                    }

                    int bufferLowerBound = BufferSizeLowerBound.ForCSDF(edge, configurationIndex);
                    if (bufferLowerBound > maxEdgeBufferLowerBoundCount[edge].Item1)
                    {
                        maxEdgeBufferLowerBoundCount[edge] = new Tuple<int, int>(bufferLowerBound, configurationIndex);
                    }

                    // Largest single-phase rate, not the sum; Max throws InvalidOperationException
                    // if a phase list is empty.
                    int maxProduction = edge.ProductionPhaseCount(configurationIndex).Max();
                    if (maxProduction > maxEdgeProductionCount[edge].Item1)
                    {
                        maxEdgeProductionCount[edge] = new Tuple<int, int>(maxProduction, configurationIndex);
                    }

                    int maxConsumption = edge.ConsumptionPhaseCount(configurationIndex).Max();
                    if (maxConsumption > maxEdgeConsumptionCount[edge].Item1)
                    {
                        maxEdgeConsumptionCount[edge] = new Tuple<int, int>(maxConsumption, configurationIndex);
                    }
                }
            }

            // The set drops repeats, so a configuration holding several maxima appears once; with
            // no vertices or edges the set stays empty.
            var configurationsToAnalyze = new HashSet<int>();
            analysisGraph.Vertices.ForEach(v => configurationsToAnalyze.Add(maxVertexRepetitionCount[v].Item2));
            analysisGraph.Edges.ForEach(e => configurationsToAnalyze.Add(maxEdgeDataCount[e].Item2));
            analysisGraph.Edges.ForEach(e => configurationsToAnalyze.Add(maxEdgeBufferLowerBoundCount[e].Item2));
            analysisGraph.Edges.ForEach(e => configurationsToAnalyze.Add(maxEdgeProductionCount[e].Item2));
            analysisGraph.Edges.ForEach(e => configurationsToAnalyze.Add(maxEdgeConsumptionCount[e].Item2));

            return configurationsToAnalyze;
        }
    }
}
