// Stand-in for the syntax editor's view selection (a third party's library that no registry serves), compiled into the
// editor assembly with the tree's part 348: an anchor and a caret offset in the view's document, kept in step with the
// document's text changes, with the selection members that 348 and 361 call.
using System;
using System.Collections.Generic;
using System.Linq;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.Utility;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation {

	/// <summary>
	/// The change options of an edit made in a view.
	/// </summary>
	public class EditorViewTextChangeOptions : TextChangeOptions, IEditorViewTextChangeOptions {
		public EditorViewTextChangeOptions(object view) {
			this.View = view as IEditorView;
		}
		public Func<IEditorViewLine, Range, Range> BlockEditRangeAdjustFunc { get; set; }
		public bool CanApplyToBlockEdit { get; set; }
		/// <summary>The text is a block (copied from a block selection); held for the caller, the stand-in's edits are stream edits.</summary>
		public bool IsBlock { get; set; }
		public bool SelectInsertedText { get; set; }
		public IEditorView View { get; }
		public bool VirtualCharacterFill { get; set; }
	}

	internal sealed class EditorViewSelection : IEditorViewSelection {

		private readonly EditorView view;
		private int startOffset;
		private int endOffset;
		private SelectionModes mode = SelectionModes.ContinuousStream;

		public EditorViewSelection(EditorView view) {
			this.view = view;
		}

		private ITextSnapshot Snapshot { get { return this.view.CurrentSnapshot; } }

		public int EndOffset {
			get { return this.endOffset; }
			set { this.SetOffsets(this.startOffset, value); }
		}

		public TextPosition EndPosition {
			get { return this.Snapshot.OffsetToPosition(this.endOffset); }
			set { this.EndOffset = this.Snapshot.PositionToOffset(value); }
		}

		public TextSnapshotOffset EndSnapshotOffset { get { return new TextSnapshotOffset(this.Snapshot, this.endOffset); } }
		public int FirstOffset { get { return Math.Min(this.startOffset, this.endOffset); } }
		public TextPosition FirstPosition { get { return this.Snapshot.OffsetToPosition(this.FirstOffset); } }
		public bool IsNormalized { get { return this.startOffset <= this.endOffset; } }
		public bool IsReadOnly { get { return (this.view.SyntaxEditor.Document != null) && this.view.SyntaxEditor.Document.IsReadOnly; } }
		public bool IsZeroLength { get { return this.startOffset == this.endOffset; } }
		public int LastOffset { get { return Math.Max(this.startOffset, this.endOffset); } }
		public TextPosition LastPosition { get { return this.Snapshot.OffsetToPosition(this.LastOffset); } }
		public int Length { get { return this.LastOffset - this.FirstOffset; } }

		public SelectionModes Mode {
			get { return this.mode; }
			set { this.mode = (value == SelectionModes.Block) ? SelectionModes.Block : SelectionModes.ContinuousStream; }
		}

		public TextPositionRange PositionRange { get { return new TextPositionRange(this.StartPosition, this.EndPosition); } }
		public double PreferredHorizontalLocation { get; set; }
		public TextSnapshotRange SnapshotRange { get { return new TextSnapshotRange(this.Snapshot, this.TextRange); } }

		/// <summary>Setting the start (anchor) collapses the selection there, as moving the caret does.</summary>
		public int StartOffset {
			get { return this.startOffset; }
			set { this.SetOffsets(value, value); }
		}

		public TextPosition StartPosition {
			get { return this.Snapshot.OffsetToPosition(this.startOffset); }
			set { this.StartOffset = this.Snapshot.PositionToOffset(value); }
		}

		/// <summary>The selected range; setting it selects the range (its start the anchor, its end the caret).</summary>
		public TextRange TextRange {
			get { return new TextRange(this.startOffset, this.endOffset); }
			set { this.SelectRange(value); }
		}

		public IEditorViewSelectionState CaptureState() { return this.CaptureState(TextRangeTrackingModes.Default); }

		public IEditorViewSelectionState CaptureState(TextRangeTrackingModes trackingModes) {
			return new EditorViewSelectionState(this.view, this.TextRange, 0, 0, 0, 0, this.mode, this.Snapshot, trackingModes);
		}

		/// <summary>Selects the code block around the selection, through the tree's block selection manager.</summary>
		public bool CodeBlockExpand() {
			var range = this.BlockSelection.Expand(this.SnapshotRange);
			if (range.IsDeleted)
				return false;
			this.SelectRange(range.TextRange);
			return true;
		}

		/// <summary>Goes back to the block selected before the last expansion.</summary>
		public bool CodeBlockContract() {
			var range = this.BlockSelection.Contract();
			if (range.IsDeleted)
				return false;
			this.SelectRange(range.TextRange);
			return true;
		}

		private CodeBlockSelectionManager blockSelection;
		private CodeBlockSelectionManager BlockSelection { get { return this.blockSelection ?? (this.blockSelection = new CodeBlockSelectionManager()); } }

		public void Collapse() { this.SetOffsets(this.endOffset, this.endOffset); }
		public void CollapseLeft() { this.SetOffsets(this.FirstOffset, this.FirstOffset); }
		public void CollapseRight() { this.SetOffsets(this.LastOffset, this.LastOffset); }

		/// <summary>
		/// The character ranges of each selected line: the whole selection on one line, or the lines' parts of a block.
		/// </summary>
		public IList<Range> GetCharacterIndexRanges(bool allowVirtualCharacters, int lineDelta) {
			var first = this.FirstPosition;
			var last = this.LastPosition;
			var result = new List<Range>();
			for (int line = first.Line; line <= last.Line; line += Math.Max(1, lineDelta)) {
				if (this.mode == SelectionModes.Block)
					result.Add(new Range(Math.Min(this.StartPosition.Character, this.EndPosition.Character), Math.Max(this.StartPosition.Character, this.EndPosition.Character)));
				else
					result.Add(new Range((line == first.Line) ? first.Character : 0, (line == last.Line) ? last.Character : this.Snapshot.Lines[line].Length));
			}
			return result.ToArray();
		}

		public TextRange[] GetTextRanges() {
			if (this.mode != SelectionModes.Block)
				return new[] { this.TextRange };
			var ranges = this.GetCharacterIndexRanges(false, 1);
			int firstLine = this.FirstPosition.Line;
			return ranges.Select((r, i) => {
				var line = this.Snapshot.Lines[firstLine + i];
				return new TextRange(Math.Min(line.StartOffset + r.Min, line.EndOffset), Math.Min(line.StartOffset + r.Max, line.EndOffset));
			}).ToArray();
		}

		internal void NotifyDocumentTextChanged(TextSnapshotChangedEventArgs e) {
			var translated = new TextSnapshotRange(e.OldSnapshot, this.startOffset, this.endOffset).TranslateTo(e.NewSnapshot, TextRangeTrackingModes.Default);
			this.SetOffsets(translated.StartOffset, translated.EndOffset);
		}

		internal void Reset() { this.SetOffsets(0, 0); }

		public void SelectRange(TextRange textRange) { this.SetOffsets(textRange.StartOffset, textRange.EndOffset); }
		public void SelectRange(int startOffset, int length) { this.SetOffsets(startOffset, startOffset + length); }
		public void SelectRange(TextPositionRange positionRange) { this.SelectRange(positionRange.StartPosition, positionRange.EndPosition); }

		public void SelectRange(TextPosition startPosition, TextPosition endPosition) {
			this.SetOffsets(this.Snapshot.PositionToOffset(startPosition), this.Snapshot.PositionToOffset(endPosition));
		}

		public void SelectRange(TextPositionRange positionRange, SelectionModes selectionMode) {
			this.SelectRange(positionRange.StartPosition, positionRange.EndPosition, selectionMode);
		}

		public void SelectRange(TextPositionRange positionRange, SelectionModes selectionMode, bool retainPreferredHorizontalLocation) {
			this.SelectRange(positionRange.StartPosition, positionRange.EndPosition, selectionMode);
		}

		public void SelectRange(TextPosition startPosition, TextPosition endPosition, SelectionModes selectionMode) {
			this.Mode = selectionMode;
			this.SelectRange(startPosition, endPosition);
		}

		private void SetOffsets(int start, int end) {
			int length = this.Snapshot.Length;
			start = Math.Max(0, Math.Min(start, length));
			end = Math.Max(0, Math.Min(end, length));
			if ((start == this.startOffset) && (end == this.endOffset))
				return;
			this.startOffset = start;
			this.endOffset = end;
			this.view.NotifySelectionChanged();
		}
	}
}
