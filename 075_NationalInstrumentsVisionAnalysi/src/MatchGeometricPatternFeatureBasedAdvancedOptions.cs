using System;

using System.Globalization;
using System.Diagnostics.CodeAnalysis;


namespace NationalInstruments.Vision.Analysis
{
	/// <summary>
	/// Represents match pattern advanced options for a feature-based matching strategy.
	/// </summary> 
	[Serializable]
	public sealed class MatchGeometricPatternFeatureBasedAdvancedOptions
	{
        #region Constructors & Finalizer

        /// <summary>
        /// Initializes a new instance of the <see cref="MatchGeometricPatternFeatureBasedAdvancedOptions"/> class 
        /// with all default values defined.
        /// </summary>
		public MatchGeometricPatternFeatureBasedAdvancedOptions()
            : this(200)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MatchGeometricPatternFeatureBasedAdvancedOptions"/> class 
        /// with a specified <see cref="InitialMatchListLength"/> and all other default values defined.
        /// </summary>
        /// <param name="initialMatchListLength">The <see cref="InitialMatchListLength"/>.</param>
		public MatchGeometricPatternFeatureBasedAdvancedOptions(int initialMatchListLength)
        {
            // The defaults are: 5 to 5 features, 20 subpixel iterations, tolerance 0, separation
            // of 20 distance, 10 angle and 10 scale, 80 overlap, correlation score on, and
            // calibration support on. The list length of 200 comes from the chained constructor.
            _featuresUsedRange = new Range(5, 5);
            _subpixelIterations = 20;
            _subpixelTolerance = 0;
            // The documented minimum of 10 is not enforced here or in the setter.
            _initialMatchListLength = initialMatchListLength;
            _targetTemplateCurveScore = false;
            _correlationScore = true;
            _minMatchSeparationDistance = 20;
            _minMatchSeparationAngle = 10;
            _minMatchSeparationScale = 10;
            _maxMatchOverlap = 80;
            _coarseResult = false;
            _smoothContours = false;
            // Calibration support is on by default, so calibrated results are produced along with
            // pixel ones.
            _enableCalibrationSupport = true;
        }
        #endregion

        //--------------------------------------------------------------------//
        #region Public Properties

        bool _smoothContours;
        bool _targetTemplateCurveScore;
        /// <summary>
        /// Never null: it is set in the constructor and guarded in the setter, so GetHashCode can
        /// dereference it.
        /// </summary>
        Range _featuresUsedRange;
        int _subpixelIterations;
        double _subpixelTolerance;
        int _initialMatchListLength;
        bool _correlationScore;
        double _minMatchSeparationDistance;
        double _minMatchSeparationAngle;
        double _minMatchSeparationScale;
        double _maxMatchOverlap;
        bool _coarseResult;
        bool _enableCalibrationSupport;

        /// <summary>
        /// Smooth the output match contours of the returned <see cref="PatternMatchCollection"/>
        /// by interpolating vertices of the detected match contours along its edge directions.
        /// </summary>
        public bool SmoothContours
        {
            get
            {
                return _smoothContours;
            }
            set
            {
                _smoothContours = value;
            }
        }

