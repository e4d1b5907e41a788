using System;
using System.Collections.ObjectModel;

namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    ///  Result from the IMAQ Rake function.
    /// </summary>
    [Serializable]
    public sealed class RakeReport
    {
        private Collection<EdgeInfo> _firstEdges;
        private Collection<EdgeInfo> _lastEdges;
        private Collection<SearchLineInfo> _searchLines;

        /// <summary>
        /// Constructor.
        /// </summary>
        public RakeReport()
        {
            // All three collections start empty and the internal setters reject null, so Count is
            // always readable.
            _firstEdges = new Collection<EdgeInfo>();
            _lastEdges = new Collection<EdgeInfo>();
            _searchLines = new Collection<SearchLineInfo>();
        }

        #region Public Properties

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
                _searchLines = value;
            }
        }

        /// <summary>
        /// Returns an array of each last edge with its location and features.
        /// </summary>
        public Collection<EdgeInfo> LastEdges
        {
            get
            {
                return _lastEdges;
            }
            internal set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                _lastEdges = value;
            }
        }
        /// <summary>
        /// Returns an array of each first edge with its location and features.
        /// </summary>
        public Collection<EdgeInfo> FirstEdges
        {
            get
            {
                return _firstEdges;
            }
            internal set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                _firstEdges = value;
            }
        }

        /// <summary>
        /// Indicates whether the current instance is equal to another RakeReport object.
        /// </summary>
        /// <param name="other">Specifies the RakeReport to compare.</param>
        /// <returns>Returns true if the parameters are equal, or false if they are not.</returns>
        public bool Equals(RakeReport other)
        {
            // First edges, last edges and search lines must all match element by element through
            // CollectionsEqual.
            return other != null
                && Vision.Internal.Utilities.CollectionsEqual<EdgeInfo>(_firstEdges, other._firstEdges)
                && Vision.Internal.Utilities.CollectionsEqual<EdgeInfo>(_lastEdges, other._lastEdges)
                && Vision.Internal.Utilities.CollectionsEqual<SearchLineInfo>(_searchLines, other._searchLines);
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
                RakeReport other = (RakeReport)obj;
                return Equals(other);
            }
        }

        /// <summary>
        /// Returns a text string that represents this instance.
        /// </summary>
        /// <returns>Text string that represents this instance.</returns>
        public override string ToString()
        {
            // Search lines are left out of the text, and Collection<T>.ToString prints only the
            // type name, not the items.
            return "RakeReport: FirstEdges=" + _firstEdges.ToString() + ", LastEdges=" + _lastEdges.ToString();
        }

        /// <summary>
        /// Gets the hash code for this instance.
        /// </summary>
        /// <returns>Hash code for this structure.</returns>
        public override int GetHashCode()
        {
            // Only the three counts are hashed, so the hash stays consistent with element-wise
            // equality but collides for reports with the same sizes.
            return _firstEdges.Count.GetHashCode()
                ^ _lastEdges.Count.GetHashCode()
                ^ _searchLines.Count.GetHashCode();
        }
        #endregion
    }
}
