using System;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Static class that provides some helper methods for <see cref="NationalInstruments.Core.ITextPositionRange"/> and <see cref="NationalInstruments.Core.ITextOffsetRange"/>.
    /// </summary>
    public static class TextHelpers
    {
        #region Comparing

        /// <summary>
        /// Compares two offset ranges. The sorting is based on start offset then end offset.
        /// </summary>
        /// <typeparam name="T"><c>ITextOffsetRange</c>.</typeparam>
        /// <param name="first">The first range.</param>
        /// <param name="second">The second range.</param>
        /// <returns>0 if equal, -1 if first is before second, and 1 if first is after second.</returns>
        public static int CompareRanges<T>(T first, T second)
            where T : ITextOffsetRange
        {
            // Start offsets decide the order first; end offsets only break ties.
            if (first.StartOffset < second.StartOffset)
            {
                return -1;
            }
            else if (first.StartOffset > second.StartOffset)
            {
                return 1;
            }
            else if (first.StartOffset == second.StartOffset)
            {
                if (first.EndOffset < second.EndOffset)
                {
                    return -1;
                }
                else if (first.EndOffset > second.EndOffset)
                {
                    return 1;
                }
            }

            // Reached only when both offsets are equal.
            return 0;
        }

        /// <summary>
        /// Compares two positions. The sorting is based on line then column.
        /// </summary>
        /// <typeparam name="T"><c>ITextPosition</c></typeparam>
        /// <param name="first">The first position.</param>
        /// <param name="second">The second position.</param>
        /// <returns>0 if equal, -1 if first is before second, and 1 if first is after second.</returns>
        public static int ComparePositions<T>(T first, T second)
            where T : ITextPosition
        {
            // Lines decide the order first; columns only break ties.
            if (first.Line < second.Line)
            {
                return -1;
            }
            else if (first.Line > second.Line)
            {
                return 1;
            }
            else if (first.Line == second.Line)
            {
                if (first.Column < second.Column)
                {
                    return -1;
                }
                else if (first.Column > second.Column)
                {
                    return 1;
                }
            }

            return 0;
        }

        #endregion
    }

    /// <summary>
    /// Represents a text range defined by two offsets.
    /// </summary>
    public struct TextOffsetRange : ITextOffsetRange, IComparable, IEquatable<TextOffsetRange>, IComparable<TextOffsetRange>
    {
        /// <summary>
        /// An invalid <see cref="TextOffsetRange"/>.
        /// </summary>
        public static readonly TextOffsetRange Invalid = new TextOffsetRange() { _endOffset = -1, _startOffset = -1 };

        private int _startOffset;
        private int _endOffset;

        /// <summary>
        /// Initializes a new instance of the <see cref="TextOffsetRange"/> class that specifies an empty range at the specified offset.
        /// </summary>
        /// <param name="offset">The start and end offset.</param>
        public TextOffsetRange(int offset)
            : this(offset, offset)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TextOffsetRange"/> class using the supplied offset values.
        /// </summary>
        /// <param name="startOffset">The starting offset.</param>
        /// <param name="endOffset">The ending offset.</param>
        /// <param name="validate">Indicates whether or not parameters should be validated.</param>
        public TextOffsetRange(int startOffset, int endOffset, bool validate)
        {
            // The check runs before the fields are assigned, so a validating constructor either
            // throws or stores an ordered pair.
            CheckValidity(startOffset, endOffset, validate);

            _startOffset = startOffset;
            _endOffset = endOffset;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TextOffsetRange"/> class using the supplied offset values.
        /// </summary>
        /// <param name="startOffset">The starting offset.</param>
        /// <param name="endOffset">The ending offset.</param>
        public TextOffsetRange(int startOffset, int endOffset)
            : this (startOffset, endOffset, true) 
        {
        }

        #region ITextOffsetRange Members

        /// <summary>
        /// Gets the starting offset of this range.
        /// </summary>
        public int StartOffset
        {
            get
            {
                return _startOffset;
            }
        }

        /// <summary>
        /// Gets the ending offset of this range.
        /// </summary>
        public int EndOffset
        {
            get
            {
                return _endOffset;
            }
        }

        #endregion

        /// <summary>
        /// Gets the distance between the start offset and the end offset.
        /// </summary>
        public int Length
        {
            get
            {
                // This is zero for zero-width ranges; with validation skipped it can be negative.
                return this.EndOffset - this.StartOffset;
            }
        }

        /// <summary>
        /// Gets whether or not this range is invalid.
        /// </summary>
        public bool IsInvalid
        {
            get
            {
                return this == TextOffsetRange.Invalid;
            }
        }

        /// <summary>
        /// Gets whether or not this range is zero width.
        /// </summary>
        public bool IsZeroWidth
        {
            get
            {
                return this.StartOffset == this.EndOffset;
            }
        }

        /// <summary>
        /// Returns a copy of this range shifted by a delta.
        /// </summary>
        /// <remarks>The calling code must ensure that the endpoints callers of this method will remain valid after the shift.</remarks>
        /// <param name="delta">The delta to shift end points by.</param>
        /// <returns>A copy of ThisRange shifted by the specified delta.</returns>
        public TextOffsetRange GetShifted(int delta)
        {
            // The shift goes through the validating constructor. Shifting keeps the order of the
            // ends, so no throw comes from order, but a shift can make the offsets negative or
            // overflow int.
            return new TextOffsetRange(_startOffset + delta, _endOffset + delta);
        }

        /// <summary>
        /// Determine if the specified offset is contained within this range.
        /// </summary>
        /// <param name="offset">The offset to check.</param>
        /// <returns>True if offset is contained within this range, otherwise false.</returns>
        public bool Contains(int offset)
        {
            // The start is inclusive and the end is exclusive, except that a zero-width range
            // contains its own offset. For example, [5,8] contains 5 and 7 but not 8, and [5,5]
            // contains 5.
            return this.IsInvalid == false &&
                   (offset == this.StartOffset || offset > this.StartOffset && offset < this.EndOffset);
        }

        /// <summary>
        /// Determine if the specified range is contained within this range.
        /// </summary>
        /// <typeparam name="T">The type of the other range.</typeparam>
        /// <param name="other">The range that to check.</param>
        /// <returns><code>true</code> if contained within; otherwise <code>false</code>.</returns>
        public bool Contains<T>(T other) where T : ITextOffsetRange
        {
            return this.IsInvalid == false &&
                   other.StartOffset >= this.StartOffset &&
                   other.EndOffset <= this.EndOffset;
        }

        /// <summary>
        /// Determine if the specified range overlaps this range.
        /// </summary>
        /// <typeparam name="T">The type of the other range.</typeparam>
        /// <param name="other">The range that to check.</param>
        /// <returns><code>true</code> if overlapping; otherwise <code>false</code>.</returns>
        public bool Overlaps<T>(T other) where T : ITextOffsetRange
        {
            // Touching ranges do not overlap. For example, [0,5] and [5,9] do not overlap, but
            // they do intersect.
            return this.IsInvalid == false &&
                   ((other.StartOffset >= this.StartOffset && other.StartOffset < this.EndOffset) ||
                   (other.EndOffset <= this.EndOffset && other.EndOffset > this.StartOffset) ||
                   (other.StartOffset < this.StartOffset && other.EndOffset > this.EndOffset));
        }

        /// <summary>
        /// Determines if the input range intersects this range. Unlike <see cref="Overlaps{T}"/>, the bounds of the ranges can touch each other.
        /// </summary>
        /// <typeparam name="T">The type of the other range.</typeparam>
        /// <param name="other">The range that to check.</param>
        /// <returns><code>true</code> if intersecting; otherwise <code>false</code>.</returns>
        public bool Intersects<T>(T other) where T : ITextOffsetRange
        {
            return this.IsInvalid == false &&
                   (other.EndOffset >= this.StartOffset && other.StartOffset <= this.EndOffset);
        }

        #region IComparable Members

        /// <summary>
        /// Returns whether one range comes before, after, or is equal to another range.
        /// </summary>
        /// <param name="obj">The other range.</param>
        /// <returns>0 if equal, -1 or this range comes before obj, and 1 if this range comes after obj.</returns>
        public int CompareTo(object obj)
        {
            // A non-range argument is rejected before the cast that follows.
            Verifier.VerifyArgumentIsOfType<ITextOffsetRange>(obj, "obj");
            return TextHelpers.CompareRanges((ITextOffsetRange)this, (ITextOffsetRange)obj);
        }

        #endregion IComparable Members

        #region IComparable<TextOffsetRange> Members

        /// <summary>
        /// Returns whether one range comes before, after, or is equal to another range.
        /// </summary>
        /// <param name="other">The other range.</param>
        /// <returns>0 if equal, -1 or this range comes before obj, and 1 if this range comes after obj.</returns>
        public int CompareTo(TextOffsetRange other)
        {
            return TextHelpers.CompareRanges(this, other);
        }

        #endregion IComparable<TextOffsetRange> Members

        #region IEquatable<TextOffsetRange> Members

        /// <summary>
        /// Returns if another range is the same as this range.
        /// </summary>
        /// <param name="other">The other range.</param>
        /// <returns>True if ranges are equal.</returns>
        public bool Equals(TextOffsetRange other)
        {
            return this == other;
        }

        #endregion IEquatable<TextOffsetRange> Members

        /// <summary>
        /// Determines whether the specified Object is equal to the current Object.
        /// </summary>
        /// <param name="obj">The Object to compare with the current Object.</param>
        /// <returns><c>true</c> if the specified Object is equal to the current Object; otherwise, <c>false</c>.</returns>
        public override bool Equals(object obj)
        {
            return obj is TextOffsetRange && Equals((TextOffsetRange)obj);
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>A 32-bit signed integer hash code.</returns>
        public override int GetHashCode()
        {
            // Hash built from 17 and 37, so swapping the start and end offsets changes the hash.
            int hash = 17;
            hash = (hash * 37) + this.StartOffset.GetHashCode();
            hash = (hash * 37) + this.EndOffset.GetHashCode();

            return hash;
        }

        /// <summary>
        /// If invalid, returns "[Invalid]".  Otherwise, returns a string representation of the format [startOffset,endOffset], where startOffset and endOffset are formatted invariantly.
        /// </summary>
        /// <returns>A string representation.</returns>
        public override string ToString()
        {
            return this.ToString('[', ']');
        }

        /// <summary>
        /// Gets a string of the format [startOffset,endOffset] or (startOffset,endOffset), with startOffset and endOffset formatted invariantly.
        /// </summary>
        /// <param name="openMarker">Open marker character to use: '[' or '('.</param>
        /// <param name="closeMarker">Close marker character to use: ']' or ')'.</param>
        /// <returns>The string representation of this instance.</returns>
        public string ToString(char openMarker, char closeMarker)
        {
            if (this.IsInvalid)
            {
                // Writes the same "Invalid" word that TryParse recognizes, so an invalid range
                // round-trips.
                return openMarker + "Invalid" + closeMarker;
            }

            return string.Format(
                System.Globalization.CultureInfo.InvariantCulture,
                "{0}{1},{2}{3}",
                openMarker,
                this.StartOffset,
                this.EndOffset,
                closeMarker);
        }

        #region Parsing
        /// <overloads>
        /// Parses a representation of a text offset range.
        /// </overloads> 
        /// <summary>
        /// Tries to parse a text offset range of the form [startOffset,endOffset].
        /// </summary>
        /// <param name="representation">The string to parse.</param>
        /// <param name="range">If parsing was successful, contains the range object.</param>
        /// <returns><code>true</code> on success; otherwise <code>false</code> on failure.</returns>
        public static bool TryParse(string representation, out TextOffsetRange range)
        {
            return TextOffsetRange.TryParse(representation, '[', ']', out range);
        }

        /// <summary>
        /// Tries to parse a text offset range of the form [startOffset,endOffset] or (startOffset,endOffset).
        /// </summary>
        /// <param name="representation">The string to parse.</param>
        /// <param name="openMarker">Open marker character: '[' or '('.</param>
        /// <param name="closeMarker">Close marker character: ']' or ')'.</param>
        /// <param name="range">If parsing was successful, contains the range object.</param>
        /// <returns><code>true</code> on success.  Otherwise <code>false</code> on failure.</returns>
        /// <overloads>
        /// Tries to parse the string representation of a text offset range.
        /// </overloads> 
        public static bool TryParse(string representation, char openMarker, char closeMarker, out TextOffsetRange range)
        {
            range = Invalid;
            // A null, empty or whitespace-only string fails at once.
            if (string.IsNullOrWhiteSpace(representation))
            {
                return false;
            }

            representation = representation.Trim();

            // Both markers are always required; a '\0' marker means the string must actually
            // contain '\0' characters.
            if (representation[0] != openMarker || representation[representation.Length - 1] != closeMarker)
            {
                return false;
            }

            // Takes the text between the markers. For "[3,7]" this is "3,7".
            string offsetList = representation.Substring(1, representation.Length - 2);

            if (offsetList == LocalizationHelpers.NotLocalized("Invalid")) //// [NOTE: This is non-localized.]
            {
                return true;
            }

            string[] offsetStrings = offsetList.Split(',');

            if (offsetStrings.Length != 2)
            {
                return false;
            }

            int startOffset, endOffset;
            // Offsets parse with the current culture's number format.
            if (!int.TryParse(offsetStrings[0].Trim(), out startOffset) || !int.TryParse(offsetStrings[1].Trim(), out endOffset))
            {
                return false;
            }

            // A reversed pair such as [7,3] fails here instead of throwing.
            if (!CheckValidity(startOffset, endOffset, false))
            {
                return false;
            }

            // The fields are written directly because the range started as Invalid and the pair
            // has already been checked.
            range._startOffset = startOffset;
            range._endOffset = endOffset;
            return true;
        }

        #endregion Parsing

        #region Operators

        /// <summary>
        /// Returns whether or not two instances of <see cref="NationalInstruments.Core.TextOffsetRange"/> are equal.
        /// </summary>
        /// <param name="first">The first instance.</param>
        /// <param name="second">The second instance.</param>
        /// <returns><c>true</c> if instances have the same contents; otherwise, <c>false</c>.</returns>
        public static bool operator ==(TextOffsetRange first, TextOffsetRange second)
        {
            return first.StartOffset == second.StartOffset &&
                   first.EndOffset == second.EndOffset;
        }

        /// <summary>
        /// Returns whether or not two instances of <see cref="NationalInstruments.Core.TextOffsetRange"/> are different.
        /// </summary>
        /// <param name="first">The first instance.</param>
        /// <param name="second">The second instance.</param>
        /// <returns><c>true</c> if instances have different contents; otherwise, <c>false</c>.</returns>
        public static bool operator !=(TextOffsetRange first, TextOffsetRange second)
        {
            return !(first == second);
        }

        /// <summary>
        /// Returns whether one instance of <see cref="NationalInstruments.Core.TextOffsetRange"/> comes before another.
        /// </summary>
        /// <param name="first">The first range.</param>
        /// <param name="second">The second range.</param>
        /// <returns>True if first comes before second.</returns>
        public static bool operator <(TextOffsetRange first, TextOffsetRange second)
        {
            return TextHelpers.CompareRanges<TextOffsetRange>(first, second) < 0;
        }

        /// <summary>
        /// Returns whether one instance of <see cref="NationalInstruments.Core.TextOffsetRange"/> comes before or is equal to another.
        /// </summary>
        /// <param name="first">The first range.</param>
        /// <param name="second">The second range.</param>
        /// <returns>True if first comes before or is equal to second.</returns>
        public static bool operator <=(TextOffsetRange first, TextOffsetRange second)
        {
            return TextHelpers.CompareRanges<TextOffsetRange>(first, second) <= 0;
        }

        /// <summary>
        /// Returns whether one instance of <see cref="NationalInstruments.Core.TextOffsetRange"/> comes after another.
        /// </summary>
        /// <param name="first">The first range.</param>
        /// <param name="second">The second range.</param>
        /// <returns>True if first comes after second.</returns>
        public static bool operator >(TextOffsetRange first, TextOffsetRange second)
        {
            return TextHelpers.CompareRanges<TextOffsetRange>(first, second) > 0;
        }

        /// <summary>
        /// Returns whether one instance of <see cref="NationalInstruments.Core.TextOffsetRange"/> comes after another or is equal to another.
        /// </summary>
        /// <param name="first">The first range.</param>
        /// <param name="second">The second range.</param>
        /// <returns>True if first comes after or is equal to second.</returns>
        public static bool operator >=(TextOffsetRange first, TextOffsetRange second)
        {
            return TextHelpers.CompareRanges<TextOffsetRange>(first, second) >= 0;
        }

        /// <summary>
        /// Checks if the supplied offsets are valid. If not, throws and exception or returns <code>false</code>.
        /// </summary>
        /// <param name="startOffset">The start offset.</param>
        /// <param name="endOffset">The end offset.</param>
        /// <param name="shouldThrow">
        /// If validity check fails, <code>true</code> to throw an <see cref="ArgumentOutOfRangeException"/>;
        /// <code>false</code> to return <code>false</code>.
        /// </param>
        /// <returns><code>true</code> if valid; <code>false</code> if invalid.</returns>
        private static bool CheckValidity(int startOffset, int endOffset, bool shouldThrow )
        {
             // Only the order is checked; negative offsets pass, so -1,-1 counts as valid.
             bool valid = endOffset >= startOffset;

            if (!valid && shouldThrow)
            {
                throw new ArgumentOutOfRangeException("endOffset", "The end offset must be greater than or equal to the start offset");
            }

            return valid;
        }
        #endregion Operators
    }
}
