using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// Represents a <see cref="PatternMatchReport"/> report. Contains an XY location, a rotation, a scale and a match score in calibrated
    /// and uncalibrated space.
    /// </summary>
    public sealed class PatternMatchReport : IEquatable<PatternMatchReport>
    {
        /// <summary>
        /// Every pixel-space field has a calibrated twin. Both positions and both corner lists are
        /// created in the constructor and never become null.
        /// </summary>
        PointContour _position;
        PointContour _calibratedPosition;
        /// <summary>
        /// These are float, while PatternMatch uses double; copying between the two types narrows
        /// or widens the values.
        /// </summary>
        float _rotation;
        float _calibratedRotation;
        float _scale;
        float _calibratedScale;
        float _score;
        float _calibratedScore;
        /// <summary>
        /// Both corner lists are exposed by reference only, with no setters, so they are filled in
        /// place.
        /// </summary>
        Collection<PointContour> _corners;
        Collection<PointContour> _calibratedCorners;

        /// <summary>
        /// Represents the calibrated rotation of the <see cref="PatternMatchReport"/>.
        /// </summary>
        public float CalibratedRotation
        {
            get
            {
                // The calibrated rotation, scale and score are stored but are not part of Equals
                // or GetHashCode.
                return _calibratedRotation;
            }
            set
            {
                _calibratedRotation = value;
            }
        }

        /// <summary>
        /// Represents the calibrated scale factor of the pattern match.
        /// </summary>
        public float CalibratedScale
        {
            get
            {
                return _calibratedScale;
            }
            set
            {
                _calibratedScale = value;
            }
        }

        /// <summary>
        ///  Represents the calibrated score of the pattern match.
        /// </summary>
        public float CalibratedScore
        {
            get
            {
                return _calibratedScore;
            }
            set
            {
                _calibratedScore = value;
            }
        }
        
        //--------------------------------------------------------------------//
        #region Constructors & Finalizer

        /// <summary>
        /// Initializes a new instance of the <see cref="PatternMatchReport"/> class.
        /// </summary>
        public PatternMatchReport()
        {
            _position = new PointContour();
            // Both positions start as new points, so Equals, GetHashCode and ToString never meet a
            // null position.
            _calibratedPosition = new PointContour(); 
            _corners = new Collection<PointContour>();
            // Empty lists, not null, keep the Object.Equals corner checks and ToString from
            // failing.
            _calibratedCorners = new Collection<PointContour>();
        }
        #endregion Constructors & Finalizer 

        //--------------------------------------------------------------------//
        #region Public Properties

        /// <summary>
        /// Gets a collection of pixel coordinates that describe the locations of the four corners of a 
        /// rectangular <see cref="PatternMatchReport"/>.
        /// </summary>
        public Collection<PointContour> Corners
        {
            get 
            {
                // The live list is returned, so changes made by callers change this report.
                return _corners;
            }
        }

        /// <summary>
        /// Gets a collection of pixel coordinates that describe the locations of the four calibrated corners of a 
        /// rectangular <see cref="PatternMatchReport"/>.
        /// </summary>
        public Collection<PointContour> CalibratedCorners
        {
            get 
            {
                return _calibratedCorners;
            }
        }

        /// <summary>
        /// Represents the score of the <see cref="PatternMatchReport"/>.
        /// </summary>
        public float Score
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
        /// Represents the scale factor of the <see cref="PatternMatchReport"/>.
        /// </summary>
        public float Scale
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
        /// Represents the rotation of the <see cref="PatternMatchReport"/> in degrees.
        /// </summary>
        public float Rotation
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
        /// Represents the location of the <see cref="PatternMatchReport"/>.
        /// </summary>
        public PointContour Position
        {
            get
            {
                return _position;
            } 
            set
            {
                // Null is rejected so that GetHashCode can call into the position unguarded.
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                _position = value;
            }
        }

        /// <summary>
        /// Represents the calibrated location of the <see cref="PatternMatchReport"/>.
        /// </summary>
        public PointContour CalibratedPosition
        {
            get 
            {
                return _calibratedPosition;
            }
            set
            {
                // Null is rejected for the same reason as Position: GetHashCode reads the
                // calibrated position directly.
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                _calibratedPosition = value;
            }
        }
        #endregion // Public Properties

        //--------------------------------------------------------------------//
        #region Public Methods

        #region Equality and Inequality methods

        /// <summary>
        /// Checks if an object is equal to the current <see cref="PatternMatchReport"/>.
        /// </summary>
        /// <param name="other">The <see cref="PatternMatchReport"/> to be compared.</param>
        /// <returns><c>true</c> if equal,<c>false</c> if the <see cref="PatternMatchReport"/> is not 
        /// equal to the current instance.
        /// </returns>
        public bool Equals(PatternMatchReport other)
        {
            // Equality covers pixel rotation, scale and score but not their calibrated twins, so
            // two reports that differ only in calibrated rotation, scale or score are equal. The
            // float fields are compared exactly.
            return other != null && (Object.Equals(_position, other._position)
                && _rotation == other._rotation
                && _scale == other._scale
                && _score == other._score
                && _corners.SequenceEqual(other._corners)
                && _calibratedCorners.SequenceEqual(other._calibratedCorners)
                && Object.Equals(_calibratedPosition, other._calibratedPosition));
        }

        /// <summary>
        /// Checks if an object is equal to the current <see cref="PatternMatchReport"/>.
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
            // Exact type match is required; the class is sealed.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            PatternMatchReport value = (PatternMatchReport)obj;
            return Equals(value);
        }

        /// <summary>
        /// Returns the hash code of the current instance.
        /// </summary>
        /// <returns>A hash code of the current instance.</returns>
        [SuppressMessage("Microsoft.Usage", "CA2303", Justification = "Types are incompatible for Nullable handling in old Intellisense.")]
        public override int GetHashCode()
        {
            // The hash uses only fields that Equals also checks, so equal reports hash alike.
            // Corners are omitted, which leaves more collisions.
            return _position.GetHashCode() ^ _rotation.GetHashCode() ^ _scale.GetHashCode()
                 ^ _score.GetHashCode() ^ _calibratedPosition.GetHashCode();
        }
        #endregion // Equality and Inequality methods

        #region ToString method overload

        /// <summary>
        /// Returns the string representation of the current instance.
        /// </summary>
        /// <returns>The representation of the current instance in string format.</returns>
        public override string ToString()
        {
            // The output is labelled "PatternMatch", and there is no "=" after CalibratedPosition.
            // The collections print through their default ToString.
            return "PatternMatch: Position="  + _position.ToString() +
                   ", Corners=" + _corners.ToString() +  ", CalibratedPosition" + 
                   _calibratedPosition.ToString() + ", Calibrated Corners=" + _calibratedCorners.ToString();
        }
        #endregion // ToString method overload 

        #endregion // Public Methods
    }
}
