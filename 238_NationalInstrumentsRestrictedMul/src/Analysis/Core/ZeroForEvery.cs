/*
 * Provides providers that return 0 for every vertex or every edge. The Get factories of the
 * harness and FIFO latency classes return these when that latency is not considered, so simulation
 * code can index them unconditionally; every setter throws.
 */
namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    /// <summary>
    /// Zero for every vertex
    /// </summary>
    internal class ZeroForEveryVertex : IHarnessLatency, IHarnessIIExtra
    {
        #region IProperty<IAnalysisVertex, int> Members

        public int this[IAnalysisVertex v]
        {
            get { return 0; }
            set { throw new System.InvalidOperationException("zero property is read-only."); }
        }

        /// <summary>
        /// The two harness extra-II methods also return 0 whatever their arguments, matching the
        /// indexer.
        /// </summary>
        public int MoreAccurate(IAnalysisVertex vertex, int firingCount, int firingsSoFar)
        {
            return 0;
        }

        public int TotalForFullIteration(IAnalysisVertex vertex, int firingCount)
        {
            return 0;
        }

        #endregion

    }

    /// <summary>
    /// Zero for every edge
    /// </summary>
    internal class ZeroForEveryEdge : IFIFOLatency
    {
        #region IProperty<IAnalysisEdge, int> Members

        /// <summary>
        /// Every edge gets 0, so produced tokens become readable right at the end of execution.
        /// </summary>
        public int this[IAnalysisEdge e]
        {
            get { return 0; }
            set { throw new System.InvalidOperationException("zero for every edge is read-only."); }
        }

        #endregion
    }
}
