using QuaneniaSoftware.Text;
using NationalInstruments.Core;
using NationalInstruments.TextCode.SourceModel;
using System;
using System.Globalization;
using TextPosition = NationalInstruments.Core.TextPosition;

namespace NationalInstruments.TextCode.Text
{
    /// <summary>
    /// Defines a range in a <see cref="ITextCodeContent"/>. Used by the LabVIEW text diagram.
    /// </summary>
    public struct DocumentRange : IEquatable<DocumentRange>, ITextOffsetRange, IComparable, IComparable<DocumentRange>
    {
        /// <summary>
        /// Separator for document ranges.
        /// </summary>
        public const char SeparatorChar = ':';

        /// <summary>
        /// DocumentRange constructor.
        /// </summary>
        /// <param name="range">The offset range this document range represents.</param>
        /// <param name="codeContent">The text code content this range exists in.</param>
        public DocumentRange(TextOffsetRange range, ITextCodeContent codeContent)
            : this(range, codeContent.GetSnapshot())
        {
        }

        /// <summary>
        /// DocumentRange constructor.
        /// </summary>
        /// <param name="startOffset">StartOffset of offset range.</param>
        /// <param name="endOffset">EndOffset of offset range.</param>
        /// <param name="codeContent">The text code this document range represents.</param>
        public DocumentRange(int startOffset, int endOffset, ITextCodeContent codeContent)
            : this(new TextOffsetRange(startOffset, endOffset), codeContent)
        {
        }

        /// <summary>
        /// DocumentRange constructor.
        /// </summary>
        /// <param name="offset">Range with start offset equal to end offset.</param>
        /// <param name="codeContent">The text code content this range exists in.</param>
        public DocumentRange(int offset, ITextCodeContent codeContent)
            : this(new TextOffsetRange(offset), codeContent)
        {
        }

        /// <summary>
        /// Core constructor that all public overloads reach. A null snapshot is accepted only with
        /// an invalid range, which is how Invalid is built. Bounds are checked against the snapshot
        /// only when one is present.
        /// </summary>
        internal DocumentRange(TextOffsetRange range, ITextSnapshot snapshot)
            : this()
        {
            Verifier.Verify(snapshot, snapshot != null || range.IsInvalid, ExceptionGenerator.ArgumentMessage, "snapshot", "snapshot must not be null");
            _snapshot = snapshot;
            Verifier.Verify(
                range,
                range.StartOffset >= 0 || range.IsInvalid,
                ExceptionGenerator.ArgumentOutOfRangeMessage,
                "range",
                "Start offset must be greater than 0");
            // End offsets are exclusive, so an end equal to the snapshot length is allowed. With a
            // length of 10, an end of 10 passes and 11 fails.
            if (_snapshot != null)
            {
                Verifier.Verify(
                    range,
                    range.StartOffset == 0 || range.StartOffset <= _snapshot.Length,
                    ExceptionGenerator.ArgumentOutOfRangeMessage,
                    "range",
                    "Start offset must be less than length of codeContent");
                Verifier.Verify(
                    range,
                    range.EndOffset <= _snapshot.Length,
                    ExceptionGenerator.ArgumentOutOfRangeMessage,
                    "range",
                    "End offset must be less than the length of the codeContent");
            }
            _range = range;
        }

        #region ITextOffsetRange and associated members

        /// <summary>
        /// Contains a range of text offsets as non-negative integers.
        /// </summary>
        public TextOffsetRange TextRange
        {
            get { return _range; }
        }

        /// <summary>
        /// Gets the index at which the range begins.
        /// </summary>
        public int StartOffset
        {
            get { return TextRange.StartOffset; }
        }

        /// <summary>
        /// Gets the line and character position of the beginning of this range.
        /// Only defined for ranges in a project with no model/execution separation. Returns an invalid TextPosition if the range is invalid.
        /// </summary>
        public TextPosition StartPosition
        {
            // Converts through the snapshot on each read. A valid range with no snapshot throws
            // from Snapshot instead of returning a position.
            get { return IsInvalid ? TextPosition.Invalid : Snapshot.OffsetToPosition(StartOffset).ToTextPosition(); }
        }

        /// <summary>
        /// Gets the index at which the range ends.
        /// </summary>
        public int EndOffset
        {
            get { return TextRange.EndOffset; }
        }

