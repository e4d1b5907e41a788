using System;

namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// Describes a search line (ray) and the edges found along it.
    /// </summary>
    [Serializable]
    public sealed class SearchLineInfo
    {
        private LineContour _line;
        private EdgeReport _edgeReport;

        #region Public Methods

        /// <summary>
        /// Starts with an empty line and an empty edge report instead of null, which ToString and
        /// GetHashCode rely on.
        /// </summary>
        public SearchLineInfo()
        {
            _line = new LineContour();
            _edgeReport = new EdgeReport();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Edges found along the search line.
        /// </summary>
        public EdgeReport EdgeReport
        {
            get
            {
                return _edgeReport;
            }
            set
            {
                // Null is rejected because GetHashCode dereferences both fields.
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                _edgeReport = value;
            }
        }

        /// <summary>
        /// Coordinates of the search line.
        /// </summary>
        public LineContour Line
        {
            get
            {
                return _line;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                _line = value;
            }
        }

        /// <summary>
        /// Returns true iff this instance is equal to the SearchLineInfo object specified by other.
        /// </summary>
        /// <param name="other">Specifies the SearchLineInfo to compare.</param>
        /// <returns>Returns true iff the parameters are equal, or false if they are not.</returns>
        public bool Equals(SearchLineInfo other)
        {
            // Both parts are compared through their own Equals overrides, so equality is by value
            // only as far as LineContour and EdgeReport define it.
            return other != null
                && Equals(_line, other._line)
                && Equals(_edgeReport, other._edgeReport);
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
                SearchLineInfo other = (SearchLineInfo)obj;
                return Equals(other);
            }
        }

        /// <summary>
        /// Returns a text string that represents this instance.
        /// </summary>
        /// <returns>Text string that represents this instance.</returns>
        public override String ToString()
        {
            // String concatenation calls ToString on each part, so the output depends on
            // LineContour and EdgeReport.
            return "SearchLineInfo: Line=" + _line + ", EdgeReport=" + _edgeReport;
        }
        /// <summary>
        /// Gets the hash code for this instance.
        /// </summary>
        /// <returns>Hash code for this structure.</returns>
        public override int GetHashCode()
        {
            return _line.GetHashCode() ^ _edgeReport.GetHashCode();
        }

        #endregion
    }
}
