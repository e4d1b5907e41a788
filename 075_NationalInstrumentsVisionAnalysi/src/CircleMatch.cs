namespace NationalInstruments.Vision.Analysis
{
    using System;
    /// <summary>
    /// Represents a circle match. The <see cref="PointContour"/> name comes from editing binary data,
    /// in which a 1 is interpreted as a point and forms a contour.
    /// </summary>
    [Serializable]
    public sealed class CircleMatch
    {
        /// <summary>
        /// Never null: the constructor assigns a fresh point and the Center setter rejects null, so
        /// Equals, GetHashCode and ToString read it without a check.
        /// </summary>
        private PointContour _center;
        private double _radius;
        private double _score;
        /// <summary>
        /// Never null for the same reason as the center, because the Circle setter rejects null.
        /// </summary>
        private OvalContour _circle;

        /// <summary>
        /// Initializes a new instance of the <see cref="CircleMatch"/> class.
        /// </summary>
        public CircleMatch()
        {
            // Both references start filled so that a match built with the parameterless
            // constructor hashes and prints without a null reference exception.
            _center = new PointContour();
            _circle = new OvalContour();
        }

        /// <summary>
        /// Gets or sets an <see cref="OvalContour"/> that is the bounding rectangle around the match.
        /// This is useful if you want to draw the circle or re-read from the circle.
        /// </summary>
        /// <value>The circle.</value>
        /// <exception cref="System.ArgumentNullException">When the value is a null reference.</exception>
        public OvalContour Circle
        {
            get
            {
                return _circle;
            }

            set
            {
                // Rejecting null keeps the rule that _circle always holds a contour, which
                // GetHashCode relies on.
                if (value == null) throw new ArgumentNullException("value");
                _circle = value;
            }
        }

        /// <summary>
        /// Gets or sets the score of the match. The score ranges from 0 to 1000.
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
        /// Gets or sets the radius of the match.
        /// </summary>
        /// <value>The radius of the match.</value>
        public double Radius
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
        /// Gets or sets the <see cref="PointContour"/> object that represents the center of the match.
        /// The point contains pixel and calibrated coordinates.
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
                if (value == null) throw new ArgumentNullException("value");
                _center = value;
            }
        }

        /// <summary>
        /// Represents a method that indicates whether another <see cref="CircleMatch"/> 
        /// is equal to this one.
        /// </summary>
        /// <param name="other">
        /// A <see cref="CircleMatch"/> to compare with this one.
        /// </param>
        /// <returns>
        /// <see langword="true"/> if other is a <see cref="CircleMatch"/> and has the 
        /// same value; otherwise, <see langword="false"/>.
        /// </returns>
        public bool Equals(CircleMatch other)
        {
            // Radius and score use exact double equality, so two matches that differ only by
            // rounding are unequal.
            return other != null
                && object.Equals(_center, other._center)
                && _radius == other._radius
                && _score == other._score
                && object.Equals(_circle, other._circle);
        }

        /// <summary>
        /// Represents a method that indicates whether another <see cref="System.Object"/> 
        /// is equal to this <see cref="CircleMatch"/>.
        /// </summary>
        /// <param name="obj">
        /// An <see cref="System.Object"/> to compare with this <see cref="CircleMatch"/>.
        /// </param>
        /// <returns>
        /// <see langword="true"/> if obj is a <see cref="CircleMatch"/> and is equal to 
        /// this <see cref="CircleMatch"/>; otherwise, <see langword="false"/>.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            // Exact runtime type comparison. The class is sealed, so this gives the same result as
            // a type test.
            if ((object)obj.GetType() != (object)GetType()) return false;
            CircleMatch other = (CircleMatch)obj;
            return Equals(other);
        }

        /// <summary>
        /// A hash function for <see cref="CircleMatch"/>.
        /// </summary>
        /// <returns>
        /// A hashcode for the current <see cref="CircleMatch"/>.
        /// </returns>
        public override int GetHashCode()
        {
            // XOR of the field hashes. Equal matches give equal hashes because every field read
            // here is also compared in Equals.
            return _center.GetHashCode()
                ^ _radius.GetHashCode()
                ^ _score.GetHashCode()
                ^ _circle.GetHashCode();
        }

        /// <summary>
        /// Converts the <see cref="CircleMatch"/> to its <see cref="System.String"/>
        /// representation.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents the current <see cref="CircleMatch"/>.
        /// </returns>
        public override string ToString()
        {
            // Only the center and the radius appear in the text. The radius is formatted with the
            // current culture, so the decimal separator depends on the thread's culture.
            return "CircleMatch: Center=" + _center + ", Radius=" + _radius.ToString(System.Globalization.CultureInfo.CurrentCulture);
        }
    }
}