        /// <summary>
        /// Gets the line and character position of the end of this range.
        /// Only defined for ranges in a project with no model/execution separation. Returns an invalid TextPosition if the range is invalid.
        /// </summary>
        public TextPosition EndPosition
        {
            get { return IsInvalid ? TextPosition.Invalid : Snapshot.OffsetToPosition(EndOffset).ToTextPosition(); }
        }

        /// <summary>
        /// Gets the length (EndOffset - StartOffset) of the range.
        /// </summary>
        public int Length
        {
            get { return EndOffset - StartOffset; }
        }

        /// <summary>
        /// Gets whether this range is invalid.
        /// </summary>
        public bool IsInvalid
        {
            // A range is invalid only when both its offsets and its snapshot match Invalid, that
            // is, when the snapshot is null.
            get { return this == Invalid; }
        }

        /// <summary>
        /// Gets whether the width of this range is 0.
        /// </summary>
        public bool IsZeroWidth
        {
            get { return StartOffset == EndOffset; }
        }

        /// <summary>
        /// Gets just the textual contents that corresponds to this range. Is an empty string for the Invalid range
        /// </summary>
        public string Text
        {
            // Built once and cached in _text, with line ends normalized to newline. Because this
            // is a struct, the cache lives in the copy that was read, and copies taken earlier do
            // not see it.
            get { return _text ??= Snapshot == null || IsInvalid || IsZeroWidth ? string.Empty : Snapshot.GetSubstring(StartOffset, Length, LineTerminator.Newline); }
        }

