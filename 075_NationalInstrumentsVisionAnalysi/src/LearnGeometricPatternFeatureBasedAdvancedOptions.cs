using System;


namespace NationalInstruments.Vision.Analysis
{
	/// <summary>
	/// LearnGeometric pattern advanced options for feature based matching strategy.
	/// </summary> 
	[Serializable]
	public sealed class LearnGeometricPatternFeatureBasedAdvancedOptions : IEquatable<LearnGeometricPatternFeatureBasedAdvancedOptions>
	{
        #region Constructors & Finalizer

        /// <summary>
        /// Initializes a new instance of the <see cref="LearnGeometricPatternFeatureBasedAdvancedOptions"/> class 
        /// with all default values defined.
        /// </summary>
		public LearnGeometricPatternFeatureBasedAdvancedOptions()
            : this(10)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LearnGeometricPatternFeatureBasedAdvancedOptions"/> class 
        /// with a specified <see cref="MinimumRectangleLength"/> and all other default values defined.
        /// </summary>
        /// <param name="minimumRectangleLength">The <see cref="MinimumRectangleLength"/>.</param>
		public LearnGeometricPatternFeatureBasedAdvancedOptions(int minimumRectangleLength)
            : this(minimumRectangleLength, 0.2)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LearnGeometricPatternFeatureBasedAdvancedOptions"/> class.
        /// The all values are default except those given to the method to set.
        /// </summary>
        /// <param name="minimumRectangleLength">The <see cref="MinimumRectangleLength"/>.</param>
        /// <param name="minimumRectangleAspectRatio">The <see cref="MinimumRectangleAspectRatio"/>. </param>
		public LearnGeometricPatternFeatureBasedAdvancedOptions(int minimumRectangleLength, double minimumRectangleAspectRatio)
        {
            // Defaults arrive through chaining: 10 for length and 0.2 for aspect ratio. The rest
            // are fixed here: radius 5, line length 15, strength 0.5, 25 features, 2 pixels
            // distance.
            _minimumRectangleLength = minimumRectangleLength;
            _minimumRectangleAspectRatio = minimumRectangleAspectRatio;
            _minimumRadius = 5;
            _minimumLineLength = 15;
            _minimumFeatureStrength = 0.5;
            _maximumFeaturesUsed = 25;
            // No value is checked; out-of-range settings, such as a strength outside [0,1], are
            // stored as given.
            _maximumPixelDistanceFromLine = 2;
        }
        #endregion

        //--------------------------------------------------------------------//
        #region Public Properties

        int _minimumRectangleLength;
        double _minimumRectangleAspectRatio;
        int _minimumRadius;
        int _minimumLineLength;
        double _minimumFeatureStrength;
        int _maximumFeaturesUsed;
        /// <summary>
        /// This is an int pixel distance. Raising it may require lowering MinimumRectangleLength,
        /// per the remarks.
        /// </summary>
        int _maximumPixelDistanceFromLine;

        /// <summary>
        /// Specifies the number of pixels from a feature to be considered part of that feature.
        /// </summary>
        /// <remarks>
        /// If pixel noise is of concern (features are being detected that don't exist),
        /// increasing this value will increase the likelihood of detecting only real edges.
        /// However, setting this value too high can cause legitimate features to be detected
        /// incompletely or not at all. 
        /// You may need to set a lower <see cref="MinimumRectangleLength"/> when increasing this value, 
        /// to avoid discarding completely detected features.
        /// </remarks>
        public int MaximumPixelDistanceFromLine
        {
            get
            {
                return _maximumPixelDistanceFromLine;
            }
            set
            {
                _maximumPixelDistanceFromLine = value;
            }
        }

        /// <summary>
        /// Specifies the maximum number of features to perform a match on. 
        /// </summary>
        /// <remarks>
        /// If there are features available that exceed this value the strongest features will be used.
        /// </remarks>
        public int MaximumFeaturesUsed
        {
            get
            {
                return _maximumFeaturesUsed;
            }
            set
            {
                _maximumFeaturesUsed = value;
            }
        }
       
        /// <summary>
        /// Specifies the range [0.0, 1.0] of the fraction of a full strength feature 
        /// that must be present in a template leaving a feature to be included.
        /// </summary>
        /// <remarks>
        /// Features that are weaker than max( <see cref="MinimumFeatureStrength"/> *
        /// <i>FRFLrefstrength</i>, tau), where <i>FRFLrefstrength</i> is the the strength of
        /// the full rated feature, will be rejected. The tau parameter is internal to PatMatch and is typically
        /// 10 (for 8-bit images).
        /// </remarks>
        public double MinimumFeatureStrength
        {
            get
            {
                return _minimumFeatureStrength;
            }
            set
            {
                // The documented range is [0.0, 1.0], but the setter does not enforce it.
                _minimumFeatureStrength = value;
            }
        }

