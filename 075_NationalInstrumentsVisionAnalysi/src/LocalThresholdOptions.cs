using System;

namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// Represents options for local thresholding.
    /// </summary>
    [Serializable]
    public sealed class LocalThresholdOptions
    {
        /// <summary>
        /// Every field feeds Equals and GetHashCode, so a new field has to be added to both.
        /// </summary>
        private LocalThresholdMethod _method;
        private ParticleType _particleType;
        private double _replaceValue;
        private uint _windowWidth;
        private uint _windowHeight;
        private double _deviationWeight;

        /// <summary>
        /// Initializes a new instance of the <see cref="LocalThresholdOptions"/> class.
        /// </summary>
        public LocalThresholdOptions()
           : this(ParticleType.Bright)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LocalThresholdOptions"/> class.
        /// </summary>
        /// <param name="particleType">
        /// Whether the particles of interest are dark or bright in relation to their background.
        /// </param>
        public LocalThresholdOptions(ParticleType particleType)
           : this(particleType, LocalThresholdMethod.NiBlack)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LocalThresholdOptions"/> class.
        /// </summary>
        /// <param name="particleType">
        /// Whether the particles of interest are dark or bright in relation to their background.
        /// </param>
        /// <param name="method">Indicates the thresholding method to use.</param>
        public LocalThresholdOptions(ParticleType particleType, LocalThresholdMethod method)
           : this(particleType, method, 1)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LocalThresholdOptions"/> class.
        /// </summary>
        /// <param name="particleType">
        /// Whether the particles of interest are dark or bright in relation to their background.
        /// </param>
        /// <param name="method">Indicates the thresholding method to use.</param>
        /// <param name="replaceValue">
        /// The value used to fill pixels whose values are within the determined range.
        /// </param>
        public LocalThresholdOptions(ParticleType particleType, LocalThresholdMethod method, double replaceValue)
           : this(particleType, method, replaceValue, 32, 32)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LocalThresholdOptions"/> class.
        /// </summary>
        /// <param name="particleType">
        /// Whether the particles of interest are dark or bright in relation to their background.
        /// </param>
        /// <param name="method">Indicates the thresholding method to use.</param>
        /// <param name="replaceValue">
        /// The value used to fill pixels whose values are within the determined range.
        /// </param>
        /// <param name="windowWidth">
        /// The width, in pixels, of the window used to calculate the local threshold value.
        /// </param>
        /// <param name="windowHeight">
        /// The height, in pixels, of the window used to calculate the local threshold value.
        /// </param>
        [CLSCompliant(false)]
        public LocalThresholdOptions(ParticleType particleType, LocalThresholdMethod method, double replaceValue, uint windowWidth, uint windowHeight)
        {
            // Window sizes are stored as given, with no range or oddness check in this class.
            _particleType = particleType;
            _method = method;
            _replaceValue = replaceValue;
            _windowWidth = windowWidth;
            _windowHeight = windowHeight;

            // The deviation weight has no constructor parameter, so every constructor starts at
            // 0.2 and only the setter can change it.
            _deviationWeight = 0.2;
        }

        /// <summary>
        /// Gets or sets a value that affects the determination of a pixel's threshold value.
        /// The deviation weight is multiplied by the standard deviation in the NiBlack
        /// equation used to calculate the threshold value for each pixel.
        /// </summary>
        public double DeviationWeight
        {
            get
            {
                return _deviationWeight;
            }

            // Any double is accepted, including negative values and NaN; a NaN weight makes Equals
            // false even against the same instance.
            set
            {
                _deviationWeight = value;
            }
        }

        /// <summary>
        /// Gets or sets the height of the window used to calculate the local threshold
        /// values.
        /// </summary>
        /// <remarks>
        /// <para>This option must be an odd number between 3 and the height of the source image.</para>
        /// </remarks>
        [CLSCompliant(false)]
        public uint WindowHeight
        {
            get
            {
                return _windowHeight;
            }

            // The stored value is not checked against the rule in the remarks; whatever is set is
            // passed on unchanged.
            set
            {
                _windowHeight = value;
            }
        }

        /// <summary>
        /// Gets or sets the width, in pixels, of the window used to calculate the local threshold
        /// values.
        /// </summary>
        [CLSCompliant(false)]
        public uint WindowWidth
        {
            get
            {
                return _windowWidth;
            }

            set
            {
                _windowWidth = value;
            }
        }

        /// <summary>
        /// Gets or sets the new value for filling replace pixels, which are pixels whose 
        /// values were determined to be inside the threshold range.
        /// </summary>
        public double ReplaceValue
        {
            get
            {
                return _replaceValue;
            }

            set
            {
                _replaceValue = value;
            }
        }

        /// <summary>
        /// Gets or sets a value that indicates whether the particles of interest appear 
        /// dark against a bright background or bright against a dark background.
        /// </summary>
        public ParticleType ParticleType
        {
            get
            {
                return _particleType;
            }

            set
            {
                _particleType = value;
            }
        }

        /// <summary>
        /// Gets or sets the thresholding method to use.
        /// </summary>
        /// <remarks>
        /// <para>Use the options specified by <see cref="LocalThresholdMethod"/> to change 
        /// the method used to calculate the threshold value.
        /// </para>
        /// <para>Background corrected local thresholding generally gives contrast 
        /// enhancement, which makes the particles nonuniformly brighter or darker than 
        /// their background. This type of local thresholding is very similar to inverting 
        /// the light gradient in the image with an image processing function, such as 
        /// <see cref="NationalInstruments.Vision.ImageProcessing.UnevenIlluminationCorrector"/>, and running 
        /// global thresholding on the image.</para>
        /// </remarks>
        public LocalThresholdMethod Method
        {
            get
            {
                return _method;
            }

            set
            {
                _method = value;
            }
        }

        /// <summary>
        /// Indicates whether the current <see cref="LocalThresholdOptions"/> object is equal to another <see cref="LocalThresholdOptions"/>.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>
        /// True if the current <see cref="LocalThresholdOptions"/> object is equal to the <paramref name="other"/> parameter; otherwise, False.
        /// </returns>
        public bool Equals(LocalThresholdOptions other)
        {
            // The doubles are compared exactly with ==, so weights such as 0.2 and 0.1 + 0.2 - 0.1
            // count as different.
            return other != null &&
                _method == other._method &&
                _particleType == other._particleType &&
                _replaceValue == other._replaceValue &&
                _windowWidth == other._windowWidth &&
                _windowHeight == other._windowHeight &&
                _deviationWeight == other._deviationWeight;
        }

        /// <summary>
        /// Determines whether the specified <see cref="System.Object"/> is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object"/> to compare with this instance.</param>
        /// <returns>
        /// <c>true</c> if the specified <see cref="System.Object"/> is equal to this instance; otherwise,
        /// <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            // If run-time types are not exactly the same, return false.
            if (obj == null || obj.GetType() != GetType())
            {
                return false;
            }

            LocalThresholdOptions other = (LocalThresholdOptions)obj;
            return Equals(other);
        }

        /// <summary>
        /// Gets the hash code.
        /// </summary>
        /// <returns>
        /// Returns the object containing the hash code.
        /// </returns>
        public override int GetHashCode()
        {
            // With the default window, width 32 and height 32 cancel under XOR (32 ^ 32 = 0), so
            // any square window adds nothing to the hash.
            return _method.GetHashCode() ^
                _particleType.GetHashCode() ^
                _replaceValue.GetHashCode() ^
                _windowWidth.GetHashCode() ^
                _windowHeight.GetHashCode() ^
                _deviationWeight.GetHashCode();
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        public override string ToString()
        {
            // Only particle type and method are printed, so two options that print the same can
            // still differ in window size, replace value or weight.
            return "LocalThresholdOptions: ParticleType=" + _particleType + ", Method=" + _method;
        }
    }
}
