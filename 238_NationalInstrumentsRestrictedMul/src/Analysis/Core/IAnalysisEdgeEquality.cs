using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis;

namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    /// <summary>
    /// Extension method class that extends equality to two analysis edges
    /// </summary>
    public static class IAnalysisEdgeEquality
    {
        /// <summary>
        /// Extension method Equals that extends the equality behavior for an IAnalysisEdge. 
        /// This implements deep equality as opposed to reference equality.
        /// </summary>
        /// <param name="lhs">This IAnalysisEdge</param>
        /// <param name="rhs">Other IAnalysisEdge</param>
        /// <returns>True if the two edges are identical, false otherwise.</returns>
        public static bool Equals(this IAnalysisEdge lhs, IAnalysisEdge rhs)
        {
            //NULL is only equal to NULL.
            if (lhs == null)
            {
                return rhs == null;
            }
            if (rhs == null)
            {
                return lhs == null;
            }

            //Short cut for reference equity.
            if (lhs == rhs)
            {
                return true;
            }

            //Then deep equality.
            if ((!IAnalysisVertexEquality.Equals(lhs.Source, rhs.Source)) ||
                (!IAnalysisVertexEquality.Equals(lhs.Target, rhs.Target)))
            {
                return false;
            }

            bool equal = false;
            // Only two AnalysisEdge instances are compared deeply. Any other pair that is not the
            // same reference is unequal.
            if ((lhs is AnalysisEdge) && (rhs is AnalysisEdge))
            {
                AnalysisEdge edgeLhs = lhs as AnalysisEdge;
                AnalysisEdge edgeRhs = rhs as AnalysisEdge;
                equal = true;
                equal = equal && EqualityExtensions.Equals(edgeLhs.ProductionCountStructure.ForAllConfigurations, edgeRhs.ProductionCountStructure.ForAllConfigurations);
                equal = equal && EqualityExtensions.Equals(edgeLhs.ConsumptionCountStructure.ForAllConfigurations, edgeRhs.ConsumptionCountStructure.ForAllConfigurations);
                // Edge Delay is not compared, so edges that differ only in delay count as equal.
                equal = equal && (lhs.InitialTokenCount == rhs.InitialTokenCount);
                equal = equal && (lhs.ChannelBufferDepth == rhs.ChannelBufferDepth);
            }
            return equal;
        }
    }
}
