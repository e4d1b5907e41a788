namespace NationalInstruments.Vision.Analysis
{
    using System;
    /// <summary>
    /// Represents a range label that pairs a range value with a label.
    /// </summary>
    [Serializable]
    public sealed class RangeLabel
    {
        /// <summary>
        /// Null can be stored, because neither the constructor nor the setter checks.
        /// </summary>
        private Range _range;
        private uint _label;

        /// <summary>
        /// Initializes a new instance of the <see cref="RangeLabel"/> class.
        /// </summary>
        /// <param name="range">A Range structure that specifies the intensity range you want to associate with a label.</param>
        /// <param name="label">An uint that represents the identifier (label) you want to associate with the specified intensity range.</param>
        public RangeLabel(Range range, uint label)
        {
            // The range is stored as given. Neither the label nor the range is validated.
            _range = range;
            _label = label;
        }

        /// <summary>
        /// Gets or sets a Range structure that specifies the intensity range you want to associate with a label.
        /// </summary>
        /// <value>A Range structure that specifies the intensity range you want to associate with a label.</value>
        public Range Range
        {
            get
            {
                return _range;
            }

            set
            {
                _range = value;
            }
        }

        /// <summary>
        /// Gets or sets anuint that represents the identifier (label) you want to associate with the specified intensity range.
        /// </summary>
        /// <value>An uint that represents the identifier (label) you want to associate with the specified intensity range.</value>
        public uint Label
        {
            get
            {
                return _label;
            }

            set
            {
                _label = value;
            }
        }

        /// <summary>
        /// Determines whether the specified 
        /// <see cref="RangeLabel"/> is equal to this 
        /// <see cref="RangeLabel"/>.
        /// </summary>
        /// <param name="other">
        /// The 
        /// <see cref="RangeLabel"/> to compare 
        /// with this <see cref="RangeLabel"/>.
        /// </param>
        /// <returns>
        /// <see langword="true"/> if the specified 
        /// <see cref="RangeLabel"/> is equal to 
        /// this object; otherwise, <see langword="false"/>.
        /// </returns>
        public bool Equals(RangeLabel other)
        {
            // The ranges are compared with ==, so the result depends on Range's operator. The
            // labels are compared as uint values.
            return other != null
                && _range == other._range
                && _label == other._label;
        }

        /// <summary>
        /// Determines whether the specified structure is equal to the current <see cref="RangeLabel"/>.
        /// </summary>
        /// <param name="obj">
        /// The structure to compare with the current 
        /// <see cref="RangeLabel"/>.
        /// </param>
        /// <returns>
        /// <see langword="true"/> if the specified object is equal to the current 
        /// <see cref="RangeLabel"/>; 
        /// otherwise, <see langword="false"/>.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            // The class is sealed, so exact type comparison matches an is-test.
            if ((object)obj.GetType() != (object)GetType()) return false;
            RangeLabel other = (RangeLabel)obj;
            return Equals(other);
        }

        /// <summary>
        /// Returns the hash code for this 
        /// <see cref="RangeLabel"/>.
        /// </summary>
        /// <returns>
        /// A 32-bit signed integer hash code.
        /// </returns>
        public override int GetHashCode()
        {
            // _range is read without a null check, so a null range throws here.
            return _range.GetHashCode()
                ^ _label.GetHashCode();
        }

        /// <summary>
        /// Converts the 
        /// <see cref="RangeLabel"/>
        /// to its equivalent representation as a string.
        /// </summary>
        /// <returns>A string that represents the current 
        /// <see cref="RangeLabel"/>.
        /// </returns>
        public override string ToString()
        {
            // The range prints through its own ToString.
            return "RangeLabel: range=" + _range + ", Label=" + _label;
        }
    }
}
