/*
 * Exercises two timing computations of the multirate analysis on small hand-built graphs:
 * converting an edge's throughput to an iteration period and back, and the start times that
 * ScheduleComputation.ForHomogeneousClump assigns. Each test builds its vertices and edges
 * directly through the factories, so the expected numbers follow from the counts given here.
 */
using System.Collections.Generic;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.MultirateDiagram.Analysis.Core;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis;
using Xunit;

namespace NationalInstruments.Restricted.MultirateDiagram.Tests
{
    /// <summary>
    /// The timing the analysis derives from a graph: throughput constraints as iteration periods, and start times of a
    /// homogeneous clump.
    /// </summary>
    public class AnalysisTimingTests
    {
        [Fact]
        public void ThroughputOfATwoPhaseSource_SurvivesTheTripToAnIterationPeriodAndBack()
        {
            IAnalysisVertex source = new AnalysisVertex(new CSDFVertexModelOfComputation(new[] { 1, 1 }, new[] { 1, 1 }), "source", (int?)null);
            IAnalysisVertex sink = VertexFactory.SDFVertex(1, 1, "sink");
            IAnalysisEdge edge = new AnalysisEdge(source, sink, 0, 0, new TokenCount(new[] { 1, 1 }), new TokenCount(2), null, null, PFTypes.Int16, 0, -1, 0);
            // One iteration: both phases of the source (one cycle, 2 tokens) and one firing of the sink.
            var repetitions = new Dictionary<IAnalysisVertex, int> { { source, 2 }, { sink, 1 } };

            // 8 cycles fits two tokens an iteration at one token every 100,000,000 / 25,000,000 =
            // 4 clock cycles.
            int period = edge.ThroughputToIterationPeriod(25000000, 100000000, repetitions, 0);

            Assert.Equal(8, period);
            // Two tokens every 8 cycles of a 100,000,000 clock gives exactly 25,000,000 again, so
            // the round trip loses nothing to rounding.
            Assert.Equal(25000000, edge.IterationPeriodToThroughput(period, 100000000, repetitions, 0));
        }

        [Fact]
        public void ZeroDelaySourceFeedingTwoConsumers_StartsAsLateAsTheEarlierConsumer()
        {
            var graph = new AnalysisGraph();
            IAnalysisVertex zeroDelaySource = VertexFactory.SDFVertex(0, 1, "zeroDelaySource");
            IAnalysisVertex source = VertexFactory.SDFVertex(4, 1, "source");
            IAnalysisVertex middle = VertexFactory.SDFVertex(3, 1, "middle");
            IAnalysisVertex early = VertexFactory.SDFVertex(1, 1, "early");
            IAnalysisVertex late = VertexFactory.SDFVertex(1, 1, "late");
            foreach (var vertex in new[] { zeroDelaySource, source, middle, early, late })
            {
                graph.AddVertex(vertex);
            }
            // Early waits on the source directly, while late waits on it through middle, so late
            // starts later.
            graph.AddEdge(EdgeFactory.SDFEdge(source, early, 1, 1));
            graph.AddEdge(EdgeFactory.SDFEdge(source, middle, 1, 1));
            graph.AddEdge(EdgeFactory.SDFEdge(middle, late, 1, 1));
            graph.AddEdge(EdgeFactory.SDFEdge(zeroDelaySource, early, 1, 1));
            graph.AddEdge(EdgeFactory.SDFEdge(zeroDelaySource, late, 1, 1));

            var schedule = ScheduleComputation.ForHomogeneousClump(graph, true);

            Assert.Equal(3, schedule.ActorStartTimes[early][0]);
            Assert.Equal(5, schedule.ActorStartTimes[late][0]);
            // The zero-delay source's consumers start at 3 (early) and 5 (late); its own start
            // matches the earlier of the two.
            Assert.Equal(3, schedule.ActorStartTimes[zeroDelaySource][0]);
        }
    }
}
