using System.Globalization;

namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// The object returned from the geometric matching search of a <see cref="NationalInstruments.Vision.Image"/>.
    /// </summary>
    [System.Serializable]
    public sealed class ShapeReport
    {
        /// <summary>
        /// The bounding rectangle and centroid start as new contours, and their setters reject
        /// null, so both are always set. Equals, GetHashCode and ToString call into them without
        /// checks. Size and Score start at 0.
        /// </summary>
        private RectangleContour _boundingRectangle;
        private PointContour _centroid;
        private int _size;
        private double _score;

        /// <summary>
        /// Gets the score of the match. The score indicates how closely a template matches a pattern.
        /// </summary>
        public double Score
        {
            get
            {
                return _score;
            }

            set
            {
                _score = value;
            }
        }

        /// <summary>
        /// Gets the number of edge pixels of the match. You can use this information to determine whether the edge is too incomplete, 
        /// such as when two objects are touching and the overall shape is that of both objects.
        /// </summary>
        public int Size
        {
            get
            {
                return _size;
            }

            set
            {
                _size = value;
            }
        }

        /// <summary>
        /// Gets the center of the object; when working with angles of curvature, this value indicates the center of the arc.
        /// </summary>
        public PointContour Centroid
        {
            get
            {
                return _centroid;
            }

            set
            {
                if (value == null)
                {
                    throw new System.ArgumentNullException("value");
                }

                _centroid = value;
            }
        }

        /// <summary>
        /// Gets the pixel border of the object, and contains the left, right, top, and bottom values for the rectangle in pixels.
        /// </summary>
        public RectangleContour BoundingRectangle
        {
            get
            {
                return _boundingRectangle;
            }

            set
            {
                if (value == null)
                {
                    throw new System.ArgumentNullException("value");
                }

                _boundingRectangle = value;
            }
        }

        /// <summary>
        /// Initializes a new object of the <see cref="ShapeReport"/> class.
        /// </summary>
        public ShapeReport()
        {
            _boundingRectangle = new RectangleContour();
            _centroid = new PointContour();
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="other">The value to compare.</param>
        /// <returns>True if the objects are equal; otherwise, false.</returns>
        public bool Equals(ShapeReport other)
        {
            // The contours compare through their own Equals. Size and Score must match exactly,
            // and a NaN score is never equal.
            return other != null
                && object.Equals(_boundingRectangle, other._boundingRectangle)
                && object.Equals(_centroid, other._centroid)
                && _size == other._size
                && _score == other._score;
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="obj">The value to compare.</param>
        /// <returns>True if the objects are equal; otherwise, false.</returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((ShapeReport)obj);
        }

        /// <summary>
        /// Gets the hash code for this object.
        /// </summary>
        /// <returns>Returns the hash code for this object.</returns>
        public override int GetHashCode()
        {
            // XOR of all four hashes, matching the fields Equals compares. Equal field hashes
            // cancel each other out.
            return _boundingRectangle.GetHashCode() ^ _centroid.GetHashCode() ^ _size.GetHashCode() ^ _score.GetHashCode();
        }

        /// <summary>
        /// Returns a string representation of this object.
        /// </summary>
        /// <returns>Returns a string representation of this object.</returns>
        public override string ToString()
        {
            // Prints only the centroid and score. The score uses the current culture.
            return "ShapeReport: Centroid=" + _centroid.ToString() + ", Score=" + _score.ToString(CultureInfo.CurrentCulture);
        }
    }
}
