using System.Collections.Generic;

namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    /// <summary>
    /// A tree of edges made of a top edge and lists of left and right edges.
    /// </summary>
    public class EdgeTree
    {
        /// <summary>
        /// Gets the top edge of this tree.
        /// </summary>
        public IAnalysisEdge TopEdge { get; private set; }

        /// <summary>
        /// Gets the left edges of this tree.
        /// </summary>
        public IList<IAnalysisEdge> LeftEdges { get; private set; }

        /// <summary>
        /// Gets the right edges on this tree.
        /// </summary>
        public IList<IAnalysisEdge> RightEdges { get; private set; }

        /// <summary>
        /// The lists are stored by reference, so later changes to them show up in Count.
        /// </summary>
        public EdgeTree(IAnalysisEdge topEdge, IList<IAnalysisEdge> leftEdges, IList<IAnalysisEdge> rightEdges)
        {
            this.TopEdge = topEdge;
            LeftEdges = leftEdges;
            RightEdges = rightEdges;
        }

        /// <summary>
        /// Null parts count as zero. For example, a top edge, two left edges and null right edges
        /// give 3.
        /// </summary>
        public int Count
        {
            get
            {
                uint count = 0;
                if (this.TopEdge != null)
                    ++count;
                if (LeftEdges != null)
                    count += (uint)LeftEdges.Count;
                if (RightEdges != null)
                    count += (uint)RightEdges.Count;
                return (int)count;
            }
        }
    }
}
