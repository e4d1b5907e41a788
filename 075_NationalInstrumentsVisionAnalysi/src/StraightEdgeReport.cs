using System;
using System.Collections.ObjectModel;

namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// Describes results for the Find Straight Edges function.
    /// </summary>
    [Serializable]
    public sealed class StraightEdgeReport
    {
        private Collection<StraightEdgeReportItem> _straightEdges;
        private Collection<SearchLineInfo> _searchLines;

        /// <summary>
        /// Constructor.
        /// </summary>
        public StraightEdgeReport()
        {
            // Both collections start empty and null is rejected in the internal setters, so Count
            // is always readable.
            _straightEdges = new Collection<StraightEdgeReportItem>();
            _searchLines = new Collection<SearchLineInfo>();
        }

        /// <summary>
        /// Returns of all the search lines, along with the edge information that was retrieved from each line.
        /// </summary>
        public Collection<SearchLineInfo> SearchLines
        {
            get
            {
                return _searchLines;
            }
            internal set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                else
                {
                    _searchLines = value;
                }
            }
        }

        /// <summary>
        /// Returns an array of data for each Find Straight Edge search line.
        /// </summary>
        public Collection<StraightEdgeReportItem> StraightEdges
        {
            get
            {
                return _straightEdges;
            }
            internal set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                else
                {
                    _straightEdges = value;
                }
            }
        }

        /// <summary>
        /// Indicates whether the current instance is equal to another StraightEdgeReport object.
        /// </summary>
        /// <param name="other">Specifies the StraightEdgeReport to compare.</param>
        /// <returns>Returns true if the parameters are equal, or false if they are not.</returns>
        public bool Equals(StraightEdgeReport other)
        {
            // Both the straight edges and the search lines must match element by element.
            return (other != null)
                && (Vision.Internal.Utilities.CollectionsEqual<StraightEdgeReportItem>(_straightEdges, other._straightEdges))
                && (Vision.Internal.Utilities.CollectionsEqual<SearchLineInfo>(_searchLines, other._searchLines));
        }

        /// <summary>
        /// Indicates whether the current instance is equal to another object of the same type.
        /// </summary>
        /// <param name="obj">Specifies the object to compare.</param>
        /// <returns>True if <paramref name="obj"/> equals this instance.</returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            else if (obj.GetType() != GetType())
            {
                return false;
            }
            else
            {
                StraightEdgeReport other = (StraightEdgeReport)obj;
                return Equals(other);
            }
        }

        /// <summary>
        /// Returns a text string that represents this instance.
        /// </summary>
        /// <returns>Text string that represents this instance.</returns>
        public override string ToString()
        {
            // Search lines are not printed, and Collection<T>.ToString gives only the type name.
            return "StraightEdgeReport: StraightEdges=" + _straightEdges.ToString();
        }

        /// <summary>
        /// Gets the hash code for this instance.
        /// </summary>
        /// <returns>Hash code for this structure.</returns>
        public override int GetHashCode()
        {
            // The hash uses counts only, in line with element-wise equality; reports of equal
            // sizes collide.
            return _straightEdges.Count.GetHashCode() ^ _searchLines.Count.GetHashCode();
        }
    }
}
