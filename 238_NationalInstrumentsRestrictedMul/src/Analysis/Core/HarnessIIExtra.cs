using System;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis;

namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    /// <summary>
    /// Computes the extra II due to the harness latency for PCSDF vertices (DSP Diagram)
    /// </summary>
    internal class HarnessIIExtra : IHarnessIIExtra
    {
        public static IHarnessIIExtra Get(ImplementationOptions implementationOptions)
        {
            if (implementationOptions.ConsiderHarnessLatency) return new HarnessIIExtra();
            return new ZeroForEveryVertex();
        }

        #region IProperty<IAnalysisVertex, int> Members

        public int this[IAnalysisVertex v]
        {
            // PCSDF vertices with a harness get 2 cycles, and all other vertices get 0.
            get { return v.IsPCSDF() && v.HasHarness ? 2 : 0; }
            set { throw new System.InvalidOperationException("harness II extra is read-only."); }
        }

        #endregion

        /// <summary>
        /// Returns the extra II (due to the harness) that applies when they vertex data is fetch.
        /// </summary>
        public int MoreAccurate(IAnalysisVertex vertex, int firingCount, int firingsSoFar)
        {
            // The 2 cycles are charged only on the first firing of each iteration. With
            // firingCount 4, firingsSoFar of 0, 4 and 8 pay them. A firingCount of 0 throws
            // DivideByZeroException once the first two conditions hold.
            if (vertex.IsPCSDF() && vertex.HasHarness && firingsSoFar % firingCount == 0)
                return 2; // at beginning of iteration

            return 0;
        }

        /// <summary>
        /// Returns the extra II due to the harness - contains the answer of 'More Accurate' 'firingCount' times
        /// </summary>
        public int TotalForFullIteration(IAnalysisVertex vertex, int firingCount)
        {
            // Equals the sum of MoreAccurate over one iteration, because only one firing pays.
            // firingCount is not used.
            if (vertex.IsPCSDF() && vertex.HasHarness)
                return 2; // beginning of iteration, end of iteration

            return 0;
        }
    }
}