        /// <summary>
        /// Whether the template curve score is to be targeted in the match search.
        /// </summary>
        /// <remarks>
        /// <para>
        /// A match score is the statistical measure of the overlap between the features in the search image and the 
        /// features in the model during a gross match strategy. 
        /// This value represents the compute curve scores. 
        /// Each feature in the template does not necessarily agree with every feature in the image,
        /// because of occlusions or clutter in the image. 
        /// The match score equals the ratio of the sum of the scores of the matching features
        /// between the image and the model. (Targeting Template Curve Score should be set to <b>false</b>) 
        /// You can also compute the target template curve score, which calculates the ratio of features 
        /// that match the model disregarding whether the model and the image agree. 
        /// This might mean that the image has fewer or more features from the model. Set 
        /// <see cref="TargetTemplateCurveScore"/> is set  <b>true</b> to the correlation score over all 
        /// the features in the model. A match score can also be calculated using cross correlation.
        /// </para>
        /// <para>
        /// Setting Target Template Curve Score to <b>false</b> means that 
        /// (<i>Query Curve Score / Template Curve Score</i>) * ( <i>Query Correlation Score / Template Correlation Score</i>)
        /// will be evaluated for each match. 
        /// Setting Target Template Curve Score to <b>true</b> means that
        /// (<i>Query Curve Score / Template Curve Score</i>) * ( <i>Query Correlation Score / Query Correlation Score</i>)
        /// will be evaluated for each match.
        /// If the score is close to 1, the template is contained in the image.
        /// If the score is close to 0, the probability of the match is low. 
        /// Setting  Target Template Curve Score to <b>true</b> might cause your match results to seem 
        /// worse than you expected, because it means that you also run a correlation score on all the features
        /// in the template, even if the selected features are not present in the search image. 
        /// Whereas, Setting Target Template Curve Score to <b>false</b> means that the match score
        /// ignores correlation scores on features that are not present in the search image. The match might show 
        /// that every feature in the template has a match in the search image, when in reality the template features
        /// are only a subset of the search image and the search image has many features are not present in
        /// the template model. 
        /// </para>
        /// </remarks>
        public bool TargetTemplateCurveScore
        {
            get
            {
                return _targetTemplateCurveScore;
            }
            set
            {
                _targetTemplateCurveScore = value;
            }
        }

        /// <summary>
        /// Specifies the minimum and maximum number of features that can be used to find a match.
        /// </summary>
        /// <remarks>
        /// Use a smaller value for clutter (many false positives) and occlusion (objects are partially covered) and noise tolerance in the match result.
        /// The minimum value must be greater than or equal to 5.
        /// </remarks>
        public Range FeaturesUsedRange
        {
            get
            {
                return _featuresUsedRange;
            }
            set
            {
                // Null is rejected because GetHashCode calls _featuresUsedRange.GetHashCode
                // without a check.
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                _featuresUsedRange = value;
            }
        }

        /// <summary>
        /// Determines the degree to which the matching process searches for subpixel locations for matches.
        /// </summary> 
        /// <remarks>
        /// Set this value to 0 if you do not need subpixel detection. 
        /// If you need subpixel match location information, the tolerance parameter should be set to 
        /// the desired resolution of the search. The subpixel iterations parameter limits the extent
        /// to which PatMatch searches at the sub-pixel level. In general, you can achieve adequate 
        /// results when you set the tolerance parameter to 0.01 to increase the computation speed.
        /// </remarks>
        public int SubpixelIterations
        {
            get
            {
                return _subpixelIterations;
            }
            set
            {
                // Setting this to 0 disables subpixel search, per the remarks; negative values are
                // not rejected.
                _subpixelIterations = value;
            }
        }

        /// <summary>
        /// Determines how precisely the matching process equates coincident points.
        /// </summary>
        /// <remarks>
        /// Set this value to zero if you do not need subpixel detection. 
        /// If you need subpixel match location information, the tolerance parameter should be set to 
        /// the desired resolution of the search. The subpixel iterations parameter limits the extent
        /// to which PatMatch searches at the sub-pixel level. In general, you can achieve adequate 
        /// results when you set the tolerance parameter to 0.01 to increase the computation speed.
        /// </remarks>
        public double SubpixelTolerance
        {
            get
            {
                return _subpixelTolerance;
            }
            set
            {
                // A tolerance of 0, the default, turns off subpixel detection per the remarks. The
                // remarks suggest 0.01 for speed.
                _subpixelTolerance = value;
            }
        }

