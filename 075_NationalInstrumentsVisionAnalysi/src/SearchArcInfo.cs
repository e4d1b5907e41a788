using System;

namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// Contains information about a search arc and the edges found along it.
    /// </summary>
    [Serializable]
    public sealed class SearchArcInfo
    {
        /// <summary>
        /// The arc and the edge report are non-null from construction onward, because the setters
        /// reject null; GetHashCode calls both without a check.
        /// </summary>
        private Arc _arc;
        private EdgeReport _edgeReport;

        /// <summary>
        /// Initializes a new instance of the <see cref="SearchArcInfo"/> class.
        /// </summary>
        public SearchArcInfo()
        {
            // These defaults let a new instance be compared, hashed and printed before any result
            // is assigned.
            _arc = new Arc();
            _edgeReport = new EdgeReport();
        }

        /// <summary>
        /// Gets or sets the report of the edges found along the search arc.
        /// </summary>
        public EdgeReport EdgeReport
        {
            get
            {
                return _edgeReport;
            }

            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(nameof(value));
                }

                _edgeReport = value;
            }
        }

        /// <summary>
        /// Gets or sets the search arc.
        /// </summary>
        public Arc Arc
        {
            get
            {
                return _arc;
            }

            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(nameof(value));
                }

                _arc = value;
            }
        }

        /// <summary>
        /// Indicates whether the current <see cref="SearchArcInfo"/> object is equal to another <see cref="SearchArcInfo"/>.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>
        /// True if the current <see cref="SearchArcInfo"/> object is equal to the <paramref name="other"/> parameter; otherwise, False.
        /// </returns>
        public bool Equals(SearchArcInfo other)
        {
            // Static object.Equals handles null on either side and then uses the Equals of Arc and
            // of EdgeReport, so the edge report is compared by contents.
            return other != null &&
                Equals(_arc, other._arc) &&
                Equals(_edgeReport, other._edgeReport);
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

            SearchArcInfo other = (SearchArcInfo)obj;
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
            // The edge report part of the hash depends only on its collection counts and
            // calibration flag.
            return _arc.GetHashCode() ^
                _edgeReport.GetHashCode();
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        public override string ToString()
        {
            // The edge report part of this text is EdgeReport.ToString, which shows its
            // collection's type name rather than the edges.
            return "SearchArcInfo: Arc=" + _arc + ", EdgeReport=" + _edgeReport;
        }
    }
}
