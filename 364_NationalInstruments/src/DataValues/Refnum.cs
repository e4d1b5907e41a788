using Globalization =  System.Globalization;

namespace NationalInstruments.DataValues
{
    /// <summary>
    /// Structure representing persistent unique identifier.
    /// </summary>
    /// <remarks>
    /// A reference number is a persistent unique identifier for any symbolically named element, such as attributes, a tag,
    /// or a subelement. The ID itself is not persisted, only the name it represents. Persisting a name provides a means of binding unique
    /// id as the model is deserialized.
    /// </remarks>
    public struct Refnum
    {
        /// <summary>
        /// Mutable struct: changing Value on a copy, for example on an item returned from a
        /// collection, does not change the original.
        /// </summary>
        private long _value;

        /// <summary>
        /// Initializes a new instance of the <see cref="Refnum"/> class.
        /// </summary>
        /// <param name="value">The reference value.</param>
        public Refnum(long value)
        {
            _value = value;
        }
        
        /// <summary>
        /// Gets or sets the reference value.
        /// </summary>
        /// <value>The reference value.</value>
        public long Value
        {
            get { return _value; }
            set { _value = value; }
        }

        public override bool Equals(object obj)
        {
            return obj is Refnum && this == (Refnum)obj;
        }

        public override int GetHashCode()
        {
            // Hash and equality both use only Value, so refnums with the same number are
            // interchangeable keys.
            return Value.GetHashCode();
        }
        
        public override string ToString()
        {
            // The invariant culture keeps the text the same whatever the current culture is.
            return Value.ToString(Globalization::CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Determines whether the <see cref="Value"/> of the specified instances are equal.
        /// </summary>
        /// <param name="this">The left hand operand.</param>
        /// <param name="other">The right hand operand.</param>
        /// <returns><c>true</c> if the properties are equal; otherwise, <c>false</c>.</returns>
        public static bool operator ==(Refnum @this, Refnum other)
        {
            // Only the numeric Value is compared; default(Refnum) equals new Refnum(0).
            return @this.Value == other.Value;
        }
    
       /// <summary>
        /// Determines whether the <see cref="Value"/> of the specified instances are unequal.
        /// </summary>
        /// <param name="this">The left hand operand.</param>
        /// <param name="other">The right hand operand.</param>
        /// <returns><c>true</c> if the properties are unequal; otherwise, <c>false</c>.</returns>
        public static bool operator !=(Refnum @this, Refnum other)
        {
            return !(@this == other);
        }
    }
}
