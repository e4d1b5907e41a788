namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// Specifies optional constraints for the detection of a region as a circle.
    /// </summary>
    [System.Serializable]
    public sealed class CircleDescriptor
    {
        /// <summary>
        /// There is no parameterless constructor, so a descriptor always starts with a radius
        /// range.
        /// </summary>
        private Range _radiusRange;

        /// <summary>
        /// Gets and sets the radius range of the circle. Use a value between 3 and 2047 when using this when finding regions.
        /// </summary>
        public Range RadiusRange
        {
            get
            {
                return _radiusRange;
            }

            set
            {
                _radiusRange = value;
            }
        }

        /// <summary>
        /// Initializes a new object of the <see cref="CircleDescriptor"/> class.
        /// </summary>
        /// <param name="radiusRange">The radius range of the circle.</param>
        public CircleDescriptor(Range radiusRange)
        {
            // A null range is rejected, and the exception names radiusRange.
            if (radiusRange == null)
            {
                throw new System.ArgumentNullException("radiusRange");
            }

            _radiusRange = radiusRange;
        }

        /// <summary>
        /// Initializes a new object of the <see cref="CircleDescriptor"/> class.
        /// </summary>
        /// <param name="minimumRadius">The minimum radius of the circle to search in an image.</param>
        /// <param name="maximumRadius">The maximum radius of the circle to search in an image.</param>
        public CircleDescriptor(double minimumRadius, double maximumRadius)
        {
            // Builds a new Range from the two numbers in the order given. For example, (3, 2047)
            // spans the documented limits.
            _radiusRange = new Range(minimumRadius, maximumRadius);
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="other">The value to compare.</param>
        /// <returns>True if the objects are equal; otherwise, false.</returns>
        public bool Equals(CircleDescriptor other)
        {
            // Compares through object.Equals, which uses Range's Equals and treats two nulls as
            // equal.
            return other != null
                && object.Equals(_radiusRange, other._radiusRange);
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

            return Equals((CircleDescriptor)obj);
        }

        /// <summary>
        /// Gets the hash code for this object.
        /// </summary>
        /// <returns>Returns the hash code for this object.</returns>
        public override int GetHashCode()
        {
            // The hash is the radius range's hash, matching the single field Equals compares.
            return _radiusRange.GetHashCode();
        }

        /// <summary>
        /// Returns a string representation of this object.
        /// </summary>
        /// <returns>Returns a string representation of this object.</returns>
        public override string ToString()
        {
            return "CircleDescriptor: RadiusRange=" + _radiusRange.ToString();
        }
    }
}
