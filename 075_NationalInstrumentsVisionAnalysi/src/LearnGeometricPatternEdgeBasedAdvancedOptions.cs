using System;

using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// LearnGeometric pattern advanced options for edge based matching strategy.
    /// </summary> 
    [Serializable]
    public sealed class LearnGeometricPatternEdgeBasedAdvancedOptions : IEquatable<LearnGeometricPatternEdgeBasedAdvancedOptions>
    {
        #region Constructors & Finalizer

        /// <summary>
        /// Initializes a new instance of the <see cref="LearnGeometricPatternEdgeBasedAdvancedOptions"/> class with 
        /// all parameters set by default.
        /// </summary>
        public LearnGeometricPatternEdgeBasedAdvancedOptions()
            : this(new Range(75, 125))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LearnGeometricPatternEdgeBasedAdvancedOptions"/> class with 
        /// a specified scale range. Other parameters are set by default.
        /// </summary>
        /// <param name="scaleRange">The <see cref="ScaleRange"/>.</param>
        public LearnGeometricPatternEdgeBasedAdvancedOptions(Range scaleRange)
        {
            // The given scale range is stored as is, and a null here is not rejected, unlike in
            // the setter. Equals and GetHashCode would then throw.
            _scaleRange = scaleRange;
            // The default rotation range of 0 to 360 degrees is the full circle; the default scale
            // range from the chained constructor is 75 to 125 percent.
            _rotationAngleRange = new Range(0, 360);
            // The sampling factor defaults to 0. Under the remarks, 2 means learning at half
            // resolution.
            _imageSamplingFactor = 0;
        }

        #endregion

        //--------------------------------------------------------------------//
        #region Public Properties

        Range _scaleRange;
        Range _rotationAngleRange;
        uint _imageSamplingFactor;

        /// <summary>
        /// The scale range value to learn from, in percent.
        /// </summary>
        /// <remarks>
        /// Represents the upper and lower values for the range.
        /// </remarks>
        public Range ScaleRange
        {
            get
            {
                return _scaleRange;
            }
            set
            {
                // Null is rejected because Equals and GetHashCode call into the range directly.
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                _scaleRange = value;
            }
        }

        /// <summary>
        /// The rotation angle range value to learn from, in degrees.
        /// </summary>
        /// <remarks>
        /// Represents the upper and lower values for the range.
        /// This represents the maximum angle range which that can be searched for candidate matches 
        /// during the learn process.  
        /// Set to 0 - 360 for full rotation angle range.
        /// Set to upper and lower ange values for single rotation.
        /// </remarks>
        public Range RotationAngleRange
        {
            get
            {
                return _rotationAngleRange;
            }
            set
            {
                // Null is rejected for the same reason as ScaleRange.
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                _rotationAngleRange = value;
            }
        }

        /// <summary>
        /// Allows the user to enter the desired lower resolution at which to create 
        /// the learned pattern.  
        /// </summary>
        /// <remarks>
        /// This value represents the image sampling factor.  
        /// If you want to create a learned pattern from an image that is at a 2:1 ratio of the actual image size
        /// you would use 2 for the sampling factor.  
        /// This value is recommended for use with large images or patterns that
        /// have high frequency information which could make it difficult to find optimal matches.
        /// </remarks>
        [CLSCompliant(false)]
        public uint ImageSamplingFactor
        {
            get
            {
                return _imageSamplingFactor;
            }
            set
            {
                // The factor is unsigned, hence CLSCompliant(false). No upper limit is checked.
                _imageSamplingFactor = value;
            }
        }
        #endregion
        //--------------------------------------------------------------------//
        #region Public Methods

        #region Equality and Inequality methods

        /// <summary>
        /// Checks if an object is equal to the current <see cref="LearnGeometricPatternEdgeBasedAdvancedOptions"/>.
        /// </summary>
        /// <param name="other">The <see cref="LearnGeometricPatternEdgeBasedAdvancedOptions"/> to be compared.</param>
        /// <returns><c>true</c> if equal, <c>false</c> if the <see cref="LearnGeometricPatternEdgeBasedAdvancedOptions"/> is not
        /// equal to the current instance.
        /// </returns>
        public bool Equals(LearnGeometricPatternEdgeBasedAdvancedOptions other)
        {
            // The ranges compare through Range.Equals; a null _scaleRange passed to the
            // constructor would throw here.
            return other != null
                && _scaleRange.Equals(other._scaleRange)
                && _rotationAngleRange.Equals(other._rotationAngleRange)
                && _imageSamplingFactor == other._imageSamplingFactor;
        }

        /// <summary>
        /// Checks if an object is equal to the current <see cref="LearnGeometricPatternEdgeBasedAdvancedOptions"/>.
        /// </summary>
        /// <param name="obj">The object to be compared.</param>
        /// <returns><c>true</c> if equal, <c>false</c> if the object is not
        /// equal to the current instance.
        /// </returns>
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
            LearnGeometricPatternEdgeBasedAdvancedOptions value = (LearnGeometricPatternEdgeBasedAdvancedOptions)obj;
            return Equals(value);
        }
        #endregion 

        #region GetHashCode method

        /// <summary> 
        /// Returns the hash code of the current instance. 
        /// </summary> 
        /// <returns>A hash code of the current instance. </returns>
            [SuppressMessage("Microsoft.Usage", "CA2303", Justification = "Types are incompatible for Nullable handling in old Intellisense.")]
        public override int GetHashCode()
        {    
            // This depends on Range.GetHashCode being consistent with Range.Equals.
            return _scaleRange.GetHashCode() ^ _rotationAngleRange.GetHashCode() ^ _imageSamplingFactor.GetHashCode();
        }
        #endregion

        #region ToString method overload

        /// <summary>
        /// The string representation of this LearnGeometricPatternEdgeBasedAdvancedOptions object.
        /// </summary>
        /// <returns>The string representation of this LearnGeometricPatternEdgeBasedAdvancedOptions object.</returns>
        public override string ToString()
        {
            // Only the sampling factor is printed; the ranges are omitted.
            return "LearnGeometricPatternEdgeBasedAdvancedOptions: ImageSamplingFactor=" + _imageSamplingFactor;
        }
        #endregion

        #endregion
    }
}
