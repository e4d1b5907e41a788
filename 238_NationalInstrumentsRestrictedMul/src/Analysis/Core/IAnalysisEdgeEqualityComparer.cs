using System.Collections.Generic;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis;

namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    /// <summary>
    /// This is an implementation of a generic comparer that is needed by the quickgraph
    /// library ONLY! Please DO NOT use for anything else because it will perform much
    /// costlier than the actual underlying function.
    /// </summary>
    public class IAnalysisEdgeEqualityComparer : EqualityComparer<IAnalysisEdge>
    {
        /// <summary>
        /// Checks for the underlying equality between the two edges
        /// </summary>
        /// <param name="x">First edge</param>
        /// <param name="y">Second edge</param>
        /// <returns>True if the underlying features of the two edges
        /// are identical, false otherwise.</returns>
        public override bool Equals(IAnalysisEdge x, IAnalysisEdge y)
        {
            // Null equals only null, and the same reference is always equal.
            return IAnalysisEdgeEquality.Equals(x, y);
        }

        /// <summary>
        /// This implementation is supplied ONLY for compatibility with the built in
        /// graph and digraph implementation. This really is not intended for use outside
        /// of such usage.
        /// </summary>
        /// <param name="obj">Edge to use for the hash code computation</param>
        /// <returns>A combination of hashcodes of the source and target</returns>
        public override int GetHashCode(IAnalysisEdge obj)
        {
            // XOR of the endpoint hashes. Parallel edges, and A→B against B→A, share a hash and
            // are told apart by Equals.
            return obj.Source.GetHashCode() ^ obj.Target.GetHashCode();
        }
    }
}
