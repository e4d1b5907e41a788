/*
 * Sizes each channel's buffer by simulating an as-soon-as-possible schedule for every
 * configuration chosen for analysis, and recording the largest token occupancy seen on each edge.
 * Run converts the caller's throughput constraints to edge terms. ForConfigurationSubset then
 * drives one simulation per configuration over a single shared depth dictionary, adjusts the
 * depths and writes them onto the edges. After that, ThroughputComputationAfterBufferSizing
 * computes schedules again to report the throughput those depths achieve. The edge-level results
 * are finally mapped back to the caller's channel type through the tuple's channel map.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuikGraph.Algorithms;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis;

namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    /// <summary>
    /// Computes the results of optimum buffer size and throughput with ordered schedules.
    /// </summary>
    internal static class OptimumBufferSizing
    {
        /// <summary>
        /// Returns null when the validity result is inconsistent, so callers must handle a missing
        /// result. Otherwise the repetitions vectors and fixed credit amounts come from that
        /// validity result.
        /// </summary>
        public static IBufferDepthResult<TChannel> Run<TActor, TChannel>(IAnalysisTuple<TActor, TChannel> tuple, IThroughputConstraint<TChannel> throughputConstraint, AnalysisOptions analysisOptions)
        {
            if (!tuple.ValidityResult.IsConsistent)
            {
                return null;
            }

            var repVecs = tuple.ValidityResult.RepetitionsVectors;

            var throughputConstraints = NationalInstruments.Restricted.MultirateDiagram.Analysis.Core.ConvertResults.ConvertInput(throughputConstraint.Constraints, tuple.ChannelMap);

            var propertyResult = ForConfigurationSubset(tuple.AnalysisGraph, throughputConstraints, tuple.DesignClockFrequencyHertz, repVecs, tuple.ValidityResult.FixedCreditAmounts,
                                                        tuple.ImplementationOptions, analysisOptions);

            var result = ConvertResults<TActor, TChannel>(propertyResult, tuple.ChannelMap);

            return result;
        }

        /// <summary>
        /// The buffer depths and the per-edge throughputs go through the same channel map. The
        /// iteration period and the conservativeness flag pass through unchanged.
        /// </summary>
        static IBufferDepthResult<TChannel> ConvertResults<TActor, TChannel>(IBufferDepthResult<IAnalysisEdge> result1, IChannelMap<TChannel> channelMap)
        {
            var bufferDepths = NationalInstruments.Restricted.MultirateDiagram.Analysis.Core.ConvertResults.ConvertResult(result1.Result, channelMap);

            var throughputDepths = NationalInstruments.Restricted.MultirateDiagram.Analysis.Core.ConvertResults.ConvertResult(result1.ThroughputResult.Result, channelMap);
            var throughputResult = new ThroughputResult<TChannel>(result1.ThroughputResult.IterationPeriod, throughputDepths, result1.ThroughputResult.IsConservative);

            var result = new BufferDepthResult<TChannel>(bufferDepths, throughputResult);

            return result;
        }

        /// <summary>
        /// The single depths dictionary only ever grows. It starts at each edge's initial token
        /// count, and every configuration's simulation raises entries with Math.Max, so each final
        /// depth covers the most demanding simulated configuration.
        /// </summary>
        static IBufferDepthResult<IAnalysisEdge> ForConfigurationSubset(IAnalysisGraph analysisGraph, IDictionary<IAnalysisEdge, int> throughputConstraints, int targetClockFrequency,
                                                                        IList<IDictionary<IAnalysisVertex, int>> repetitionsVectors, IDictionary<IAnalysisEdge, int> fixedCredit,
                                                                        ImplementationOptions implementationOptions, AnalysisOptions analysisOptions)
        {
            // With no vertices there is nothing to schedule, so a default result is returned
            // without simulating.
            if (analysisGraph.VertexCount == 0)
            {
                // There is nothing to do
                return new BufferDepthResult<IAnalysisEdge>();
            }

            var bufferDepths = new BufferDepthInDictionary(analysisGraph.EdgeCount);
            // Seeding with the initial token count ensures each depth is at least that count,
            // since those tokens occupy the buffer before any firing.
            analysisGraph.Edges.ForEach(e => { bufferDepths[e] = e.InitialTokenCount; });

            var harnessLatency = HarnessLatency.Get(implementationOptions);
            // The FIFO latency provider keeps a reference to bufferDepths, so when FIFO latency is
            // considered, the latency read during a simulation reflects the depths reached so far,
            // including those raised by earlier configurations.
            var fifoLatency = FIFOLatencyMinusOne.Get(implementationOptions, analysisGraph, bufferDepths);

            // Only the configuration indices returned here are simulated, and the same set is
            // later passed to the throughput computation.
            var dynamicConfigurations = IncompleteAnalysisHelpers.ConfigurationsForIncompleteAnalysis(analysisGraph, repetitionsVectors);

            foreach (var configurationIndex in dynamicConfigurations)
            {
                var repetitionsVector = repetitionsVectors[configurationIndex];
                // The target period later bounds how early each firing may start, and the
                // iteration count sets how many firings each vertex gets in the simulation.
                var targetIterationPeriod = BufferSizingHelpers.DetermineTargetIterationPeriod(analysisGraph, configurationIndex, throughputConstraints, targetClockFrequency,
                                                                                               repetitionsVector, implementationOptions);
                var iterationsToAnalyze = ScheduleComputationHelpers.DetermineIterationCountForSimulation(analysisGraph, configurationIndex, repetitionsVector, targetIterationPeriod,
                                                                                                          implementationOptions, analysisOptions.MinimumNumberOfIterationsToAnalyze,
                                                                                                          analysisOptions.MaximumNumberOfIterationsToAnalyze);
                ForSingleConfiguration(analysisGraph, configurationIndex, targetIterationPeriod, iterationsToAnalyze, repetitionsVector, harnessLatency, fifoLatency, bufferDepths);
            }

            // These adjustments run once, after every configuration has been simulated, so they
            // act on the final maxima rather than on per-configuration values.
            BufferSizingHelpers.FixDepthAroundDelayActors(bufferDepths, analysisGraph);
            BufferSizingHelpers.UpdateForImplementationOptions(bufferDepths, implementationOptions, fixedCredit, analysisGraph);

            // The adjusted depths are copied onto the edges before the throughput computation runs
            // on the same graph.
            analysisGraph.Edges.ForEach(e => { e.ChannelBufferDepth = bufferDepths[e]; });

            var throughputResults = ThroughputComputationAfterBufferSizing(analysisGraph, dynamicConfigurations, repetitionsVectors, targetClockFrequency, fixedCredit, implementationOptions,
                                                                           analysisOptions);
            var iterationPeriod = throughputResults.Item1;
            var throughputs = throughputResults.Item2;
            // The throughput result is marked conservative when any analyzed configuration failed
            // to reach steady state, or when the graph contains a cycle.
            var isConservative = !throughputResults.Item3 || !analysisGraph.IsDirectedAcyclicGraph();

            var throughputResult = new ThroughputResult<IAnalysisEdge>(iterationPeriod, throughputs, isConservative);

            var result = new BufferDepthResult<IAnalysisEdge>(bufferDepths, throughputResult);
            return result;
        }

        /// <summary>
        /// Greedy list-scheduling simulation. Each round considers vertices that still have firings
        /// left and enough input tokens for their current phase. It picks the one that can start
        /// earliest, then enqueues its outputs, dequeues its inputs and records its start. The loop
        /// stops when no vertex qualifies, either because every vertex has fired repetitions times
        /// iterationsToAnalyze or because the remaining ones are starved of input.
        /// </summary>
        static void ForSingleConfiguration(IAnalysisGraph analysisGraph, int configurationIndex, int targetIterationPeriod, int iterationsToAnalyze,
                                           IDictionary<IAnalysisVertex, int> repetitionsVector, IHarnessLatency harnessLatency, IFIFOLatency fifoLatency,
                                           IDictionary<IAnalysisEdge, int> bufferDepths)
        {
            // We compute a "symbolic schedule" for the configuration. This schedule has "enough iterations so that
            // the characteristics of the steady state have had the time to manifest.
            // It has exactly the right number of repetitions of all actors - for FIFO sizing we need all stimuli.
            // The real schedule, including all actors in the clump, appears later.

            var vertexStartTimes = new Dictionary<IAnalysisVertex, IList<int>>();
            // Each vertex's list of start times. Its length is the number of firings so far, which
            // also selects the phase and is checked against the firing quota.
            analysisGraph.Vertices.ForEach(v => { vertexStartTimes[v] = new List<int>(); });

            var analysisEdgeTokensQueues = new Dictionary<IAnalysisEdge, ITokensQueue>();
            // The second queue on each edge holds tokens already consumed until they expire, so
            // space still held after a read counts toward the depth. Only the first queue receives
            // the initial tokens.
            var analysisEdgeTokensQueues2 = new Dictionary<IAnalysisEdge, ITokensQueue>();
            foreach (var edge in analysisGraph.Edges)
            {
                if (edge.Source.IsPort() || edge.Target.IsPort())
                {
                    // port FIFO are circular buffer
                    analysisEdgeTokensQueues[edge] = new TokensQueue();
                    analysisEdgeTokensQueues2[edge] = new TokensQueue();
                }
                else
                {
                    // others are AWB_FIFO
                    analysisEdgeTokensQueues[edge] = new FPGATokensQueue();
                    analysisEdgeTokensQueues2[edge] = new FPGATokensQueue();
                }
                analysisEdgeTokensQueues[edge].EnqueueInitialTokens(edge.InitialTokenCount);
            }

            while (true)
            {
                IAnalysisVertex selectedVertex = null;
                var earliestStartTime = 0;

                foreach (var vertex in analysisGraph.Vertices)
                {
                    // A vertex that has met its quota is skipped; for example, repetitions 3 over
                    // 4 iterations allows 12 firings.
                    if (vertexStartTimes[vertex].Count >= repetitionsVector[vertex]*iterationsToAnalyze)
                    {
                        continue;
                    }

                    var inputsAreAvailable = true;
                    // The phase cycles with the firing count; for example, the fifth firing (count
                    // 4) of a 3-phase vertex uses phase 1.
                    var phase = vertexStartTimes[vertex].Count%vertex.NumberOfPhases(configurationIndex);
                    int earliestStartTimeForThisVertex;
                    if (vertexStartTimes[vertex].Count > 0)
                    {
                        // A firing cannot start before the previous start plus the initiation
                        // interval indexed by the phase of the firing now being considered.
                        var previousStart = vertexStartTimes[vertex].Last() + vertex.InitiationInterval(configurationIndex)[phase];

                        // make sure we don't impact the target period
                        var earliestForTargetPeriod = (int)Math.Floor(vertexStartTimes[vertex].Count*(double)targetIterationPeriod/repetitionsVector[vertex]);

                        // Takes the later of the two bounds. For example, with a target period of
                        // 100 and repetitions 4, the third firing (count 2) may not start before
                        // floor(2 * 100 / 4) = 50, even if the initiation interval would allow an
                        // earlier start.
                        earliestStartTimeForThisVertex = Math.Max(previousStart, earliestForTargetPeriod);
                    }
                    else
                    {
                        // The first firing may start at time 0, limited only by when its inputs
                        // become available.
                        earliestStartTimeForThisVertex = 0;
                    }

                    foreach (var edge in analysisGraph.InEdges(vertex))
                    {
                        // A single input edge holding fewer tokens than this phase consumes makes
                        // the vertex ineligible this round, and the remaining inputs are not
                        // checked.
                        if (analysisEdgeTokensQueues[edge].TokenCount < edge.ConsumptionPhaseCount(configurationIndex)[phase])
                        {
                            inputsAreAvailable = false;
                            break;
                        }

                        // The start is pushed back to the latest time at which any input edge can
                        // supply the tokens this phase needs.
                        earliestStartTimeForThisVertex = Math.Max(earliestStartTimeForThisVertex, analysisEdgeTokensQueues[edge].EarliestPossibleDequeue(edge.ConsumptionPhaseCount(configurationIndex)[phase]));
                    }

                    if (inputsAreAvailable)
                    {
                        // The earliest start wins. On a tie, the vertex with the larger value of
                        // repetitions minus firings so far wins; for example, repetitions 4 after
                        // 1 firing (3) beats repetitions 2 after 0 firings (2).
                        if (selectedVertex == null || earliestStartTimeForThisVertex < earliestStartTime
                            || (earliestStartTimeForThisVertex == earliestStartTime
                            && repetitionsVector[vertex] - vertexStartTimes[vertex].Count > repetitionsVector[selectedVertex] - vertexStartTimes[selectedVertex].Count))
                        {
                            selectedVertex = vertex;
                            earliestStartTime = earliestStartTimeForThisVertex;
                        }
                    }
                }

                // Remove tokens that expired
                foreach (var entry in analysisEdgeTokensQueues2)
                {
                    // Consumed tokens released by the chosen start time are dropped from the
                    // occupancy queues, so they stop counting toward the depth from then on.
                    entry.Value.DequeueExpiredTokens(earliestStartTime);
                }

                // Unable to find an actor that can fire, we are done
                if (selectedVertex == null)
                {
                    break;
                }

                // The phase is recomputed for the selected vertex, because the loop's phase
                // variable belongs to the last vertex examined.
                var phase2 = vertexStartTimes[selectedVertex].Count%selectedVertex.NumberOfPhases(configurationIndex);
                // Harness latency lengthens the execution, so outputs appear later and downstream
                // tokens wait longer in the buffers.
                var executionTime = selectedVertex.ExecutionTime(configurationIndex)[phase2] + harnessLatency[selectedVertex];
                var endOfExecutionTime = earliestStartTime + executionTime;

                // Produce
                foreach (var edge in analysisGraph.OutEdges(selectedVertex))
                {
                    // After each enqueue below, the edge's depth is raised to the peak of unread
                    // tokens plus consumed-but-unreleased tokens on that edge.
                    var production = edge.ProductionPhaseCount(configurationIndex)[phase2];
                    // Produced tokens become readable only at the end of execution plus this
                    // edge's FIFO latency, which is 0 when FIFO latency is not considered.
                    var timeAfterFifo = endOfExecutionTime + fifoLatency[edge];
                    // When the edge has a production access pattern, it is enqueued instead of the
                    // plain per-phase production count.
                    var accessPattern = edge.ProductionAccessPattern(configurationIndex);
                    if (accessPattern != null)
                        analysisEdgeTokensQueues[edge].Enqueue(accessPattern, timeAfterFifo);
                    else
                        analysisEdgeTokensQueues[edge].Enqueue(production, timeAfterFifo);

                    // update buffer depths
                    bufferDepths[edge] = Math.Max(bufferDepths[edge], analysisEdgeTokensQueues[edge].TokenCount
                        + analysisEdgeTokensQueues2[edge].TokenCount);
                }

                // Consumed input tokens stay allocated until execution end plus the largest FIFO
                // latency among the selected vertex's input edges.
                var maxFifoLatency = analysisGraph.InEdges(selectedVertex).Select(e => fifoLatency[e]).Max(0);
                var endOfFextTime = endOfExecutionTime + maxFifoLatency;
                // Deallocate input
                foreach (var edge in analysisGraph.InEdges(selectedVertex))
                {
                    var consumption = edge.ConsumptionPhaseCount(configurationIndex)[phase2];
                    // Tokens leave the readable queue at the start time but are added to the
                    // second queue until the end-of-fetch time, so they keep counting toward the
                    // depth until then.
                    analysisEdgeTokensQueues[edge].Dequeue(consumption, earliestStartTime);

                    var accessPattern = edge.ConsumptionAccessPattern(configurationIndex);
                    if (accessPattern != null)
                        analysisEdgeTokensQueues2[edge].Enqueue(accessPattern, endOfFextTime);
                    else
                        analysisEdgeTokensQueues2[edge].Enqueue(consumption, endOfFextTime);
                }

                // Recording the start raises the firing count, which drives the phase, the quota
                // check and the target-period bound in later rounds.
                vertexStartTimes[selectedVertex].Add(earliestStartTime);
            }
        }

        /// <summary>
        /// Computes a schedule again for each analyzed configuration. The overall iteration period
        /// is the largest average initiation interval, rounded up, and each edge keeps its smallest
        /// throughput across configurations. The third tuple item is true only when every schedule
        /// reached steady state.
        /// </summary>
        internal static Tuple<int, IDictionary<IAnalysisEdge, int>, bool> ThroughputComputationAfterBufferSizing(IAnalysisGraph analysisGraph, HashSet<int> configurationsToAnalyze,
                                                                                                                IList<IDictionary<IAnalysisVertex, int>> repetitionsVectors, int targetClockFrequency, IDictionary<IAnalysisEdge, int> fixedCredit,
                                                                                                                ImplementationOptions implementationOptions, AnalysisOptions analysisOptions)
        {
            var iterationPeriod = 0.0;
            var isSteadyState = true;

            IDictionary<IAnalysisEdge, int> throughputs = new Dictionary<IAnalysisEdge, int>(analysisGraph.EdgeCount);
            // int.MaxValue seeds the per-edge minimum, and an edge that no configuration updates
            // keeps it.
            analysisGraph.Edges.ForEach(e => { throughputs[e] = int.MaxValue; });

            foreach (var configurationIndex in configurationsToAnalyze)
            {
                var repetitionsVector = repetitionsVectors[configurationIndex];

                // initiationRefinement = -1 means use no refinement and use target initiation interval as best length
                // (as the depth computed here might get rounded up to some power of two in the compiler we'd prefer to use this option)
                var initiationRefinement = -1;
                var scheduleResult = ScheduleComputation.ForTopLevel(analysisGraph, configurationIndex, initiationRefinement, repetitionsVector, fixedCredit,
                                                                     implementationOptions, analysisOptions);

                var averageInitiationInterval = scheduleResult.InitiationIntervalAverage;
                iterationPeriod = Math.Max(iterationPeriod, averageInitiationInterval);
                // A single configuration that does not reach steady state clears the flag for the
                // whole result.
                isSteadyState = isSteadyState && scheduleResult.ReachedSteadyState;

                foreach (var edge in analysisGraph.Edges)
                {
                    // A non-positive average initiation interval gives throughput 0 without
                    // calling the conversion helper.
                    var throughput = averageInitiationInterval <= 0
                                         ? 0
                                         : ThroughputComputationHelpers.IterationPeriodToThroughput(edge, averageInitiationInterval, targetClockFrequency, repetitionsVector,
                                                                                                    configurationIndex);

                    // For example, a source with repetitions 0 in this configuration, or with
                    // all-zero production, leaves the edge's minimum untouched.
                    if (repetitionsVector[edge.Source]*edge.ProductionPhaseCount(configurationIndex).Sum() > 0)
                        // actor is not actuated every iteration, so don't take it in to account
                        throughputs[edge] = Math.Min(throughputs[edge], throughput);
                }
            }

            // Ceiling rounds the largest average upward; for example, 12.3 becomes 13.
            return Tuple.Create((int)Math.Ceiling(iterationPeriod), throughputs, isSteadyState);
        }
    }
}
