using System.Linq;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis;

namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    /// <summary>
    /// Buffer sizing when no throughput is asked for: each buffer gets the smallest depth that keeps the diagram live in
    /// every configuration (its analytic lower bound, at least its initial tokens), adjusted around delay actors and for
    /// the implementation options as <see cref="OptimumBufferSizing"/> does, and the throughput those depths reach.
    /// </summary>
    internal static class MinimumBufferSizing
    {
        public static IBufferDepthResult<TChannel> Run<TActor, TChannel>(IAnalysisTuple<TActor, TChannel> tuple, AnalysisOptions analysisOptions)
        {
            // An inconsistent diagram has no repetitions vectors, so, as for the optimum sizing, there is no result.
            if (!tuple.ValidityResult.IsConsistent)
            {
                return null;
            }

            var analysisGraph = tuple.AnalysisGraph;
            if (analysisGraph.VertexCount == 0)
            {
                return new BufferDepthResult<TChannel>();
            }

            var repetitionsVectors = tuple.ValidityResult.RepetitionsVectors;
            var fixedCredit = tuple.ValidityResult.FixedCreditAmounts;
            var bufferDepths = new BufferDepthInDictionary(analysisGraph.EdgeCount);
            analysisGraph.Edges.ForEach(e => { bufferDepths[e] = e.InitialTokenCount; });

            var configurations = IncompleteAnalysisHelpers.ConfigurationsForIncompleteAnalysis(analysisGraph, repetitionsVectors);
            foreach (var configurationIndex in configurations)
            {
                BufferSizeLowerBound.Compute(analysisGraph, configurationIndex, bufferDepths);
            }

            BufferSizingHelpers.FixDepthAroundDelayActors(bufferDepths, analysisGraph);
            BufferSizingHelpers.UpdateForImplementationOptions(bufferDepths, tuple.ImplementationOptions, fixedCredit, analysisGraph);
            analysisGraph.Edges.ForEach(e => { e.ChannelBufferDepth = bufferDepths[e]; });

            var throughputResults = OptimumBufferSizing.ThroughputComputationAfterBufferSizing(analysisGraph, configurations, repetitionsVectors,
                tuple.DesignClockFrequencyHertz, fixedCredit, tuple.ImplementationOptions, analysisOptions);
            var isConservative = !throughputResults.Item3 || !QuikGraph.Algorithms.AlgorithmExtensions.IsDirectedAcyclicGraph(analysisGraph);
            var throughputResult = new ThroughputResult<TChannel>(throughputResults.Item1,
                ConvertResults.ConvertResult(throughputResults.Item2, tuple.ChannelMap), isConservative);
            return new BufferDepthResult<TChannel>(ConvertResults.ConvertResult(bufferDepths, tuple.ChannelMap), throughputResult);
        }
    }
}
