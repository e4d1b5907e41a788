namespace NationalInstruments.DataValues
{
    /// <summary>
    /// Structure representing persistent unique identifier specific for tags.
    /// </summary>
    /// <remarks>
    /// A reference number is a persistent unique identifier for any symbolically named element, such as attributes, a tag,
    /// or a subelement. The ID itself is not persisted, only the name it represents. Persisting a name provides a means of binding unique
    /// id as the model is deserialized.
    /// </remarks>
    public struct TagRefnum
    {
        /// <summary>
        /// Mutable struct: a copy taken before Value is set keeps the old value.
        /// </summary>
        private string _value;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="TagRefnum"/> class.
        /// </summary>
        /// <param name="value">The reference value.</param>
        public TagRefnum(string value)
        {
            _value = value;
        }

        /// <summary>
        /// Gets or sets the reference value.
        /// </summary>
        /// <value>The reference value.</value>
        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }

        public override bool Equals(object obj)
        {
            // Equality is the same as the == operator, so it compares Value strings ordinally.
            return obj is TagRefnum && this == (TagRefnum)obj;
        }

        public override int GetHashCode()
        {
            // A null Value hashes to 0 and equals only another null, so default(TagRefnum) acts as
            // one key.
            return Value?.GetHashCode() ?? 0;
        }
        
        public override string ToString()
        {
            // Returns null for default(TagRefnum).
            return Value;
        }

        /// <summary>
        /// Determines whether the <see cref="Value"/> of the specified instances are equal.
        /// </summary>
        /// <param name="this">The left hand operand.</param>
        /// <param name="other">The right hand operand.</param>
        /// <returns><c>true</c> if the properties are equal; otherwise, <c>false</c>.</returns>
        public static bool operator ==(TagRefnum @this, TagRefnum other)
        {
            // String == is ordinal and case-sensitive, and two nulls are equal.
            return @this.Value == other.Value;
        }
    
       /// <summary>
        /// Determines whether the <see cref="Value"/> of the specified instances are unequal.
        /// </summary>
        /// <param name="this">The left hand operand.</param>
        /// <param name="other">The right hand operand.</param>
        /// <returns><c>true</c> if the properties are unequal; otherwise, <c>false</c>.</returns>
        public static bool operator !=(TagRefnum @this, TagRefnum other)
        {
            return !(@this == other);
        }
    }
}
