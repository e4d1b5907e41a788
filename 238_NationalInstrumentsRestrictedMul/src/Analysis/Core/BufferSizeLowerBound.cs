using System.Collections.Generic;
using System.Numerics;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis;
using System;

namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    /// <summary>
    /// Generally, this will be the maximum number of produced tokens.
    /// However, initial tokens are also considered, since we need to at
    /// least contain the currently queued tokens on the edge. The initial
    /// tokens are summed with the production count; then the greatest
    /// common divisor of production and consumption is subtracted.
    /// It is always guaranteed that the buffer size is at least
    /// initial token count.
    /// If the buffer configuration enforces the granularity of the buffers,
    /// buffer sizes are controlled as such by this lower bound.
    /// In that case, reminders of the initial token count and
    /// the common divisor of production and consumption is
    /// checked for the buffer size correction.
    /// Buffer sizes should be multiple of consumption at least.
    /// Buffer should be checked for initial token count and sizing.
    /// Refer to the documentation of the buffer size calculation algorithm
    /// for the details.
    /// </summary>
    public static class BufferSizeLowerBound
    {
        #region lower bound forms...
        /// <summary>
        /// This function computes the smallest buffer size that is sufficient to store every firing without an overflow from the source actor
        /// </summary>
        /// <param name="edge"></param>
        /// <param name="configurationIndex"></param>
        /// <returns></returns>
        public static int ForCSDF(IAnalysisEdge edge, int configurationIndex)
        {
            int[] productionCount = edge.ProductionPhaseCount(configurationIndex);
            int[] consumptionCount = edge.ConsumptionPhaseCount(configurationIndex);
            int initialTokenCount = edge.InitialTokenCount;
            // Only the first phase's production and consumption counts feed the bound.
            return ForCSDF(productionCount, consumptionCount, initialTokenCount);
        }

        public static int ForSDF(int productionCount, int consumptionCount, int initialTokenCount)
        {
            int gcd = Rational.Gcd(productionCount, consumptionCount);
            int size = initialTokenCount;
            // Initial tokens above p + c - gcd are themselves the bound, which keeps the size at
            // least the initial token count.
            if (initialTokenCount <= (productionCount + consumptionCount - gcd))
            {
                // consider the greatest common divisor of production and consumption
                size = productionCount + consumptionCount - gcd;
                // determine the safe size that is needed to store the
                // number of initial token
                size += (gcd > 0) ? initialTokenCount % gcd : 0;
            }
            return size;
        }

        public static int ForCSDF(int[] productionCount, int[] consumptionCount, int initialTokenCount)
        {
            return ForSDF(productionCount[0], consumptionCount[0], initialTokenCount);
        }

        #endregion

        /// <summary>
        /// For each edges, updates the likely buffer sizes to the first analytically determined lower bound.
        /// This serves as a good first estimate, near which the signal buffers converge (resulting in the maximum supported throughput within some tolerance)
        /// </summary>
        /// <param name="analysisGraph"></param>
        /// <param name="depths"></param>
        public static void Compute(IAnalysisGraph analysisGraph, int configurationIndex, IDictionary<IAnalysisEdge, int> depths)
        {
            foreach (IAnalysisEdge inputEdge in analysisGraph.Edges)
            {
                int lowerBoundCandidate = BufferSizeLowerBound.ForCSDF(inputEdge, configurationIndex);
                // Depths can only grow here, and depths must already contain every edge in the
                // graph.
                depths[inputEdge] = Math.Max(depths[inputEdge], lowerBoundCandidate);
            }
        }
    }

}
