using QuikGraph;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis;

namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    /// <summary>
    /// Extension method class that extends equality to two analysis graphs
    /// </summary>
    public static class IAnalysisGraphEquality
    {
        /// <summary>
        /// Extension method Equals that extends the equality behavior for an IAnalysisGraph. 
        /// This implements deep equality as opposed to reference equality.
        /// </summary>
        /// <param name="lhs">This graph</param>
        /// <param name="rhs">Other graph</param>
        /// <returns>True if the two graphs are identical, false otherwise.</returns>
        public static bool Equals(this IAnalysisGraph lhs, IAnalysisGraph rhs)
        {
            //NULL is only equal to NULL.
            if (lhs == null)
            {
                // Null equals only null. Distinct non-null graphs are compared structurally with
                // the deep vertex and edge comparers.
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
            return EquateGraphs.Equate(lhs, rhs, new IAnalysisVertexEqualityComparer(), new IAnalysisEdgeEqualityComparer());
        }
    }
}
