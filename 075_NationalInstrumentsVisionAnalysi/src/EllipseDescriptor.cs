namespace NationalInstruments.Vision.Analysis
{
    using System;
    using NationalInstruments;
    /// <summary>
    /// Specifies the range of minor and major radius values for ellipses that you search for.
    /// </summary>
    [Serializable]
    public sealed class EllipseDescriptor
    {
        /// <summary>
        /// Both ranges are never null: the constructor and both setters reject null.
        /// </summary>
        private Range _minorRadiusRange;
        private Range _majorRadiusRange;

        /// <summary>
        /// Initializes a new instance of the <see cref="EllipseDescriptor"/> class.
        /// </summary>
        /// <param name="majorRadiusRange">The range of the major radius.</param>
        /// <param name="minorRadiusRange">The range of the minor radius.</param>
        /// <exception cref="System.ArgumentNullException">When the minorRadiusRange is a null reference.</exception>
        /// <exception cref="System.ArgumentNullException">When the majorRadiusRange is a null reference.</exception>
        public EllipseDescriptor(Range majorRadiusRange, Range minorRadiusRange)
        {
            // Both arguments are checked before either field is assigned, so a failed call leaves
            // no half-built object.
            if (minorRadiusRange == null) throw new ArgumentNullException("minorRadiusRange");
            if (majorRadiusRange == null) throw new ArgumentNullException("majorRadiusRange");

            _minorRadiusRange = minorRadiusRange;
            _majorRadiusRange = majorRadiusRange;
        }

        /// <summary>
        /// Gets or sets the range of the minor radius.
        /// </summary>
        /// <value>The range of the minor radius.</value>
        /// <exception cref="System.ArgumentNullException">The value is a null reference.</exception>
        public Range MinorRadiusRange
        {
            get
            {
                return _minorRadiusRange;
            }

            set
            {
                // Keeps the non-null rule that GetHashCode and ToString rely on.
                if (value == null) throw new ArgumentNullException("value");
                _minorRadiusRange = value;
            }
        }

        /// <summary>
        /// Gets or sets the range of the major radius.
        /// </summary>
        /// <value>The range of the major radius.</value>
        /// <exception cref="System.ArgumentNullException">The value is a null reference.</exception>
        public Range MajorRadiusRange
        {
            get
            {
                return _majorRadiusRange;
            }

            set
            {
                if (value == null) throw new ArgumentNullException("value");
                _majorRadiusRange = value;
            }
        }

        /// <summary>
        /// Represents a method that indicates whether another <see cref="EllipseDescriptor"/> 
        /// is equal to this one.
        /// </summary>
        /// <param name="other">
        /// A <see cref="EllipseDescriptor"/> to compare with this one.
        /// </param>
        /// <returns>
        /// <see langword="true"/> if other is a <see cref="EllipseDescriptor"/> and has the 
        /// same value; otherwise, <see langword="false"/>.
        /// </returns>
        public bool Equals(EllipseDescriptor other)
        {
            // Range comparison goes through object.Equals, so the result depends on how Range
            // defines equality.
            return other != null
                && object.Equals(_minorRadiusRange, other._minorRadiusRange)
                && object.Equals(_majorRadiusRange, other._majorRadiusRange);
        }

        /// <summary>
        /// Represents a method that indicates whether another <see cref="System.Object"/> 
        /// is equal to this <see cref="EllipseDescriptor"/>.
        /// </summary>
        /// <param name="obj">
        /// An <see cref="System.Object"/> to compare with this <see cref="EllipseDescriptor"/>.
        /// </param>
        /// <returns>
        /// <see langword="true"/> if obj is a <see cref="EllipseDescriptor"/> and is equal to 
        /// this <see cref="EllipseDescriptor"/>; otherwise, <see langword="false"/>.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            // The class is sealed, so exact type comparison matches an is-test here.
            if ((object)obj.GetType() != (object)GetType()) return false;
            EllipseDescriptor other = (EllipseDescriptor)obj;
            return Equals(other);
        }

        /// <summary>
        /// A hash function for <see cref="EllipseDescriptor"/>.
        /// </summary>
        /// <returns>
        /// A hashcode for the current <see cref="EllipseDescriptor"/>.
        /// </returns>
        public override int GetHashCode()
        {
            // The minor range is hashed first, but XOR does not depend on order, so swapping the
            // two ranges gives the same hash.
            return _minorRadiusRange.GetHashCode()
                ^ _majorRadiusRange.GetHashCode();
        }

        /// <summary>
        /// Converts the <see cref="EllipseDescriptor"/> to its <see cref="System.String"/>
        /// representation.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents the current <see cref="EllipseDescriptor"/>.
        /// </returns>
        public override string ToString()
        {
            // Ranges are appended through their own ToString.
            return "EllipseDescriptor: MinorRadiusRange=" + _minorRadiusRange + ", MajorRadiusRange=" + _majorRadiusRange;
        }
    }
}
