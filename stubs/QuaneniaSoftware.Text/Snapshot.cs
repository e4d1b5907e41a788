// Stand-in for the syntax editor's text core (a third party's library that no registry serves): immutable snapshots of
// a document's text with their versions, lines and readers, and offsets/ranges that follow the text across versions.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace QuaneniaSoftware.Text {

	/// <summary>
	/// How a tracked offset or range moves when text is inserted at its edge.
	/// </summary>
	[Flags]
	public enum TextRangeTrackingModes {
		Default = 0,
		/// <summary>Text inserted at the start is taken into the range (the start stays).</summary>
		ExpandFirstEdge = 1,
		/// <summary>Text inserted at the end is taken into the range (the end moves).</summary>
		ExpandLastEdge = 2,
		ExpandBothEdges = ExpandFirstEdge | ExpandLastEdge,
		/// <summary>Text inserted at either edge is taken into the range (another name of ExpandBothEdges).</summary>
		InclusiveInclusive = ExpandBothEdges,
		/// <summary>A range whose text was deleted whole stays deleted.</summary>
		DeleteWhenZeroLength = 4,
		/// <summary>A plain value (an adornment's range named with it is tracked as by Default; no view draws here).</summary>
		TrackEndWithSnapshotRange = 8,
	}

	/// <summary>
	/// The version of a snapshot, linked to the next version by the change between them.
	/// </summary>
	public interface ITextVersion {
		int Number { get; }
		ITextVersion Next { get; }
		ITextChange Change { get; }
	}

	internal sealed class TextVersion : ITextVersion {
		public TextVersion(int number) { this.Number = number; }
		public int Number { get; }
		public ITextVersion Next { get; private set; }
		public ITextChange Change { get; private set; }
		internal TextVersion CreateNext(ITextChange change) {
			this.Change = change;
			var next = new TextVersion(this.Number + 1);
			this.Next = next;
			return next;
		}
	}

	/// <summary>
	/// The text of a document at one version.
	/// </summary>
	public interface ITextSnapshot {
		ITextDocument Document { get; }
		int Length { get; }
		ITextSnapshotLineCollection Lines { get; }
		TextRange TextRange { get; }
		TextSnapshotRange SnapshotRange { get; }
		string Text { get; }
		ITextVersion Version { get; }
		ITextChange CreateTextChange(ITextChangeType type);
		ITextChange CreateTextChange(ITextChangeType type, ITextChangeOptions options);
		ITextSnapshotReader GetReader(int offset);
		/// <summary>A character reader over the snapshot's text (this stand-in's snapshots have no header or footer).</summary>
		ITextBufferReader GetMergedBufferReader();
		/// <summary>Text before and after the document's own (none in this stand-in).</summary>
		string HeaderText { get; }
		string FooterText { get; }
		string GetText(LineTerminator lineTerminator);
		string GetSubstring(int offset, int length);
		string GetSubstring(TextRange textRange);
		string GetSubstring(TextRange textRange, LineTerminator lineTerminator);
		string GetSubstring(int offset, int length, LineTerminator lineTerminator);
		char this[int offset] { get; }
		int PositionToOffset(TextPosition position);
		TextRange PositionRangeToTextRange(TextPositionRange positionRange);
		TextPosition OffsetToPosition(int offset);
		TextPositionRange TextRangeToPositionRange(TextRange textRange);
	}

	/// <summary>
	/// The line terminator text is given out with; documents store "\n".
	/// </summary>
	public enum LineTerminator {
		CrLf,
		Cr,
		Lf,
		/// <summary>The newline character "\n" (the terminator the documents keep).</summary>
		Newline,
		/// <summary>The line terminator of the system ("\r\n" here).</summary>
		Other,
	}

	/// <summary>
	/// One line of a snapshot.
	/// </summary>
	public interface ITextSnapshotLine {
		int EndOffset { get; }
		int EndOffsetIncludingLineTerminator { get; }
		int FirstNonWhitespaceOffset { get; }
		int Index { get; }
		int IndentAmount { get; }
		bool IsFirstLine { get; }
		bool IsLastLine { get; }
		int Length { get; }
		ITextSnapshotLine NextLine { get; }
		ITextSnapshotLine PreviousLine { get; }
		ITextSnapshot Snapshot { get; }
		TextSnapshotRange SnapshotRange { get; }
		int StartOffset { get; }
		string Text { get; }
		TextRange TextRange { get; }
		TextRange TextRangeIncludingLineTerminator { get; }
		bool Contains(int offset);
		/// <summary>Whether the offset is this line's start.</summary>
		bool IsLineStart(int offset);
		/// <summary>Whether the offset is this line's end (before its terminator).</summary>
		bool IsLineEnd(int offset);
	}

	/// <summary>
	/// The lines of a snapshot.
	/// </summary>
	public interface ITextSnapshotLineCollection : IEnumerable<ITextSnapshotLine> {
		int Count { get; }
		ITextSnapshotLine this[int index] { get; }
		int IndexOf(int offset);
		/// <summary>The text range of a line, without its terminator.</summary>
		TextRange GetLineTextRange(int index);
	}

	internal sealed class TextSnapshot : ITextSnapshot {

		private readonly int[] lineStarts;
		private readonly LineCollection lines;

		public TextSnapshot(TextDocument document, TextVersion version, string text) {
			this.Document = document;
			this.TextVersion = version;
			// Documents keep "\n" as their only terminator.
			this.Text = text.Replace("\r\n", "\n").Replace('\r', '\n');
			var starts = new List<int> { 0 };
			for (int i = 0; i < this.Text.Length; i++)
				if (this.Text[i] == '\n')
					starts.Add(i + 1);
			this.lineStarts = starts.ToArray();
			this.lines = new LineCollection(this);
			this.HeaderText = document?.HeaderText ?? string.Empty;
			this.FooterText = document?.FooterText ?? string.Empty;
		}

		internal TextVersion TextVersion { get; }
		public ITextDocument Document { get; }
		public int Length { get { return this.Text.Length; } }
		public ITextSnapshotLineCollection Lines { get { return this.lines; } }
		public TextRange TextRange { get { return new TextRange(0, this.Length); } }
		public TextSnapshotRange SnapshotRange { get { return new TextSnapshotRange(this, this.TextRange); } }
		public string Text { get; }
		public ITextVersion Version { get { return this.TextVersion; } }

		public ITextChange CreateTextChange(ITextChangeType type) { return this.CreateTextChange(type, null); }
		public ITextChange CreateTextChange(ITextChangeType type, ITextChangeOptions options) { return new TextChange(this, type, options); }

		public ITextSnapshotReader GetReader(int offset) { return new TextSnapshotReader(this, offset); }
		public ITextBufferReader GetMergedBufferReader() { return new TextBufferReader(this, 0); }
		/// <summary>The document's header and footer text when this snapshot was made (text outside the editable text).</summary>
		public string HeaderText { get; }
		public string FooterText { get; }
		public string GetText(LineTerminator lineTerminator) { return this.GetSubstring(this.TextRange, lineTerminator); }
		public char this[int offset] { get { return this.Text[offset]; } }

		public string GetSubstring(int offset, int length) { return this.Text.Substring(offset, length); }
		public string GetSubstring(TextRange textRange) { return this.Text.Substring(textRange.FirstOffset, textRange.AbsoluteLength); }

		public string GetSubstring(int offset, int length, LineTerminator lineTerminator) { return this.GetSubstring(TextRange.FromSpan(offset, length), lineTerminator); }

		public string GetSubstring(TextRange textRange, LineTerminator lineTerminator) {
			string text = this.GetSubstring(textRange);
			if ((lineTerminator == LineTerminator.CrLf) || ((lineTerminator == LineTerminator.Other) && (Environment.NewLine == "\r\n")))
				return text.Replace("\n", "\r\n");
			return (lineTerminator == LineTerminator.Cr) ? text.Replace('\n', '\r') : text;
		}

		internal int GetLineStart(int index) { return this.lineStarts[index]; }
		internal int LineCount { get { return this.lineStarts.Length; } }

		internal int GetLineEnd(int index) {
			return (index + 1 < this.lineStarts.Length) ? this.lineStarts[index + 1] - 1 : this.Text.Length;
		}

		internal int GetLineIndex(int offset) {
			int index = Array.BinarySearch(this.lineStarts, Math.Max(0, Math.Min(offset, this.Text.Length)));
			return (index >= 0) ? index : ~index - 1;
		}

		public TextPosition OffsetToPosition(int offset) {
			offset = Math.Max(0, Math.Min(offset, this.Text.Length));
			int line = this.GetLineIndex(offset);
			return new TextPosition(line, offset - this.lineStarts[line]);
		}

		/// <summary>
		/// A position past a line's end (virtual space) gives that line's end offset.
		/// </summary>
		public int PositionToOffset(TextPosition position) {
			if (position.Line < 0)
				return 0;
			if (position.Line >= this.lineStarts.Length)
				return this.Text.Length;
			int start = this.lineStarts[position.Line];
			return Math.Min(start + Math.Max(0, position.Character), this.GetLineEnd(position.Line));
		}

		public TextRange PositionRangeToTextRange(TextPositionRange positionRange) {
			return new TextRange(this.PositionToOffset(positionRange.StartPosition), this.PositionToOffset(positionRange.EndPosition));
		}

		public TextPositionRange TextRangeToPositionRange(TextRange textRange) {
			return new TextPositionRange(this.OffsetToPosition(textRange.StartOffset), this.OffsetToPosition(textRange.EndOffset));
		}

		public override string ToString() { return this.Text; }

		private sealed class LineCollection : ITextSnapshotLineCollection {
			private readonly TextSnapshot snapshot;
			public LineCollection(TextSnapshot snapshot) { this.snapshot = snapshot; }
			public int Count { get { return this.snapshot.LineCount; } }
			public ITextSnapshotLine this[int index] {
				get {
					if ((index < 0) || (index >= this.Count))
						throw new ArgumentOutOfRangeException("index");
					return new TextSnapshotLine(this.snapshot, index);
				}
			}
			public int IndexOf(int offset) { return this.snapshot.GetLineIndex(offset); }
			public TextRange GetLineTextRange(int index) { return this[index].SnapshotRange.TextRange; }
			public IEnumerator<ITextSnapshotLine> GetEnumerator() {
				for (int i = 0; i < this.Count; i++)
					yield return this[i];
			}
			IEnumerator IEnumerable.GetEnumerator() { return this.GetEnumerator(); }
		}
	}

	internal sealed class TextSnapshotLine : ITextSnapshotLine {
		private readonly TextSnapshot snapshot;

		public TextSnapshotLine(TextSnapshot snapshot, int index) {
			this.snapshot = snapshot;
			this.Index = index;
		}

		public int EndOffset { get { return this.snapshot.GetLineEnd(this.Index); } }
		public int EndOffsetIncludingLineTerminator { get { return this.IsLastLine ? this.EndOffset : this.EndOffset + 1; } }
		public int Index { get; }
		public bool IsFirstLine { get { return this.Index == 0; } }
		public bool IsLastLine { get { return this.Index == this.snapshot.LineCount - 1; } }
		public int Length { get { return this.EndOffset - this.StartOffset; } }
		public ITextSnapshotLine NextLine { get { return this.IsLastLine ? null : new TextSnapshotLine(this.snapshot, this.Index + 1); } }
		public ITextSnapshotLine PreviousLine { get { return this.IsFirstLine ? null : new TextSnapshotLine(this.snapshot, this.Index - 1); } }
		public ITextSnapshot Snapshot { get { return this.snapshot; } }
		public TextSnapshotRange SnapshotRange { get { return new TextSnapshotRange(this.snapshot, this.TextRange); } }
		public int StartOffset { get { return this.snapshot.GetLineStart(this.Index); } }
		/// <summary>Whether the offset stands on the line, its end (before the terminator) included.</summary>
		public bool Contains(int offset) { return (offset >= this.StartOffset) && (offset <= this.EndOffset); }
		public bool IsLineStart(int offset) { return offset == this.StartOffset; }
		public bool IsLineEnd(int offset) { return offset == this.EndOffset; }
		public string Text { get { return this.snapshot.GetSubstring(this.TextRange); } }
		public TextRange TextRange { get { return new TextRange(this.StartOffset, this.EndOffset); } }
		public TextRange TextRangeIncludingLineTerminator { get { return new TextRange(this.StartOffset, this.EndOffsetIncludingLineTerminator); } }

		public int FirstNonWhitespaceOffset {
			get {
				int offset = this.StartOffset, end = this.EndOffset;
				while ((offset < end) && char.IsWhiteSpace(this.snapshot.Text[offset]))
					offset++;
				return offset;
			}
		}

		/// <summary>
		/// The columns of the leading whitespace, tabs counted to the document's tab size.
		/// </summary>
		public int IndentAmount {
			get {
				int tabSize = this.snapshot.Document.TabSize;
				int column = 0;
				for (int offset = this.StartOffset; offset < this.EndOffset; offset++) {
					char ch = this.snapshot.Text[offset];
					if (ch == '\t')
						column += tabSize - column % tabSize;
					else if (char.IsWhiteSpace(ch))
						column++;
					else
						break;
				}
				return column;
			}
		}

		public override bool Equals(object obj) {
			var other = obj as TextSnapshotLine;
			return (other != null) && (other.snapshot == this.snapshot) && (other.Index == this.Index);
		}
		public override int GetHashCode() { return this.Index; }
	}

	/// <summary>
	/// An offset in one snapshot.
	/// </summary>
	public struct TextSnapshotOffset : IEquatable<TextSnapshotOffset> {

		/// <summary>An offset in no snapshot (deleted, or not yet anchored).</summary>
		public static readonly TextSnapshotOffset Deleted = new TextSnapshotOffset(null, -1);

		public static implicit operator int(TextSnapshotOffset snapshotOffset) { return snapshotOffset.Offset; }

		public TextSnapshotOffset(ITextSnapshot snapshot, int offset) {
			this.Snapshot = snapshot;
			this.Offset = offset;
		}

		public bool IsDeleted { get { return this.Offset < 0; } }
		public int Offset { get; }
		public TextPosition Position { get { return this.Snapshot.OffsetToPosition(this.Offset); } }
		public ITextSnapshot Snapshot { get; }
		public ITextSnapshotLine Line { get { return this.Snapshot.Lines[this.Snapshot.Lines.IndexOf(this.Offset)]; } }

		/// <summary>
		/// The offset in a later snapshot of the same document; text inserted at the offset is passed over only when tracked
		/// to the right.
		/// </summary>
		public TextSnapshotOffset TranslateTo(ITextSnapshot snapshot, TextOffsetTrackingMode trackingMode) {
			int offset = TextSnapshotRange.Translate(this.Snapshot, snapshot, this.Offset, trackingMode == TextOffsetTrackingMode.Positive);
			return new TextSnapshotOffset(snapshot, offset);
		}

		public bool Equals(TextSnapshotOffset other) { return (this.Snapshot == other.Snapshot) && (this.Offset == other.Offset); }
		public override bool Equals(object obj) { return (obj is TextSnapshotOffset) && this.Equals((TextSnapshotOffset)obj); }
		public override int GetHashCode() { return this.Offset; }
		public static bool operator ==(TextSnapshotOffset left, TextSnapshotOffset right) { return left.Equals(right); }
		public static bool operator !=(TextSnapshotOffset left, TextSnapshotOffset right) { return !left.Equals(right); }
	}

	/// <summary>
	/// Which way a tracked offset goes when text is inserted at it.
	/// </summary>
	public enum TextOffsetTrackingMode {
		Negative,
		Positive,
		/// <summary>The names the text-code breakpoints and bookmarks track with: Extend moves with text inserted at the
		/// offset; the default, MoveInside and SnapToLineStart stay before it (at a line start, the line start).</summary>
		Default = Negative,
		Extend = Positive,
		MoveInside = Negative,
		SnapToLineStart = Negative,
	}

	/// <summary>
	/// A range in one snapshot.
	/// </summary>
	public struct TextSnapshotRange : IEquatable<TextSnapshotRange> {

		public static readonly TextSnapshotRange Deleted = new TextSnapshotRange(null, TextRange.Deleted);

		public TextSnapshotRange(ITextSnapshot snapshot, int offset) : this(snapshot, new TextRange(offset)) { }
		public TextSnapshotRange(ITextSnapshot snapshot, int startOffset, int endOffset) : this(snapshot, new TextRange(startOffset, endOffset)) { }

		public TextSnapshotRange(ITextSnapshot snapshot, TextRange textRange) {
			this.Snapshot = snapshot;
			this.TextRange = textRange;
		}

		public TextSnapshotRange(TextSnapshotOffset startSnapshotOffset, TextSnapshotOffset endSnapshotOffset)
			: this(startSnapshotOffset.Snapshot, new TextRange(startSnapshotOffset.Offset, endSnapshotOffset.Offset)) { }

		public ITextSnapshot Snapshot { get; }
		public TextRange TextRange { get; }
		public int StartOffset { get { return this.TextRange.StartOffset; } }
		public int EndOffset { get { return this.TextRange.EndOffset; } }
		public TextSnapshotOffset StartSnapshotOffset { get { return new TextSnapshotOffset(this.Snapshot, this.StartOffset); } }
		public TextSnapshotOffset EndSnapshotOffset { get { return new TextSnapshotOffset(this.Snapshot, this.EndOffset); } }
		public bool IsDeleted { get { return (this.Snapshot == null) || this.TextRange.IsDeleted; } }
		public bool IsZeroLength { get { return this.TextRange.IsZeroLength; } }
		public int Length { get { return this.TextRange.Length; } }
		public TextPositionRange PositionRange { get { return this.Snapshot.TextRangeToPositionRange(this.TextRange); } }
		public TextPosition StartPosition { get { return this.Snapshot.OffsetToPosition(this.StartOffset); } }
		public TextPosition EndPosition { get { return this.Snapshot.OffsetToPosition(this.EndOffset); } }
		public string Text { get { return this.Snapshot.GetSubstring(this.TextRange); } }
		public ITextSnapshotLine StartLine { get { return this.Snapshot.Lines[this.Snapshot.Lines.IndexOf(this.StartOffset)]; } }
		public ITextSnapshotLine EndLine { get { return this.Snapshot.Lines[this.Snapshot.Lines.IndexOf(this.EndOffset)]; } }

		public bool Contains(int offset) { return this.TextRange.Contains(offset); }
		public bool Contains(TextRange textRange) { return this.TextRange.Contains(textRange); }

		public bool Contains(TextSnapshotRange snapshotRange) {
			return (this.Snapshot == snapshotRange.Snapshot) && this.TextRange.Contains(snapshotRange.TextRange);
		}

		public static implicit operator TextRange(TextSnapshotRange snapshotRange) { return snapshotRange.TextRange; }

		/// <summary>Whether the range meets a range of this snapshot.</summary>
		public bool IntersectsWith(TextRange textRange) { return this.TextRange.IntersectsWith(textRange); }

		/// <summary>Whether the range overlaps a range of this snapshot.</summary>
		public bool OverlapsWith(TextRange textRange) { return this.TextRange.OverlapsWith(textRange); }

		public bool IntersectsWith(TextSnapshotRange snapshotRange) {
			return (this.Snapshot == snapshotRange.Snapshot) && this.TextRange.IntersectsWith(snapshotRange.TextRange);
		}

		public bool OverlapsWith(TextSnapshotRange snapshotRange) {
			return (this.Snapshot == snapshotRange.Snapshot) && this.TextRange.OverlapsWith(snapshotRange.TextRange);
		}

		/// <summary>
		/// The range in another snapshot of the same document, its edges moved through the changes between the two.
		/// </summary>
		public TextSnapshotRange TranslateTo(ITextSnapshot snapshot) { return this.TranslateTo(snapshot, TextRangeTrackingModes.Default); }

		public TextSnapshotRange TranslateTo(ITextSnapshot snapshot, TextRangeTrackingModes trackingModes) {
			if ((this.Snapshot == null) || (snapshot == this.Snapshot))
				return new TextSnapshotRange(snapshot, this.TextRange);
			var range = this.TextRange.NormalizedTextRange;
			bool wasEmpty = range.IsZeroLength;
			int start = Translate(this.Snapshot, snapshot, range.StartOffset, (trackingModes & TextRangeTrackingModes.ExpandFirstEdge) == 0);
			int end = Translate(this.Snapshot, snapshot, range.EndOffset, (trackingModes & TextRangeTrackingModes.ExpandLastEdge) != 0);
			end = Math.Max(start, end);
			if ((start == end) && !wasEmpty && ((trackingModes & TextRangeTrackingModes.DeleteWhenZeroLength) != 0))
				return TextSnapshotRange.Deleted;
			return new TextSnapshotRange(snapshot, start, end);
		}

		/// <summary>
		/// Moves an offset from one snapshot to another, forwards through the changes between them (or backwards, undoing them).
		/// </summary>
		internal static int Translate(ITextSnapshot from, ITextSnapshot to, int offset, bool towardsEnd) {
			if ((from == null) || (to == null) || (from == to))
				return offset;
			if (from.Document != to.Document)
				throw new ArgumentException("The snapshots belong to different documents.");
			if (from.Version.Number < to.Version.Number) {
				for (var version = from.Version; (version != null) && (version.Number < to.Version.Number); version = version.Next)
					foreach (TextChangeOperation operation in version.Change.Operations)
						offset = operation.TranslateOffset(offset, towardsEnd);
			}
			else {
				// Walk the versions from the target forwards, then take the operations back in reverse order.
				var operations = new List<TextChangeOperation>();
				for (var version = to.Version; (version != null) && (version.Number < from.Version.Number); version = version.Next)
					operations.AddRange(version.Change.Operations.Cast<TextChangeOperation>());
				for (int i = operations.Count - 1; i >= 0; i--) {
					var operation = operations[i];
					int insertedEnd = operation.Offset + operation.InsertedText.Length;
					if (offset >= insertedEnd)
						offset -= operation.LengthDelta;
					else if (offset > operation.Offset)
						offset = towardsEnd ? operation.Offset + operation.DeletedText.Length : operation.Offset;
				}
			}
			return Math.Max(0, Math.Min(offset, to.Length));
		}

		/// <summary>
		/// This range as a version range, which can be translated to any later snapshot.
		/// </summary>
		public ITextVersionRange ToVersionRange(TextRangeTrackingModes trackingModes) {
			return new TextVersionRange(this, trackingModes);
		}

		public bool Equals(TextSnapshotRange other) { return (this.Snapshot == other.Snapshot) && (this.TextRange == other.TextRange); }
		public override bool Equals(object obj) { return (obj is TextSnapshotRange) && this.Equals((TextSnapshotRange)obj); }
		public override int GetHashCode() { return this.TextRange.GetHashCode(); }
		public static bool operator ==(TextSnapshotRange left, TextSnapshotRange right) { return left.Equals(right); }
		public static bool operator !=(TextSnapshotRange left, TextSnapshotRange right) { return !left.Equals(right); }
		public override string ToString() { return this.TextRange.ToString(); }
	}

	/// <summary>
	/// A range kept with the snapshot it was made on and the way its edges follow changes.
	/// </summary>
	public interface ITextVersionRange {
		ITextDocument Document { get; }
		TextRangeTrackingModes TrackingModes { get; }
		ITextVersion Version { get; }
		TextSnapshotRange Translate(ITextSnapshot snapshot);
	}

	internal sealed class TextVersionRange : ITextVersionRange {
		private readonly TextSnapshotRange snapshotRange;
		public TextVersionRange(TextSnapshotRange snapshotRange, TextRangeTrackingModes trackingModes) {
			this.snapshotRange = snapshotRange;
			this.TrackingModes = trackingModes;
		}
		public ITextDocument Document { get { return this.snapshotRange.Snapshot?.Document; } }
		public TextRangeTrackingModes TrackingModes { get; }
		public ITextVersion Version { get { return this.snapshotRange.Snapshot?.Version; } }
		public TextSnapshotRange Translate(ITextSnapshot snapshot) { return this.snapshotRange.TranslateTo(snapshot, this.TrackingModes); }
	}

	/// <summary>
	/// Ranges of one snapshot, sorted and with touching or overlapping ranges merged.
	/// </summary>
	public class NormalizedTextSnapshotRangeCollection : IEnumerable<TextSnapshotRange> {

		private readonly List<TextSnapshotRange> ranges = new List<TextSnapshotRange>();

		public NormalizedTextSnapshotRangeCollection(TextSnapshotRange snapshotRange) : this(new[] { snapshotRange }) { }

		public NormalizedTextSnapshotRangeCollection(IEnumerable<TextSnapshotRange> snapshotRanges) {
			if (snapshotRanges == null)
				throw new ArgumentNullException("snapshotRanges");
			foreach (var range in snapshotRanges.Where(r => !r.IsDeleted).OrderBy(r => r.TextRange.FirstOffset)) {
				var normalized = new TextSnapshotRange(range.Snapshot, range.TextRange.NormalizedTextRange);
				if (this.Snapshot == null)
					this.Snapshot = range.Snapshot;
				else if (range.Snapshot != this.Snapshot)
					throw new ArgumentException("All ranges must be of one snapshot.");
				int last = this.ranges.Count - 1;
				if ((last >= 0) && (normalized.StartOffset <= this.ranges[last].EndOffset))
					this.ranges[last] = new TextSnapshotRange(this.Snapshot, this.ranges[last].StartOffset, Math.Max(this.ranges[last].EndOffset, normalized.EndOffset));
				else
					this.ranges.Add(normalized);
			}
		}

		public int Count { get { return this.ranges.Count; } }
		public ITextSnapshot Snapshot { get; }
		public TextSnapshotRange this[int index] { get { return this.ranges[index]; } }

		public bool IntersectsWith(TextSnapshotRange snapshotRange) {
			return this.ranges.Any(r => r.IntersectsWith(snapshotRange));
		}

		public IEnumerator<TextSnapshotRange> GetEnumerator() { return this.ranges.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return this.GetEnumerator(); }
	}
}
