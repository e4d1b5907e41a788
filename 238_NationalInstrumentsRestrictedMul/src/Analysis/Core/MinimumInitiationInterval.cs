/*
 * Computes lower bounds on the iteration period of a dataflow graph. Each vertex must complete all
 * its firings for one iteration, and the slowest vertex sets the bound.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.FIFOHandling;

namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    internal static class MinimumInitiationInterval
    {
        public static int ForHomogeneousSDFAcyclic(IAnalysisGraph g)
        {
            // Max(0) returns 0 when the graph has no vertices.
            return g.Vertices.Select(v => v.InitiationInterval(0)[0]).Max(0);
        }

        public static int LowerBound(IAnalysisGraph g, int configurationIndex, IDictionary<IAnalysisVertex, int> repetitionsVector, ImplementationOptions implementationOptions)
        {
            IHarnessIIExtra harnessIIExtra = HarnessIIExtra.Get(implementationOptions);
            int ret = 0;
            foreach (var v in g.Vertices)
            {
                // Example: 6 repetitions over 3 phases with initiation intervals {1,2,1} give 2 *
                // 4 = 8, plus the harness extra.
                int repetition = repetitionsVector[v] / v.NumberOfPhases(configurationIndex);
                int totalIIperIteration = v.InitiationInterval(configurationIndex).Sum();
                int forFullIteration = repetition * totalIIperIteration + harnessIIExtra.TotalForFullIteration(v, repetitionsVector[v]);
                ret = Math.Max(ret, forFullIteration);
            }
            return ret;
        }
    }
}
