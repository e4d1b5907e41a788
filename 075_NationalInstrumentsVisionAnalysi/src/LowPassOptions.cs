using System.Globalization;

namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// Specifies options for the low-pass filter. 
    /// </summary>
    [System.Serializable]
    public sealed class LowPassOptions
    {
        /// <summary>
        /// The forwarding constructors supply the defaults: a 3 by 3 kernel and a tolerance of 40.
        /// Only the three-argument constructor stores fields.
        /// </summary>
        private int _width;
        private int _height;
        private double _tolerance;

        /// <summary>
        /// Gets and sets a value ranging from 0 to 255 that represents the percentage of changed pixels.
        /// </summary>
        public double Tolerance
        {
            get
            {
                return _tolerance;
            }

            set
            {
                _tolerance = value;
            }
        }

        /// <summary>
        /// Gets and sets the height of the kernel. This must be an odd number between 3 and 9.
        /// </summary>
        public int Height
        {
            get
            {
                return _height;
            }

            set
            {
                _height = value;
            }
        }

        /// <summary>
        /// Gets and sets the width of the kernel. This must be an odd number between 3 and 9.
        /// </summary>
        public int Width
        {
            get
            {
                return _width;
            }

            set
            {
                _width = value;
            }
        }

        /// <summary>
        /// Initializes a new object of the <see cref="LowPassOptions"/> class.
        /// </summary>
        public LowPassOptions()
            : this(3, 3)
        {
        }

        /// <summary>
        /// Initializes a new object of the <see cref="LowPassOptions"/> class.
        /// </summary>
        /// <param name="width">The width of the kernel.</param>
        /// <param name="height">The height of the kernel.</param>
        public LowPassOptions(int width, int height)
            : this(width, height, 40.0)
        {
        }

        /// <summary>
        /// Initializes a new object of the <see cref="LowPassOptions"/> class.
        /// </summary>
        /// <param name="width">The width of the kernel.</param>
        /// <param name="height">The height of the kernel.</param>
        /// <param name="tolerance">The percentage of change in value allowed for pixels.</param>
        public LowPassOptions(int width, int height, double tolerance)
        {
            _width = width;
            _height = height;
            _tolerance = tolerance;
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="other">The value to compare.</param>
        /// <returns>True if the objects are equal; otherwise, false.</returns>
        public bool Equals(LowPassOptions other)
        {
            // Tolerance compares with ==, so a NaN tolerance is never equal, not even to itself.
            return other != null
                && _width == other._width
                && _height == other._height
                && _tolerance == other._tolerance;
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

            return Equals((LowPassOptions)obj);
        }

        /// <summary>
        /// Gets the hash code for this object.
        /// </summary>
        /// <returns>Returns the hash code for this object.</returns>
        public override int GetHashCode()
        {
            // An int hashes to its own value, so equal width and height cancel out. The default 3
            // by 3 gives 3 ^ 3 = 0, leaving just the tolerance hash. Because XOR ignores order, 3
            // by 5 and 5 by 3 hash alike.
            return _width.GetHashCode() ^ _height.GetHashCode() ^ _tolerance.GetHashCode();
        }

        /// <summary>
        /// Returns a string representation of this object.
        /// </summary>
        /// <returns>Returns a string representation of this object.</returns>
        public override string ToString()
        {
            // Uses the current culture, so the text is for display only.
            return "LowPassOptions: Width=" + _width.ToString(CultureInfo.CurrentCulture) + ", Height=" + _height.ToString(CultureInfo.CurrentCulture) + ", Tolerance=" + _tolerance.ToString(CultureInfo.CurrentCulture);
        }
    }
}
