namespace NationalInstruments.Vision.Analysis
{
    using System;
    using NationalInstruments;

    /// <summary>
    /// Specifies the range of width and height values for rectangles you search for.
    /// </summary>
    [Serializable]
    public sealed class RectangleDescriptor
    {
        /// <summary>
        /// Both ranges are never null: the constructor and both setters reject null.
        /// </summary>
        private Range _widthRange;
        private Range _heightRange;

        /// <summary>
        /// Initializes a new instance of the <see cref="RectangleDescriptor"/> class.
        /// </summary>
        /// <param name="widthRange">The range of the width.</param>
        /// <param name="heightRange">The range of the height.</param>
        public RectangleDescriptor(Range widthRange, Range heightRange)
        {
            // The width is checked first. If both arguments are null, the exception names
            // widthRange.
            if (widthRange == null) throw new ArgumentNullException("widthRange");
            if (heightRange == null) throw new ArgumentNullException("heightRange");

            _widthRange = widthRange;
            _heightRange = heightRange;
        }

        /// <summary>
        /// Gets or sets the range of the width.
        /// </summary>
        /// <value>The range of the width.</value>
        /// <exception cref="System.ArgumentNullException">The value is a null reference.</exception>
        public Range WidthRange
        {
            get
            {
                return _widthRange;
            }

            set
            {
                // Keeps the non-null rule that GetHashCode relies on.
                if (value == null) throw new ArgumentNullException("value");
                _widthRange = value;
            }
        }

        /// <summary>
        /// Gets or sets the range of the height.
        /// </summary>
        /// <value>The range of height.</value>
        /// <exception cref="System.ArgumentNullException">The value is a null reference.</exception>
        public Range HeightRange
        {
            get
            {
                return _heightRange;
            }

            set
            {
                if (value == null) throw new ArgumentNullException("value");
                _heightRange = value;
            }
        }

        /// <summary>
        /// Represents a method that indicates whether another <see cref="RectangleDescriptor"/> 
        /// is equal to this one.
        /// </summary>
        /// <param name="other">
        /// A <see cref="RectangleDescriptor"/> to compare with this one.
        /// </param>
        /// <returns>
        /// <see langword="true"/> if other is a <see cref="RectangleDescriptor"/> and has the 
        /// same value; otherwise, <see langword="false"/>.
        /// </returns>
        public bool Equals(RectangleDescriptor other)
        {
            // The ranges are compared with object.Equals, so equality follows Range's own
            // definition.
            return other != null
                 && object.Equals(_widthRange, other._widthRange)
                 && object.Equals(_heightRange, other._heightRange);
        }

        /// <summary>
        /// Represents a method that indicates whether another <see cref="System.Object"/> 
        /// is equal to this <see cref="RectangleDescriptor"/>.
        /// </summary>
        /// <param name="obj">
        /// An <see cref="System.Object"/> to compare with this <see cref="RectangleDescriptor"/>.
        /// </param>
        /// <returns>
        /// <see langword="true"/> if obj is a <see cref="RectangleDescriptor"/> and is equal to 
        /// this <see cref="RectangleDescriptor"/>; otherwise, <see langword="false"/>.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            // The class is sealed, so exact type comparison matches an is-test.
            if ((object)obj.GetType() != (object)GetType()) return false;
            RectangleDescriptor other = (RectangleDescriptor)obj;
            return Equals(other);
        }

        /// <summary>
        /// A hash function for <see cref="RectangleDescriptor"/>.
        /// </summary>
        /// <returns>
        /// A hashcode for the current <see cref="RectangleDescriptor"/>.
        /// </returns>
        public override int GetHashCode()
        {
            // XOR does not depend on order, so a descriptor with width and height swapped hashes
            // the same.
            return _widthRange.GetHashCode()
                ^ _heightRange.GetHashCode();
        }

        /// <summary>
        /// Converts the <see cref="RectangleDescriptor"/> to its <see cref="System.String"/>
        /// representation.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents the current <see cref="RectangleDescriptor"/>.
        /// </returns>
        public override string ToString()
        {
            return "RectangleDescriptor: WidthRange=" + _widthRange + ", HeightRange=" + _heightRange;
        }
    }
}
