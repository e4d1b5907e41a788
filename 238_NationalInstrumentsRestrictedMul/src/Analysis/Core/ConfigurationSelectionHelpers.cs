using System.Collections.Generic;
using NationalInstruments.Restricted.MultirateDiagram.Analysis.Core;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis;

namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    /// <summary>
    /// Helpers that simplify analyses over all configurations of a graph.
    /// </summary>
    internal static class ConfigurationSelectionHelpers
    {
        /// <summary>
        /// Returns all configurations on the given IAnalysisGraph in an array.
        /// </summary>
        public static int[] AllConfigurations(this IAnalysisGraph g)
        {
            // Entry i holds configuration i. A count of zero yields an empty array.
            var configurations = new int[g.ConfigurationCount];
            for (int i = 0; i < g.ConfigurationCount; i++)
            {
                configurations[i] = i;
            }
            return configurations;
        }

        /// <summary>
        /// Returns an IEnumerable containing all configurations on the given IAnalysisGraph.
        /// </summary>
        public static IEnumerable<int> AllConfigurationsAsEnumerable(this IAnalysisGraph g)
        {
            // Evaluated lazily, and ConfigurationCount is read again on each step.
            for (int i = 0; i < g.ConfigurationCount; i++)
            {
                yield return i;
            }
        }

    }
}
