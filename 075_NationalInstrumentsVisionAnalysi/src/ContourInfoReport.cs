using System;
using System.Collections.ObjectModel;

namespace NationalInstruments.Vision.Analysis
{
    // Passes the report of contour information.
    [Serializable]
    public sealed class ContourInfoReport
    {
        // default constructor
        public ContourInfoReport()
            : this(new Collection<PointContour>(), new Collection<PointContour>())
        {
        }

        // constructor
        public ContourInfoReport(Collection<PointContour> contourPoints, Collection<PointContour> sourcePoints)
            : this(contourPoints, sourcePoints, new Collection<double>(), new Collection<double>())
        {
        }

        // constructor
        public ContourInfoReport(Collection<PointContour> contourPoints, Collection<PointContour> sourcePoints,
            Collection<double> curvaturePixel, Collection<double> curvatureReal)
            : this(contourPoints, sourcePoints, curvaturePixel, curvatureReal, 0.0, 0.0, false)
        {
        }

        // constructor
        public ContourInfoReport(Collection<PointContour> contourPoints, Collection<PointContour> sourcePoints,
            Collection<double> curvaturePixel, Collection<double> curvatureReal, double length, double lengthReal,
            bool hasEquation)
        {
            // All four collections are kept by reference. The properties are read-only, but
            // callers can still change the collections' contents.
            _contourPoints = contourPoints;
            _sourcePoints = sourcePoints;
            _curvaturePixel = curvaturePixel;
            _curvatureReal = curvatureReal;
            _length = length;
            _lengthReal = lengthReal;
            _hasEquation = hasEquation;
        }

        /// <summary>Gets a collection of points representing the contour.</summary>
        public Collection<PointContour> ContourPoints
        {
            get
            {
                return _contourPoints;
            }
        }

        /// <summary>
        /// Gets a collection of the source points sent in to the IM Find Curves 2 node.
        /// </summary>
        public Collection<PointContour> SourcePoints
        {
            get
            {
                return _sourcePoints;
            }
        }

        /// <summary>
        /// Gets a collection of curvature of the contour points in pixels.
        /// </summary>
        public Collection<double> CurvaturePixel
        {
            get
            {
                return _curvaturePixel;
            }
        }

        /// <summary>
        /// Gets a collection of the curvature of the contour points in real-world coordinates.
        /// </summary>
        public Collection<double> CurvatureReal
        {
            get
            {
                return _curvatureReal;
            }
        }

        /// <summary>
        /// Gets The length of the curve in pixels.
        /// </summary>
        public double Length
        {
            get
            {
                return _length;
            }

        }

        /// <summary>
        /// Gets The length of the curve in real-world units, such as inches.
        /// </summary>
        public double LengthReal
        {
            get
            {
                return _lengthReal;
            }
        }

        /// <summary>
        /// Gets a flag that indicates whether the returned ContourPoints fit through the equation.
        /// </summary>
        public bool HasEquation
        {
            get
            {
                return _hasEquation;
            }
        }

        /// <summary>
        /// Tests if the specified <see cref="ContourInfoReport"/> is equal to this instance.
        /// </summary>
        /// <param name="other">The ContourInfoReport to test.</param>
        /// <returns>
        /// <b>true</b> if the specified <see cref="ContourInfoReport"/> is equal to this instance; otherwise, <b>false</b>.
        /// </returns>
        public bool Equals(ContourInfoReport other)
        {
            // The collections are compared by reference, so equal contents in different
            // collections give false. A null collection equals only null.
            return other != null &&
                    _hasEquation.Equals(other._hasEquation) && _lengthReal == other._lengthReal &&
                    _length == other._length && object.Equals(_curvatureReal, other._curvatureReal) &&
                    object.Equals(_curvaturePixel, other._curvaturePixel) &&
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

            ContourInfoReport value = (ContourInfoReport)obj;

            return this.Equals(value);
        }

        /// <summary>
        /// Gets the hash code of the object.
        /// </summary>
        /// <returns>A 32-bit integer that is the hash code for this instance.</returns>
        public override int GetHashCode()
        {
            // The hash uses reference hashes of the collections, consistent with the reference
            // equality above.
            return _hasEquation.GetHashCode() ^ _lengthReal.GetHashCode() ^ _length.GetHashCode() ^
                    (_curvatureReal != null ? _curvatureReal.GetHashCode() : 0) ^
                    (_curvaturePixel != null ? _curvaturePixel.GetHashCode() : 0) ^
                    (_contourPoints != null ? _contourPoints.GetHashCode() : 0) ^
                    (_sourcePoints != null ? _sourcePoints.GetHashCode() : 0);
        }

        /// <summary>
        /// Gets the string representation of the object.
        /// </summary>
        /// <returns>String that contains all parameters of ContourInfoReport settings.</returns>
        public override string ToString()
        {
            // The length fields have no separators between them.
            return "ContourInfoReport: " + ((_contourPoints != null) ? "ContourPoints: " + _contourPoints.ToString() : "") +
                    ((_sourcePoints != null) ? "SourcePoints: " + _sourcePoints.ToString() : "") +
                    ((_curvaturePixel != null) ? "Curvature Pixel: " + _curvaturePixel.ToString() : "") +
                    ((_curvatureReal != null) ? "Curvature Real: " + _curvatureReal.ToString() : "") +
                    "Length : " + _length +
                    "Length Real: " + _lengthReal + "Has Equation : " + _hasEquation;
        }
       
        private Collection<PointContour> _contourPoints;
        private Collection<PointContour> _sourcePoints;
        private Collection<double> _curvaturePixel;
        private Collection<double> _curvatureReal;
        private double _length;
        private double _lengthReal;
        private bool _hasEquation;        
    }
}
