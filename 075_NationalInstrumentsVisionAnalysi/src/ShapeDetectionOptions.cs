using System.Globalization;

namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// Specifies options for detecting border pixels and configuration modes.
    /// </summary>
    [System.Serializable]
    public sealed class ShapeDetectionOptions
    {
        /// <summary>
        /// The defaults are ShiftInvariant mode and a minimum score of 800 on the documented 0 to
        /// 1000 scale. The two-argument constructor adds an empty rotation list and a scale range
        /// of 75 to 125.
        /// </summary>
        private GeometricMatchModes _mode;
        private System.Collections.ObjectModel.Collection<Range> _rotationAngleRanges;
        private Range _scaleRange;
        private double _minimumMatchScore;

        /// <summary>
        /// Gets and sets the minimum match score for finding an object in an image.
        /// </summary>
        public double MinimumMatchScore
        {
            get
            {
                return _minimumMatchScore;
            }

            set
            {
                _minimumMatchScore = value;
            }
        }

        /// <summary>
        /// Gets and sets a range for scaling up and down an image to find a region.
        /// </summary>
        public Range ScaleRange
        {
            get
            {
                return _scaleRange;
            }

            set
            {
                // A null range is rejected, so ScaleRange is never null for Equals, GetHashCode
                // and the constructor's default.
                if (value == null)
                {
                    throw new System.ArgumentNullException("value");
                }

                _scaleRange = value;
            }
        }

        /// <summary>
        /// Gets the range of rotation angles in an image.
        /// </summary>
        public System.Collections.ObjectModel.Collection<Range> RotationAngleRanges
        {
            get
            {
                return _rotationAngleRanges;
            }

            internal set
            {
                // Only the library can replace this list; outside callers add rotation ranges to
                // the returned collection. It is never null.
                if (value == null)
                {
                    throw new System.ArgumentNullException("value");
                }

                _rotationAngleRanges = value;
            }
        }

        /// <summary>
        /// Gets and sets a <see cref="GeometricMatchModes"/> that indicates how to find the object in the image.
        /// </summary>
        public GeometricMatchModes Mode
        {
            get
            {
                return _mode;
            }

            set
            {
                _mode = value;
            }
        }

        /// <summary>
        /// Initializes a new object of the <see cref="ShapeDetectionOptions"/> class.
        /// </summary>
        public ShapeDetectionOptions()
            : this(GeometricMatchModes.ShiftInvariant)
        {
        }

        /// <summary>
        /// Initializes a new object of the <see cref="ShapeDetectionOptions"/> class.
        /// </summary>
        /// <param name="mode">A <see cref="GeometricMatchModes"/> that indicates how to find the object in the image.</param>
        public ShapeDetectionOptions(GeometricMatchModes mode)
            : this(mode, 800.0)
        {
        }

        /// <summary>
        /// Initializes a new object of the <see cref="ShapeDetectionOptions"/> class.
        /// </summary>
        /// <param name="mode">A <see cref="GeometricMatchModes"/> that indicates how to find the object in the image.</param>
        /// <param name="minimumMatchScore">A 0 to 1000 score that indicates the amount of confidence you have in the matches against your input image.</param>
        public ShapeDetectionOptions(GeometricMatchModes mode, double minimumMatchScore)
        {
            _mode = mode;
            _minimumMatchScore = minimumMatchScore;
            _rotationAngleRanges = new System.Collections.ObjectModel.Collection<Range>();
            // Each options object gets its own Range and rotation list, so editing one object's
            // settings never changes another's.
            _scaleRange = new Range(75.0, 125.0);
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="other">The value to compare.</param>
        /// <returns>True if the objects are equal; otherwise, false.</returns>
        public bool Equals(ShapeDetectionOptions other)
        {
            // Mode, the rotation ranges, the scale range and the score must all match. The score
            // compares with ==, so NaN is never equal.
            return other != null
                && _mode == other._mode
                && NationalInstruments.Vision.Internal.Utilities.CollectionsEqual(_rotationAngleRanges, other._rotationAngleRanges)
                && object.Equals(_scaleRange, other._scaleRange)
                && _minimumMatchScore == other._minimumMatchScore;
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

            return Equals((ShapeDetectionOptions)obj);
        }

        /// <summary>
        /// Gets the hash code for this object.
        /// </summary>
        /// <returns>Returns the hash code for this object.</returns>
        public override int GetHashCode()
        {
            // Rotation ranges are hashed by count only, so adding or removing a range changes the
            // hash while editing one in place does not.
            return _mode.GetHashCode() ^ _rotationAngleRanges.Count.GetHashCode() ^ _scaleRange.GetHashCode() ^ _minimumMatchScore.GetHashCode();
        }

        /// <summary>
        /// Returns a string representation of this object.
        /// </summary>
        /// <returns>Returns a string representation of this object.</returns>
        public override string ToString()
        {
            // Prints only the mode and minimum score. The score uses the current culture.
            return "ShapeDetectionOptions: Mode=" + _mode.ToString() + ", MinimumMatchScore=" + _minimumMatchScore.ToString(CultureInfo.CurrentCulture);
        }
    }
}
