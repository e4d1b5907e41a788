namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// Specifies options for a Canny edge detection method.
    /// </summary>
    [System.Serializable]
    public sealed class CannyOptions
    {
        /// <summary>
        /// The forwarding constructors supply the defaults: sigma 1.0, threshold range 0.2 to 0.7,
        /// and window size 9. Only the three-argument constructor stores fields.
        /// </summary>
        private double _sigma;
        private Range _thresholdRange;
        private int _windowSize;

        /// <summary>
        /// Gets and sets the size of the Gaussian kernel.
        /// </summary>
        public int WindowSize
        {
            get
            {
                return _windowSize;
            }

            set
            {
                _windowSize = value;
            }
        }

        /// <summary>
        /// Gets and sets the hysteresis threshold. Use a value between 0, which has the most noise rejection, and 1000, which has the least noise rejection.
        /// </summary>
        public Range ThresholdRange
        {
            get
            {
                return _thresholdRange;
            }

            set
            {
                // Null is rejected here and in the constructor, so ThresholdRange is never null
                // for Equals, GetHashCode and ToString.
                if (value == null)
                {
                    throw new System.ArgumentNullException("value");
                }

                _thresholdRange = value;
            }
        }

        /// <summary>
        /// Gets and sets the standard deviation of the Gaussian kernel. The value of sigma must be between 0.2 and 5.0.
        /// </summary>
        public double Sigma
        {
            get
            {
                return _sigma;
            }

            set
            {
                _sigma = value;
            }
        }

        /// <summary>
        /// Initializes a new object of the <see cref="CannyOptions"/> class.
        /// </summary>
        public CannyOptions()
            : this(1.0)
        {
        }

        /// <summary>
        /// Initializes a new object of the <see cref="CannyOptions"/> class.
        /// </summary>
        /// <param name="sigma">The standard deviation of the Gaussian kernel.</param>
        public CannyOptions(double sigma)
            : this(sigma, new Range(0.2, 0.7))
        {
        }

        /// <summary>
        /// Initializes a new object of the <see cref="CannyOptions"/> class.
        /// </summary>
        /// <param name="sigma">The standard deviation of the Gaussian kernel.</param>
        /// <param name="thresholdRange">The upper and lower <see cref="ThresholdRange"/>.</param>
        public CannyOptions(double sigma, Range thresholdRange)
            : this(sigma, thresholdRange, 9)
        {
        }

        /// <summary>
        /// Initializes a new object of the <see cref="CannyOptions"/> class.
        /// </summary>
        /// <param name="sigma">The standard deviation of the Gaussian kernel. Use a value between 0.2 and 5.0.</param>
        /// <param name="thresholdRange">The <see cref="ThresholdRange"/> to use in the search.</param>
        /// <param name="windowSize">The size of the Gaussian kernel.</param>
        public CannyOptions(double sigma, Range thresholdRange, int windowSize)
        {
            // Same rule as the ThresholdRange setter, but the exception names thresholdRange.
            if (thresholdRange == null)
            {
                throw new System.ArgumentNullException("thresholdRange");
            }

            _sigma = sigma;
            _thresholdRange = thresholdRange;
            _windowSize = windowSize;
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="other">The value to compare.</param>
        /// <returns>True if the objects are equal; otherwise, false.</returns>
        public bool Equals(CannyOptions other)
        {
            // Sigma compares with ==, so a NaN sigma makes an object unequal even to itself. The
            // range compares through Range's Equals.
            return other != null
                && _sigma == other._sigma
                && object.Equals(_thresholdRange, other._thresholdRange)
                && _windowSize == other._windowSize;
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

            return Equals((CannyOptions)obj);
        }

        /// <summary>
        /// Gets the hash code for this object.
        /// </summary>
        /// <returns>Returns the hash code for this object.</returns>
        public override int GetHashCode()
        {
            // XOR of the three hashes. Equals compares the same three fields, so equal options
            // hash alike.
            return _sigma.GetHashCode() ^ _thresholdRange.GetHashCode() ^ _windowSize.GetHashCode();
        }

        /// <summary>
        /// Returns a string representation of this object.
        /// </summary>
        /// <returns>Returns a string representation of this object.</returns>
        public override string ToString()
        {
            // Numbers use the current culture, so a sigma of 1.5 can print as "1,5".
            return "CannyOptions: Sigma=" + _sigma.ToString(System.Globalization.CultureInfo.CurrentCulture) + ", ThresholdRange=" + _thresholdRange.ToString() + ", WindowSize=" + _windowSize.ToString(System.Globalization.CultureInfo.CurrentCulture);
        }
    } // End class - CannyOptions
} // End namespace - NationalInstruments.Vision.Analysis
