namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// Specifies options for learning an <see cref="ColorPattern"/>.
    /// </summary>
    [System.Serializable]
    public sealed class LearnColorPatternOptions
    {
        /// <summary>
        /// The defaults are: ShiftInformation learn mode, ColorAndShape features, no color
        /// ignoring, threshold 80, and an empty ColorsToIgnore. Each shorter constructor adds one
        /// default and forwards, so only the four-argument constructor stores fields.
        /// </summary>
        private System.Collections.ObjectModel.Collection<ColorInformation> _colorsToIgnore;
        private LearnMode _learnMode;
        private ImageFeatureMode _featureMode;
        private int _threshold;
        private ColorIgnoreMode _ignoreMode;

        /// <summary>
        /// Gets and sets Hue/Lum values that may indicate colored background noise in the image and factor it out of the search.
        /// </summary>
        public System.Collections.ObjectModel.Collection<ColorInformation> ColorsToIgnore
        {
            get
            {
                return _colorsToIgnore;
            }

            internal set
            {
                // ColorsToIgnore is never null: the constructor creates it and this setter rejects
                // null. Only the library can replace it; outside callers add colors to the
                // returned collection.
                if (value == null)
                {
                    throw new System.ArgumentNullException("value");
                }

                _colorsToIgnore = value;
            }
        }

        /// <summary>
        /// Gets and sets the <see cref="ColorIgnoreMode"/> to use when learning an <see cref="ColorPattern"/>.
        /// </summary>
        public ColorIgnoreMode IgnoreMode
        {
            get
            {
                return _ignoreMode;
            }

            set
            {
                _ignoreMode = value;
            }
        }

        /// <summary>
        /// Gets and sets the luminance threshold to use when learning a pattern with <see cref="NationalInstruments.Vision.Analysis.ColorOperator.LearnColorPattern(NationalInstruments.Vision.Image, Roi, LearnColorPatternOptions)"/>.
        /// </summary>
        /// <remarks>
        /// Each <see cref="ColorInformation"/> has an Information array containing the amount of each particular sub pattern corresponding to the saturation.
        /// The information array is calculated by dividing a given Hue/Sauration/Luminance image into planes to make a discrete Hue/Luminance plane for each discrete saturation value.
        /// Then the masks are matched (Hue, Luminace) against the image for each plane. 
        /// The number of pixels that pass the match against the number of pixels in the image is placed in the corresponding Information array for each plane.
        /// LearnColorPattern uses Threshold to gauge whether the information is valid. 
        /// For example, with a default threshold of 80, if 80 percent of the pixels of the saturation planes fail to pass the filter in an Hue/Luminance plane, 
        /// LearnColorPattern does not include this plane in its learning. For difficult noisy images, you may want to increase this value to 95 percent, for example.
        /// </remarks>
        public int Threshold
        {
            get
            {
                return _threshold;
            }

            set
            {
                _threshold = value;
            }
        }

        /// <summary>
        /// Gets and sets a setting that determines whether your algorithm learns only color, only shape, or both.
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
        /// Gets and sets the <see cref="LearnMode"/> to use when learning a <see cref="ColorPattern"/>.
        /// </summary>
        public LearnMode LearnMode
        {
            get
            {
                return _learnMode;
            }

            set
            {
                _learnMode = value;
            }
        }

        /// <summary>
        /// Initializes a new object of the <see cref="LearnColorPatternOptions"/> class.
        /// </summary>
        public LearnColorPatternOptions()
            : this(LearnMode.ShiftInformation)
        {
        }

        /// <summary>
        /// Initializes a new object of the <see cref="LearnColorPatternOptions"/> class.
        /// </summary>
        /// <param name="learnMode">The <see cref="LearnMode"/> to use when learning an <see cref="ColorPattern"/>.</param>
        public LearnColorPatternOptions(LearnMode learnMode)
            : this(learnMode, ImageFeatureMode.ColorAndShape)
        {
        }

        /// <summary>
        /// Initializes a new object of the <see cref="LearnColorPatternOptions"/> class.
        /// </summary>
        /// <param name="learnMode">The <see cref="LearnMode"/> to use when learning an <see cref="ColorPattern"/>.</param>
        /// <param name="featureMode">Setting for whether your algorithm learns only color, only shape, or both.</param>
        public LearnColorPatternOptions(LearnMode learnMode, ImageFeatureMode featureMode)
            : this(learnMode, featureMode, ColorIgnoreMode.None)
        {
        }

        /// <summary>
        /// Initializes a new object of the <see cref="LearnColorPatternOptions"/> class.
        /// </summary>
        /// <param name="learnMode">The <see cref="LearnMode"/> to use when learning an <see cref="ColorPattern"/>.</param>
        /// <param name="featureMode">Determines whether your algorithm learns only color, only shape, or both.</param>
        /// <param name="ignoreMode">The <see cref="ColorIgnoreMode"/> to use when learning an <see cref="ColorPattern"/>.</param>
        public LearnColorPatternOptions(LearnMode learnMode, ImageFeatureMode featureMode, ColorIgnoreMode ignoreMode)
            : this(learnMode, featureMode, ignoreMode, 80)
        {
        }

        /// <summary>
        /// Initializes a new object of the <see cref="LearnColorPatternOptions"/> class.
        /// </summary>
        /// <param name="learnMode">The <see cref="LearnMode"/> to use when learning an <see cref="ColorPattern"/>.</param>
        /// <param name="featureMode">Determines whether your algorithm learns only color, only shape, or both.</param>
        /// <param name="ignoreMode">The <see cref="ColorIgnoreMode"/> to use when learning an <see cref="ColorPattern"/>.</param>
        /// <param name="threshold">The luminance threshold to use in learning.</param>
        public LearnColorPatternOptions(LearnMode learnMode, ImageFeatureMode featureMode, ColorIgnoreMode ignoreMode, int threshold)
        {
            _learnMode = learnMode;
            _featureMode = featureMode;
            _ignoreMode = ignoreMode;
            _threshold = threshold;
            // Each options object gets its own collection, so two options objects never share an
            // ignore list.
            _colorsToIgnore = new System.Collections.ObjectModel.Collection<ColorInformation>();
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="other">The value to compare.</param>
        /// <returns>True if the objects are equal; otherwise, false.</returns>
        public bool Equals(LearnColorPatternOptions other)
        {
            // The four settings and the ignore list must all match. The list compares under
            // CollectionsEqual.
            return other != null
                && _learnMode == other._learnMode
                && _featureMode == other._featureMode
                && _threshold == other._threshold
                && _ignoreMode == other._ignoreMode
                && NationalInstruments.Vision.Internal.Utilities.CollectionsEqual(_colorsToIgnore, other._colorsToIgnore);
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

            return Equals((LearnColorPatternOptions)obj);
        }

        /// <summary>
        /// Gets the hash code for this object.
        /// </summary>
        /// <returns>Returns the hash code for this object.</returns>
        public override int GetHashCode()
        {
            // The ignore list is hashed by count only, so its contents don't change the hash.
            // Adding or removing a color does, so don't change options while they are a key in a
            // hash table.
            return _learnMode.GetHashCode() ^ _featureMode.GetHashCode() ^ _threshold.GetHashCode() ^ _ignoreMode.GetHashCode() ^ _colorsToIgnore.Count.GetHashCode();
        }

        /// <summary>
        /// Returns a string representation of this object.
        /// </summary>
        /// <returns>Returns a string representation of this object.</returns>
        public override string ToString()
        {
            // Threshold and the ignore list are not printed. Enum ToString gives the member name.
            return "LearnColorPatternOptions: LearnMode=" + _learnMode.ToString() + ", FeatureMode=" + _featureMode.ToString() + ", IgnoreMode=" + _ignoreMode.ToString();
        }
    }
}
