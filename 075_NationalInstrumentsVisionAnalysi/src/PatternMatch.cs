using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// Represents a pattern match. Contains an XY location, a rotation, a scale and a match score.
    /// </summary>
    [Serializable] 
    public sealed class PatternMatch : IEquatable<PatternMatch>
    {
        /// <summary>
        /// Position and Corners are never null: the constructor creates both, and the Position
        /// setter rejects null, while Corners has no setter.
        /// </summary>
        PointContour _position;
        double _rotation;
        double _scale;
        double _score;
        /// <summary>
        /// The list is handed out by reference through Corners, so callers fill or change it in
        /// place, and that alters equality.
        /// </summary>
        Collection<PointContour> _corners;

        //--------------------------------------------------------------------//
        #region Constructors & Finalizer
 
        /// <summary>
        /// Initializes a new instance of the <see cref="PatternMatch"/> class.
        /// </summary>
        public PatternMatch()
        { 
            // A fresh point is created here so that Equals, GetHashCode and ToString can
            // dereference the field without null checks.
            _position = new PointContour();
            _corners = new Collection<PointContour>();
        }
        #endregion Constructors & Finalizer 

        //--------------------------------------------------------------------//
        #region Public Properties

        /// <summary>
        /// Gets the four corners of the match.
        /// </summary>
        public Collection<PointContour> Corners
        {
            get
            {
                // The live list is returned, not a copy; a caller that adds corners changes this
                // match and its equality.
                return _corners;
            }
        }

        /// <summary>
        /// Represents the score of the pattern match.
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
        /// Represents the scale factor of the pattern match.
        /// </summary>
        public double Scale
        {
            get
            {
                return _scale;
            }
            set
            {
                _scale = value;
            }
        }

        /// <summary>
        /// Represents the rotation of the pattern match in degrees.
        /// </summary>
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
        /// Represents the location of the pattern match.
        /// </summary>
        public PointContour Position
        {
            get
            {
                return _position;
            } 
            set
            {
                // Rejecting null keeps GetHashCode and ToString from failing on a null position.
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                _position = value;
            }
        }
        #endregion

        //--------------------------------------------------------------------//
        #region Public Methods

        #region Equality and Inequality methods

        /// <summary>
        /// Checks if an object is equal to the current <see cref="PatternMatch"/>.
        /// </summary>
        /// <param name="other">The <see cref="PatternMatch"/> to be compared.</param>
        /// <returns><c>true</c> if equal, <c>false</c> if the <see cref="PatternMatch"/> is not
        /// equal to the current instance.
        /// </returns>
        public bool Equals(PatternMatch other)
        {
            // The corner lists are compared element by element, in order, so two matches with
            // equal but separate corner lists compare equal.
            return other != null 
                && (Object.Equals(_position, other._position) 
                && _rotation == other._rotation
                && _scale == other._scale
                && _score == other._score 
                && _corners.SequenceEqual(other._corners));
        }

        /// <summary>
        /// Checks if an object is equal to the current <see cref="PatternMatch"/>.
        /// </summary>
        /// <param name="obj">The object to be compared.</param>
        /// <returns><c>true</c> if equal,<c>false</c> if the object is not 
        /// equal to the current instance.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            // Exact type comparison, not "is"; the class is sealed, so the effect is the same as a
            // type check.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            PatternMatch value = (PatternMatch)obj;
            return Equals(value);
        }

        /// <summary>
        /// Returns the hash code of the current instance.
        /// </summary>
        /// <returns>A hash code of the current instance.</returns>
        public override int GetHashCode()
        {
            // Corners are left out of the hash. That is allowed, because equal objects still hash
            // alike, but matches that differ only in corners collide.
            return _position.GetHashCode() ^ _rotation.GetHashCode() ^ _scale.GetHashCode() ^ _score.GetHashCode();
        }
        #endregion // Equality and Inequality methods

        #region ToString method overload

        /// <summary>
        /// Returns the string representation of the current instance.
        /// </summary>
        /// <returns>The representation of the current instance in string format.</returns>
        public override string ToString()
        {
            // Collection.ToString is not overridden by this code, so the corner part prints a type
            // name, not the points. Rotation, scale and score are not printed.
            return "PatternMatch: Position=" + _position.ToString() + 
                   ", Corners=" + _corners.ToString();
        }
        #endregion // ToString method overload 

        #endregion // Public Methods

    }
}
