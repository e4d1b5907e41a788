using System;
using NationalInstruments.Core;
using NationalInstruments.TextCode.SourceModel;

namespace NationalInstruments.TextCode.Text
{
    /// <summary>
    /// Immutable data structure describing a offset range within a <see cref="ITextCodeContent"/> and the Semantic Token type it represents.
    /// </summary>
    public sealed class TextCodeSemanticRange : ITextOffsetRange, IComparable
    {
        /// <summary>
        /// Offsets and classification are set only in the constructor, so an instance never changes
        /// after construction.
        /// </summary>
        private readonly TextOffsetRange _range;
        private TextOffsetRange TextRange => _range;

        /// <summary>
        /// The TextHighlightingStyle object that this Semantic Range refers to.
        /// </summary>
        public TextHighlightingStyle TokenClassification { get; private set; }

        /// <summary>
        /// Constructor which initializes the Semantic Range.
        /// </summary>
        /// <param name="startOffset">Offset (in characters) of the start of the range (inclusive).</param>
        /// <param name="endOffset">Offset (in characters) of the end of the range (exclusive).</param>
        /// <param name="tokenClassification">The classification of the token (as defined in the <see cref="TextHighlightingClassifications"/> class.</param>
        public TextCodeSemanticRange(int startOffset, int endOffset, TextHighlightingStyle tokenClassification)
        {
            _range = new TextOffsetRange(startOffset, endOffset);
            TokenClassification = tokenClassification;
        }

        /// <summary>
        /// Gets the index at which the range begins.
        /// </summary>
        public int StartOffset
        {
            get { return TextRange.StartOffset; }
        }

        /// <summary>
        /// Gets the index at which the range ends.
        /// </summary>
        public int EndOffset
        {
            get { return TextRange.EndOffset; }
        }

        /// <summary>
        /// Gets the length (EndOffset - StartOffset) of the range.
        /// </summary>
        public int Length
        {
            get { return TextRange.Length; }
        }

        /// <summary>
        /// Gets whether this range is invalid.
        /// </summary>
        public bool IsInvalid
        {
            get { return TextRange.IsInvalid; }
        }

        /// <summary>
        /// Gets whether the width of this range is 0.
        /// </summary>
        public bool IsZeroWidth
        {
            get { return TextRange.IsZeroWidth; }
        }

        /// <summary>
        /// Returns whether this range contains the specified offset.
        /// </summary>
        /// <param name="offset">The offset to check.</param>
        /// <returns>true if the range contains the offset.</returns>
        public bool Contains(int offset)
        {
            return TextRange.Contains(offset);
        }

        /// <summary>
        /// Returns whether this range contains the specified other range.
        /// </summary>
        /// <param name="other">The other offset range to check.</param>
        public bool Contains<T>(T other) where T : ITextOffsetRange
        {
            return TextRange.Contains(other);
        }

        /// <summary>
        /// Returns whether this range overlaps with the specified other range.
        /// </summary>
        /// <param name="other">The other offset range to check.</param>
        public bool Overlaps<T>(T other) where T : ITextOffsetRange
        {
            return TextRange.Overlaps(other);
        }

        /// <summary>
        /// Returns whether this range intersects with the specified other range.
        /// </summary>
        /// <param name="other">The other offset range to check.</param>
        public bool Intersects<T>(T other) where T : ITextOffsetRange
        {
            return TextRange.Intersects(other);
        }

        /// <summary>
        /// Compares this semantic range with the given object implementing
        /// <see cref="IComparable" />.
        /// </summary>
        /// <param name="obj">The other object to compare to this object.</param>
        /// <returns>
        /// 0 if this equals the other, a negative value if this &lt; the other, and a
        /// positive value if this &gt; the other.
        /// </returns>
        public int CompareTo(object obj)
        {
            Verifier.VerifyArgumentIsOfType<TextCodeSemanticRange>(obj, "obj");
            // Offsets decide first. Ties are broken by an ordinal comparison of classification
            // keys, so two ranges over the same text with different styles are ordered, not equal.
            var result = TextRange.CompareTo(obj);
            if (result == 0)
                return string.Compare(TokenClassification.Key, ((TextCodeSemanticRange)obj).TokenClassification.Key, StringComparison.Ordinal);

            return result;
        }

        #region EqualityOverloads

        /// <summary>
        /// Determines if two objects are equal.
        /// </summary>
        /// <param name="obj">The object to test equality with.</param>
        /// <returns>true if the specified object is the same as this object or if they own the same token and range; otherwise, false.</returns>
        public override bool Equals(object obj)
        {
            var other = obj as TextCodeSemanticRange;
            // Equality follows the == operator: same offsets and same classification key.
            return other != null && other == this;
        }

        /// <summary>
        /// Gets the hash code for this object.
        /// </summary>
        /// <returns>The hash code.</returns>
        public override int GetHashCode()
        {
            unchecked
            {
                int hashCode = 17;
                hashCode = (hashCode * 37) + TextRange.GetHashCode();
                // Uses the same two parts as equality, so equal ranges hash alike. For example, a
                // range hash of 3 and a key hash of 10 give (629 + 3) * 37 + 10 = 23394.
                hashCode = (hashCode * 37) + TokenClassification.Key.GetHashCode();
                return hashCode;
            }
        }

        /// <summary>
        /// Determines if two objects are equal.
        /// </summary>
        /// <param name="first">The expression on the left of the equality operator.</param>
        /// <param name="second">The expression on the right of the equality operator.</param>
        /// <returns>true if the two objects are equal; otherwise, false.</returns>
        public static bool operator ==(TextCodeSemanticRange first, TextCodeSemanticRange second)
        {
            // Two null operands are equal; a null operand never equals a non-null one.
            if (ReferenceEquals(first, second))
                return true;
            return !ReferenceEquals(first, null) && !ReferenceEquals(second, null) && first.CompareTo(second) == 0;
        }

        /// <summary>
        /// Determines if two objects are not equal.
        /// </summary>
        /// <param name="first">The expression on the left of the equality operator.</param>
        /// <param name="second">The expression on the right of the equality operator.</param>
        /// <returns>true if the two objects are not equal; otherwise, false.</returns>
        public static bool operator !=(TextCodeSemanticRange first, TextCodeSemanticRange second)
        {
            return !(first == second);
        }

        /// <summary>
        /// Determines if the left side is a semantic token less than the right.
        /// </summary>
        /// <param name="first">The expression on the left of the equality operator.</param>
        /// <param name="second">The expression on the right of the equality operator.</param>
        /// <returns>True if the left side is a semantic token is considered less than the right.</returns>
        public static bool operator <(TextCodeSemanticRange first, TextCodeSemanticRange second)
        {
            // Calls CompareTo on the left operand, so a null left operand throws
            // NullReferenceException.
            return (first.CompareTo(second) < 0);
        }

        /// <summary>
        /// Determines if the left side is a semantic token greater than the right.
        /// </summary>
        /// <param name="first">The expression on the left of the equality operator.</param>
        /// <param name="second">The expression on the right of the equality operator.</param>
        /// <returns>True if the left side is a semantic token is considered greater than the right.</returns>
        public static bool operator >(TextCodeSemanticRange first, TextCodeSemanticRange second)
        {
            // Same as <: a null left operand throws.
            return (first.CompareTo(second) > 0);
        }
        #endregion EqualityOverloads
    }
}
