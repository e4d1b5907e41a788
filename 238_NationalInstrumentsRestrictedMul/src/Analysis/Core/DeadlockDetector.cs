using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis;
using QuikGraph;
using QuikGraph.Algorithms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    /// <summary>
    /// Checks for deadlock by simulating one iteration per graph level and configuration. A level
    /// is deadlock free when every vertex reaches its repetitions-vector count.
    /// </summary>
    internal class DeadlockDetector
    {
        /// <summary>
        /// Checks deadlock for a single configuration in this graph and all
        /// of its underlying graphs, top down.
        /// </summary>
        /// <param name="g">Top level graph.</param>
        /// <param name="configurationIndex">Configuration to simulate.</param>
        /// <param name="considerBufferDepths">
        /// Consider user specified buffer depths or not.
        /// </param>
        /// <param name="repetitionsVector">The repetition vector.</param>
        /// <param name="fixedCredit">
        /// Fixed write credit for tunnels tunnel edges. 
        /// The keys are source graph edges.
        /// </param>
        /// <param name="implementationOptions">The implementation options.</param>
        /// <returns>
        /// True if deadlock free. Otherwise returns false, followed by edges comprises
        /// the deadlock cycle.
        /// </returns>
        public static Tuple<bool, ICollection<IAnalysisEdge>> AllHierarchies(IAnalysisGraph g, int configurationIndex, bool considerBufferDepths, IDictionary<IAnalysisVertex, int> repetitionsVector, IDictionary<IAnalysisEdge, int> fixedCredit, ImplementationOptions implementationOptions)
        {
            bool deadlockFree = true;
            ICollection<IAnalysisEdge> deadlockCycle = new List<IAnalysisEdge>();
            // Levels are visited parent before children, and the first deadlocked level ends the
            // walk, so the levels below it are left unchecked.
            foreach (var graph in g.ThisAndUnderlyingGraphsInTopDownOrder())
            {
                if (!SkipCheck(graph))
                {
                    var result = SingleHierarchy(graph, configurationIndex, considerBufferDepths, repetitionsVector, fixedCredit, implementationOptions);
                    deadlockFree = deadlockFree && result.Item1;
                    // Keeps the first non-empty cycle. Deadlock-free levels return an empty cycle,
                    // so the cycle reported is the one from the level that failed.
                    deadlockCycle = (deadlockCycle.Count == 0) ? result.Item2 : deadlockCycle;
                    if (!deadlockFree)
                        break;
                }
                // else - skip, check at another level
            }
            return Tuple.Create(deadlockFree, deadlockCycle);
        }

        /// <summary>
        /// Checks every configuration of every level. Skipping is decided inside the public
        /// SingleHierarchy, so SkipCheck is not called here.
        /// </summary>
        public static Tuple<bool, ICollection<IAnalysisEdge>> AllHierarchies(IAnalysisGraph g, bool considerBufferDepths, IList<IDictionary<IAnalysisVertex, int>> repetitionsVectors, IDictionary<IAnalysisEdge, int> fixedCredit, ImplementationOptions implementationOptions, AnalysisOptions analysisOptions)
        {
            bool deadlockFree = true;
            ICollection<IAnalysisEdge> deadlockCycle = new List<IAnalysisEdge>();
            foreach (var graph in g.ThisAndUnderlyingGraphsInTopDownOrder())
            {
                var result = SingleHierarchy(graph, considerBufferDepths, repetitionsVectors, fixedCredit, implementationOptions, analysisOptions);
                deadlockFree = deadlockFree && result.Item1;
                deadlockCycle = (deadlockCycle.Count == 0) ? result.Item2 : deadlockCycle;
                if (!deadlockFree)
                    break;
            }
            return Tuple.Create(deadlockFree, deadlockCycle);
        }

        /// <summary>
        /// Single hierarchy deadlock detection (all configurations will be checked repeatedly).
        /// </summary>
        public static Tuple<bool, ICollection<IAnalysisEdge>> SingleHierarchy(IAnalysisGraph g, bool considerBufferDepths, IList<IDictionary<IAnalysisVertex, int>> repetitionsVectors, IDictionary<IAnalysisEdge, int> fixedCredit, ImplementationOptions implementationOptions, AnalysisOptions analysisOptions)
        {
            // default to no deadlock
            bool deadlockFree = true;
            ICollection<IAnalysisEdge> deadlockCycle = new List<IAnalysisEdge>();

            if (!SkipCheck(g))
            {
                // A degree of one runs configurations in order and reports the first deadlocked
                // one in AllConfigurations order. Any other value goes parallel, where
                // ParallelOptions treats -1 as no limit and rejects zero.
                if (analysisOptions.MaxDegreeOfParallelism == 1)
                {
                    foreach (var configIndex in g.AllConfigurations())
                    {
                        // repetitionsVectors must have an entry at every index AllConfigurations
                        // yields.
                        var repetitionsVector = repetitionsVectors[configIndex];
                        var result = SingleHierarchy(g, configIndex, considerBufferDepths, repetitionsVector, fixedCredit, implementationOptions);
                        deadlockFree = deadlockFree && result.Item1;
                        deadlockCycle = (deadlockCycle.Count == 0) ? result.Item2 : deadlockCycle;
                        if (!deadlockFree)
                            break;
                    }
                }
                else
                {
                    var options = new ParallelOptions();
                    options.MaxDegreeOfParallelism = analysisOptions.MaxDegreeOfParallelism;

                    // deadlockFree and deadlockCycle are shared by all workers, so writes to them
                    // happen under this lock.
                    object sync = new object();
                    Parallel.ForEach(g.AllConfigurations(), options,
                        (int configurationIndex, ParallelLoopState loopState) =>
                        {
                            var repetitionsVector = repetitionsVectors[configurationIndex];
                            var result = SingleHierarchy(g, configurationIndex, considerBufferDepths, repetitionsVector, fixedCredit, implementationOptions);
                            if (!result.Item1)
                            {
                                lock(sync)
                                {
                                    deadlockFree = false;
                                    // The configuration whose cycle is kept depends on thread
                                    // timing, not on configuration order.
                                    deadlockCycle = (deadlockCycle.Count == 0) ? result.Item2 : deadlockCycle;
                                }
                                // Stop keeps new configurations from starting. Ones already
                                // running still finish and may also record a deadlock.
                                loopState.Stop();
                            }
                        } );
                }
            }
            return Tuple.Create(deadlockFree, deadlockCycle);
        }

        /// <summary>
        /// A level is skipped when it is acyclic. The top level also needs every edge's
        /// ChannelBufferDepth at -1, because only the top level simulates buffer depths.
        /// </summary>
        private static bool SkipCheck(IAnalysisGraph g)
        {
            var result = g.IsDirectedAcyclicGraph();
            if (g.Parent == null)
                result = result && g.Edges.All(e => e.ChannelBufferDepth == -1);
            return result;
        }

        private static Tuple<bool, ICollection<IAnalysisEdge>> SingleHierarchy(IAnalysisGraph g, int configurationIndex, bool considerBufferDepths, IDictionary<IAnalysisVertex, int> repetitionsVector, IDictionary<IAnalysisEdge, int> fixedCredit, ImplementationOptions implementationOptions)
        {
            // Levels with a parent are clumps and never use buffer depths.
            if (g.Parent != null)
                return CheckClump(g, configurationIndex, repetitionsVector, fixedCredit, implementationOptions);
            else
                return CheckTopLevel(g, configurationIndex, considerBufferDepths, repetitionsVector, fixedCredit, implementationOptions);
        }

        /// <summary>
        /// Checks deadlock by FDT at top level graph.
        /// </summary>
        /// <param name="g">Top level graph.</param>
        /// <param name="configurationIndex">Configuration to simulate.</param>
        /// <param name="considerBufferDepths">Consider buffer depths or not.</param>
        /// <param name="repetitionsVector">The repetition vector.</param>
        /// <param name="fixedCredit">
        /// Fixed write credit for tunnels tunnel edges. 
        /// The keys are source graph edges.
        /// </param>
        /// <param name="implementationOptions">The implementation options.</param>
        public static Tuple<bool, ICollection<IAnalysisEdge>> CheckTopLevel(IAnalysisGraph g, int configurationIndex, bool considerBufferDepths, IDictionary<IAnalysisVertex, int> repetitionsVector, IDictionary<IAnalysisEdge, int> fixedCredit, ImplementationOptions implementationOptions)
        {
            // With buffer depths, simulation runs on the graph from CreateBufferedGraph, so any
            // reported cycle holds that graph's edges, not g's.
            IAnalysisGraph implicitGraph;
            if (considerBufferDepths)
                implicitGraph = g.CreateBufferedGraph();
            else
                implicitGraph = g;

            return CheckBySimulation(implicitGraph, configurationIndex, repetitionsVector, fixedCredit, implementationOptions);
        }

        /// <summary>
        /// Checks deadlock at clump graph by simulation.
        /// </summary>
        /// <param name="g">Clump graph.</param>
        /// <param name="configurationIndex">Configuration to simulate.</param>
        /// <param name="repetitionsVector">The repetition vector.</param>
        /// <param name="fixedCredit">
        /// Fixed write credit for tunnels tunnel edges. 
        /// The keys are source graph edges.
        /// </param>
        /// <param name="implementationOptions">The implementation options.</param>
        private static Tuple<bool, ICollection<IAnalysisEdge>> CheckClump(IAnalysisGraph g, int configurationIndex, IDictionary<IAnalysisVertex, int> repetitionsVector,
            IDictionary<IAnalysisEdge, int> fixedCredit, ImplementationOptions implementationOptions)
        {
            return CheckBySimulation(g, configurationIndex, repetitionsVector, fixedCredit, implementationOptions);
        }

        /// <summary>
        /// Returns the cycle traced from the first vertex, in g.Vertices order, whose fire count
        /// differs from its repetitions count. An empty set means deadlock free.
        /// </summary>
        private static Tuple<bool, ICollection<IAnalysisEdge>> CheckBySimulation(IAnalysisGraph g, int configurationIndex, IDictionary<IAnalysisVertex, int> repetitionsVector, IDictionary<IAnalysisEdge, int> fixedCredit, ImplementationOptions implementationOptions)
        {
            bool deadlockFree = true;
            ICollection<IAnalysisEdge> deadlockCycle = new HashSet<IAnalysisEdge>();

            var result = SimulateSingleIteration(g, configurationIndex, repetitionsVector, fixedCredit, implementationOptions);
            var vertexFireCount = result.Item1;
            var channelTokensCount = result.Item2;
            foreach (var v in g.Vertices)
            {
                // A mismatch can only mean too few firings, because firing always stops once the
                // count reaches the repetitions count.
                if (vertexFireCount[v] != repetitionsVector[v])
                {
                    deadlockFree = false;
                    deadlockCycle = g.EnumerateDeadlockCycleFromVertex(v, configurationIndex, vertexFireCount, channelTokensCount);
                    break;
                }
            }
            return Tuple.Create(deadlockFree, deadlockCycle);
        }

        /// <summary>
        /// Simulates a single iteration of the dataflow graph. Returns the
        /// state of the graph at the end of the iteration. An exception
        /// is thrown when the simulation shows no progress.
        /// </summary>
        /// <param name="g">Top level graph or clump graph.</param>
        /// <param name="configurationIndex">Configuration to simulate.</param>
        /// <param name="repetitionsVector">The repetition vector.</param>
        /// <param name="fixedCredit">
        /// Fixed write credit for tunnels tunnel edges. 
        /// The keys are source graph edges.
        /// </param>
        /// <param name="implementationOptions">The implementation options.</param>
        private static Tuple<IDictionary<IAnalysisVertex, int>, IDictionary<IAnalysisEdge, int>> SimulateSingleIteration(IAnalysisGraph g,
            int configurationIndex, IDictionary<IAnalysisVertex, int> repetitionsVector, IDictionary<IAnalysisEdge, int> fixedCredit, ImplementationOptions implementationOptions)
        {
            // Fire counts start at zero and tokens start at each edge's initial count on every
            // call, so separate runs share no state.
            var vertexFireCount = new Dictionary<IAnalysisVertex, int>();
            g.Vertices.ForEach(v => { vertexFireCount[v] = 0; });

            var channelTokensCount = new Dictionary<IAnalysisEdge, int>();
            g.Edges.ForEach(e => { channelTokensCount[e] = e.InitialTokenCount; });

            IAnalysisVertex fireableVertex;
            // Each pass rescans from the first vertex and fires the first fireable one. The loop
            // ends when no vertex can fire, whether they are all finished or blocked.
            do
            {
                fireableVertex = null;
                foreach (var v in g.Vertices)
                {
                    if (vertexFireCount[v] < repetitionsVector[v])
                    {
                        // Phases cycle with the fire count. For example, three phases and four
                        // firings so far give phase 1.
                        var phaseIndex = vertexFireCount[v] % v.NumberOfPhases(configurationIndex);
                        Func<IAnalysisEdge, int> tokenCount = (e => channelTokensCount[e]);
                        if (v.IsFireable(phaseIndex, g, configurationIndex, tokenCount, fixedCredit, implementationOptions))
                        {
                            fireableVertex = v;
                            break;
                        }
                    }
                }

                if (fireableVertex != null)
                {
                    var lastFireCount = vertexFireCount[fireableVertex];
                    // SDF vertices fire in bulk, using the rates at phase index 0.
                    if (fireableVertex.IsSDF())
                    {
                        // Fire until blocked.
                        int requiredFirings = repetitionsVector[fireableVertex] - vertexFireCount[fireableVertex];
                        Func<IAnalysisEdge, int> tokenCount = (e => channelTokensCount[e]);
                        int maxPossibleFirings = fireableVertex.MaximumPossibleFirings(g, configurationIndex, tokenCount, fixedCredit, implementationOptions);
                        // For example, with 6 required, 2 already fired and tokens for 3, it fires
                        // 3 times and the count becomes 5. An input consuming 2 per firing loses 6
                        // tokens.
                        int numIterations = Math.Min(requiredFirings, maxPossibleFirings);

                        // This shouldn't happen - getting into infinite loops.
                        if (numIterations <= 0)
                            throw new InvalidOperationException("deadlock detection does not show progress");

                        // Model consumption of input tokens.
                        foreach (var inEdge in g.InEdges(fireableVertex))
                        {
                            channelTokensCount[inEdge] -= (numIterations * inEdge.ConsumptionPhaseCount(configurationIndex)[0]);
                        }

                        // Model production of output tokens.
                        foreach (var outEdge in g.OutEdges(fireableVertex))
                        {
                            channelTokensCount[outEdge] += (numIterations * outEdge.ProductionPhaseCount(configurationIndex)[0]);
                        }

                        vertexFireCount[fireableVertex] += numIterations;
                    }
                    else
                    {
                        var phaseIndex = vertexFireCount[fireableVertex] % fireableVertex.NumberOfPhases(configurationIndex);

                        // Model consumption of input tokens.
                        foreach (var inEdge in g.InEdges(fireableVertex))
                        {
                            channelTokensCount[inEdge] -= inEdge.ConsumptionPhaseCount(configurationIndex)[phaseIndex];
                        }

                        // Model production of output tokens.
                        foreach (var outEdge in g.OutEdges(fireableVertex))
                        {
                            channelTokensCount[outEdge] += outEdge.ProductionPhaseCount(configurationIndex)[phaseIndex];
                        }

                        vertexFireCount[fireableVertex]++;
                    }

                    // This shouldn't happen - getting into infinite loops.
                    if (vertexFireCount[fireableVertex] <= lastFireCount)
                        throw new InvalidOperationException("deadlock detection does not show progress");
                }

            } while (fireableVertex != null);

            return Tuple.Create(vertexFireCount as IDictionary<IAnalysisVertex, int>, channelTokensCount as IDictionary<IAnalysisEdge, int>);
        }
    }
}
