using System;
using System.Collections.ObjectModel;

namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// Represents the data returned by the Find Edge function.
    /// </summary>
    [Serializable]
    public sealed class FindEdgeReport
    {
        /// <summary>
        /// The constructor fills this with an empty collection and the internal setter rejects
        /// null, so it is never null and Count is always readable.
        /// </summary>
        private Collection<StraightEdgeReportItem> _straightEdges;

        #region Public Methods

        public FindEdgeReport()
        {
            _straightEdges = new Collection<StraightEdgeReportItem>();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Returns an array of data about each FindStraightEdge search line.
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
                _straightEdges = value;
            }
        }

        /// <summary>
        /// Returns a boolean value indicating whether the FindEdgeReport is equal to the one specified.
        /// </summary>
        public bool Equals(FindEdgeReport other)
        {
            // Equality is element by element through CollectionsEqual, so the order of the
            // straight edges matters as far as that helper compares them.
            return other != null
                && Vision.Internal.Utilities.CollectionsEqual<StraightEdgeReportItem>(_straightEdges, other._straightEdges);
        }

        /// <summary>
        /// Compares two objects.
        /// </summary>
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
                FindEdgeReport other = (FindEdgeReport)obj;
                return Equals(other);
            }
        }

        /// <summary>
        /// Returns the string representation of this instance.
        /// </summary>
        public override string ToString()
        {
            // Collection<T> does not override ToString, so this prints the collection's type name,
            // not its items.
            return "FindEdgeReport: StraightEdges=" + _straightEdges.ToString();
        }

        /// <summary>
        /// Calculates the instance hash code.
        /// </summary>
        public override int GetHashCode()
        {
            // Only the item count feeds the hash, so that it stays consistent with element-wise
            // equality; reports with the same number of edges all collide.
            return _straightEdges.Count.GetHashCode();
        }

        #endregion
    }
}
