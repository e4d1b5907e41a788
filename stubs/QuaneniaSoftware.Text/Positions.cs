// Stand-in for the syntax editor's text core (a third party's library that no registry serves): offset ranges and
// line/character positions, with the members the editor's view layer calls.
using System;
using System.Globalization;

namespace QuaneniaSoftware.Text {

	/// <summary>
	/// A range of offsets; the start may lie after the end (a selection made backwards).
	/// </summary>
	public struct TextRange : IEquatable<TextRange> {

		public static readonly TextRange Deleted = new TextRange(-1, -1);

		public TextRange(int offset) : this(offset, offset) { }

		public TextRange(int startOffset, int endOffset) {
			this.StartOffset = startOffset;
			this.EndOffset = endOffset;
		}

		public static TextRange FromSpan(int offset, int length) { return new TextRange(offset, offset + length); }

		public int StartOffset { get; private set; }
		public int EndOffset { get; private set; }

		/// <summary>Swaps the offsets where the start lies after the end.</summary>
		public void Normalize() {
			if (this.StartOffset > this.EndOffset) {
				int start = this.StartOffset;
				this.StartOffset = this.EndOffset;
				this.EndOffset = start;
			}
		}
		public int FirstOffset { get { return Math.Min(this.StartOffset, this.EndOffset); } }
		public int LastOffset { get { return Math.Max(this.StartOffset, this.EndOffset); } }
		public int AbsoluteLength { get { return this.LastOffset - this.FirstOffset; } }
		public int Length { get { return this.EndOffset - this.StartOffset; } }
		public bool IsDeleted { get { return this.StartOffset < 0; } }
		public bool IsNormalized { get { return this.StartOffset <= this.EndOffset; } }
		public bool IsZeroLength { get { return this.StartOffset == this.EndOffset; } }
		public TextRange NormalizedTextRange { get { return new TextRange(this.FirstOffset, this.LastOffset); } }

		/// <summary>True where the offset lies in the range; the last offset itself only for a zero-length range.</summary>
		public bool Contains(int offset) {
			return (offset >= this.FirstOffset) && ((offset < this.LastOffset) || ((offset == this.LastOffset) && this.IsZeroLength));
		}

		public bool Contains(TextRange range) {
			return (range.FirstOffset >= this.FirstOffset) && (range.LastOffset <= this.LastOffset);
		}

		public bool IntersectsWith(int offset) {
			return (offset >= this.FirstOffset) && (offset <= this.LastOffset);
		}

		/// <summary>True where the ranges touch or share offsets.</summary>
		public bool IntersectsWith(TextRange range) {
			return (range.FirstOffset <= this.LastOffset) && (range.LastOffset >= this.FirstOffset);
		}

		/// <summary>True where the ranges share at least one character (or a zero-length range lies strictly inside).</summary>
		public bool OverlapsWith(TextRange range) {
			if (range.IsZeroLength)
				return (range.FirstOffset > this.FirstOffset) && (range.FirstOffset < this.LastOffset);
			if (this.IsZeroLength)
				return (this.FirstOffset > range.FirstOffset) && (this.FirstOffset < range.LastOffset);
			return (range.FirstOffset < this.LastOffset) && (range.LastOffset > this.FirstOffset);
		}

		public static TextRange Intersect(TextRange range1, TextRange range2) {
			int first = Math.Max(range1.FirstOffset, range2.FirstOffset);
			int last = Math.Min(range1.LastOffset, range2.LastOffset);
			return (first <= last) ? new TextRange(first, last) : TextRange.Deleted;
		}

		public static TextRange Union(TextRange range1, TextRange range2) {
			return new TextRange(Math.Min(range1.FirstOffset, range2.FirstOffset), Math.Max(range1.LastOffset, range2.LastOffset));
		}

