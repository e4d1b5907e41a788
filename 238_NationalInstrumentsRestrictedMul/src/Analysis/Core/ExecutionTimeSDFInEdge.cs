/*
 * Exposes a vertex's total execution time for one fixed configuration as a read-only indexed
 * property, summing the per-phase times and optionally taking one cycle off the total.
 */
using System;
using System.Linq;

namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    /// <summary>
    /// Total execution time of a vertex for one configuration, optionally one cycle shorter.
    /// </summary>
    internal class ExecutionTimeSDFInEdge
    {
        public ExecutionTimeSDFInEdge(int configurationIndex, bool subtractOneCycle)
        {
            ConfigurationIndex = configurationIndex;
            SubtractOneCycle = subtractOneCycle;
        }

        public int ConfigurationIndex { get; private set; }

        public bool SubtractOneCycle { get; private set; }

        public int this[IAnalysisVertex v]
        {
            get
            {
                var executionTime = v.ExecutionTime(ConfigurationIndex).Sum();
                if (!SubtractOneCycle) return executionTime;
                // Clamped at zero so a total of 0 stays 0 rather than becoming -1; for example,
                // phase times {2, 3} give 5, or 4 with SubtractOneCycle set.
                return Math.Max(0, executionTime - 1);
            }
            set { throw new InvalidOperationException("ExecutionTimeCSDFInEdge is read-only"); }
        }
    }
}
