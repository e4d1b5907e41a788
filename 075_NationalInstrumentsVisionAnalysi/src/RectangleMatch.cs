namespace NationalInstruments.Vision.Analysis
{
    using System;
    using System.Collections.ObjectModel;
    using NationalInstruments.Vision.Internal;

    /// <summary>
    /// Represents a rectangle match. A rectangle match is four
    /// <see cref="PointContour"/> objects, connected linearly to form a square.
    /// </summary>
    [Serializable]
    public sealed class RectangleMatch
    {
        /// <summary>
        /// Never null: the constructor creates an empty collection and the internal setter rejects
        /// null. Outside code can still change its contents through the getter.
        /// </summary>
        private Collection<PointContour> _corners;
        private double _rotation;
        private double _width;
        private double _height;
        private double _score;

        /// <summary>
        /// Initializes a new instance of the <see cref="RectangleMatch"/> class.
        /// </summary>
        public RectangleMatch()
        {
            // A new match starts with no corners. The collection is filled afterwards.
            _corners = new Collection<PointContour>();
        }

        /// <summary>
        /// Gets or sets the score of the match. The score ranges from 0 to 1000. The score is
        /// based on the quantitative rigidity, variability, internal feature numbers, position,
        /// and infrequency factors you use to set up the pattern.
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
        /// Gets or sets the height of the match, in pixels.
        /// </summary>
        /// <value>The height of the match.</value>
        public double Height
        {
            get
            {
                return _height;
            }

            set
            {
                _height = value;
            }
        }

        /// <summary>
        /// Gets or sets the width of the match, in pixels.
        /// </summary>
        /// <value>The width of the match.</value>
        public double Width
        {
            get
            {
                return _width;
            }

            set
            {
                _width = value;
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
        /// Gets a <see cref="Collection{Contour}"/> of 
        /// <see cref="PointContour"/> objects that represents the corners of the match.
        /// The <see cref="PointContour"/> object contains pixel and calibrated
        /// coordinates for each corner.
        /// </summary>
        /// <value>A <see cref="Collection{Contour}"/> object of <see cref="PointContour"/> objects.</value>
        /// <exception cref="System.ArgumentNullException">When the value is a null reference.</exception>
        public Collection<PointContour> Corners
        {
            get
            {
                return _corners;
            }

            // Only code inside the assembly can replace the collection. Other callers change the
            // corners by editing the returned collection.
            internal set
            {
                if (value == null) throw new ArgumentNullException("value");
                _corners = value;
            }
        }


        /// <summary>
        /// Represents a method that indicates whether another <see cref="RectangleMatch"/> 
        /// is equal to this one.
        /// </summary>
        /// <param name="other">
        /// A <see cref="RectangleMatch"/> to compare with this one.
        /// </param>
        /// <returns>
        /// <see langword="true"/> if other is a <see cref="RectangleMatch"/> and has the 
        /// same value; otherwise, <see langword="false"/>.
        /// </returns>
        public bool Equals(RectangleMatch other)
        {
            // The corners are compared element by element with Utilities.CollectionsEqual, then
            // the four doubles are compared exactly.
            return other != null
                && Utilities.CollectionsEqual(_corners, other._corners)
                && _rotation == other._rotation
                && _width == other._width
                && _height == other._height
                && _score == other._score;
        }

        /// <summary>
        /// Represents a method that indicates whether another <see cref="Object"/> 
        /// is equal to this <see cref="RectangleMatch"/>.
        /// </summary>
        /// <param name="obj">An <see cref="Object"/> to compare with this
        /// <see cref="RectangleMatch"/>.</param>
        /// <returns>When this method returns, <see langword="true"/> if obj is a 
        /// <see cref="RectangleMatch"/> and is equal to this <see cref="RectangleMatch"/>; 
        /// otherwise, <see langword="false"/>.</returns>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            // The class is sealed, so exact type comparison matches an is-test.
            if ((object)obj.GetType() != (object)GetType()) return false;
            RectangleMatch other = (RectangleMatch)obj;
            return Equals(other);
        }

        /// <summary>Hash function for <see cref="RectangleMatch"/>.</summary>
        /// <returns>Returns the hashcode for the current <see cref="RectangleMatch"/>.</returns> 
        public override int GetHashCode()
        {
            // Only the number of corners is hashed, not the corner values. Two matches with four
            // different corners and equal scalars collide, but equal matches still hash alike.
            return _corners.Count.GetHashCode()
                ^ _rotation.GetHashCode()
                ^ _width.GetHashCode()
                ^ _height.GetHashCode()
                ^ _score.GetHashCode();
        }

        /// <summary>
        /// Converts the <see cref="RectangleMatch"/> to its <see cref="String"/>
        /// representation.
        /// </summary>
        /// <returns>A <see cref="String"/> that represents the current 
        /// <see cref="RectangleMatch"/>.</returns>
        public override string ToString()
        {
            // Only the corner collection is printed, through its own ToString.
            return "RectangleMatch: Corners=" + _corners;
        }
    }
}
