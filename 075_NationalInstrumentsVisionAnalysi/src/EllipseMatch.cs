namespace NationalInstruments.Vision.Analysis
{
    using System;
    /// <summary>
    /// Represents an ellipse match. The <see cref="PointContour"/> name comes from editing binary data,
    /// in which a 1 is interpreted as a point and forms a contour.
    /// </summary>
    [Serializable]
    public sealed class EllipseMatch
    {
        /// <summary>
        /// Never null: the constructor fills it and the Center setter rejects null.
        /// </summary>
        private PointContour _center;
        private double _majorRadius;
        private double _minorRadius;
        private double _rotation;
        private double _score;

        /// <summary>
        /// Initializes a new instance of the <see cref="EllipseMatch"/> class.
        /// </summary>
        public EllipseMatch()
        {
            // Only the center needs a starting object. The radii, rotation and score start at 0.
            _center = new PointContour();
        }

        /// <summary>
        /// Gets or sets the score of the match. the score ranges from 0 to 1000.
        /// </summary>
        /// <value>The score of the match.</value>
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
        /// Gets or sets the rotation of the match, in degrees.
        /// </summary>
        /// <value>The rotation of the match.</value>
        public double Rotation
        {
            get
            {
                return _rotation;
            }

            set
            {
                _rotation = value;
            }
        }

        /// <summary>
        /// Gets or sets the minor radius of the match.
        /// </summary>
        /// <value>The minor radius of the match.</value>
        public double MinorRadius
        {
            get
            {
                return _minorRadius;
            }

            set
            {
                _minorRadius = value;
            }
        }

        /// <summary>
        /// Gets or sets the major radius of the match.
        /// </summary>
        /// <value>The major radius of the match.</value>
        public double MajorRadius
        {
            get
            {
                return _majorRadius;
            }

            set
            {
                _majorRadius = value;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="PointContour"/> object that 
        /// represents the center of the match.
        /// The <see cref="PointContour"/> object contains pixel and 
        /// calibrated coordinates.
        /// </summary>
        /// <value>The center of the match.</value>
        /// <exception cref="System.ArgumentNullException">When the value is a null reference.</exception>
        public PointContour Center
        {
            get
            {
                return _center;
            }

            set
            {
                // Rejecting null keeps GetHashCode free of null checks.
                if (value == null) throw new ArgumentNullException("value");
                _center = value;
            }
        }

        /// <summary>
        /// Represents a method that indicates whether another <see cref="EllipseMatch"/> 
        /// is equal to this one.
        /// </summary>
        /// <param name="other">
        /// A <see cref="EllipseMatch"/> to compare with this one.
        /// </param>
        /// <returns>
        /// <see langword="true"/> if other is a <see cref="EllipseMatch"/> and has the 
        /// same value; otherwise, <see langword="false"/>.
        /// </returns>
        public bool Equals(EllipseMatch other)
        {
            // Every double is compared exactly, so values that differ only by rounding make the
            // matches unequal.
            return other != null
                && object.Equals(_center, other._center)
                && _minorRadius == other._minorRadius
                && _majorRadius == other._majorRadius
                && _rotation == other._rotation
                && _score == other._score;
        }

        /// <summary>
        /// Represents a method that indicates whether another <see cref="System.Object"/> 
        /// is equal to this <see cref="EllipseMatch"/>.
        /// </summary>
        /// <param name="obj">
        /// An <see cref="System.Object"/> to compare with this <see cref="EllipseMatch"/>.
        /// </param>
        /// <returns>
        /// <see langword="true"/> if obj is a <see cref="EllipseMatch"/> and is equal to 
        /// this <see cref="EllipseMatch"/>; otherwise, <see langword="false"/>.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            // The class is sealed, so exact type comparison matches an is-test.
            if ((object)obj.GetType() != (object)GetType()) return false;
            EllipseMatch other = (EllipseMatch)obj;
            return Equals(other);
        }

        /// <summary>
        /// A hash function for <see cref="EllipseMatch"/>.
        /// </summary>
        /// <returns>
        /// A hashcode for the current <see cref="EllipseMatch"/>.
        /// </returns>
        public override int GetHashCode()
        {
            // XOR over all five fields. Each field hashed here is also compared in Equals, so
            // equal matches hash alike.
            return _center.GetHashCode() ^
                _minorRadius.GetHashCode() ^
                _majorRadius.GetHashCode() ^
                _rotation.GetHashCode() ^
                _score.GetHashCode();
        }

        /// <summary>
        /// Converts the <see cref="EllipseMatch"/> to its <see cref="System.String"/>
        /// representation.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents the current <see cref="EllipseMatch"/>.
        /// </returns>
        public override string ToString()
        {
            // Rotation and score are left out of the text. The radii use the current culture for
            // formatting.
            return "EllipseMatch: Center=" + _center + ", MinorRadius=" + _minorRadius.ToString(System.Globalization.CultureInfo.CurrentCulture) + ", MajorRadius=" + _majorRadius.ToString(System.Globalization.CultureInfo.CurrentCulture);
        }
    }
}
