using System.Globalization;

namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// Describes shape information about a meter analyzed with <see cref="MeasureMeter(NationalInstruments.Vision.Image, MeterArc, double, double, CalibrationInformation)"/>.
    /// </summary>
    [System.Serializable]
    public sealed class MeterReport
    {
        /// <summary>
        /// EndOfNeedle starts as a new PointContour, and its setter rejects null, so it is never
        /// null. Percentage starts at 0.
        /// </summary>
        private double _percentage;
        private PointContour _endOfNeedle;

        /// <summary>
        /// Gets the position of the end of the needle.
        /// </summary>
        public PointContour EndOfNeedle
        {
            get
            {
                return _endOfNeedle;
            }

            set
            {
                if (value == null)
                {
                    throw new System.ArgumentNullException("value");
                }

                _endOfNeedle = value;
            }
        }

        /// <summary>
        /// Gets the position of the needle as a percentage, calculated by using the angle of the needle and the angle range.
        /// </summary>
        public double Percentage
        {
            get
            {
                return _percentage;
            }

            set
            {
                _percentage = value;
            }
        }

        /// <summary>
        /// Initializes a new object of the <see cref="MeterReport"/> class.
        /// </summary>
        public MeterReport()
        {
            _endOfNeedle = new PointContour();
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="other">The value to compare.</param>
        /// <returns>True if the objects are equal; otherwise, false.</returns>
        public bool Equals(MeterReport other)
        {
            // The needle end compares through PointContour's Equals. The percentage must match
            // exactly, and NaN is never equal.
            return other != null
                && object.Equals(_endOfNeedle, other._endOfNeedle)
                && _percentage == other._percentage;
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

            return Equals((MeterReport)obj);
        }

        /// <summary>
        /// Gets the hash code for this object.
        /// </summary>
        /// <returns>Returns the hash code for this object.</returns>
        public override int GetHashCode()
        {
            // XOR of the two hashes, covering the same fields Equals compares.
            return _endOfNeedle.GetHashCode() ^ _percentage.GetHashCode();
        }

        /// <summary>
        /// Returns a string representation of this object.
        /// </summary>
        /// <returns>Returns a string representation of this object.</returns>
        public override string ToString()
        {
            // The percentage uses the current culture, so the text is for display only.
            return "MeterReport: Percentage=" + _percentage.ToString(CultureInfo.CurrentCulture) + ", EndOfNeedle=" + _endOfNeedle.ToString();
        }
    }
}
