using System.Globalization;

namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// Options for how the <see cref="ColorPattern"/> should be found and matched in an <see cref="NationalInstruments.Vision.Image"/>.
    /// </summary>
    [System.SerializableAttribute]
    public sealed class MatchColorPatternOptions
    {
        /// <summary>
        /// The forwarding constructors supply ShiftInvariant mode, 1 match, ColorAndShape features
        /// and Low sensitivity. The remaining defaults are set only in the four-argument
        /// constructor; see there.
        /// </summary>
        private MatchMode _matchMode;
        private ImageFeatureMode _featureMode;
        private int _minContrast;
        private bool _subpixelAccuracy;
        private System.Collections.ObjectModel.Collection<Range> _rotationAngleRanges;
        private int _numMatchesRequested;
        private double _minMatchScore;
        private double _colorWeight;
        private ColorSensitivity _colorSensitivity;
        private SearchStrategy _searchStrategy;

        /// <summary>
        /// Gets the range of rotation angles to search within an image.
        /// </summary>
        public System.Collections.ObjectModel.Collection<Range> RotationAngleRanges
        {
            get
            {
                // There is no setter, and the constructor always creates the collection, so it is
                // never null. Callers add rotation ranges to this collection.
                return _rotationAngleRanges;
            }
        }

        /// <summary>
        /// Gets and sets the minimum score of a match found in an image.
        /// </summary>
        public double MinimumMatchScore
        {
            get
            {
                return _minMatchScore;
            }

            set
            {
                _minMatchScore = value;
            }
        }

        /// <summary>
        /// Gets and sets the maximum number of matches to look for in an <see cref="NationalInstruments.Vision.Image"/>.
        /// </summary>
        public int NumberOfMatchesRequested
        {
            get
            {
                return _numMatchesRequested;
            }

            set
            {
                _numMatchesRequested = value;
            }
        }

        /// <summary>
        /// Gets and sets whether to use subpixel accuracy when matching.
        /// </summary>
        public bool SubpixelAccuracy
        {
            get
            {
                return _subpixelAccuracy;
            }

            set
            {
                _subpixelAccuracy = value;
            }
        }

        /// <summary>
        /// Gets and sets the minimum contrast for feature extraction. 
        /// </summary>
        public int MinimumContrast
        {
            get
            {
                return _minContrast;
            }

            set
            {
                _minContrast = value;
            }
        }

        /// <summary>
        /// Gets and sets the match mode to use when finding a pattern.
        /// </summary>
        public MatchMode MatchMode
        {
            get
            {
                return _matchMode;
            }

            set
            {
                _matchMode = value;
            }
        }

        /// <summary>
        /// Gets and sets the <see cref="ImageFeatureMode"/> to use when matching the <see cref="ColorPattern"/> against an image.
        /// </summary>
        public ImageFeatureMode FeatureMode
        {
            get
            {
                return _featureMode;
            }

            set
            {
                _featureMode = value;
            }
        }

        /// <summary>
        /// Gets and sets the color weight to use when finding a pattern.
        /// </summary>
        public double ColorWeight
        {
            get
            {
                return _colorWeight;
            }

            set
            {
                _colorWeight = value;
            }
        }

        /// <summary>
        /// Gets and sets the color sensitivity to use when finding a pattern.
        /// </summary>
        public ColorSensitivity ColorSensitivity
        {
            get
            {
                return _colorSensitivity;
            }

            set
            {
                _colorSensitivity = value;
            }
        }

        /// <summary>
        /// Gets and sets the search strategy to use when finding a pattern.
        /// </summary>
        public SearchStrategy SearchStrategy
        {
            get
            {
                return _searchStrategy;
            }

            set
            {
                _searchStrategy = value;
            }
        }

        /// <summary>
        /// Initializes a new object of the <see cref="MatchColorPatternOptions"/> class.
        /// </summary>
        public MatchColorPatternOptions()
            : this(MatchMode.ShiftInvariant)
        {
        }

        /// <summary>
        /// Initializes a new object of the <see cref="MatchColorPatternOptions"/> class.
        /// </summary>
        /// <param name="matchMode">The match mode to use when finding a pattern.</param>
        public MatchColorPatternOptions(MatchMode matchMode)
            : this(matchMode, 1)
        {
        }

        /// <summary>
        /// Initializes a new object of the <see cref="MatchColorPatternOptions"/> class.
        /// </summary>
        /// <param name="matchMode">The match mode to use when finding a pattern.</param>
        /// <param name="numberOfMatchesRequested">The number of matches to return.</param>
        public MatchColorPatternOptions(MatchMode matchMode, int numberOfMatchesRequested)
            : this(matchMode, numberOfMatchesRequested, ImageFeatureMode.ColorAndShape)
        {
        }

        /// <summary>
        /// Initializes a new object of the <see cref="MatchColorPatternOptions"/> class.
        /// </summary>
        /// <param name="matchMode">The match mode to use when finding a pattern.</param>
        /// <param name="numberOfMatchesRequested">The number of matches to return.</param>
        /// <param name="featureMode">Determines how the <see cref="ColorPattern"/> should be found and matched in an image.</param>
        public MatchColorPatternOptions(MatchMode matchMode, int numberOfMatchesRequested, ImageFeatureMode featureMode)
            : this(matchMode, numberOfMatchesRequested, featureMode, ColorSensitivity.Low)
        {
        }

        /// <summary>
        /// Initializes a new object of the <see cref="MatchColorPatternOptions"/> class.
        /// </summary>
        /// <param name="matchMode">The match mode to use when finding a pattern.</param>
        /// <param name="numberOfMatchesRequested">The number of matches to return.</param>
        /// <param name="featureMode">Determines how the <see cref="ColorPattern"/> should be found and matched in an image.</param>
        /// <param name="colorSensitivity">Determines the color sensitivity to use when finding a pattern.</param>
        public MatchColorPatternOptions(MatchMode matchMode, int numberOfMatchesRequested, ImageFeatureMode featureMode, ColorSensitivity colorSensitivity)
        {
            _matchMode = matchMode;
            _featureMode = featureMode;
            // These six values are not constructor parameters: contrast 10, no subpixel accuracy,
            // no rotation ranges, minimum score 800, color weight 500, Conservative strategy.
            // Change them through the properties after construction.
            _minContrast = 10;
            _subpixelAccuracy = false;
            _rotationAngleRanges = new System.Collections.ObjectModel.Collection<Range>();
            _numMatchesRequested = numberOfMatchesRequested;
            _minMatchScore = 800.0;
            _colorWeight = 500;
            _colorSensitivity = colorSensitivity;
            _searchStrategy = SearchStrategy.Conservative;
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="other">The value to compare.</param>
        /// <returns>True if the objects are equal; otherwise, false.</returns>
        public bool Equals(MatchColorPatternOptions other)
        {
            // All ten fields must match. Doubles compare with ==, so NaN is never equal. Rotation
            // ranges compare under CollectionsEqual.
            return other != null
                && _searchStrategy == other._searchStrategy
                && _colorSensitivity == other._colorSensitivity
                && _colorWeight == other._colorWeight
                && _featureMode == other._featureMode
                && _matchMode == other._matchMode
                && _minContrast == other._minContrast
                && _subpixelAccuracy == other._subpixelAccuracy
                && NationalInstruments.Vision.Internal.Utilities.CollectionsEqual(_rotationAngleRanges, other._rotationAngleRanges)
                && _numMatchesRequested == other._numMatchesRequested
                && _minMatchScore == other._minMatchScore;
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

            return Equals((MatchColorPatternOptions)obj);
        }

        /// <summary>
        /// Gets the hash code for this object.
        /// </summary>
        /// <returns>Returns the hash code for this object.</returns>
        public override int GetHashCode()
        {
            // Rotation ranges are hashed by count only. An int hashes to its own value, so equal
            // int fields cancel: MinimumContrast 10 and NumberOfMatchesRequested 10 give 10 ^ 10 =
            // 0.
            return _searchStrategy.GetHashCode() ^ _colorSensitivity.GetHashCode() ^ _colorWeight.GetHashCode() ^ _featureMode.GetHashCode() ^ _matchMode.GetHashCode() ^ _minContrast.GetHashCode() ^ _subpixelAccuracy.GetHashCode() ^ _rotationAngleRanges.Count.GetHashCode() ^ _numMatchesRequested.GetHashCode() ^ _minMatchScore.GetHashCode();
        }

        /// <summary>
        /// Returns a string representation of this object.
        /// </summary>
        /// <returns>Returns a string representation of this object.</returns>
        public override string ToString()
        {
            // Prints only the match mode and match count. The count uses the current culture.
            return "MatchColorPatternOptions: MatchMode=" + _matchMode.ToString() + ", NumberOfMatchesRequested=" + _numMatchesRequested.ToString(CultureInfo.CurrentCulture);
        }
    }
}
