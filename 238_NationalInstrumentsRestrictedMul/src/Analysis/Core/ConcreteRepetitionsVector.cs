/*
 * Computes an integer repetitions vector for one configuration of a dataflow graph and reports
 * which edges it fails to balance. ForComponent marks every vertex unvisited with minus one, lets
 * PropagateFractionalRepetitionsFromVertex spread rational firing ratios along edges, turns them
 * into whole counts with FromFractionalRepetitionsVector, then tests each edge with IsConsistent.
 * Counts are per phase firing, so a three-phase vertex that runs two full cycles has a count of
 * six. Flatten afterwards scales nested vertices by their parents' counts.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    internal class ConcreteRepetitionsVector
    {
        /// <summary>
        /// Divides each count by the vertex's phase count to get full cycles, then multiplies by
        /// tokens per cycle. Example: source 6 with 3 phases and production [1,2,0] gives 2*3=6;
        /// target 2 with 1 phase and consumption [3] gives 6, so the edge balances. The division is
        /// integer, so a count that is not a multiple of the phase count is rounded down.
        /// </summary>
        public static bool IsConsistent(IAnalysisEdge edge, IDictionary<IAnalysisVertex, int> repetitionsVector, int configurationIndex)
        {
            int sourceRate = (repetitionsVector[edge.Source] / edge.Source.NumberOfPhases(configurationIndex)) * edge.ProductionPhaseCount(configurationIndex).Sum();
            int targetRate = (repetitionsVector[edge.Target] / edge.Target.NumberOfPhases(configurationIndex)) * edge.ConsumptionPhaseCount(configurationIndex).Sum();

            return sourceRate == targetRate;
        }

        /// <summary>
        /// This function implements the algorithm for determining
        /// the overall repetitions for the hierarchical graph in an
        /// iterative manner.
        /// </summary>
        /// <param name="repetitionsVector">
        /// Consistent repetitions vector for all actors.
        /// </param>
        /// <param name="analysisGraph">
        /// The graph.
        /// </param>
        /// <returns>
        /// Repetitions vector adjusted by hierarchical repetitions.
        /// </returns>
        public static IDictionary<IAnalysisVertex, int> Flatten(
            IDictionary<IAnalysisVertex, int> repetitionsVector,
            IAnalysisGraph analysisGraph,
            int configurationIndex)
        {
            var flattenedRepetitionsVector = new Dictionary<IAnalysisVertex, int>(repetitionsVector);

            // Top-down order means a parent's entry is already scaled before its children read it,
            // so factors multiply through every level.
            foreach (IAnalysisVertex vertex in analysisGraph.VerticesInTopDownOrder())
            {
                if (vertex.Parent != null)
                {
                    // Child count times parent cycles: a child at 3 under a parent counted 4 with
                    // 2 phases gives 3*4/2=6. The product is computed in long and capped at
                    // int.MaxValue before narrowing.
                    long childInParentRepetitions =
                        ((long)flattenedRepetitionsVector[vertex]) *
                        (long)flattenedRepetitionsVector[vertex.Parent] /
                        vertex.Parent.NumberOfPhases(configurationIndex);
                    long tmp = Math.Min(int.MaxValue, childInParentRepetitions);
                    flattenedRepetitionsVector[vertex] = (int)tmp;
                }
            }
            return flattenedRepetitionsVector;
        }

        public static IDictionary<IAnalysisVertex, int> FromFractionalRepetitionsVector(
            IAnalysisGraph analysisGraph,
            int configurationIndex,
            Dictionary<IAnalysisVertex, Rational> fractionalRepetitions)
        {
            var repetitionsVector = new Dictionary<IAnalysisVertex, int>();
            // The least common multiple of all denominators scales every ratio to whole cycles:
            // 1/2 and 1/3 give an LCM of 6, hence 3 and 2 cycles.
            long denominatorLcm = 1;
            foreach (IAnalysisVertex vertex in analysisGraph.Vertices)
            {
                denominatorLcm = Rational.Lcm(denominatorLcm, fractionalRepetitions[vertex].Denominator);
            }

            foreach (IAnalysisVertex vertex in analysisGraph.Vertices)
            {
                Rational repetition = fractionalRepetitions[vertex] * new Rational(denominatorLcm);
                // Cycles times phase count gives per-phase firings, so 2 cycles of a 3-phase
                // vertex become 6.
                repetitionsVector[vertex] = (int)repetition.Numerator * vertex.NumberOfPhases(configurationIndex);
            }

            return repetitionsVector;
        }

        public static ConsistencyResult<int> ForComponent(
            IAnalysisGraph analysisGraph,
            int configurationIndex)
        {
            // Minus one marks a vertex not yet reached; propagation writes only into entries still
            // holding it.
            var fractionalRepetitions = new Dictionary<IAnalysisVertex, Rational>();
            foreach (IAnalysisVertex vertex in analysisGraph.Vertices)
            {
                fractionalRepetitions[vertex] = Rational.MinusOne;
            }

            IAnalysisVertex initialNonZeroRepetitionVertex = null;

            // An edge that produces nothing but consumes something can only balance if its
            // consumer never fires, and the reverse case forces its producer to zero, so that side
            // and every unvisited vertex reachable from it get zero.
            foreach (IAnalysisEdge edge in analysisGraph.Edges)
            {
                if (edge.ProductionPhaseCount(configurationIndex).Sum() == 0 && edge.ConsumptionPhaseCount(configurationIndex).Sum() != 0)
                {
                    PropagateFractionalRepetitionsFromVertex(analysisGraph, edge.Target, fractionalRepetitions, Rational.Zero, configurationIndex);
                    // Remembers the first edge source already holding zero at this point, as the
                    // vertex to force to one cycle if every count ends up zero.
                    initialNonZeroRepetitionVertex = (initialNonZeroRepetitionVertex == null) && (fractionalRepetitions[edge.Source] == Rational.Zero) ? edge.Source : initialNonZeroRepetitionVertex;
                }
                else if (edge.ProductionPhaseCount(configurationIndex).Sum() != 0 && edge.ConsumptionPhaseCount(configurationIndex).Sum() == 0)
                {
                    PropagateFractionalRepetitionsFromVertex(analysisGraph, edge.Source, fractionalRepetitions, Rational.Zero, configurationIndex);
                    initialNonZeroRepetitionVertex = (initialNonZeroRepetitionVertex == null) && (fractionalRepetitions[edge.Target] == Rational.Zero) ? edge.Target : initialNonZeroRepetitionVertex;
                }
            }

            // Each vertex still unvisited starts a new connected part at one; assigned vertices
            // return at once, so each part keeps the ratios set from its first vertex.
            foreach (IAnalysisVertex vertex in analysisGraph.Vertices)
            {
                PropagateFractionalRepetitionsFromVertex(analysisGraph, vertex, fractionalRepetitions, Rational.One, configurationIndex);
            }

            IDictionary<IAnalysisVertex, int> repetitionsVector = FromFractionalRepetitionsVector(analysisGraph, configurationIndex, fractionalRepetitions);

            // An all-zero vector balances every edge trivially, so one entry is forced to one cycle to
            // expose imbalance. With no vertices, All is true and First throws
            // InvalidOperationException, so a component needs at least one vertex.
            if (repetitionsVector.Values.All(c => c == 0))
            {
                IAnalysisVertex chosenVertex = initialNonZeroRepetitionVertex == null
                    ? analysisGraph.Vertices.First()
                    : initialNonZeroRepetitionVertex;
                repetitionsVector[chosenVertex] = chosenVertex.NumberOfPhases(configurationIndex);
            }

            // Every edge is checked against the final integer vector, and
            // ConsistencyHelpers.DeduceInconsistentExample picks the reported example from the
            // edges that fail.
            ISet<IAnalysisEdge> inconsistentEdges = new HashSet<IAnalysisEdge>(analysisGraph.Edges.Where(e => !IsConsistent(e, repetitionsVector, configurationIndex)));
            bool isDupeConsistent = inconsistentEdges.Count == 0;
            IList<IAnalysisEdge> inconsistentExample = ConsistencyHelpers.DeduceInconsistentExample(analysisGraph, inconsistentEdges);

            return new ConsistencyResult<int>(
                isDupeConsistent,
                repetitionsVector,
                inconsistentExample);
        }

        public static void PropagateFractionalRepetitionsFromVertex(IAnalysisGraph analysisGraph, IAnalysisVertex v, IDictionary<IAnalysisVertex, Rational> fractionalRepetitions, Rational repetitionValue, int configurationIndex = 0)
        {
            // First value wins: an assigned vertex is never overwritten, so a conflicting path is
            // not caught here but shows up later in IsConsistent.
            if (fractionalRepetitions[v] != Rational.MinusOne)
            {
                return;
            }

            fractionalRepetitions[v] = repetitionValue;

            IEnumerable<IAnalysisEdge> outEdges = analysisGraph.OutEdges(v);
            foreach (IAnalysisEdge outEdge in outEdges)
            {
                IAnalysisVertex targetVertex = outEdge.Target;

                // Forward step: target = value * production / consumption, so value 1 with
                // production 2 and consumption 3 gives 2/3. Edges with zero consumption are
                // skipped to avoid a zero denominator.
                int consumptionSum = outEdge.ConsumptionPhaseCount(configurationIndex).Sum();

                if (fractionalRepetitions[targetVertex] == Rational.MinusOne && consumptionSum > 0)
                {
                    int productionSum = outEdge.ProductionPhaseCount(configurationIndex).Sum();
                    Rational targetRepetition = repetitionValue * new Rational(productionSum, consumptionSum);
                    PropagateFractionalRepetitionsFromVertex(analysisGraph, targetVertex, fractionalRepetitions, targetRepetition, configurationIndex);
                }
            }

            IEnumerable<IAnalysisEdge> inEdges = analysisGraph.InEdges(v);
            foreach (IAnalysisEdge inEdge in inEdges)
            {
                IAnalysisVertex sourceVertex = inEdge.Source;

                // The backward step uses the inverse ratio, consumption / production, and skips
                // edges that produce nothing.
                int productionSum = inEdge.ProductionPhaseCount(configurationIndex).Sum();

                if (fractionalRepetitions[sourceVertex] == Rational.MinusOne && productionSum > 0)
                {
                    int consumptionSum = inEdge.ConsumptionPhaseCount(configurationIndex).Sum();
                    Rational sourceRepetition = repetitionValue * new Rational(consumptionSum, productionSum);
                    PropagateFractionalRepetitionsFromVertex(analysisGraph, sourceVertex, fractionalRepetitions, sourceRepetition, configurationIndex);
                }
            }
        }
    }
}
