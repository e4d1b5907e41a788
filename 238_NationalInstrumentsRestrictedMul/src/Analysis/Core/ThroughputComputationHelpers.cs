using System.Numerics;
using System.Linq;
using System;

using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;


using System.Collections.Generic;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis;


namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    /// <summary>
    /// Converts between throughput constraints in samples per second and iteration periods in clock
    /// ticks.
    /// </summary>
    internal static class ThroughputComputationHelpers
    {
        /// <summary>
        /// Convert throughput constraints expressed in samples per second to iteration periods, which are what the analysis uses internally
        /// </summary>
        public static int ThroughputToIterationPeriod(this IAnalysisEdge edge, int samplesPerSecond, int clockFrequencyHz, IDictionary<IAnalysisVertex, int> repetitionsVector, int configurationIndex)
        {
            IAnalysisVertex source = edge.Source;

            int outputRate = edge.ProductionPhaseCount(configurationIndex).Sum();
            int temp = repetitionsVector[source] / source.NumberOfPhases(configurationIndex) * outputRate;

            // Despite its name, this value is samples per clock tick.
            double secondPerTick = (double)samplesPerSecond / (double)clockFrequencyHz;

            // Example: 4 repetitions × 2 tokens = 8 samples. At 1,000,000 samples/s on a 100 MHz
            // clock that is 0.01 samples per tick, so the period is floor(8 / 0.01) = 800 ticks.
            // Flooring rounds toward a shorter period.
            int iterationPeriod = (int)Math.Floor(temp / secondPerTick);
            return iterationPeriod;
        }

        /// <summary>
        /// Convert from actor iteration period to throughput in samples per second
        /// </summary>
        public static int IterationPeriodToThroughput(this IAnalysisEdge edge, int iterationPeriod, int clockFrequencyHz, IDictionary<IAnalysisVertex, int> repetitionsVector, int configurationIndex)
        {
            return IterationPeriodToThroughput(edge, (double)iterationPeriod, clockFrequencyHz, repetitionsVector, configurationIndex);
        }

        /// <summary>
        /// Convert from actor iteration period to throughput in samples per second
        /// </summary>
        public static int IterationPeriodToThroughput(this IAnalysisEdge edge, double iterationPeriod, int clockFrequencyHz, IDictionary<IAnalysisVertex, int> repetitionsVector, int configurationIndex)
        {
            IAnalysisVertex source = edge.Source;

            int outputRate = edge.ProductionPhaseCount(configurationIndex).Sum();
            // Here the repetition count is divided by the phase count, as the forward
            // conversion also does.
            int repetition = repetitionsVector[source] / source.NumberOfPhases(configurationIndex);
            // Example: with 1 phase, 4 repetitions, 2 tokens and 800 ticks at 100 MHz, this gives
            // 2 × 4 / 800 × 100,000,000 = 1,000,000 samples/s.
            int throughput = (int)Math.Floor((double)outputRate * repetition / (double)iterationPeriod * (double)clockFrequencyHz);
            return throughput;
        }

        /// <summary>
        /// Convert throughput constraints from samples per second to actor iteration periods
        /// </summary>
        public static IDictionary<IAnalysisEdge, int> TranslateToIterationPeriods(this IDictionary<IAnalysisEdge, int> throughputConstraints, int clockFrequencyHz, IDictionary<IAnalysisVertex, int> repetitionsVector, int configurationIndex)
        {
            // Returns a new dictionary with the same edges; the input is not modified.
            Dictionary<IAnalysisEdge, int> iterationPeriods = new Dictionary<IAnalysisEdge, int>();
            foreach (var pair in throughputConstraints)
            {
                var edge = pair.Key;
                var throughput = pair.Value;
                var iterationPeriod = edge.ThroughputToIterationPeriod(throughput, clockFrequencyHz, repetitionsVector, configurationIndex);
                iterationPeriods[pair.Key] = iterationPeriod;
            }
            return iterationPeriods;
        }

    }
}