        /// <summary>
        /// Determines the minimum number of pixels in a section of a curve, 
        /// to be considered a feature at all. 
        /// </summary>
        public int MinimumLineLength
        {
            get
            {
                return _minimumLineLength;
            }
            set
            {
                _minimumLineLength = value;
            }
        }

        /// <summary>
        /// Specifies the smallest radius of curvature for an arc feature.
        /// </summary>
        public int MinimumRadius
        {
            get
            {
                return _minimumRadius;
            }
            set
            {
                _minimumRadius = value;
            }
        }

        /// <summary>
        /// Specifies a range [0.0, 1.0] that describes the acceptable ratio between the length
        /// of a straight line or length of an arc and the total contributing feature area
        /// for it to be considered a candidate feature.
        /// </summary>
        /// <remarks>
        /// Features whose linearity aspect ratios are less than this value will not
        /// be considered features at all, while features with higher linearity
        /// aspect ratios will be considered candidates.
        /// </remarks>
        public double MinimumRectangleAspectRatio
        {
            get
            {
                return _minimumRectangleAspectRatio;
            }
            set
            {
                // The documented range is [0.0, 1.0], but the setter does not enforce it.
                _minimumRectangleAspectRatio = value;
            }
        }

        /// <summary>
        /// Specifies the minimum size a learned rectangle must be to be counted as a feature.
        /// </summary>
        public int MinimumRectangleLength
        {
            get
            {
                return _minimumRectangleLength;
            }
            set
            {
                _minimumRectangleLength = value;
            }
        }
        #endregion
        //--------------------------------------------------------------------//
        #region Public Methods

        #region Equality and Inequality methods

        /// <summary>
        /// Checks if an object is equal to the current <see cref="LearnGeometricPatternFeatureBasedAdvancedOptions"/>.
        /// </summary>
        /// <param name="other">The <see cref="LearnGeometricPatternFeatureBasedAdvancedOptions"/> to be compared.</param>
        /// <returns><c>true</c> if equal, <c>false</c> if the <see cref="LearnGeometricPatternFeatureBasedAdvancedOptions"/> is not
        /// equal to the current instance.
        /// </returns>
        public bool Equals(LearnGeometricPatternFeatureBasedAdvancedOptions other)
        {
            // Every field takes part; the doubles are compared exactly.
            return other != null
                && _minimumRectangleLength == other._minimumRectangleLength
                && _minimumRectangleAspectRatio == other._minimumRectangleAspectRatio
                && _minimumRadius == other._minimumRadius
                && _minimumLineLength == other._minimumLineLength
                && _minimumFeatureStrength == other._minimumFeatureStrength
                && _maximumFeaturesUsed == other._maximumFeaturesUsed
                && _maximumPixelDistanceFromLine == other._maximumPixelDistanceFromLine;
        }

        /// <summary>
        /// Checks if an object is equal to the current <see cref="LearnGeometricPatternFeatureBasedAdvancedOptions"/>.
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
            LearnGeometricPatternFeatureBasedAdvancedOptions value = (LearnGeometricPatternFeatureBasedAdvancedOptions)obj;
            return Equals(value);
        }
        #endregion

        #region GetHashCode method

        /// <summary> 
        /// Returns the hash code of the current instance. 
        /// </summary> 
        /// <returns>A hash code of the current instance. </returns>
        public override int GetHashCode()
        {
            // XOR over all seven fields, all of which Equals also compares, so equal options hash
            // alike.
            return _minimumRectangleLength.GetHashCode() ^
                   _minimumRectangleAspectRatio.GetHashCode() ^
                   _minimumRadius.GetHashCode() ^
                   _minimumLineLength.GetHashCode() ^
                   _minimumFeatureStrength.GetHashCode() ^
                   _maximumFeaturesUsed.GetHashCode() ^
                   _maximumPixelDistanceFromLine.GetHashCode();
        }
        #endregion

        #region ToString method overload

        /// <summary>
        /// The string representation of this LearnGeometricPatternFeatureBasedAdvancedOptions object.
        /// </summary>
        /// <returns>The string representation of this LearnGeometricPatternFeatureBasedAdvancedOptions object.</returns>
        public override string ToString()
        {
            // Only the two rectangle settings are printed; options that differ elsewhere print the
            // same text.
            return "LearnGeometricPatternFeatureBasedAdvancedOptions: MinimumRectangleLength=" +
                _minimumRectangleLength +
                ", MinimumRectangleAspectRatio=" + _minimumRectangleAspectRatio;
        }
        #endregion

        #endregion
	}
}
