using System;
using System.Globalization;

namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// Contains information about an edge point.
    /// </summary>
    [Serializable]
    public sealed class EdgeInfo
    {
        /// <summary>
        /// Both position fields are non-null from construction onward, because the setters reject
        /// null; Equals and GetHashCode rely on this.
        /// </summary>
        private PointContour _position;
        private PointContour _calibratedPosition;
        private double _distance;
        private double _calibratedDistance;
        private double _magnitude;
        private double _noisePeak;
        private EdgePolarity _polarity;

        /// <summary>
        /// Initializes a new instance of the <see cref="EdgeInfo"/> class.
        /// </summary>
        public EdgeInfo()
        {
            // The positions start as fresh points so that GetHashCode and ToString never see null
            // on a default-constructed instance.
            _position = new PointContour();
            _calibratedPosition = new PointContour();
        }

        /// <summary>
        /// Gets or sets the edge polarity.
        /// </summary>
        /// <remarks>
        /// <para>This option determines whether the edge is an edge in which the
        /// values are increasing, decreasing, or if it is undetermined.</para>
        /// </remarks>
        public EdgePolarity Polarity
        {
            get
            {
                return _polarity;
            }

            set
            {
                _polarity = value;
            }
        }

        /// <summary>
        /// Gets or sets the peak noise level, which is the average noise from the 
        /// noise left and noise right data.
        /// </summary>
        /// <remarks>
        /// <para>The noise peak levels calculated during edge detection are based on the background noise of the image.</para>
        /// </remarks>
        public double NoisePeak
        {
            get
            {
                return _noisePeak;
            }

            set
            {
                _noisePeak = value;
            }
        }

        /// <summary>
        /// Gets or sets the magnitude of the edge.
        /// </summary>
        /// <remarks>
        /// <para>Returns the magnitude, which is the difference between the greatest 
        /// value from the scan line and the lowest value. This is useful in 
        /// determining how many edges you want to read. If the magnitude is below a 
        /// certain threshold, then it may be best to ignore that edge.</para>
        /// </remarks>
        public double Magnitude
        {
            get
            {
                return _magnitude;
            }

            set
            {
                _magnitude = value;
            }
        }

        /// <summary>
        /// Gets or sets the calibrated distance from the edge at the specified position to the first edge found.
        /// </summary>
        /// <remarks>
        /// <para>The distance is the distance from the last point to the found point. 
        /// This distance enables you to determine how far apart edges are from one another in the line profile.
        /// </para>
        /// </remarks>
        public double CalibratedDistance
        {
            get
            {
                return _calibratedDistance;
            }

            set
            {
                _calibratedDistance = value;
            }
        }

        /// <summary>
        /// Gets or sets the distance from the edge at the specified position to the first edge found, in pixels.
        /// </summary>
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
        /// Gets or sets the position of the edge in calibrated coordinates.
        /// </summary>
        public PointContour CalibratedPosition
        {
            get
            {
                return _calibratedPosition;
            }

            set
            {
                // Rejecting null keeps the invariant that _calibratedPosition.GetHashCode can be
                // called without a check.
                if (value == null)
                {
                    throw new ArgumentNullException(nameof(value));
                }

                _calibratedPosition = value;
            }
        }

        /// <summary>
        /// Gets or sets the position of the edge in pixels.
        /// </summary>
        /// <remarks>
        /// This option determines the (x, y) coordinates of the found edge. You also can use this information 
        /// if you want to draw an overlay based on the detected edge.
        /// </remarks>
        public PointContour Position
        {
            get
            {
                return _position;
            }

            set
            {
                // Rejecting null keeps the invariant that _position.GetHashCode can be called
                // without a check.
                if (value == null)
                {
                    throw new ArgumentNullException(nameof(value));
                }

                _position = value;
            }
        }

        /// <summary>
        /// Indicates whether the current <see cref="EdgeInfo"/> object is equal to another <see cref="EdgeInfo"/>.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>
        /// True if the current <see cref="EdgeInfo"/> object is equal to the <paramref name="other"/> parameter; otherwise, False.
        /// </returns>
        public bool Equals(EdgeInfo other)
        {
            // The two-argument Equals inside the class resolves to static object.Equals, which
            // handles null on either side and then calls PointContour's own Equals.
            return other != null &&
                Equals(_position, other._position) &&
                Equals(_calibratedPosition, other._calibratedPosition) &&
                _distance == other._distance &&
                _calibratedDistance == other._calibratedDistance &&
                _magnitude == other._magnitude &&
                _noisePeak == other._noisePeak &&
                _polarity == other._polarity;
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

            EdgeInfo other = (EdgeInfo)obj;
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
            // The points' hashes come from PointContour; for Equals and GetHashCode to agree,
            // PointContour must hash equal points alike.
            return _position.GetHashCode() ^
                _calibratedPosition.GetHashCode() ^
                _distance.GetHashCode() ^
                _calibratedDistance.GetHashCode() ^
                _magnitude.GetHashCode() ^
                _noisePeak.GetHashCode() ^
                _polarity.GetHashCode();
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        public override string ToString()
        {
            // Distance is formatted with the current culture, so the decimal separator in this
            // text depends on the thread's culture.
            return "EdgeInfo: Position=" + _position + ", Distance=" + _distance.ToString(CultureInfo.CurrentCulture) + ", Polarity=" + _polarity;
        }
    }
}
