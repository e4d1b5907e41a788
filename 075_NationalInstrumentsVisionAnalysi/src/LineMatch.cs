namespace NationalInstruments.Vision.Analysis
{
    using System;

    /// <summary>
    /// Represents a line match. The <see cref="PointContour"/> name comes from editing binary data,
    /// in which a 1 is interpreted as a point and forms a <see cref="PointContour"/>.
    /// </summary>
    [Serializable]
    public sealed class LineMatch
    {
        /// <summary>
        /// Never null: the constructor fills it and the Line setter rejects null.
        /// </summary>
        private LineContour _line;
        private double _length;
        private double _rotation;
        private double _score;

        /// <summary>
        /// Initializes a new instance of the <see cref="LineMatch"/> class.
        /// </summary>
        public LineMatch()
        {
            // A fresh contour, so that Equals, GetHashCode and ToString can run on a new instance.
            _line = new LineContour();
        }

        /// <summary>
        /// Gets or sets the score of the match. The score ranges from 0 to 1000. The score is
        /// based on the quantitative rigidity, variability, internal feature numbers, position,
        /// and infrequency factors you use to set up the pattern or specified with the match
        /// string.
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
        /// Gets or sets the length of the match.
        /// </summary>
        /// <value>The length of the match.</value>
        public double Length
        {
            get
            {
                return _length;
            }

            set
            {
               _length = value;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="LineContour"/> object that represents the corners of
        /// the match. The <see cref="PointContour"/> object contains pixel and calibrated
        /// coordinates for each corner.
        /// </summary>
        /// <value>The line of the match.</value>
        /// <exception cref="System.ArgumentNullException">When the value is a null reference.</exception>
        public LineContour Line
        {
            get
            {
                return _line;
            }

            set
            {
                // Keeps the non-null rule that GetHashCode relies on.
                if (value == null) throw new ArgumentNullException("value");
                _line = value;
            }
        }

        /// <summary>
        /// Represents a method that indicates whether another <see cref="LineMatch"/> 
        /// is equal to this one.
        /// </summary>
        /// <param name="other">
        /// A <see cref="LineMatch"/> to compare with this one.
        /// </param>
        /// <returns>
        /// <see langword="true"/> if other is a <see cref="LineMatch"/> and has the 
        /// same value; otherwise, <see langword="false"/>.
        /// </returns>
        public bool Equals(LineMatch other)
        {
            // Length, rotation and score are compared as exact doubles.
            return other != null
                && object.Equals(_line, other._line)
                && _length == other._length
                && _rotation == other._rotation
                && _score == other._score;
        }

        /// <summary>
        /// Represents a method that indicates whether another <see cref="System.Object"/> 
        /// is equal to this <see cref="LineMatch"/>.
        /// </summary>
        /// <param name="obj">
        /// An <see cref="System.Object"/> to compare with this <see cref="LineMatch"/>.
        /// </param> 
        /// <returns>
        /// <see langword="true"/> if obj is a <see cref="LineMatch"/> and is equal to 
        /// this <see cref="LineMatch"/>; otherwise, <see langword="false"/>.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            // The class is sealed, so exact type comparison matches an is-test.
            if ((object)obj.GetType() != (object)GetType()) return false;
            LineMatch other = (LineMatch)obj;
            return Equals(other);
        }

        /// <summary>
        /// A hash function for <see cref="LineMatch"/>.
        /// </summary>
        /// <returns>
        /// A hashcode for the current <see cref="LineMatch"/>.
        /// </returns>
        public override int GetHashCode()
        {
            // XOR of the same four fields that Equals compares.
            return _line.GetHashCode()
                ^ _length.GetHashCode()
                ^ _rotation.GetHashCode()
                ^ _score.GetHashCode();
        }

        /// <summary>
        /// Converts the <see cref="LineMatch"/> to its <see cref="System.String"/>
        /// representation.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents the current <see cref="LineMatch"/>.
        /// </returns>
        public override string ToString()
        {
            // Only the line contour is printed. Length, rotation and score do not appear in the
            // text.
            return "LineMatch: Line=" + _line;
        }
    }
}
