/*
 * Exercises repetitions-vector consistency and deadlock detection on small hand-built analysis
 * graphs. Each test adds its vertices before the edges that join them, then calls
 * ComputeRepetitionsVector.Concrete with 0 as its second argument. The helper CheckCycle goes one
 * step further: it passes that vector to DeadlockDetector.CheckTopLevel and returns its tuple, and
 * the tests read the tuple's first item as the outcome.
 */
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.MultirateDiagram.Analysis.Core;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis;
using Xunit;

namespace NationalInstruments.Restricted.MultirateDiagram.Tests
{
    public class RepetitionsVectorTests
    {
        [Fact]
        public void CycleWhoseRatesDisagree_IsInconsistent()
        {
            var graph = new AnalysisGraph();
            IAnalysisVertex first = VertexFactory.SDFVertex(1, 1, "first");
            IAnalysisVertex second = VertexFactory.SDFVertex(1, 1, "second");
            graph.AddVertex(first);
            graph.AddVertex(second);
            // For balance, this edge needs 2·r(first) = 3·r(second), for example r = (3, 2), while
            // the back edge at rates 1 and 1 needs r(first) = r(second); no positive vector meets
            // both, so the graph is inconsistent.
            graph.AddEdge(EdgeFactory.SDFEdge(first, second, 2, 3));
            graph.AddEdge(EdgeFactory.SDFEdge(second, first, 1, 1, initialTokens: 3));

            ConsistencyResult<int> result = ComputeRepetitionsVector.Concrete(graph, 0);

            Assert.False(result.IsConsistent);
            // Besides the flag, the result must carry a non-empty example of the inconsistency.
            Assert.NotEmpty(result.InconsistentExample);
        }

        [Fact]
        public void GraphWhereNoActorCanFire_IsInconsistent_WhenTheForcedActorHasTwoPhases()
        {
            var graph = new AnalysisGraph();
            // A cyclo-static vertex with two phases, whose two arrays give rate 1 in each phase.
            IAnalysisVertex twoPhase = new AnalysisVertex(new CSDFVertexModelOfComputation(new[] { 1, 1 }, new[] { 1, 1 }), "twoPhase", (int?)null);
            IAnalysisVertex sink = VertexFactory.SDFVertex(1, 1, "sink");
            graph.AddVertex(twoPhase);
            graph.AddVertex(sink);
            // The sink waits on a channel that the two-phase actor never writes, so neither can fire.
            graph.AddEdge(new AnalysisEdge(twoPhase, sink, 0, 0, new TokenCount(new[] { 0, 0 }), new TokenCount(1), null, null, PFTypes.Int16, 0, -1, 0));
            // This second channel carries one token per phase, but the sink still needs the first
            // channel too.
            graph.AddEdge(new AnalysisEdge(twoPhase, sink, 1, 1, new TokenCount(new[] { 1, 1 }), new TokenCount(1), null, null, PFTypes.Int16, 0, -1, 0));

            Assert.False(ComputeRepetitionsVector.Concrete(graph, 0).IsConsistent);
        }

        [Fact]
        public void CycleWithoutInitialTokens_Deadlocks_AndOneTokenFreesIt()
        {
            // Both actors fire once per iteration, r = (1, 1); with no token on the back edge,
            // first waits on second and second waits on first.
            Assert.False(CheckCycle(initialTokens: 0).Item1);
            Assert.True(CheckCycle(initialTokens: 1).Item1);
        }

        private static System.Tuple<bool, System.Collections.Generic.ICollection<IAnalysisEdge>> CheckCycle(int initialTokens)
        {
            var graph = new AnalysisGraph();
            IAnalysisVertex first = VertexFactory.SDFVertex(1, 1, "first");
            IAnalysisVertex second = VertexFactory.SDFVertex(1, 1, "second");
            graph.AddVertex(first);
            graph.AddVertex(second);
            graph.AddEdge(EdgeFactory.SDFEdge(first, second, 1, 1));
            graph.AddEdge(EdgeFactory.SDFEdge(second, first, 1, 1, initialTokens: initialTokens));
            // Both edges are 1-to-1, so the vector does not depend on the initial tokens; only the
            // deadlock check sees them.
            var repetitions = ComputeRepetitionsVector.Concrete(graph, 0).RepetitionsVector;

            // The empty dictionary, the false flag and the self-timed unpipelined option stay
            // fixed, so the initial token count is the only input that differs between the two
            // calls.
            return DeadlockDetector.CheckTopLevel(graph, 0, false, repetitions,
                new System.Collections.Generic.Dictionary<IAnalysisEdge, int>(), ImplementationOptions.SelfTimedUnpipelinedNoLatencies);
        }
    }
}