        /// <summary>
        /// Specifies the longest posible length of the <see cref="PatternMatchCollection"/> during the match. 
        /// </summary>
        /// <remarks>
        /// A <see cref="PatternMatchCollection"/> can contain potential pattern matches. 
        /// You can limit the number of candidate matches to save computing resources by lowering this parameter. 
        /// However, lowering this parameter might result in missing valid matches.
        /// The minimum value must be greater than or equal to 10.
        /// </remarks> 
        /// <value>Default value is 200.</value>
        public int InitialMatchListLength
        {
            get
            {
                return _initialMatchListLength;
            }
            set
            {
                // No check is made on this value; lowering it saves work but may drop valid
                // matches.
                _initialMatchListLength = value;
            }
        }

        /// <summary>
        /// Determines whether a correlation score that is supported by the learned template
        /// is calculated for the resulting matches.
        /// </summary>
        /// <remarks>
        /// A match score is the statistical measure of the overlap between the features in the search image and the 
        /// features in the model during a gross match strategy. 
        /// This value represents the correlation score. 
        /// Each feature in the template does not necessarily agree with every feature in the image,
        /// because of occlusions or clutter in the image. 
        /// The match score equals the ratio of the sum of the scores of the matching features
        /// between the image and the model. (Targeting Template Curve Score should be set to <b>false</b>). 
        /// You can also compute the target template curve score, which calculates the ratio of features 
        /// that match the model disregarding whether the model and the image agree. 
        /// This might mean that the image has fewer or more features from the model. Set 
        /// <see cref="TargetTemplateCurveScore"/> to <b>true</b> to take any changes to the correlation score over 
        /// all the features in the model. A match score can also be calculated using cross correlation.
        /// </remarks>
        public bool CorrelationScore
        {
            get
            {
                return _correlationScore;
            }
            set
            {
                _correlationScore = value;
            }
        }

        /// <summary>
        /// Determines the minimum distance desired between two matches. 
        /// </summary>
        public double MinimumMatchSeparationDistance
        {
            get
            {
                return _minMatchSeparationDistance;
            }
            set
            {
                _minMatchSeparationDistance = value;
            }
        }

        /// <summary>
        /// Determines the minimum rotation desired between two matches. 
        /// </summary>
        public double MinimumMatchSeparationAngle
        {
            get
            {
                return _minMatchSeparationAngle;
            }
            set
            {
                _minMatchSeparationAngle = value;
            }
        }

        /// <summary>
        /// Determines the minimum scale desired between two matches. 
        /// </summary>
        public double MinimumMatchSeparationScale
        {
            get
            {
                return _minMatchSeparationScale;
            }
            set
            {
                _minMatchSeparationScale = value;
            }
        }

        /// <summary>
        /// Determines the maximum amount of overlapping allowed between two matches. If there is more
        /// overlap than the amount specified, a match with a lower score will be discarded.
        /// </summary>
        public double MaximumMatchOverlap
        {
            get
            {
                return _maxMatchOverlap;
            }
            set
            {
                // The default of 80 is stored as a plain double; the unit is not fixed by this
                // code.
                _maxMatchOverlap = value;
            }
        }

        /// <summary>
        /// Determines whether to return partial results in the <see cref="PatternMatchCollection"/> or not
        /// if the match search times out. 
        /// </summary>
        /// <remarks>
        /// Set this value to <b>true</b> if you want partial results when the match search times out 
        /// (your system resources are limited and the matching must complete before the
        /// the match search times out). Set this value to <b>false</b> if you do not
        /// want an error generated before the match search times out. For example,
        /// if you are using a PXI system and your matching tool is set to stop after 2 seconds
        /// and you need results in that time (2 seconds) before the PXI system reboots, set this 
        /// value to <b>true</b> to guarantee three results within two seconds. For other systems,
        /// set the value to <b>false</b>.  
        /// </remarks>
        public bool CoarseResult
        {
            get
            {
                return _coarseResult;
            }
            set
            {
                _coarseResult = value;
            }
        }

