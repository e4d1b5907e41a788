using System;
using System.Globalization;

namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// Returns the results of the <see cref="AnalysisManager.FitCircleToPoints(NationalInstruments.Vision.Analysis.PointContour, System.Drawing.Rectangle, CircleOptions, AnalysisCallback)"/> function.
    /// </summary>
    /// <remarks>
    /// <para>You can use this information to determine the (x, y) coordinates for the 
    /// center of the circle, find the radius of the circle, or compare this circle 
    /// with another circle for a potential match. The other values in the report 
    /// provide feedback that you can use to determine the accuracy of the method and 
    /// values produced.</para>
    /// </remarks>
    [Serializable]
    public sealed class CircleReport
    {
        /// <summary>
        /// _center is never null, because both constructors and the setter reject it; radius and
        /// area start at 0.
        /// </summary>
        private PointContour _center;
        private int _radius;
        private int _area;

        /// <summary>
        /// Initializes a new instance of the <see cref="CircleReport"/> class.
        /// </summary>
        public CircleReport()
            : this(new PointContour())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CircleReport"/> class.
        /// </summary>
        /// <param name="center">The center of the circle.</param>
        public CircleReport(PointContour center)
        {
            // The check comes before the assignment, so a failed construction never stores a null
            // center.
            if (center == null)
            {
                throw new ArgumentNullException(nameof(center));
            }

            _center = center;
        }

        /// <summary>
        /// Gets or sets the area, in pixels, of the circle.
        /// </summary>
        /// <remarks>
        /// <para>The inputs you can use to calculate the area of the circle are the width of 
        /// a circle or the radius (measured from the edge of the circle to the center).</para>
        /// </remarks>
        public int Area
        {
            get
            {
                return _area;
            }

            // Area is stored as given and is not derived from Radius; the two can disagree.
            set
            {
                _area = value;
            }
        }

        /// <summary>
        /// Gets or sets the radius in pixels of the circle.
        /// </summary>
        public int Radius
        {
            get
            {
                return _radius;
            }

            set
            {
                _radius = value;
            }
        }

        /// <summary>
        /// Gets or sets the position of the search area relative to the center of the 
        /// circle.
        /// </summary>
        public PointContour Center
        {
            get
            {
                return _center;
            }

            // Rejecting null keeps the invariant that GetHashCode and ToString can use _center
            // directly.
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(nameof(value));
                }

                _center = value;
            }
        }

        /// <summary>
        /// Indicates whether the current <see cref="CircleReport"/> object is equal to another <see cref="CircleReport"/>.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>
        /// True if the current <see cref="CircleReport"/> object is equal to the <paramref name="other"/> parameter; otherwise, False.
        /// </returns>
        public bool Equals(CircleReport other)
        {
            // Static object.Equals handles null and then uses PointContour's own Equals for the
            // centers.
            return other != null &&
                Equals(_center, other._center) &&
                _radius == other._radius &&
                _area == other._area;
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

            CircleReport other = (CircleReport)obj;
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
            // Radius and area are ints that hash to themselves, so radius 5 and area 5 cancel to 0
            // under XOR.
            return _center.GetHashCode() ^
                _radius.GetHashCode() ^
                _area.GetHashCode();
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        public override string ToString()
        {
            // The numbers are formatted with the current culture, so the digit grouping and sign
            // in this text follow the thread's culture.
            return "CircleReport: Center=" + _center + ", Radius=" + _radius.ToString(CultureInfo.CurrentCulture) + ", Area=" + _area.ToString(CultureInfo.CurrentCulture);
        }
    }
}
