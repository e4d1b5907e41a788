using System;
using System.Collections.ObjectModel;

namespace NationalInstruments.Vision.Analysis
{
    // Passes the extracted curves as a list of points.
    [Serializable]
    public sealed class ExtractContourReport
    {
        /// <summary>
        /// Initializes ExtractContourReport.
        /// </summary>
        public ExtractContourReport()
            : this(new Collection<PointContour>(), new Collection<PointContour>())
        {            
        }

        /// <summary>
        /// Initializes ExtractContourReport with the given arguments.
        /// </summary>
        /// <param name="contourPoints">Points on the detected contours corresponding to <paramref name="sourcePoints"/> .</param>
        /// <param name="sourcePoints">Boundary points used in calculating contour points.</param>
        public ExtractContourReport(Collection<PointContour> contourPoints, Collection<PointContour> sourcePoints)
        {
            // Both collections are stored by reference without a null check. Equals, GetHashCode
            // and ToString accept a null here.
            _contourPoints = contourPoints;
            _sourcePoints = sourcePoints;
        }

        /// <summary>
        /// Gets a collection of points on the detected contours corresponding to corresponding <see cref="SourcePoints"/>.
        /// </summary>
        public Collection<PointContour> ContourPoints
        {
            get
            {
                return _contourPoints;
            }
        }

        /// <summary>
        /// Gets a collection of boundary points used in calculating contour points.
        /// </summary>
        public Collection<PointContour> SourcePoints
        {
            get
            {
                return _sourcePoints;
            }
        }        

        /// <summary>
        /// Tests if the specified <see cref="ExtractContourReport"/> is equal to this instance.
        /// </summary>
        /// <param name="other">The ExtractContourReport to test.</param>
        /// <returns>
        /// <b>true</b> if the specified <see cref="ExtractContourReport"/> is equal to this instance; otherwise, <b>false</b>.
        /// </returns>
        public bool Equals(ExtractContourReport other)
        {
            // Collection equality is by reference, so two reports count as equal only if they
            // share the same collection objects.
            return other != null &&
                    object.Equals(_contourPoints, other._contourPoints) && object.Equals(_sourcePoints, other._sourcePoints);
        }

        /// <summary>
        /// Tests if the specified <see cref="object"/> is equal to this instance.
        /// </summary>
        /// <param name="obj">The object to test.</param>
        /// <returns>
        /// <b>true</b> if the specified object is equal to this instance; otherwise, <b>false</b>.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (obj.GetType() != this.GetType())
            {
                return false;
            }

            ExtractContourReport value = (ExtractContourReport)obj;

            return this.Equals(value);
        }

        /// <summary>
        /// Gets the hash code of the object.
        /// </summary>
        /// <returns>A 32-bit integer that is the hash code for this instance.</returns>
        public override int GetHashCode()
        {
            return (_contourPoints != null ? _contourPoints.GetHashCode() : 0) ^
                    (_sourcePoints != null ? _sourcePoints.GetHashCode() : 0);
        }

        /// <summary>
        /// Gets the string representation of the object.
        /// </summary>
        /// <returns>String that contains Source and Contour Points.</returns>
        public override string ToString()
        {
            // There is no separator between the two parts, so the output runs together as
            // "...ContourPoints: <type>SourcePoints: <type>".
            return "ExtractContourReport: " + ((_contourPoints != null) ? "ContourPoints: " + _contourPoints.ToString() : "") +
                    ((_sourcePoints != null) ? "SourcePoints: " + _sourcePoints.ToString() : "");
        }

        private Collection<PointContour> _contourPoints;
        private Collection<PointContour> _sourcePoints;
    }
}
