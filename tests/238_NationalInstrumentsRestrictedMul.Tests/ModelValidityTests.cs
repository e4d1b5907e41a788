/*
 * Runs the validity check and the top-level schedule on a two-actor graph with one multirate edge,
 * then checks the repetitions found and the resulting interval and start time.
 */
using NationalInstruments.Restricted.MultirateDiagram.Analysis.Core;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis;
using Xunit;

namespace NationalInstruments.Restricted.MultirateDiagram.Tests
{
    public class ModelValidityTests
    {
        [Fact]
        public void ChainOfTwoRates_IsValid_AndRepeatsEveryThreeCycles()
        {
            var graph = new AnalysisGraph();
            IAnalysisVertex producer = VertexFactory.SDFVertex(1, 1, "producer");
            IAnalysisVertex consumer = VertexFactory.SDFVertex(1, 1, "consumer");
            graph.AddVertex(producer);
            graph.AddVertex(consumer);
            // The producer makes 2 tokens a firing and the consumer takes 3, so the smallest
            // balanced iteration is 3 × 2 = 2 × 3 = 6 tokens: 3 producer firings and 2 consumer
            // firings.
            graph.AddEdge(EdgeFactory.SDFEdge(producer, consumer, 2, 3));
            var options = ImplementationOptions.SelfTimedUnpipelinedNoLatencies;

            var validity = ModelValidity.ForAllConfigurations(graph, false, options, AnalysisOptions.CompleteSequentialSync);
            Assert.Equal(ModelValidityStatus.Valid, validity.ValidityStatus);
            Assert.Equal(3, validity.RepetitionsVectors[0][producer]);
            Assert.Equal(2, validity.RepetitionsVectors[0][consumer]);

            // Index 0 picks the repetitions vector of the first configuration, the same one the
            // asserts above checked.
            var schedule = ScheduleComputation.ForTopLevel(graph, 0, -1, validity.RepetitionsVectors[0],
                validity.FixedCreditAmounts, options, AnalysisOptions.CompleteSequentialSync);
            // The producer fires three times an iteration, once a cycle; the consumer starts the cycle after the producer's first firing.
            Assert.Equal(3, schedule.InitiationInterval);
            Assert.Equal(1, schedule.ActorStartTimes[consumer][0]);
        }
    }
}
