using System;
using System.Linq;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis;

namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    /// <summary>
    /// Calculates minimum clock frequency needed for implementation
    /// Minimum clock frequency is the minimum clock frequency at which the implementation can run
    /// and satisfy throughput constraints.
    /// </summary>
    internal class MinimumClockFrequency
    {
        /// <summary>
        /// Computes minimum clock frequency for an implementation
        /// </summary>
        /// <typeparam name="TActor">Actor type</typeparam>
        /// <typeparam name="TChannel">Channel type</typeparam>
        /// <param name="analysisTuple">Analysis tuple containing the implementation whose minimum clock frequency is required</param>
        /// <param name="throughputConstraint">Throughput constraints for the analysis</param>
        /// <returns>The minimum clock for the given implementation and throughput constraints</returns>
        public static int Run<TActor, TChannel>(IAnalysisTuple<TActor, TChannel> analysisTuple, IThroughputConstraint<TChannel> throughputConstraint)
        {
            // An inconsistent graph, an empty graph or an empty constraint set all return 0.
            if (analysisTuple.ValidityResult.IsConsistent)
            {
                var analysisGraph = analysisTuple.AnalysisGraph;
                var implementationOptions = analysisTuple.ImplementationOptions;
                var repetitionsVectors = analysisTuple.ValidityResult.RepetitionsVectors;
                // Constraints are rekeyed from channels to analysis edges through the channel map.
                // Each value is the desired frequency for that edge.
                var constraintsDictionary = ConvertResults.ConvertInput(throughputConstraint.Constraints, analysisTuple.ChannelMap);

                if (analysisGraph.VertexCount > 0 && constraintsDictionary.Count > 0)
                {
                    // Starts at 0 and only grows, so the result is the largest need found over
                    // every configuration and constrained channel.
                    int minimumClockFrequency = 0;
                    foreach (int configuration in ConfigurationSelectionHelpers.AllConfigurationsAsEnumerable(analysisGraph))
                    {
                        var repetitionsVector = repetitionsVectors[configuration];
                        int lowerBoundForConfiguration = MinimumInitiationInterval.LowerBound(analysisGraph, configuration, repetitionsVector, implementationOptions);
                        foreach (var constraint in constraintsDictionary)
                        {
                            IAnalysisEdge channel = constraint.Key;
                            int desiredFrequency = constraint.Value;
                            IAnalysisVertex channelSource = channel.Source;

                            int tokensPerCycle = channel.ProductionPhaseCount(configuration).Sum();
                            // Repetitions count phase firings. Dividing by the phase count gives
                            // full executions, e.g. 6 firings of a 3-phase actor are 2 executions.
                            int channelSourceExecutions = repetitionsVector[channelSource] / channelSource.NumberOfPhases(configuration);
                            // Example: phases [1, 2, 1] sum to 4, and with 2 executions that makes
                            // 8 tokens per steady-state cycle.
                            int tokensPerSteadyStateCycle = tokensPerCycle * channelSourceExecutions;

                            // Cycles needed per token. Example: a lower bound of 16 with 8 tokens
                            // gives 2, so a desired 1000 needs a clock of 2000. Zero tokens per
                            // cycle divides to infinity.
                            double minimumPeriodForThroughput = (double)lowerBoundForConfiguration / tokensPerSteadyStateCycle;
                            int clockFrequency = 0;

                            try
                            {
                                clockFrequency = checked((int)(desiredFrequency * minimumPeriodForThroughput));
                            }
                            catch (OverflowException)
                            {
                                // This overflow will occur only when desiredFrequency is 1 (desiredPeriod is 1e9).
                                // We have hardcoded desiredFrequency value to 1e9 everywhere else as well (for ex: in convertInput).
                                clockFrequency = 1000000000; //1Gigahz
                            }

                            // Caps the result at 1 GHz, e.g. a product of 3e9 becomes 1e9.
                            clockFrequency = (int)Math.Min((double)clockFrequency, 1000000000.0); //1Gigahz

                            minimumClockFrequency = Math.Max(minimumClockFrequency, clockFrequency);
                        }
                    }
                    return minimumClockFrequency;
                }
            }
            return 0;
        }
    }
}
