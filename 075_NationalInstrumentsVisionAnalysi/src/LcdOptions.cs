namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// Specifies options for reading the display of a liquid crystal display (LCD).
    /// </summary>
    [System.Serializable]
    public sealed class LcdOptions
    {
        /// <summary>
        /// The defaults are: segments not lit, threshold 8.0, no sign, no decimal point. Each
        /// shorter constructor adds one default and forwards, so only the four-argument constructor
        /// stores fields.
        /// </summary>
        private bool _litSegments;
        private double _threshold;
        private bool _sign;
        private bool _decimalPoint;

        /// <summary>
        /// Gets and sets whether a decimal point is displayed on the LCD.
        /// </summary>
        public bool DecimalPoint
        {
            get
            {
                return _decimalPoint;
            }

            set
            {
                _decimalPoint = value;
            }
        }

        /// <summary>
        /// Gets and sets a value that indicates whether a sign ("-") is displayed on the LCD.
        /// </summary>
        /// <remarks>
        /// True if a sign is displayed on the LCD; otherwise, false.
        /// </remarks>
        public bool Sign
        {
            get
            {
                return _sign;
            }

            set
            {
                _sign = value;
            }
        }

        /// <summary>
        /// Gets and sets a value that corresponds to the mean pixel intensity of the lit segments.
        /// </summary>
        public double Threshold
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
        /// Gets and sets a value that indicates whether the segments displaying characters are lit.
        /// </summary>
        public bool LitSegments
        {
            get
            {
                return _litSegments;
            }

            set
            {
                _litSegments = value;
            }
        }

        /// <summary>
        /// Initializes a new object of the <see cref="LcdOptions"/> class.
        /// </summary>
        public LcdOptions()
            : this(false)
        {
        }

        /// <summary>
        /// Initializes a new object of the <see cref="LcdOptions"/> class.
        /// </summary>
        /// <param name="litSegments">A value indicating whether the segments are set to light.</param>
        public LcdOptions(bool litSegments)
            : this(litSegments, 8.0)
        {
        }

        /// <summary>
        /// Initializes a new object of the <see cref="LcdOptions"/> class.
        /// </summary>
        /// <param name="litSegments">A value indicating whether the segments are set to light.</param>
        /// <param name="threshold">A number representing the value of the threshold.</param>
        public LcdOptions(bool litSegments, double threshold)
            : this(litSegments, threshold, false)
        {
        }

        /// <summary>
        /// Initializes a new object of the <see cref="LcdOptions"/> class.
        /// </summary>
        /// <param name="litSegments">A value indicating whether the segments are set to light.</param>
        /// <param name="threshold">A number representing the value of the threshold.</param>
        /// <param name="sign">A value to use to indicate a sign.</param>
        public LcdOptions(bool litSegments, double threshold, bool sign)
            : this(litSegments, threshold, sign, false)
        {
        }

        /// <summary>
        /// Initializes a new object of the <see cref="LcdOptions"/> class.
        /// </summary>
        /// <param name="litSegments">A value indicating whether the segments are set to light.</param>
        /// <param name="threshold">A number representing the value of the threshold.</param>
        /// <param name="sign">A value to use to indicate a sign.</param>
        /// <param name="decimalPoint">A value indicating whether a decimal point is used.</param>
        public LcdOptions(bool litSegments, double threshold, bool sign, bool decimalPoint)
        {
            _litSegments = litSegments;
            _threshold = threshold;
            _sign = sign;
            _decimalPoint = decimalPoint;
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="other">The value to compare.</param>
        /// <returns>True if the objects are equal; otherwise, false.</returns>
        public bool Equals(LcdOptions other)
        {
            // All four settings must match. Threshold compares with ==, so a NaN threshold is
            // never equal.
            return other != null
                && _litSegments == other._litSegments
                && _threshold == other._threshold
                && _sign == other._sign
                && _decimalPoint == other._decimalPoint;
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

            return Equals((LcdOptions)obj);
        }

        /// <summary>
        /// Gets the hash code for this object.
        /// </summary>
        /// <returns>Returns the hash code for this object.</returns>
        public override int GetHashCode()
        {
            // A bool hashes to 1 for true and 0 for false, so the three flags only add their
            // parity. For example, LitSegments and Sign both true give 1 ^ 1 = 0, and the hash is
            // then just the threshold's hash.
            return _litSegments.GetHashCode() ^ _threshold.GetHashCode() ^ _sign.GetHashCode() ^ _decimalPoint.GetHashCode();
        }

        /// <summary>
        /// Returns a string representation of this object.
        /// </summary>
        /// <returns>Returns a string representation of this object.</returns>
        public override string ToString()
        {
            // Sign and DecimalPoint are not printed. The threshold uses the current culture.
            return "LcdOptions: LitSegments=" + _litSegments.ToString() + ", Threshold=" + _threshold.ToString(System.Globalization.CultureInfo.CurrentCulture);
        }
    }
}
