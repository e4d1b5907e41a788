using System;
using System.Collections.ObjectModel;
using NationalInstruments.Vision.Internal;

namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// Contains information about the search arcs.
    /// </summary>
    [Serializable]
    public sealed class ConcentricRakeReport
    {
        /// <summary>
        /// The three collections are non-null from construction onward; public callers can edit
        /// their contents, but only library code can replace them.
        /// </summary>
        private Collection<EdgeInfo> _firstEdges;
        private Collection<EdgeInfo> _lastEdges;
        private Collection<SearchArcInfo> _searchArcs;

        /// <summary>
        /// Initializes a new instance of the <see cref="ConcentricRakeReport"/> class.
        /// </summary>
        public ConcentricRakeReport()
        {
            _firstEdges = new Collection<EdgeInfo>();
            _lastEdges = new Collection<EdgeInfo>();
            _searchArcs = new Collection<SearchArcInfo>();
        }

        /// <summary>
        /// Gets the list of search arcs.
        /// </summary>
        public Collection<SearchArcInfo> SearchArcs
        {
            get
            {
                return _searchArcs;
            }

            // Rejecting null keeps Equals and GetHashCode free of null checks on this field.
            internal set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(nameof(value));
                }

                _searchArcs = value;
            }
        }

        /// <summary>
        /// Gets the list of the last edges.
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
                    throw new ArgumentNullException(nameof(value));
                }

                _lastEdges = value;
            }
        }

        /// <summary>
        /// Gets the list of the first edges.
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
                    throw new ArgumentNullException(nameof(value));
                }

                _firstEdges = value;
            }
        }

        /// <summary>
        /// Indicates whether the current <see cref="ConcentricRakeReport"/> object is equal to another <see cref="ConcentricRakeReport"/>.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>
        /// True if the current <see cref="ConcentricRakeReport"/> object is equal to the <paramref name="other"/> parameter; otherwise, False.
        /// </returns>
        public bool Equals(ConcentricRakeReport other)
        {
            // All three lists take part in equality, including the search arcs, which ToString
            // does not print.
            return other != null &&
                Utilities.CollectionsEqual(_searchArcs, other._searchArcs) &&
                Utilities.CollectionsEqual(_firstEdges, other._firstEdges) &&
                Utilities.CollectionsEqual(_lastEdges, other._lastEdges);
        }

        /// <summary>
        /// Determines whether the specified <see cref="System.Object"/> is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object"/> to compare with this instance.</param>
        /// <returns>
        /// <c>true</c> if the specified <see cref="System.Object"/> is equal to this instance; otherwise,
        /// <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            // If run-time types are not exactly the same, return false.
            if (obj == null || obj.GetType() != GetType())
            {
                return false;
            }

            ConcentricRakeReport other = (ConcentricRakeReport)obj;
            return Equals(other);
        }

        /// <summary>
        /// Gets the hash code.
        /// </summary>
        /// <returns>
        /// Returns the object containing the hash code.
        /// </returns>
        public override int GetHashCode()
        {
            // Only counts are hashed, which stays consistent with Equals because equal lists have
            // equal counts. For example, 2 first edges, 2 last edges and 2 arcs give 2 ^ 2 ^ 2 =
            // 2.
            return _firstEdges.Count.GetHashCode() ^
                _lastEdges.Count.GetHashCode() ^
                _searchArcs.Count.GetHashCode();
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        public override string ToString()
        {
            // Each collection prints as its type name, and the search arcs are left out of this
            // text.
            return "ConcentricRakeReport: FirstEdges=" + _firstEdges + ", LastEdges=" + _lastEdges;
        }
    }
}