        internal ITextSnapshot Snapshot
        {
            get
            {
                // Invalid returns a null snapshot; any other range without one throws here.
                if (_snapshot == null && !IsInvalid)
                {
                    throw new InvalidOperationException("This range does not have a valid codeContent.");
                }
                return _snapshot;
            }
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
        /// Returns whether this range contains the specified other range.
        /// </summary>
        /// <param name="other">The other DocumentRange to check.</param>
        public bool Contains(DocumentRange other)
        {
            // Ranges match by document, not snapshot, so ranges from different snapshots of the
            // same document can contain each other. The offset test runs first, so the snapshots
            // are only read when the offsets match.
            return TextRange.Contains(other.TextRange) && other.Snapshot.Document == Snapshot.Document;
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
        /// Returns whether this range overlaps with the specified other range.
        /// </summary>
        /// <param name="other">The other DocumentRange to check.</param>
        public bool Overlaps(DocumentRange other)
        {
            // Same document rule as Contains(DocumentRange): offsets first, then the document, not
            // the snapshot.
            return TextRange.Overlaps(other.TextRange) && other.Snapshot.Document == Snapshot.Document;
        }

        #endregion ITextOffsetRange and associated members

        #region Object overrides

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            // Specify Invariant culture for all number formatting in the string.
            // Otherwise it could cause issues with LabVIEW UI Builder.
            return StartOffset.ToString(CultureInfo.InvariantCulture) + SeparatorChar + EndOffset.ToString(CultureInfo.InvariantCulture);
        }

        #endregion Object overrides

        #region IEquatable<DocumentRange> members

        /// <summary>
        /// Returns value indicating if the current object is equal to another object of type <see cref="DocumentRange"/>.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>True when the current object is equal to the <paramref name="other"/> parameter; otherwise, false.</returns>
        public bool Equals(DocumentRange other)
        {
            // Equality needs identical offsets and the same snapshot instance, so equal offsets in
            // two snapshots are not equal.
            return this == other;
        }

        #endregion IEquatable<DocumentRange> members

        #region IComparable members

        /// <summary>
        /// Compares the current instance with another object of type <see cref="ITextOffsetRange"/>(range).
        /// </summary>
        /// <param name="obj">objected to compare with this object.</param>
        /// <returns>True when the current object is equal to the <paramref name="obj"/> parameter; otherwise, false.</returns>
        public int CompareTo(object obj)
        {
            Verifier.VerifyArgumentIsOfType<ITextOffsetRange>(obj, "obj");
            // Ordering uses offsets only and ignores the snapshot, so CompareTo can return 0 for
            // ranges that Equals treats as different.
            return TextHelpers.CompareRanges((ITextOffsetRange)this, (ITextOffsetRange)obj);
        }

        /// <summary>
        /// Compares the current instance with another object of type <see cref="DocumentRange"/>.
        /// </summary>
        /// <param name="other">Object to compare with this object.</param>
        /// <returns>True when the current object is equal to the <paramref name="other"/> parameter; otherwise, false.</returns>
        public int CompareTo(DocumentRange other)
        {
            return TextHelpers.CompareRanges(this, other);
        }

        #endregion IComparable members

        #region Static and Const values

        /// <summary>
        /// An invalid document range.
        /// </summary>
        public static readonly DocumentRange Invalid = new DocumentRange(TextOffsetRange.Invalid, (ITextSnapshot)null);
        #endregion Static and Const values

        #region Members

        #region Private Fields

        private readonly TextOffsetRange _range;
        private string _text;
        private readonly ITextSnapshot _snapshot;
        #endregion Private Fields

        #endregion Members

        #region EqualityOverloads
        /// <summary>
        /// Determines equality of <see cref="DocumentRange"/>.
        /// </summary>
        /// <param name="obj">Compared object.</param>
        /// <returns>True if objects are equal.</returns>
        public override bool Equals(object obj)
        {
            return obj is DocumentRange && Equals((DocumentRange)obj);
        }

        /// <summary>
        /// Calculates hash code based on the values of the DocumentRange.
        /// </summary>
        /// <returns>Hash code for the DocumentRange.</returns>
        public override int GetHashCode()
        {
            unchecked
            {
                int hashCode = 17;
                hashCode = (hashCode * 37) + TextRange.GetHashCode();
                // Uses the Snapshot property, which is null for Invalid and then adds 0. For
                // example, a range hash of 5 and a snapshot hash of 0 give (17 * 37 + 5) * 37 =
                // 23458.
                hashCode = (hashCode * 37) + (Snapshot != null ? Snapshot.GetHashCode() : 0);
                return hashCode;
            }
        }

        /// <summary>
        /// Determines equality of <see cref="DocumentRange"/>.
        /// </summary>
        /// <param name="range1">First range.</param>
        /// <param name="range2">Second range.</param>
        /// <returns>True if ranges are equal.</returns>
        public static bool operator ==(DocumentRange range1, DocumentRange range2)
        {
            // Reads the _snapshot field rather than Snapshot, because that property calls
            // IsInvalid, which calls this operator, and would recurse without end. Snapshots
            // compare by reference, as == does on an interface type.
            return range1.TextRange == range2.TextRange && range1._snapshot == range2._snapshot;
        }

        /// <summary>
        /// Determines inequality of <see cref="DocumentRange"/>.
        /// </summary>
        /// <param name="range1">First range.</param>
        /// <param name="range2">Second range.</param>
        /// <returns>True if ranges are not equal.</returns>
        public static bool operator !=(DocumentRange range1, DocumentRange range2)
        {
            return !(range1 == range2);
        }

        /// <summary>
        /// Comparison between <see cref="DocumentRange"/> instances.
        /// </summary>
        /// <param name="first">First document range.</param>
        /// <param name="second">Second document range.</param>
        /// <returns>True if first range is less than the second range.</returns>
        public static bool operator <(DocumentRange first, DocumentRange second)
        {
            return TextHelpers.CompareRanges(first, second) < 0;
        }

        /// <summary>
        /// Comparison between <see cref="DocumentRange"/> instances.
        /// </summary>
        /// <param name="first">First document range.</param>
        /// <param name="second">Second document range.</param>
        /// <returns>True if first range is less than or equal to the second range.</returns>
        public static bool operator <=(DocumentRange first, DocumentRange second)
        {
            return TextHelpers.CompareRanges(first, second) <= 0;
        }

        /// <summary>
        /// Comparison between <see cref="DocumentRange"/> instances.
        /// </summary>
        /// <param name="first">First document range.</param>
        /// <param name="second">Second document range.</param>
        /// <returns>True if the first range is greater than the second range.</returns>
        public static bool operator >(DocumentRange first, DocumentRange second)
        {
            return TextHelpers.CompareRanges(first, second) > 0;
        }

        /// <summary>
        /// Comparison between <see cref="DocumentRange"/> instances.
        /// </summary>
        /// <param name="first">First document range.</param>
        /// <param name="second">Second document range.</param>
        /// <returns>True if the first range is greater than or equal to the second range.</returns>
        public static bool operator >=(DocumentRange first, DocumentRange second)
        {
            return TextHelpers.CompareRanges(first, second) >= 0;
        }
        #endregion EqualityOverloads
    }
}