		public bool Equals(TextRange other) { return (this.StartOffset == other.StartOffset) && (this.EndOffset == other.EndOffset); }
		public override bool Equals(object obj) { return (obj is TextRange) && this.Equals((TextRange)obj); }
		public override int GetHashCode() { return (this.StartOffset * 397) ^ this.EndOffset; }
		public static bool operator ==(TextRange left, TextRange right) { return left.Equals(right); }
		public static bool operator !=(TextRange left, TextRange right) { return !left.Equals(right); }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "{0}-{1}", this.StartOffset, this.EndOffset); }
	}

	/// <summary>
	/// A zero-based line and character.
	/// </summary>
	public struct TextPosition : IComparable<TextPosition>, IEquatable<TextPosition> {

		public static readonly TextPosition Empty = new TextPosition(-1, -1);
		public static readonly TextPosition Zero = new TextPosition(0, 0);

		public TextPosition(int line, int character) {
			this.Line = line;
			this.Character = character;
		}

		public int Line { get; }
		public int Character { get; }
		/// <summary>The one-based line, as a status bar shows it.</summary>
		public int DisplayLine { get { return this.Line + 1; } }
		/// <summary>The one-based character, as a status bar shows it.</summary>
		public int DisplayCharacter { get { return this.Character + 1; } }
		public bool IsEmpty { get { return this.Line < 0; } }

		public int CompareTo(TextPosition other) {
			return (this.Line != other.Line) ? this.Line.CompareTo(other.Line) : this.Character.CompareTo(other.Character);
		}

		public static TextPosition Max(TextPosition a, TextPosition b) { return (a > b) ? a : b; }
		public static TextPosition Min(TextPosition a, TextPosition b) { return (a < b) ? a : b; }

		public bool Equals(TextPosition other) { return (this.Line == other.Line) && (this.Character == other.Character); }
		public override bool Equals(object obj) { return (obj is TextPosition) && this.Equals((TextPosition)obj); }
		public override int GetHashCode() { return (this.Line * 397) ^ this.Character; }
		public static bool operator ==(TextPosition left, TextPosition right) { return left.Equals(right); }
		public static bool operator !=(TextPosition left, TextPosition right) { return !left.Equals(right); }
		public static bool operator <(TextPosition left, TextPosition right) { return left.CompareTo(right) < 0; }
		public static bool operator >(TextPosition left, TextPosition right) { return left.CompareTo(right) > 0; }
		public static bool operator <=(TextPosition left, TextPosition right) { return left.CompareTo(right) <= 0; }
		public static bool operator >=(TextPosition left, TextPosition right) { return left.CompareTo(right) >= 0; }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0},{1})", this.Line, this.Character); }
	}

	/// <summary>
	/// A range of positions; the start may lie after the end.
	/// </summary>
	public struct TextPositionRange : IEquatable<TextPositionRange> {

		/// <summary>The range that stands nowhere (both ends at the empty position).</summary>
		public static readonly TextPositionRange Empty = new TextPositionRange(TextPosition.Empty);

		public TextPositionRange(TextPosition position) : this(position, position) { }

		public TextPositionRange(int startLine, int startCharacter, int endLine, int endCharacter)
			: this(new TextPosition(startLine, startCharacter), new TextPosition(endLine, endCharacter)) { }

		public TextPositionRange(TextPosition startPosition, TextPosition endPosition) {
			this.StartPosition = startPosition;
			this.EndPosition = endPosition;
		}

		public TextPosition StartPosition { get; }
		public TextPosition EndPosition { get; }
		public TextPosition FirstPosition { get { return TextPosition.Min(this.StartPosition, this.EndPosition); } }
		public TextPosition LastPosition { get { return TextPosition.Max(this.StartPosition, this.EndPosition); } }
		public int FirstLine { get { return Math.Min(this.StartPosition.Line, this.EndPosition.Line); } }
		public int LastLine { get { return Math.Max(this.StartPosition.Line, this.EndPosition.Line); } }
		public bool IsMultiLine { get { return this.StartPosition.Line != this.EndPosition.Line; } }
		/// <summary>The number of lines the range touches.</summary>
		public int Lines { get { return this.LastLine - this.FirstLine + 1; } }
		public bool IsNormalized { get { return this.StartPosition <= this.EndPosition; } }
		public bool IsZeroLength { get { return this.StartPosition == this.EndPosition; } }
		public TextPositionRange NormalizedTextPositionRange { get { return new TextPositionRange(this.FirstPosition, this.LastPosition); } }

		public bool Contains(TextPosition position) {
			return (position >= this.FirstPosition) && (position <= this.LastPosition);
		}

		public bool Equals(TextPositionRange other) { return (this.StartPosition == other.StartPosition) && (this.EndPosition == other.EndPosition); }
		public override bool Equals(object obj) { return (obj is TextPositionRange) && this.Equals((TextPositionRange)obj); }
		public override int GetHashCode() { return this.StartPosition.GetHashCode() ^ (this.EndPosition.GetHashCode() * 31); }
		public static bool operator ==(TextPositionRange left, TextPositionRange right) { return left.Equals(right); }
		public static bool operator !=(TextPositionRange left, TextPositionRange right) { return !left.Equals(right); }
		public override string ToString() { return this.StartPosition + "-" + this.EndPosition; }
	}
}

namespace QuaneniaSoftware.Text {
	/// <summary>
	/// How the characters of a text are cased.
	/// </summary>
	public enum CharacterCasing {
		Lower,
		Upper,
		Capitalize,
		Toggle,
	}
}
