namespace NationalInstruments.Vision.Analysis
{
    using System;
    /// <summary>
    /// Specifies the range of lengths for lines you search for.
    /// </summary>
    [Serializable]
    public sealed class LineDescriptor
    {
        /// <summary>
        /// The Range constructor and the double constructor fill this field. The LengthRange setter
        /// accepts null, unlike the descriptor setters in the other classes.
        /// </summary>
        private Range _lengthRange;

        /// <summary>
        /// Initializes a new instance of the <see cref="LineDescriptor"/> class by supplying the
        /// minimum and maximum lengths for valid lines. 
        /// </summary>
        /// <param name="lengthRange">The range of the line length.</param>
        /// <exception cref="System.ArgumentNullException">
        /// The given length range was null.
        /// </exception>
        public LineDescriptor(Range lengthRange)
        {
            // Only the Range constructor checks for null.
            if (lengthRange == null) throw new ArgumentNullException("lengthRange");

            _lengthRange = lengthRange;
        }

        /// <summary>Initializes a new instance.</summary>
        /// <param name="minimumLength">Valid lines may not be shorter than this length.</param>
        /// <param name="maximumLength">Valid lines may not be longer than this length.</param>
        public LineDescriptor(double minimumLength, double maximumLength)
        {
            // The two lengths are passed in the order minimum, maximum.
            _lengthRange = new Range(minimumLength, maximumLength);
        }

        /// <summary>
        /// Gets or sets the range of the line lengths.
        /// </summary>
        /// <value>The range of the line lengths.</value>
        public Range LengthRange
        {
            get
            {
                return _lengthRange;
            }

            set
            {
                // No null check here. After a null assignment, GetHashCode returns zero and ToString
                // prints an empty range.
                _lengthRange = value;
            }
        }

        /// <summary>
        /// Represents a method that indicates whether another <see cref="LineDescriptor"/> 
        /// is equal to this one.
        /// </summary>
        /// <param name="other">
        /// A <see cref="LineDescriptor"/> to compare with this one.
        /// </param>
        /// <returns>
        /// <see langword="true"/> if other is a <see cref="LineDescriptor"/> and has the 
        /// same value; otherwise, <see langword="false"/>.
        /// </returns>
        public bool Equals(LineDescriptor other)
        {
            // object.Equals also treats two null ranges as equal.
            return other != null
                && object.Equals(_lengthRange, other._lengthRange);
        }

        /// <summary>
        /// Represents a method that indicates whether another <see cref="System.Object"/> 
        /// is equal to this <see cref="LineDescriptor"/>.
        /// </summary>
        /// <param name="obj">
        /// An <see cref="System.Object"/> to compare with this <see cref="LineDescriptor"/>.
        /// </param>
        /// <returns>
        /// <see langword="true"/> if obj is a <see cref="LineDescriptor"/> and is equal to 
        /// this <see cref="LineDescriptor"/>; otherwise, <see langword="false"/>.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            // The class is sealed, so exact type comparison matches an is-test.
            if ((object)obj.GetType() != (object)GetType()) return false;
            LineDescriptor other = (LineDescriptor)obj;
            return Equals(other);
        }

        /// <summary>
        /// A hash function for <see cref="LineDescriptor"/>.
        /// </summary>
        /// <returns>
        /// A hashcode for the current <see cref="LineDescriptor"/>.
        /// </returns>
        public override int GetHashCode()
        {
            // This reads _lengthRange directly and returns zero when the field is null.
            return _lengthRange == null ? 0 : _lengthRange.GetHashCode();
        }

        /// <summary>
        /// Converts the <see cref="LineDescriptor"/> to its <see cref="System.String"/>
        /// representation.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents the current <see cref="LineDescriptor"/>.
        /// </returns>
        public override string ToString()
        {
            return "LineDescriptor: LengthRange=" + _lengthRange;
        }
    }
}