        /// <summary>
        /// Determines whether calibration should be supported by the template. 
        /// </summary>
        /// <remarks>
        /// Uncalibrated match results are equivalent to those of version 8.1 or earlier. 
        /// Calibration should be enabled when a spatial calibration is applied to the image. 
        /// However, calibration results will be returned as well as uncalibrated results.
        /// </remarks>
        public bool EnableCalibrationSupport
        {
            get
            {
                return _enableCalibrationSupport;
            }
            set
            {
                _enableCalibrationSupport = value;
            }
        }
     #endregion

        //--------------------------------------------------------------------//
        #region Public Methods

        #region Equality and Inequality methods

        /// <summary>
        /// Checks if an object is equal to the current <see cref="MatchGeometricPatternFeatureBasedAdvancedOptions"/>.
        /// </summary>
        /// <param name="other">The <see cref="MatchGeometricPatternFeatureBasedAdvancedOptions"/> to be compared.</param>
        /// <returns><c>true</c> if equal, <c>false</c> if the <see cref="MatchGeometricPatternFeatureBasedAdvancedOptions"/> is not
        /// equal to the current instance.
        /// </returns>
        public bool Equals(MatchGeometricPatternFeatureBasedAdvancedOptions other)
        {
            // This class does not implement IEquatable, but this overload still serves typed
            // calls. All thirteen fields take part, and the doubles are compared exactly.
            return other != null
                && Object.Equals(_featuresUsedRange, other._featuresUsedRange)
                && _subpixelIterations == other._subpixelIterations
                && _subpixelTolerance == other._subpixelTolerance
                && _initialMatchListLength == other._initialMatchListLength
                && _targetTemplateCurveScore == other._targetTemplateCurveScore
                && _correlationScore == other._correlationScore
                && _minMatchSeparationDistance == other._minMatchSeparationDistance
                && _minMatchSeparationAngle == other._minMatchSeparationAngle
                && _minMatchSeparationScale == other._minMatchSeparationScale
                && _maxMatchOverlap == other._maxMatchOverlap
                && _coarseResult == other._coarseResult
                && _smoothContours == other._smoothContours
                && _enableCalibrationSupport == other._enableCalibrationSupport;
        }

        /// <summary>
        /// Checks if an object is equal to the current <see cref="MatchGeometricPatternFeatureBasedAdvancedOptions"/>.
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
            MatchGeometricPatternFeatureBasedAdvancedOptions value = (MatchGeometricPatternFeatureBasedAdvancedOptions)obj;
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
            // The XOR includes bools, whose hashes are 1 and 0; two true flags cancel each other,
            // so some distinct option sets collide.
            return _featuresUsedRange.GetHashCode() ^
                   _subpixelIterations.GetHashCode() ^
                   _subpixelTolerance.GetHashCode() ^
                   _initialMatchListLength.GetHashCode() ^
                   _targetTemplateCurveScore.GetHashCode() ^
                   _correlationScore.GetHashCode() ^
                   _minMatchSeparationDistance.GetHashCode() ^
                   _minMatchSeparationAngle.GetHashCode() ^
                   _minMatchSeparationScale.GetHashCode() ^
                   _maxMatchOverlap.GetHashCode() ^
                   _coarseResult.GetHashCode() ^
                   _smoothContours.GetHashCode() ^
                   _enableCalibrationSupport.GetHashCode();
        }
        #endregion

        #region ToString method overload

        /// <summary>
        /// Returns the string representation of the current instance. 
        /// </summary>
        /// <returns>The representation of the current instance in string format.</returns>
        public override string ToString()
        {
            // The current culture is used, so the number text varies with locale. Only the list
            // length is printed.
            return "MatchGeometricPatternFeatureBasedAdvancedOptions: InitialMatchListLength=" + _initialMatchListLength.ToString(CultureInfo.CurrentCulture);
        }
        #endregion

        #endregion
	}
}
