using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis;
using QuikGraph;
using QuikGraph.Algorithms;
using System;
using System.Collections.Generic;
using System.Linq;
using Event = NationalInstruments.Core.ContentId;

namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{

    /// <summary>
    /// Computes one or more schedules for a given analysis graph.
    /// A schedule is computed for each configuration to be analyzed.
    /// </summary>
    internal class ScheduleComputation
    {
        /// <summary>
        /// Computes the schedule of a given analysis tuple
        /// </summary>
        /// <param name="analysisTuple">Analysis tuple to compute a schedule for</param>
        /// <param name="iterationsToAnalyze">Number of iterations to analyze</param>
        /// <param name="analysisOptions">Options to control analysis behavior</param>
        /// <returns>IScheduleResult for each configuration of the analysis tuple</returns>
        public static IDictionary<IDictionary<Event, int>, IScheduleResult<TActor>> Run<TActor, TChannel>(IAnalysisTuple<TActor, TChannel> analysisTuple, int iterationsToAnalyze, AnalysisOptions analysisOptions)
        {
            // Keys are the parameter configurations themselves, so each result is looked up by its
            // configuration dictionary rather than by its index.
            var results = new Dictionary<IDictionary<Event, int>, IScheduleResult<TActor>>();

            foreach (var config in analysisTuple.ParameterConfigurations.AllConfigurations)
            {
                var configurationIndex = config.Key;
                var paramConfig = config.Value;
                var scheduleResult = Run(analysisTuple, iterationsToAnalyze, configurationIndex, analysisOptions);
                // Add throws ArgumentException if two configurations produce keys that compare
                // equal.
                results.Add(paramConfig, scheduleResult);
            }

            return results;
        }

        /// <summary>
        /// Computes the schedule of a given analysis tuple for a single configuration.
        /// </summary>
        /// <param name="tuple">Analysistuple to compute a schedule for</param>
        /// <param name="iterationsToAnalyze">Number of iterations to analyze</param>
        /// <param name="configurationIndex">Configuration to analyze</param>
        /// <param name="analysisOptions">Options to control analysis behavior</param>
        /// <returns>IScheduleResult of the analysis graph</returns>
        private static IScheduleResult<TActor> Run<TActor, TChannel>(IAnalysisTuple<TActor, TChannel> tuple, int iterationsToAnalyze, int configurationIndex, AnalysisOptions analysisOptions)
        {
            // The repetitions vector is chosen per configuration, while the fixed credit amounts
            // are shared by every configuration.
            var conversion = ConvertResults.ConvertSchedule(ScheduleAllHierarchies(tuple.AnalysisGraph, tuple.ValidityResult.RepetitionsVectors[configurationIndex], 
                                                                    tuple.ValidityResult.FixedCreditAmounts, 
                                                                  iterationsToAnalyze, configurationIndex, tuple.ImplementationOptions, analysisOptions), tuple.ActorMap);
            return conversion;
        }

        /// <summary>
        /// Schedules all hierarchies of a given analysis graph.
        /// </summary>
        /// <returns>IScheduleResult for the given configuration</returns>
        private static IScheduleResult<IAnalysisVertex> ScheduleAllHierarchies(IAnalysisGraph g, IDictionary<IAnalysisVertex, int> repetitionsVector,
                                                                       IDictionary<IAnalysisEdge, int> fixedCredit,
                                                                       int iterationsToAnalyze, int configurationIndex,
                                                                       ImplementationOptions implementationOptions, AnalysisOptions analysisOptions)
        {
            // Latency, periodicity, period, iteration count and steady state come only from the
            // top level; nested clumps contribute start times alone.
            var topLevelResult = ForTopLevel(g, configurationIndex, iterationsToAnalyze, repetitionsVector, fixedCredit, implementationOptions, analysisOptions);

            // Get the latency, r-periodicity, and t-period from the top-level schedule.
            var latency = topLevelResult.ScheduleLatency;
            var periodicity = topLevelResult.RPeriodicity;
            var period = topLevelResult.TPeriod;

           var topLevelActorStartTimes = topLevelResult.ActorStartTimes;
            var iterationsRequired = topLevelResult.NumberOfIterationsAnalyzed;
            var reachedSteadyState = topLevelResult.ReachedSteadyState;

            // get the schedule results from the underlying graphs.
            foreach (var underlyingGraph in g.UnderlyingGraphsInTopDownOrder())
            {
                // Parents are processed before their children, so the start times are merged
                // top-down.
                var scheduleOfHierarchy = ScheduleClump(underlyingGraph, configurationIndex, repetitionsVector);
                topLevelActorStartTimes.Combine(scheduleOfHierarchy.ActorStartTimes);
            }


            // Flattening runs only after every clump's start times have been merged into the
            // top-level map.
            topLevelActorStartTimes = ScheduleComputationHelpers.FlattenSchedule(topLevelActorStartTimes, g);
            

            return new ScheduleResult<IAnalysisVertex>(latency, periodicity, period, topLevelActorStartTimes, iterationsRequired, reachedSteadyState);
        }

        /// <summary>
        /// Schedules an single clump.
        /// This method delegates to other schedule methods depending on the models of computation of
        /// child actors of the clump.
        /// </summary>
        /// <returns>IScheduleResult for the clump</returns>
        private static IScheduleResult<IAnalysisVertex> ScheduleClump(IAnalysisGraph g, int configurationIndex, IDictionary<IAnalysisVertex, int> repetitionsVector)
        {

            // Each clump kind gets its own scheduler; an unlisted kind gets an empty result with
            // no start times and ReachedSteadyState false.
            switch (g.Parent.Type)
            {
                case HierarchicalVertexType.UnwiredActor:
                case HierarchicalVertexType.Simple:
                case HierarchicalVertexType.HLSHomogeneous:

                    
                    return ScheduleTrivialClump(g);

                case HierarchicalVertexType.BuddyHomogeneous:

                    return ScheduleBuddyClump(g, configurationIndex, repetitionsVector);
                case HierarchicalVertexType.DSPDHomogeneous:

                    // Uses each edge's Delay, keeps zero-delay sources at time 0, and throws
                    // InvalidOperationException if in-edges disagree on a vertex's start.
                    return ForHomogeneousClump(g, false);

                case HierarchicalVertexType.StaticSchedule:
                    return ForStaticScheduleClumpWithSingleExecution(g);

                default:
                    return new ScheduleResult<IAnalysisVertex>();
            }
        }



        /// <summary>
        /// Schedules a trivial clump of single actors
        /// </summary>
        private static IScheduleResult<IAnalysisVertex> ScheduleTrivialClump(IAnalysisGraph g)
        {
            var latency = 0;
            var periodicity = 1;
            var period = 0;
            var vertexStartTimes = new Dictionary<IAnalysisVertex, IList<int>>();
            var iterationsRequired = 1;
            var success = true;
            // A new int[1] holds 0, so every vertex fires once at relative time 0.
            g.Vertices.ForEach(v => vertexStartTimes[v] = new int[1]);

            return new ScheduleResult<IAnalysisVertex>(latency, periodicity, period, vertexStartTimes, iterationsRequired, success);
        }

        /// <summary>
        /// Schedules a clump of actors using the buddy model of computation.
        /// </summary>
        /// <returns>IScheduleResult for the clump</returns>
        private static IScheduleResult<IAnalysisVertex> ScheduleBuddyClump(IAnalysisGraph g, int configurationIndex, IDictionary<IAnalysisVertex, int> repetitionsVector)
        {
            var vertexStartTimes = new Dictionary<IAnalysisVertex, IList<int>>();
            // The first vertex with a positive total execution time is taken as the multirate
            // node; First throws InvalidOperationException if there is none.
            var multirateNode = g.Vertices.First(v => v.ExecutionTime(configurationIndex).Sum() > 0);

            // require Q[Trivial Buddy] / Q[N] iterations of N
            var Q_N = repetitionsVector[multirateNode];
            vertexStartTimes[multirateNode] = new int[1];

            var trivialBuddies = g.Vertices.Where(v => v != multirateNode);
            foreach (var v in trivialBuddies)
            {
                // Integer division drops any remainder. Example: Q[v] = 8 and Q_N = 2 give 4
                // firings, started at 0, 1, 2 and 3.
                var firingsRequired = repetitionsVector[v] / Q_N;
                vertexStartTimes[v] = Enumerable.Range(0, firingsRequired).ToList();
            }
            // Latency 0, periodicity 1, period 0 and one iteration are fixed for buddy clumps.
            return new ScheduleResult<IAnalysisVertex>(0, 1, 0, vertexStartTimes, 1, true);
        }

        /// <summary>
        /// Schedules the top level analysis graph for a single K-periodic invocation.
        /// </summary>
        /// <param name="analysisGraph">The analysis graph</param>
        /// <param name="configurationIndex">The configuration to analyze</param>
        /// <param name="iterationsToAnalyze">Number of iterations to analyze. If negative, an appropriate number of iterations will be determined internally</param>
        /// <param name="repetitionsVector">The repetitions vector of the analysis graph</param>
        /// <param name="fixedCredit">Fixed credit amounts of the edges</param>
        /// <param name="implementationOptions">Options describing the implementation</param>
        /// <param name="analysisOptions">Options to control analysis behavior</param>
        public static IScheduleResult<IAnalysisVertex> ForTopLevel(IAnalysisGraph analysisGraph,
                                       int configurationIndex,
                                       int iterationsToAnalyze,
                                       IDictionary<IAnalysisVertex, int> repetitionsVector,
                                       IDictionary<IAnalysisEdge, int> fixedCredit,
                                       ImplementationOptions implementationOptions, AnalysisOptions analysisOptions)
        {
            // An empty graph returns the default result, which reports no steady state.
            if (analysisGraph.VertexCount == 0)
            {
                return new ScheduleResult<IAnalysisVertex>();
            }
            // Add buffers to a copy of the clump.
            var g = analysisGraph.CreateBufferedGraph();
            
            var harnessLatency = HarnessLatency.Get(implementationOptions); 
            var harnessIIExtra = HarnessIIExtra.Get(implementationOptions);
            var fifoLatency = FIFOLatencyMinusOne.Get(implementationOptions, analysisGraph, BufferDepthInEdge.Instance);

            var vertexStartTimes = new Dictionary<IAnalysisVertex, IList<int>>();
            foreach (var v in g.Vertices)
            {
                vertexStartTimes[v] = new List<int>();
            }
            // Initialize the token queues by enqueuing initial token
            var edgeTokensQueue = new Dictionary<IAnalysisEdge, ITokensQueue>();
            foreach (var e in g.Edges)
            {
                
                if (e.Source.IsPort() || e.Target.IsPort())
                {   // Iteration interval doesn't matter for ports, so we are just using normal queue for them.
                    edgeTokensQueue[e] = new TokensQueue();
                }
                else
                {
                    edgeTokensQueue[e] = new FPGATokensQueue();
                }
                // Initial tokens are loaded before any firing, so actors on cycles or behind
                // delays can become fireable.
                edgeTokensQueue[e].EnqueueInitialTokens(e.InitialTokenCount);
            }

            // Zero counts as a request for automatic selection, as negative values do.
            if (iterationsToAnalyze <= 0)
            {
                // If the max Q exceeds some threshold, set the number of iterations analyzed to 1.
                // Some schedules have such high repetitions that we simply can't analyze all firings before timing out and running out of memory.
                // Since we know each iteration is identical, we just don't analyze any more.
                if (repetitionsVector.Values.Max() > 100000)
                {
                    iterationsToAnalyze = 1;
                }
                else
                {
                    iterationsToAnalyze =   ScheduleComputationHelpers.DetermineIterationCountForSimulation(analysisGraph, configurationIndex, repetitionsVector, implementationOptions,
                                                                                                    analysisOptions.MinimumNumberOfIterationsToAnalyze, analysisOptions.MaximumNumberOfIterationsToAnalyze);
                    // Ten iterations of margin, capped at the maximum. Example: 25 determined with
                    // a maximum of 30 gives 30.
                    iterationsToAnalyze = Math.Min(iterationsToAnalyze + 10, analysisOptions.MaximumNumberOfIterationsToAnalyze);
                }
            }

            // This is the count reported and passed to the period calculation; only the timeout
            // branch lowers it.
            var requestedIterations = iterationsToAnalyze;
            // Break if schedule computation runs for more than 20 seconds.
            // This timeout is for the sole purpose of safeguarding from badly designed DSP diagrams.
            // Normal cases don't and shouldn't run that long.
            var startTime = DateTime.Now;
            var timeout = TimeSpan.FromSeconds(20);
            var endTime = startTime.Add(timeout);
            var timedOut = false;

            while (!timedOut) // Break out of the loop if any firing cannot be done.
            {
                if (DateTime.Now > endTime)
                {
                    timedOut = true;
                }

                // If at least one full iteration of all actors has been analyzed, stop with that many iterations.
                if (timedOut)
                {
                    // Completed full iterations of the least advanced vertex. Example: Q[v] = 4
                    // with 9 recorded starts gives 2.
                    var peak = g.Vertices.Select(v => vertexStartTimes[v].Count / repetitionsVector[v]).ToList().Min();
                    // If no vertex has a full iteration yet, this pass still fires, and the loop
                    // then exits through its condition with requestedIterations unchanged.
                    if (peak > 0)
                    {
                        requestedIterations = peak;
                        break;
                    }
                }

                IAnalysisVertex fireableVertex = null;

                // Find the first actor that still needs firings and can be fired.
                // It is then fired the maximum possible number of times,
                // instead of firing actors one at a time.
                // This also results in fewer loops required to compute the schedule.
                foreach (var v in g.Vertices)
                {
                    // A vertex is done once it has Q[v] times iterationsToAnalyze start times.
                    if (vertexStartTimes[v].Count >= repetitionsVector[v] * iterationsToAnalyze)
                    {
                        continue;
                    }

                    // Phases cycle with the number of firings so far. Example: 3 phases after 7
                    // firings requests phase 1.
                    var requestedPhase = vertexStartTimes[v].Count % v.NumberOfPhases(configurationIndex);
                    // The first fireable vertex in vertex enumeration order wins, so that order
                    // decides which actor fires first.
                    if (SimulationHelpers.IsFireable(v, requestedPhase, g, configurationIndex, e => edgeTokensQueue[e].TokenCount, fixedCredit, implementationOptions))
                    {

                        fireableVertex = v;
                        break;
                    }
                }

                // none of the vertices are fireable -- simulation is deadlocked.
                if (fireableVertex == null)
                {
                    // Also reached when every vertex already has all its firings, which is the
                    // normal end of the simulation.
                    break;
                }

                // fire actors the maximum number of times
                var numTimesToFire = repetitionsVector[fireableVertex] * iterationsToAnalyze - vertexStartTimes[fireableVertex].Count;
                var maximumPossibleFirings =  SimulationHelpers.MaximumPossibleFirings(fireableVertex, g, configurationIndex, e => edgeTokensQueue[e].TokenCount, fixedCredit, implementationOptions);

                if (fireableVertex.NumberOfPhases(configurationIndex) > 1)
                {
                    // IN CSDF: At least fire one (possibly) to get to the next phase.
                    maximumPossibleFirings = Math.Max(1, maximumPossibleFirings);
                }

                // Never fires more than remain, and never more than the current tokens allow,
                // except for the forced single CSDF firing.
                var numtimesActuallyToFire = Math.Min(numTimesToFire, maximumPossibleFirings);
                for (var i = 0; i < numtimesActuallyToFire; i++)
                {
                    // Progress is measured by the vertexStartTimes counts, so each firing here is
                    // expected to record one start time for the vertex.
                    SimulationHelpers.FireTimed(fireableVertex, g, configurationIndex, vertexStartTimes, edgeTokensQueue, repetitionsVector, fixedCredit, fifoLatency, harnessLatency, harnessIIExtra, implementationOptions, analysisOptions);
                }
            }

            // Item1 is the r-periodicity, Item2 the t-period, Item3 whether a steady state was
            // found.
            var pair = ScheduleComputationHelpers.ComputeIterationPeriod(vertexStartTimes, analysisGraph, repetitionsVector, requestedIterations, configurationIndex, implementationOptions, analysisOptions);
            var periodicity = pair.Item1;
            var tPeriod = pair.Item2;
            var reachedSteadyState = pair.Item3;
            return new ScheduleResult<IAnalysisVertex>(ScheduleComputationHelpers.ComputeLatency(vertexStartTimes, analysisGraph, repetitionsVector, configurationIndex, implementationOptions),
                periodicity, tPeriod, vertexStartTimes, requestedIterations, reachedSteadyState);
        }

        public static IScheduleResult<IAnalysisVertex> ForHomogeneousClump(IAnalysisGraph g, bool zeroDelaySourcesALAP)
        {
            // Uses each edge's Delay and requires all in-edges of a vertex to agree.
            return ForHomogeneousClump(g, zeroDelaySourcesALAP, e => e.Delay, true);
        }
        public static IScheduleResult<IAnalysisVertex> ForHomogeneousClump(IAnalysisGraph g, bool zeroDelaySourcesALAP, Func<IAnalysisEdge, int> edgeDelay, bool edgeDelaysAreConsistent =  true)
        {
            var  executionTime = new ExecutionTimeSDFInEdge(0/*any phase*/, true); // keep true for FPGA
            IDictionary<IAnalysisVertex, IList<int>>  vertexStartTime = new Dictionary<IAnalysisVertex, IList<int>>();
            // Fixed-size single-element arrays: later code writes index 0 or replaces the whole
            // list, never adds.
            g.Vertices.ForEach(v =>vertexStartTime[v] = new int[1]);

            var zeroDelaySources = new List<IAnalysisVertex>(4);
            // Source-first topological order ensures every predecessor's start is set before its
            // consumers read it.
            foreach (var v in g.SourceFirstTopologicalSort())
            {
                if (v.IsInputPort())
                {
                    vertexStartTime[v][0] = 0;
                    continue;
                }
                if (g.InDegree(v) == 0)
                {
                    vertexStartTime[v][0] = 0;
                    if (v.IsZeroDelay())
                    {
                        zeroDelaySources.Add(v);
                    }
                    continue;
                }
                var start = -1;
                foreach (var e in g.InEdges(v))
                {
                    // With ALAP enabled, edges from zero-delay sources (other than input ports) do
                    // not constrain the consumer; those sources are placed afterwards.
                    if (zeroDelaySourcesALAP && e.Source.IsInputPort() == false && e.Source.IsZeroDelaySource(g)) continue;
                    var pred = vertexStartTime[e.Source][0]; //r_i is always 0
                    // Earliest start through this edge. Example: predecessor start 2, execution
                    // time 3, edge delay 1 gives 6.
                    var delay = (pred + executionTime[e.Source] + edgeDelay(e));
                    if (edgeDelaysAreConsistent)
                    {
                        // -1 marks "no edge seen yet"; the first edge sets the value and every
                        // later edge must match it.
                        start = start == -1 ? delay : start;
                        if (delay != start)
                        {
                            throw new InvalidOperationException("Schedule computation for homogeneous clump failed due to" + " inconsistent delays along edges.");
                        }
                    }
                    else
                    {
                        start = Math.Max(start, delay);
                    }
                }
                // Stays -1 when every in-edge was skipped, in which case the vertex starts at 0.
                start = start == -1 ? 0 : start;
                vertexStartTime[v][0] = start;
            }

            // All sources must be scheduled at zero, otherwise we compute the ALAP-time for each zero-delay source as the min of ALAP-times for each output actor.
            if (zeroDelaySourcesALAP)
            {
                foreach (var zeroDelaySource in zeroDelaySources)
                {
                    if (g.OutDegree(zeroDelaySource)> 0)
                    {
                        // The source starts at the earliest start among its direct consumers.
                        // Example: consumers at 4 and 7 give 4.
                        vertexStartTime[zeroDelaySource][0] = g.OutEdges(zeroDelaySource).Select(e => vertexStartTime[e.Target][0]).Min();
                    }
                }
            }

            // Example: the largest start plus execution time is 6 + 3 = 9, giving a latency of 10.
            var latency = g.Vertices.Max(v => vertexStartTime[v][0] + executionTime[v]) + 1; // +1 for zero-delay sources (not connected to any exit) and self-loop zero-delay edges
            var periodicity = 1;
            var period = MinimumInitiationInterval.ForHomogeneousSDFAcyclic(g);
            var reachedSteadyState = true;
            return new ScheduleResult<IAnalysisVertex>(latency, periodicity, period, vertexStartTime, 1, reachedSteadyState);
        }

        /// <summary>
        /// For a statically scheduled clump, there is a single shot start times for analysis.
        /// Start times follow the delays between the access patterns of the connected actors
        /// and are shifted so the schedule is causal.
        /// The period of the clump is the largest initiation interval of its actors.
        /// </summary>
        /// <param name="clump">The clump of actors</param>
        /// <returns>IScheduleResult for the clump</returns>
        public static IScheduleResult<IAnalysisVertex> ForStaticScheduleClumpWithSingleExecution(IAnalysisGraph clump)
        {
            var staticStartTimes = new Dictionary<IAnalysisVertex, int>();
            // Ports and edges carrying initial tokens are removed, so only token-free connections
            // order the start times.
            var filteredGraph = new QuikGraph.Predicates.FilteredBidirectionalGraph<IAnalysisVertex, IAnalysisEdge, IAnalysisGraph>(clump, v => !v.IsPort(), e => e.InitialTokenCount == 0);

            foreach (var v in filteredGraph.SourceFirstTopologicalSort())
            {
                // int.MinValue marks "no constraining edge"; real candidates may be negative
                // because access-pattern delays can be negative.
                var maxStartTime = int.MinValue;
                foreach (var e in filteredGraph.InEdges(v).Where(e => !e.Source.IsPort()))
                {
                    // Only phase 0 access patterns are compared; a null delay means the patterns
                    // cannot be aligned.
                    var d = e.ProductionAccessPattern(0).CalculateDelayTo(e.ConsumptionAccessPattern(0));
                    if (d.HasValue == false)
                    {
                        throw new InvalidOperationException("Static scheduling a clump with non matching access patterns.");
                    }
                    // Add 1 to make sure the preceding starttime+execution time is not the same as the succeding start time.
                    var candidate = staticStartTimes[e.Source] + d.Value + 1;
                    maxStartTime = Math.Max(maxStartTime, candidate);
                }
                // Vertices without constraining in-edges start at 0.
                staticStartTimes[v] = (maxStartTime != int.MinValue) ? maxStartTime : 0;
            }
            // Min throws InvalidOperationException if the clump has only ports, since
            // staticStartTimes is then empty.
            var minStartTime = staticStartTimes.Values.Min();
            // Shifts everything so the earliest start is 0. Example: starts -5, 0 and 3 become 0,
            // 5 and 8.
            var causalDelay = -minStartTime;

            // Latency is the latest shifted start plus that vertex's phase 0 execution time.
            var latency = staticStartTimes.Select(startTime => startTime.Value + causalDelay + startTime.Key.ExecutionTime(0)[0]).Max();
            var periodicity = 1;
            // period of the clump is the largest initiation interval of its actors
            var period = clump.Vertices.Select(v => v.InitiationInterval(0)[0]).Max();
            var reachedSteadyState = true;
            var startTimes = new Dictionary<IAnalysisVertex, IList<int>>();

            // Start shifted by causal delay to make the schedule causal for FPGA
            foreach (var kv in staticStartTimes)
            {
                startTimes[kv.Key] = new List<int>();
                startTimes[kv.Key].Add(kv.Value + causalDelay);
            }
            return new ScheduleResult<IAnalysisVertex>(latency, periodicity, period, startTimes, 1, reachedSteadyState);
        }
    }
}
