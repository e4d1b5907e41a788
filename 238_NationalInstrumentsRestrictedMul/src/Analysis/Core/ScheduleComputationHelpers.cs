/*
 * Computes and reads simulated schedules held as per-vertex lists of start times.
 * DetermineIterationCountForSimulation picks how many iterations a simulation should run, from a
 * target period, a latency estimate and bounded buffers, clamped to caller limits.
 * ComputeIterationPeriod then reads the simulated start times back as a period: a lower bound for
 * acyclic graphs with unbounded buffers, one of two steady-state heuristics chosen by the analysis
 * options, or a makespan fallback when the heuristic finds no period. ComputeLatency gives the
 * finish time of the first iteration. FlattenSchedule turns start times relative to a parent
 * vertex into absolute ones.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis;
using QuikGraph.Algorithms;

#endregion

namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    internal static class ScheduleComputationHelpers
    {
        /// <summary>
        /// Returns an iteration count clamped to the given minimum and maximum. It must be long
        /// enough for the slowest vertex's work to span several periods, and for every bounded
        /// buffer whose producer outpaces its consumer to fill up.
        /// </summary>
        public static int DetermineIterationCountForSimulation(
            this IAnalysisGraph analysisGraph, int configurationIndex,
            IDictionary<IAnalysisVertex, int> repetitionsVector,
            int targetIterationPeriod, ImplementationOptions implementationOptions,
            int minimumIterationCount, int maximumIterationCount)
        {
            if (targetIterationPeriod <= 0)
            {
                var iterationPeriodLowerBound = MinimumInitiationInterval.LowerBound(analysisGraph, configurationIndex,
                    repetitionsVector, implementationOptions);
                targetIterationPeriod = Math.Max(1, iterationPeriodLowerBound);
            }

            // Per-vertex latency estimate: repetitions times the summed execution time of all
            // phases, divided by the phase count in integer arithmetic. For example, 3 repetitions
            // with phase times {2,4} over 2 phases gives 3*6/2 = 9.
            var maximumLatency = analysisGraph.Vertices.
                Select(v =>
                    (repetitionsVector[v] * v.ExecutionTime(configurationIndex).Sum()) / v.NumberOfPhases(configurationIndex)).
                Max(1);
            // Enough iterations to cover the largest latency plus one. A latency of 9 with a
            // target period of 4 gives 9/4+1 = 3.
            var iterationCount = maximumLatency / targetIterationPeriod + 1;

            // Only bounded buffers (depth > 0) are considered, so unbounded depth -1 and depth 0
            // are excluded. Both endpoints need a positive initiation interval sum, because those
            // sums are divisors below.
            var edgesWithBuffers = analysisGraph.Edges.Where(
                e => e.ChannelBufferDepth > 0
                     && e.Source.InitiationInterval(configurationIndex).Sum() > 0
                     && e.Target.InitiationInterval(configurationIndex).Sum() > 0);
            foreach (var edge in edgesWithBuffers)
            {
                double sourceInitiationRatio =
                    repetitionsVector[edge.Source] * (double)edge.ProductionPhaseCount(configurationIndex).Sum() /
                    (double)edge.Source.InitiationInterval(configurationIndex).Sum();
                double targetInitiationRatio =
                    repetitionsVector[edge.Target] * (double)edge.ConsumptionPhaseCount(configurationIndex).Sum() /
                    (double)edge.Target.InitiationInterval(configurationIndex).Sum();
                // Only when the source side's ratio is higher does the buffer fill over time. The
                // iterations needed to reach its depth are the depth divided by the per-iteration
                // surplus, rounded up. For example, depth 8, ratios 2 and 1 and a source interval
                // sum of 2 give ceil(8/(1*2)) = 4.
                if (sourceInitiationRatio > targetInitiationRatio)
                {
                    int minimumIterationsToCheckAllInitiations = (int)Math.Ceiling(
                        edge.ChannelBufferDepth
                        / ((sourceInitiationRatio - targetInitiationRatio) * edge.Source.InitiationInterval(configurationIndex).Sum()));
                    iterationCount = Math.Max(iterationCount, minimumIterationsToCheckAllInitiations);
                }
            }

            // The minimum is applied before the maximum, so if the minimum exceeds the maximum,
            // the maximum wins.
            iterationCount = Math.Max(minimumIterationCount, iterationCount);
            iterationCount = Math.Min(maximumIterationCount, iterationCount);

            return iterationCount;
        }

        public static int DetermineIterationCountForSimulation(
            this IAnalysisGraph analysisGraph, int configurationIndex,
            IDictionary<IAnalysisVertex, int> repetitionsVector,
            ImplementationOptions implementationOptions,
            int minimumIterationCount, int maximumIterationCount)
        {
            return DetermineIterationCountForSimulation(analysisGraph, configurationIndex, repetitionsVector,
                -1, implementationOptions, minimumIterationCount, maximumIterationCount);
        }

        /// <summary>
        /// True when every vertex in the map has at least iterationCount * repetitions start times,
        /// i.e. the simulation produced every firing of every analysed iteration.
        /// </summary>
        private static bool IsCompleteSchedule(this IDictionary<IAnalysisVertex, IList<int>> vertexStartTimes,
            int iterationCount, IDictionary<IAnalysisVertex, int> repetitionsVector)
        {
            foreach (var kvPair in vertexStartTimes)
            {
                var v = kvPair.Key;
                if (kvPair.Value.Count < iterationCount * repetitionsVector[v])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns (iteration period multiplier, cycle count over that many iterations, whether the
        /// result came from the bound or a steady-state heuristic). A makespan result and the two
        /// special cases leave the flag false.
        /// </summary>
        public static Tuple<int, int, bool> ComputeIterationPeriod(
            this IDictionary<IAnalysisVertex, IList<int>> vertexStartTimes, IAnalysisGraph analysisGraph,
            IDictionary<IAnalysisVertex, int> repetitionsVector, int iterationsToAnalyze,
            int configurationIndex, ImplementationOptions implementationOptions,
            AnalysisOptions analysisOptions)
        {
            int iterationPeriodMultiplier = 0;
            int iterationPeriodCycleCount = 0;
            bool sustainableAssumptionChecked = false;

            // An incomplete simulation cannot be analysed, so it reports multiplier 1 with zero
            // cycles.
            if (!IsCompleteSchedule(vertexStartTimes, iterationsToAnalyze, repetitionsVector))
            {
                iterationPeriodMultiplier = 1;
                iterationPeriodCycleCount = 0;
            }
            else if (repetitionsVector.Values.All(r => r == 0))
            {
                // Special case if the entire graph is an edge induced subgraph (EIS)
                iterationPeriodMultiplier = 1;
                iterationPeriodCycleCount = 0;
            }
            else
            {
                // Acyclic graph with all buffers unbounded: throughput is limited only by the
                // initiation intervals, so the analytical lower bound is used directly.
                if (analysisGraph.IsDirectedAcyclicGraph() &&
                    analysisGraph.Edges.All(e => e.ChannelBufferDepth == -1))
                {
                    // For acyclic graphs with unbounded buffers we compute the
                    // best possible throughput. Unbounded buffers have 
                    // channel buffer depth of -1.
                    iterationPeriodMultiplier = 1;

                    iterationPeriodCycleCount = MinimumInitiationInterval.LowerBound(analysisGraph,
                        configurationIndex, repetitionsVector, implementationOptions);
                    sustainableAssumptionChecked = true;
                }
                else
                {
                    // If the heuristic value matches neither case, the multiplier stays 0 and the
                    // makespan fallback below runs.
                    switch (analysisOptions.SteadyStateDetectionHeuristic)
                    {
                        case SteadyStateDetectionHeuristic.AverageOneThroughput:
                            {
                                var pair = vertexStartTimes.
                                    ComputeIterationPeriodUsingSteadyStateDetection1(repetitionsVector);
                                iterationPeriodMultiplier = pair.Item1;
                                iterationPeriodCycleCount = pair.Item2;
                                break;
                            }

                        case SteadyStateDetectionHeuristic.AverageTwoThroughput:
                            {
                                var pair = vertexStartTimes.
                                    ComputeIterationPeriodUsingSteadyStateDetection2(iterationsToAnalyze,
                                    repetitionsVector);
                                iterationPeriodMultiplier = pair.Item1;
                                iterationPeriodCycleCount = pair.Item2;
                                break;
                            }
                    }

                    // A positive multiplier means the heuristic found a repeating pattern in the
                    // start times.
                    if (iterationPeriodMultiplier > 0)
                    {
                        sustainableAssumptionChecked = true;
                    }
                    else
                    {
                        // Fallback: treats the whole simulated run as one period of
                        // iterationsToAnalyze iterations.
                        var pair = vertexStartTimes.ComputeIterationPeriodUsingMakespan(analysisGraph, iterationsToAnalyze,
                            configurationIndex, implementationOptions);
                        iterationPeriodMultiplier = pair.Item1;
                        iterationPeriodCycleCount = pair.Item2;
                    }
                }
            }
            return Tuple.Create(iterationPeriodMultiplier, iterationPeriodCycleCount,
                sustainableAssumptionChecked);
        }

        /// <summary>
        /// Checks whether start times repeat every r iterations. For each vertex with nonzero delay
        /// and positive repetitions, it compares the last firing of iteration k with the last
        /// firing of iteration k-r, walking k down from the final iteration. It returns how many
        /// consecutive comparisons matched (the minimum over vertices) and the common difference
        /// lambda, or (0,0) if any vertex has too few start times.
        /// </summary>
        private static Tuple<int, int> CheckPeriodicity(this IDictionary<IAnalysisVertex, IList<int>> vertexStartTimes, int r,
            int iterationCount, IDictionary<IAnalysisVertex, int> repetitionsVector, int numberOfIterationsToScan)
        {
            r = r <= 0 ? 1 : r;
            int n = 0;
            int lambda = 0;
            bool firstCheck = true;
            foreach (var kvPair in vertexStartTimes)
            {
                IAnalysisVertex v = kvPair.Key;
                IList<int> startTimes = kvPair.Value;
                int numberOfInitiations = startTimes.Count;
                int Rv = repetitionsVector[v];
                if (numberOfInitiations < Rv * iterationCount)
                {
                    n = 0;
                    lambda = 0;
                    break;
                }
                // The first difference seen on the first qualifying vertex fixes lambda for every
                // later vertex. A vertex with no matching comparison drives n to 0. If no vertex
                // qualifies, n stays 0.
                if (!v.IsZeroDelay() && Rv > 0)
                {
                    int consecutiveSequenceCount = 0;
                    // Scans at most numberOfIterationsToScan steps and stops before k-r would go
                    // below iteration 0.
                    for (int k = iterationCount - 1; ((k - r) >= 0) && (iterationCount - 1 - k) < numberOfIterationsToScan; --k)
                    {
                        int k_minus_r = k - r;
                        // Index of the last firing in iteration k. With Rv = 2 and k = 9 this is
                        // 19, and for k-r with r = 1 it is 17.
                        int i_k = Rv * k + Rv - 1;
                        int i_k_minus_r = Rv * k_minus_r + Rv - 1;
                        int t_k = startTimes[i_k];
                        int t_k_minus_r = startTimes[i_k_minus_r];
                        int diff = t_k - t_k_minus_r;
                        if (firstCheck)
                        {
                            lambda = diff;
                            n = iterationCount;
                            firstCheck = false;
                        }
                        if (diff != lambda)
                        {
                            break;
                        }
                        ++consecutiveSequenceCount;
                        if (consecutiveSequenceCount >= n)
                        {
                            break;
                        }
                    }
                    n = Math.Min(n, consecutiveSequenceCount);
                }
            }
            return Tuple.Create<int, int>(n, lambda);
        }

        /// <summary>
        /// Tries periods of 1 to 4 iterations in turn and accepts the first r for which more than 7
        /// consecutive checks (out of at most 9 scanned) agree. This needs at least 8 + r simulated
        /// iterations. Returns (0,0) when no r qualifies.
        /// </summary>
        private static Tuple<int, int> ComputeIterationPeriodUsingSteadyStateDetection2(
            this IDictionary<IAnalysisVertex, IList<int>> vertexStartTimes,
            int iterationCount, IDictionary<IAnalysisVertex, int> repetitionsVector)
        {
            int iterationPeriodMultiplier = 0;
            int iterationPeriodCycleCount = 0;
            int numberOfIterationsToScan = 7;

            for (int r = 1; r <= 4; ++r)
            {
                var pair = CheckPeriodicity(vertexStartTimes, r, iterationCount, repetitionsVector, numberOfIterationsToScan + 2);
                int n = pair.Item1;
                int lambda = pair.Item2;
                if (n > numberOfIterationsToScan)
                {
                    iterationPeriodMultiplier = r;
                    iterationPeriodCycleCount = lambda;
                    break;
                }
            }
            return Tuple.Create<int, int>(iterationPeriodMultiplier, iterationPeriodCycleCount);
        }

        /// <summary>
        /// Tries iteration counts 1 to 4. For each, every nonzero-delay vertex with positive
        /// repetitions must have its last three start times, spaced n = count * repetitions firings
        /// apart, differ by the same amount, and that amount must be shared by all such vertices.
        /// Returns the first count that works with its difference, or (0,0).
        /// </summary>
        private static Tuple<int, int> ComputeIterationPeriodUsingSteadyStateDetection1(
            this IDictionary<IAnalysisVertex, IList<int>> vertexStartTimes,
            IDictionary<IAnalysisVertex, int> repetitionsVector)
        {
            int iterationPeriodMultiplier = 0;
            int iterationPeriodCycleCount = 0;
            // -1 marks "no candidate yet". The loop condition stops the search once a candidate of
            // zero or more survives.
            int iterationPeriodCycleCountCandidate = -1;

            for (int iterationCountToConsider = 1;
                iterationCountToConsider <= 4 && iterationPeriodCycleCountCandidate < 0;
                ++iterationCountToConsider)
            {
                foreach (var kvPair in vertexStartTimes)
                {
                    IAnalysisVertex v = kvPair.Key;
                    IList<int> startTimes = kvPair.Value;
                    int numberOfInitiations = startTimes.Count;
                    if (!v.IsZeroDelay() && repetitionsVector[v] > 0)
                    {
                        int n = iterationCountToConsider * repetitionsVector[v];
                        // The three sampled start times need at least 1 + 2n entries. Any failing
                        // vertex clears the candidate and moves on to the next iteration count.
                        if (numberOfInitiations < 1 + 2 * n)
                        {
                            iterationPeriodCycleCountCandidate = -1;
                            iterationPeriodMultiplier = 0;
                            iterationPeriodCycleCount = 0;
                            break;
                        }
                        // Example: repetitions 2 and count 1 give n = 2. With 10 start times,
                        // indices 9, 7 and 5 are compared, and times 40, 30, 20 yield a candidate
                        // of 10.
                        int i = numberOfInitiations - 1;
                        int startTime1 = startTimes[i - 0];
                        int startTime2 = startTimes[i - n];
                        int startTime3 = startTimes[i - 2 * n];
                        iterationPeriodCycleCountCandidate = iterationPeriodCycleCountCandidate < 0 ?
                            startTime1 - startTime2 : iterationPeriodCycleCountCandidate;
                        if (startTime1 - startTime2 != iterationPeriodCycleCountCandidate
                            || startTime2 - startTime3 != iterationPeriodCycleCountCandidate)
                        {
                            iterationPeriodCycleCountCandidate = -1;
                            iterationPeriodMultiplier = 0;
                            iterationPeriodCycleCount = 0;
                            break;
                        }
                    }
                }

                if (iterationPeriodCycleCountCandidate >= 0)
                {
                    iterationPeriodMultiplier = iterationCountToConsider;
                    iterationPeriodCycleCount = iterationPeriodCycleCountCandidate;

                    // Ceiling of cycles per iteration. Storing it as the candidate, which is zero
                    // or more, is what ends the outer loop after a success.
                    var throughputUpperBound = (iterationPeriodCycleCount + iterationPeriodMultiplier - 1) / iterationPeriodMultiplier;

                    iterationPeriodCycleCountCandidate = throughputUpperBound;
                }
            }

            return Tuple.Create<int, int>(iterationPeriodMultiplier, iterationPeriodCycleCount);
        }

        /// <summary>
        /// The period is the latest finish time over all vertices: last start time plus the last
        /// phase's execution time plus harness latency. An empty start list counts as start time 0
        /// through LastOrDefault.
        /// </summary>
        private static Tuple<int, int> ComputeIterationPeriodUsingMakespan(
            this IDictionary<IAnalysisVertex, IList<int>> vertexStartTimes,
            IAnalysisGraph analysisGraph, int iterationsToAnalyze,
            int configurationIndex, ImplementationOptions implementationOptions)
        {
            IHarnessLatency harnessLatency = HarnessLatency.Get(implementationOptions);

            int iterationPeriod = 0;
            foreach (var vertex in analysisGraph.Vertices)
            {
                var latency = vertex.ExecutionTime(configurationIndex).Last() + harnessLatency[vertex];
                iterationPeriod = Math.Max(iterationPeriod, vertexStartTimes[vertex].LastOrDefault() + latency);
            }
            return Tuple.Create<int, int>(iterationsToAnalyze, iterationPeriod);
        }

        /// <summary>
        /// Latest finish time of the first iteration. For each vertex with positive repetitions and
        /// enough start times, it takes firing index repetitions-1, the last firing of iteration 0.
        /// Example: 3 repetitions, starts [0,5,10,...], last phase time 4 and harness latency 1
        /// give 10+4+1 = 15. Returns 0 if no vertex qualifies.
        /// </summary>
        public static int ComputeLatency(this IDictionary<IAnalysisVertex, IList<int>> vertexStartTimes,
            IAnalysisGraph analysisGraph, IDictionary<IAnalysisVertex, int> repetitionsVector,
            int configurationIndex, ImplementationOptions implementationOptions)
        {
            int iterationLatency = 0;
            var harnessLatency = HarnessLatency.Get(implementationOptions);

            foreach (var vertex in analysisGraph.Vertices)
            {
                int repetitionCount = repetitionsVector[vertex];
                if (repetitionCount > 0 && vertexStartTimes[vertex].Count >= repetitionCount)
                {
                    int latency = vertex.ExecutionTime(configurationIndex).Last() + harnessLatency[vertex];
                    iterationLatency = Math.Max(iterationLatency,
                        vertexStartTimes[vertex][repetitionCount - 1] + latency);
                }
            }
            return iterationLatency;
        }

        public static IDictionary<IAnalysisVertex, IList<int>> FlattenSchedule(
            this IDictionary<IAnalysisVertex, IList<int>> actorStartTimes, IAnalysisGraph g)
        {
            // Works on a new dictionary, so entries added or replaced here do not touch the
            // caller's dictionary.
            IDictionary<IAnalysisVertex, IList<int>> flatSchedule =
                new Dictionary<IAnalysisVertex, IList<int>>(actorStartTimes);
            // Walks vertices top-down so that a parent's entry is processed before its children
            // read it. Vertices without entries get an empty list, which yields an empty flattened
            // list for them and their children.
            foreach (var vertex in g.VerticesInTopDownOrder())
            {
                if (!flatSchedule.ContainsKey(vertex))
                {
                    flatSchedule[vertex] = new int[]{};
                }

                var parent = vertex.Parent;
                if (parent != null)
                {
                    IList<int> parentStartTimes = flatSchedule[(IAnalysisVertex)parent];
                    IList<int> startTimes = flatSchedule[vertex];
                    // Every parent start is combined with every child-relative start. Parent
                    // [0,10] and child [1,3] become [1,3,11,13], grouped by parent firing.
                    int[] flatStartTimes = new int[parentStartTimes.Count * startTimes.Count];
                    for (int i = 0; i < parentStartTimes.Count; ++i)
                    {
                        var parentStartTime = parentStartTimes[i];
                        int j_i = i * startTimes.Count;
                        for (int j = 0; j < startTimes.Count; ++j)
                        {
                            flatStartTimes[j_i + j] = parentStartTime + startTimes[j];
                        }
                    }
                    flatSchedule[vertex] = flatStartTimes;
                }
            }
            return flatSchedule;
        }
    }
}
