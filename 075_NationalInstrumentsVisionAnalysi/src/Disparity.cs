using System;

namespace NationalInstruments.Vision.Analysis
{
    // Passes information about the points in different contours of interest.
    [Serializable]
    public sealed class Disparity
    {       
        // default constructor
        public Disparity()
            : this(new PointContour())
        {
        }

        // constructor with current point information
        public Disparity(PointContour currentPoint)
            : this(currentPoint, new PointContour())
        {
        }

        // constructor with current and reference point information
            public Disparity(PointContour currentPoint, PointContour referencePoint)
            : this(currentPoint, referencePoint, 0.0)
        {
        }

        // constructor.
            public Disparity(PointContour currentPoint, PointContour referencePoint, double distance)
        {
            // The points are stored by reference. A null point makes Equals, GetHashCode and
            // ToString throw.
            _currentPoint = currentPoint;
            _referencePoint = referencePoint;
            _distance = distance;
        }

        /// <summary>
        /// Gets of sets the PointContour of a sampled point on the target curve.
        /// </summary>
        public PointContour CurrentPoint
        {
            get
            {
                return _currentPoint;
            }
            set
            {
                _currentPoint = value;
            }
        }

        /// <summary>
        /// Gets of sets the PointContour of the corresponding point on the template curve.
        /// </summary>
        public PointContour ReferencePoint
        {
            get
            {
                return _referencePoint;
            }

            set
            {
                _referencePoint = value;
            }
        }

        /// <summary>Gets or sets the calculated disparity between the two points.</summary>
        public double Distance
        {
            get
            {
                return _distance;
            }

            set
            {
                _distance = value;
            }
        }

        /// <summary>
        /// Tests if the specified <see cref="Disparity"/> is equal to this instance.
        /// </summary>
        /// <param name="other">The Disparity to test.</param>
        /// <returns>
        /// <b>true</b> if the specified <see cref="Disparity"/> is equal to this instance; otherwise, <b>false</b>.
        /// </returns>
        public bool Equals(Disparity other)
        {
            // The points are compared with PointContour.Equals, and the distance is compared
            // exactly with ==.
            return other != null &&
                    _currentPoint.Equals(other._currentPoint) &&
                    _referencePoint.Equals(other._referencePoint) &&
                    _distance == other._distance;
        }

        /// <summary>
        ///  Tests if the specified <see cref="object"/> is equal to this instance.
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

            Disparity value = (Disparity)obj;

            return Equals(value);
        }

        /// <summary>
        /// Gets the hash code of the object.
        /// </summary>
        /// <returns>A 32-bit integer that is the hash code for this instance.</returns>
        public override int GetHashCode()
        {
            // XOR is symmetric, so swapping the current and reference points does not change the
            // hash. Equals still distinguishes them.
            return _currentPoint.GetHashCode() ^ _referencePoint.GetHashCode() ^ _distance.GetHashCode();
        }

        /// <summary>
        /// Gets the string representation of the object.
        /// </summary>
        /// <returns>String that contains all parameters of Disparity.</returns>
        public override string ToString()
        {
            return "Disparity: CurrentPoint=" + _currentPoint.ToString() + ", ReferencePoint=" + _referencePoint.ToString() +
                        ", Distance=" + _distance;
        }

        private PointContour _currentPoint;
        private PointContour _referencePoint;
        private double _distance;
    }
}
