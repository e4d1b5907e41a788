using System;

namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// Represents the threshold interval and new pixel value for particle analysis in a binary image.
    /// </summary>
    [Serializable]
    public sealed class ThresholdData
    {
        /// <summary>
        /// _range is never null: both the constructor and the setter reject null.
        /// </summary>
        private Range _range;
        private double _newValue;
        private bool _useNewValue;

        /// <summary>
        /// Initializes a new instance of the <see cref="ThresholdData"/> class.
        /// </summary>
        /// <param name="range">The range to use for threshold data.</param>
        public ThresholdData(Range range)
            : this(range, true)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ThresholdData"/> class.
        /// </summary>
        /// <param name="range">The range to use for threshold data.</param>
        /// <param name="useNewValue">
        /// True to use the specified <para>newValue</para> for pixels within the specified range.
        /// False to use the source image value for pixels within the specified range.
        /// </param>
        public ThresholdData(Range range, bool useNewValue)
            : this(range, useNewValue, 1)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ThresholdData"/> class.
        /// </summary>
        /// <param name="range">The range to use for threshold data.</param>
        /// <param name="useNewValue">
        /// True to use the specified <para>newValue</para> for pixels within the specified range.
        /// False to use the source image value for pixels within the specified range.
        /// </param>
        /// <param name="newValue">The new pixel value for pixels within the specified range.</param>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", 
			Justification = "Value is double.")]
		public ThresholdData(Range range, bool useNewValue, double newValue)
        {
            // The range is checked before any field is assigned, so a failed construction leaves
            // no partial object.
            if (range == null)
            {
                throw new ArgumentNullException(nameof(range));
            }

            _range = range;
            _newValue = newValue;
            _useNewValue = useNewValue;
        }

        /// <summary>
        /// Gets or sets a value indicating whether to use <see cref="NewValue" /> 
        /// for pixels within the <see cref="Range" />.
        /// </summary>
        public bool UseNewValue
        {
            get
            {
                return _useNewValue;
            }

            set
            {
                _useNewValue = value;
            }
        }

        /// <summary>
        /// Gets or sets the new value for pixels within the <see cref="Range" />.
        /// </summary>
        public double NewValue
        {
            get
            {
                return _newValue;
            }

            set
            {
                _newValue = value;
            }
        }

        /// <summary>
        /// Gets or sets the range to which the threshold data refers.
        /// </summary>
        public Range Range
        {
            get
            {
                return _range;
            }

            // Rejecting null keeps the invariant that GetHashCode can call _range.GetHashCode
            // directly.
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(nameof(value));
                }

                _range = value;
            }
        }

        /// <summary>
        /// Indicates whether the current <see cref="ThresholdData"/> object is equal to another <see cref="ThresholdData"/>.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>
        /// True if the current <see cref="ThresholdData"/> object is equal to the <paramref name="other"/> parameter; otherwise, False.
        /// </returns>
        public bool Equals(ThresholdData other)
        {
            // NewValue takes part in equality even when UseNewValue is false, so two objects that
            // threshold alike can still be unequal.
            return other != null &&
                Equals(_range, other._range) &&
                _useNewValue == other._useNewValue &&
                _newValue == other._newValue;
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

            ThresholdData other = (ThresholdData)obj;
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
            // The range part of the hash comes from Range's own GetHashCode, which must agree with
            // Range's Equals for this method to stay consistent.
            return _range.GetHashCode() ^
                _useNewValue.GetHashCode() ^
                _newValue.GetHashCode();
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        public override string ToString()
        {
            // Only the range is printed, so the flag and the new value do not appear in this text.
            return "ThresholdData: Range=" + _range;
        }
    }
}
