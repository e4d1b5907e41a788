// Stand-in for the syntax editor's text core (a third party's library that no registry serves): a text document whose
// every change makes a new immutable snapshot with a new version, text changes built from operations, and the
// undo/redo history of the applied changes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.Searching;
using QuaneniaSoftware.Text.Undo;

namespace QuaneniaSoftware.Text {

	/// <summary>
	/// The kind of a text change (typing, paste, delete, ...); its key names it in the undo history.
	/// </summary>
	public interface ITextChangeType {
		string Description { get; }
		string Key { get; }
	}

	/// <summary>
	/// The change kinds the editor uses.
	/// </summary>
	public static class TextChangeTypes {
		private sealed class TextChangeType : ITextChangeType {
			public TextChangeType(string key) { this.Key = key; }
			public string Key { get; }
			/// <summary>The kind's key stands as its description (no string table of descriptions here).</summary>
			public string Description { get { return this.Key; } }
			public override string ToString() { return this.Key; }
		}

		public static readonly ITextChangeType AutoComplete = new TextChangeType("AutoComplete");
		public static readonly ITextChangeType AutoCorrect = new TextChangeType("AutoCorrect");
		public static readonly ITextChangeType AutoFormat = new TextChangeType("AutoFormat");
		public static readonly ITextChangeType AutoIndent = new TextChangeType("AutoIndent");
		public static readonly ITextChangeType Backspace = new TextChangeType("Backspace");
		public static readonly ITextChangeType Custom = new TextChangeType("Custom");
		public static readonly ITextChangeType Cut = new TextChangeType("Cut");
		public static readonly ITextChangeType Delete = new TextChangeType("Delete");
		public static readonly ITextChangeType DragAndDrop = new TextChangeType("DragAndDrop");
		public static readonly ITextChangeType DuplicateLine = new TextChangeType("DuplicateLine");
		public static readonly ITextChangeType Enter = new TextChangeType("Enter");
		public static readonly ITextChangeType Indent = new TextChangeType("Indent");
		public static readonly ITextChangeType MoveSelectedLinesDown = new TextChangeType("MoveSelectedLinesDown");
		public static readonly ITextChangeType MoveSelectedLinesUp = new TextChangeType("MoveSelectedLinesUp");
		public static readonly ITextChangeType OpenLine = new TextChangeType("OpenLine");
		public static readonly ITextChangeType Outdent = new TextChangeType("Outdent");
		public static readonly ITextChangeType Paste = new TextChangeType("Paste");
		public static readonly ITextChangeType Redo = new TextChangeType("Redo");
		public static readonly ITextChangeType Replace = new TextChangeType("Replace");
		public static readonly ITextChangeType ToggleCase = new TextChangeType("ToggleCase");
		public static readonly ITextChangeType Typing = new TextChangeType("Typing");
		public static readonly ITextChangeType Undo = new TextChangeType("Undo");
	}

	/// <summary>
	/// How the offsets of a change's later operations are read.
	/// </summary>
	public enum TextChangeOffsetDelta {
		/// <summary>Each offset is in the text that the operations before it produced.</summary>
		Next,
		/// <summary>Offsets are in the change's snapshot and given in ascending order; earlier operations shift them.</summary>
		SequentialOnly,
		/// <summary>Offsets are in the change's snapshot in any order; one inside a replaced range moves to its end.</summary>
		Collapse,
		/// <summary>The name 267's text formatter uses for <see cref="Next"/>: each offset is in the text after the changes before it.</summary>
		AfterChange = Next,
	}

	/// <summary>
	/// Options of a text change.
	/// </summary>
	public interface ITextChangeOptions {
		bool CheckReadOnly { get; set; }
		/// <summary>Whether the applied change stays out of the document's undo stack.</summary>
		bool DoNotChangeUndoStack { get; set; }
		TextChangeOffsetDelta OffsetDelta { get; set; }
		bool RetainSelection { get; set; }
	}

	/// <summary>
	/// One replacement within a change: at Offset, DeletedText is replaced by InsertedText.
	/// </summary>
	public interface ITextChangeOperation {
		string DeletedText { get; }
		TextRange DeletedTextRange { get; }
		int DeletionLength { get; }
		bool HasDeletion { get; }
		bool HasInsertion { get; }
		int InsertionEndOffset { get; }
		int InsertionLength { get; }
		int StartOffset { get; }
		string InsertedText { get; }
		TextRange InsertedTextRange { get; }
		int LengthDelta { get; }
		int Offset { get; }
		/// <summary>The end of the deleted text (Offset plus DeletionLength).</summary>
		int DeletionEndOffset { get; }
	}

	/// <summary>
	/// A set of operations applied together to a document as one step of its history.
	/// </summary>
	public interface ITextChange : IUndoableTextChange {
		ITextDocument Document { get; }
		/// <summary>What made the change (the editor view it was typed or edited in), or null.</summary>
		object Source { get; set; }
		bool IsApplied { get; }
		int LastTextReplacementOperationIndex { get; }
		ITextChangeOptions Options { get; }
		ITextSnapshot Snapshot { get; }
		ITextSnapshot NewSnapshot { get; }
		bool Apply();
		bool AppendText(string text);
		bool DeleteText(int offset, int length);
		bool DeleteText(TextRange textRange);
		bool InsertText(int offset, string text);
		bool ReplaceText(int offset, int length, string text);
		bool ReplaceText(TextRange textRange, string text);
		bool SetText(string text);
	}

	/// <summary>
	/// A text document; every applied change gives it a new current snapshot.
	/// </summary>
	public interface ITextDocument {
		ITextSnapshot CurrentSnapshot { get; }
		bool IsModified { get; set; }
		bool IsReadOnly { get; set; }
		PropertyDictionary Properties { get; }
		int TabSize { get; set; }
		IUndoHistory UndoHistory { get; }
		Guid UniqueId { get; }
		event EventHandler<TextSnapshotChangingEventArgs> TextChanging;
		event EventHandler<TextSnapshotChangedEventArgs> TextChanged;
		ITextChange CreateTextChange(ITextChangeType type);
		ITextChange CreateTextChange(ITextChangeType type, ITextChangeOptions options);
		/// <summary>Replaces every match of a search within the ranges (the whole text when none is given) in one change.</summary>
		ISearchResultSet ReplaceAll(ISearchOptions options, params TextRange[] searchTextRanges);
		/// <summary>Replaces the next match of a search from an offset within a range (wrapping when allowed).</summary>
		ISearchResultSet ReplaceNext(ISearchOptions options, int startOffset, bool canWrap, TextRange searchTextRange);
		bool DeleteText(ITextChangeType type, TextRange textRange);
		bool DeleteText(ITextChangeType type, TextRange textRange, ITextChangeOptions options);
		bool DeleteText(ITextChangeType type, int offset, int length, ITextChangeOptions options);
		bool InsertText(ITextChangeType type, int offset, string text);
		bool InsertText(ITextChangeType type, int offset, string text, ITextChangeOptions options);
		bool ReplaceText(ITextChangeType type, TextRange textRange, string text);
		bool ReplaceText(ITextChangeType type, TextRange textRange, string text, ITextChangeOptions options);
		bool ReplaceText(ITextChangeType type, int offset, int length, string text, ITextChangeOptions options);
		bool SetText(string text);
		bool SetText(ITextChangeType type, string text);
	}

	/// <summary>
	/// Raised before a change is applied; setting Cancel keeps the document as it is.
	/// </summary>
	public class TextSnapshotChangingEventArgs : EventArgs {
		public TextSnapshotChangingEventArgs(ITextChange textChange) { this.TextChange = textChange; }
		public bool Cancel { get; set; }
		public ITextSnapshot OldSnapshot { get { return this.TextChange.Snapshot; } }
		public ITextChange TextChange { get; }
	}

	/// <summary>
	/// Raised after a change made a new snapshot.
	/// </summary>
	public class TextSnapshotChangedEventArgs : EventArgs {
		public TextSnapshotChangedEventArgs(ITextSnapshot oldSnapshot, ITextSnapshot newSnapshot, ITextChange textChange) {
			this.OldSnapshot = oldSnapshot;
			this.NewSnapshot = newSnapshot;
			this.TextChange = textChange;
		}
		public ITextSnapshot NewSnapshot { get; }
		public ITextSnapshot OldSnapshot { get; }
		public ITextChange TextChange { get; }

		/// <summary>The range of the new snapshot that the change's operations wrote (deleted when it has none).</summary>
		public TextSnapshotRange ChangedSnapshotRange {
			get {
				int start = -1, end = -1;
				foreach (var operation in this.TextChange.Operations.OfType<TextChangeOperation>()) {
					// Each operation's offsets are in the text the operations before it made.
					if (start < 0) {
						start = operation.Offset;
						end = operation.InsertionEndOffset;
						continue;
					}
					start = Math.Min(operation.TranslateOffset(start, false), operation.Offset);
					end = Math.Max(operation.TranslateOffset(end, true), operation.InsertionEndOffset);
				}
				return start < 0 ? TextSnapshotRange.Deleted : new TextSnapshotRange(this.NewSnapshot, start, end);
			}
		}

		public string TypedText {
			get {
				// Only a typing change of one inserting operation has typed text.
				if ((this.TextChange == null) || (this.TextChange.Type != TextChangeTypes.Typing) || (this.TextChange.Operations.Count != 1))
					return null;
				string inserted = this.TextChange.Operations[0].InsertedText;
				return string.IsNullOrEmpty(inserted) ? null : inserted;
			}
		}
	}

	/// <summary>
	/// A text document.
	/// </summary>
	public class TextDocument : ITextDocument, System.ComponentModel.INotifyPropertyChanged {

		private TextSnapshot currentSnapshot;
		private readonly PropertyDictionary properties = new PropertyDictionary();
		private readonly UndoHistory undoHistory;
		private int tabSize = 4;

		public TextDocument() : this(null) { }

		public TextDocument(string text) {
			this.UniqueId = Guid.NewGuid();
			this.undoHistory = new UndoHistory(this);
			this.currentSnapshot = new TextSnapshot(this, new TextVersion(0), text ?? string.Empty);
		}

		public ITextSnapshot CurrentSnapshot { get { return this.currentSnapshot; } }

		internal string HeaderText { get; private set; }
		internal string FooterText { get; private set; }

		/// <summary>
		/// Sets the text that stands before and after the editable text; the current snapshot (same text and version)
		/// then carries them. False when both are unchanged.
		/// </summary>
		public bool SetHeaderAndFooterText(string headerText, string footerText) {
			headerText = headerText ?? string.Empty;
			footerText = footerText ?? string.Empty;
			if ((headerText == this.currentSnapshot.HeaderText) && (footerText == this.currentSnapshot.FooterText))
				return false;
			this.HeaderText = headerText;
			this.FooterText = footerText;
			this.currentSnapshot = new TextSnapshot(this, this.currentSnapshot.TextVersion, this.currentSnapshot.Text);
			return true;
		}

		private bool isReadOnly;
		private bool isModified;

		public bool IsReadOnly {
			get { return this.isReadOnly; }
			set {
				if (this.isReadOnly != value) {
					this.isReadOnly = value;
					this.IsReadOnlyChanged?.Invoke(this, EventArgs.Empty);
					this.OnPropertyChanged("IsReadOnly");
				}
			}
		}

		/// <summary>Whether the text changed since the document was made, loaded or saved (or the flag was cleared).</summary>
		public bool IsModified {
			get { return this.isModified; }
			set {
				if (this.isModified != value) {
					this.isModified = value;
					if (!value)
						this.undoHistory.MarkSaved();
					this.IsModifiedChanged?.Invoke(this, EventArgs.Empty);
					this.OnPropertyChanged("IsModified");
				}
			}
		}

		public int TabSize {
			get { return this.tabSize; }
			set {
				if (value < 1)
					throw new ArgumentOutOfRangeException("value");
				if (this.tabSize != value) {
					this.tabSize = value;
					this.TabSizeChanged?.Invoke(this, EventArgs.Empty);
					this.OnPropertyChanged("TabSize");
				}
			}
		}

		/// <summary>The text of the current snapshot; setting it replaces the whole text.</summary>
		public string Text {
			get { return this.currentSnapshot.Text; }
			set { this.SetText(value); }
		}

		public event EventHandler IsModifiedChanged;
		public event EventHandler IsReadOnlyChanged;
		public event EventHandler TabSizeChanged;
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		protected void OnPropertyChanged(string propertyName) {
			this.PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
		}

		/// <summary>Whether a change of the range is refused: the whole document is read-only or not.</summary>
		public bool IsTextRangeReadOnly(TextRange textRange) { return this.IsReadOnly; }

		public bool AppendText(ITextChangeType type, string text) { return this.AppendText(type, text, null); }
		public bool AppendText(ITextChangeType type, string text, ITextChangeOptions options) { return this.InsertText(type, this.currentSnapshot.Length, text, options); }
		public bool DeleteText(ITextChangeType type, int offset, int length) { return this.DeleteText(type, offset, length, null); }
		public ISearchResultSet ReplaceAll(ISearchOptions options) { return this.ReplaceAll(options, this.CurrentSnapshot.TextRange); }

		/// <summary>
		/// Replaces every match within the ranges (the whole text when none is given) in one change.
		/// </summary>
		public ISearchResultSet ReplaceAll(ISearchOptions options, params TextRange[] searchTextRanges) {
			var snapshot = this.CurrentSnapshot;
			var ranges = ((searchTextRanges == null) || (searchTextRanges.Length == 0)) ? new[] { snapshot.TextRange } : searchTextRanges;
			var found = ranges.SelectMany(r => snapshot.FindAll(options, new TextSnapshotRange(snapshot, r.NormalizedTextRange)).Results)
				.OrderBy(r => r.FindSnapshotRange.StartOffset).ToList();
			if (found.Count > 0) {
				var regex = TextSnapshotSearchExtensions.CreateRegex(options);
				var change = snapshot.CreateTextChange(TextChangeTypes.Replace, new Implementation.TextChangeOptions { OffsetDelta = TextChangeOffsetDelta.SequentialOnly });
				foreach (var result in found)
					change.ReplaceText(result.FindSnapshotRange.TextRange, regex.Replace(result.FindSnapshotRange.Text, options.ReplaceText ?? string.Empty));
				change.Apply();
			}
			return new ReplaceResultSet(options, SearchOperationType.ReplaceAll, found);
		}

		public ISearchResultSet ReplaceNext(ISearchOptions options, int startOffset, bool canWrap) {
			return this.ReplaceNext(options, startOffset, canWrap, this.CurrentSnapshot.TextRange);
		}

		/// <summary>
		/// Replaces the first match at or after the offset (before it when searching up) within the range, wrapping to the
		/// range's other end when allowed.
		/// </summary>
		public ISearchResultSet ReplaceNext(ISearchOptions options, int startOffset, bool canWrap, TextRange searchTextRange) {
			var snapshot = this.CurrentSnapshot;
			var found = snapshot.FindNext(options, startOffset, canWrap, searchTextRange);
			ISearchResult next = found.Results.FirstOrDefault();
			if (next != null) {
				var regex = TextSnapshotSearchExtensions.CreateRegex(options);
				this.ReplaceText(TextChangeTypes.Replace, next.FindSnapshotRange.TextRange, regex.Replace(next.FindSnapshotRange.Text, options.ReplaceText ?? string.Empty));
			}
			return new ReplaceResultSet(options, SearchOperationType.ReplaceNext, found.Results) { Wrapped = found.Wrapped };
		}

		private sealed class ReplaceResultSet : ISearchResultSet {
			public ReplaceResultSet(ISearchOptions options, SearchOperationType operationType, IList<ISearchResult> results) {
				this.Options = options;
				this.OperationType = operationType;
				this.Results = results;
			}
			public SearchOperationType OperationType { get; }
			public ISearchOptions Options { get; }
			public IList<ISearchResult> Results { get; }
			public bool Wrapped { get; set; }
		}

		public bool ReplaceText(ITextChangeType type, int offset, int length, string text) { return this.ReplaceText(type, offset, length, text, null); }
		public bool SetText(ITextChangeType type, string text, ITextChangeOptions options) { return this.ReplaceText(type, this.currentSnapshot.TextRange, text, options); }

		public PropertyDictionary Properties { get { return this.properties; } }
		public IUndoHistory UndoHistory { get { return this.undoHistory; } }
		public Guid UniqueId { get; }

		public event EventHandler<TextSnapshotChangingEventArgs> TextChanging;
		public event EventHandler<TextSnapshotChangedEventArgs> TextChanged;

		public ITextChange CreateTextChange(ITextChangeType type) { return this.CreateTextChange(type, null); }
		public ITextChange CreateTextChange(ITextChangeType type, ITextChangeOptions options) { return new TextChange(this.currentSnapshot, type, options); }

		public bool DeleteText(ITextChangeType type, TextRange textRange) { return this.DeleteText(type, textRange, null); }
		public bool DeleteText(ITextChangeType type, TextRange textRange, ITextChangeOptions options) { return this.ReplaceText(type, textRange, null, options); }
		public bool DeleteText(ITextChangeType type, int offset, int length, ITextChangeOptions options) { return this.ReplaceText(type, new TextRange(offset, offset + length), null, options); }
		public bool ReplaceText(ITextChangeType type, int offset, int length, string text, ITextChangeOptions options) { return this.ReplaceText(type, new TextRange(offset, offset + length), text, options); }
		public bool InsertText(ITextChangeType type, int offset, string text) { return this.InsertText(type, offset, text, null); }
		public bool InsertText(ITextChangeType type, int offset, string text, ITextChangeOptions options) { return this.ReplaceText(type, new TextRange(offset), text, options); }
		public bool ReplaceText(ITextChangeType type, TextRange textRange, string text) { return this.ReplaceText(type, textRange, text, null); }

		public bool ReplaceText(ITextChangeType type, TextRange textRange, string text, ITextChangeOptions options) {
			var change = this.CreateTextChange(type, options);
			change.ReplaceText(textRange, text);
			return change.Apply();
		}

		public bool SetText(string text) { return this.SetText(TextChangeTypes.Replace, text); }
		public bool SetText(ITextChangeType type, string text) { return this.ReplaceText(type, this.currentSnapshot.TextRange, text); }

		/// <summary>
		/// Applies a change made on the current snapshot: raises TextChanging, makes the next snapshot, records the change
		/// in the undo history (unless it is an undo or redo step) and raises TextChanged.
		/// </summary>
		internal bool ApplyChange(TextChange change, bool recordUndo) {
			if (change.Snapshot != this.currentSnapshot)
				throw new InvalidOperationException("The text change was created on a snapshot that is no longer current.");
			if ((this.IsReadOnly) && (change.Options != null) && (change.Options.CheckReadOnly))
				return false;
			if (change.Operations.Count == 0)
				return false;

			var changingArgs = new TextSnapshotChangingEventArgs(change);
			this.OnTextChanging(changingArgs);
			if (changingArgs.Cancel)
				return false;

			var builder = new StringBuilder(this.currentSnapshot.Text);
			foreach (var operation in change.Operations)
				builder.Remove(operation.Offset, operation.DeletedText.Length).Insert(operation.Offset, operation.InsertedText);

			var oldSnapshot = this.currentSnapshot;
			var version = oldSnapshot.TextVersion.CreateNext(change);
			this.currentSnapshot = new TextSnapshot(this, version, builder.ToString());
			change.SetApplied(this.currentSnapshot);
			this.undoHistory.MarkChangedLines(oldSnapshot.Text, change);

			if ((recordUndo) && ((change.Options == null) || (!change.Options.DoNotChangeUndoStack)))
				this.undoHistory.Record(change);
			this.IsModified = true;

			this.OnTextChanged(new TextSnapshotChangedEventArgs(oldSnapshot, this.currentSnapshot, change));
			return true;
		}

		protected virtual void OnTextChanging(TextSnapshotChangingEventArgs e) {
			this.TextChanging?.Invoke(this, e);
		}

		protected virtual void OnTextChanged(TextSnapshotChangedEventArgs e) {
			this.TextChanged?.Invoke(this, e);
		}
	}

	/// <summary>
	/// One operation of a text change, with its offset in the text that the operations before it produced.
	/// </summary>
	internal sealed class TextChangeOperation : ITextChangeOperation {
		public TextChangeOperation(int offset, string deletedText, string insertedText) {
			this.Offset = offset;
			this.DeletedText = deletedText ?? string.Empty;
			this.InsertedText = insertedText ?? string.Empty;
		}
		public string DeletedText { get; }
		public TextRange DeletedTextRange { get { return new TextRange(this.Offset, this.Offset + this.DeletedText.Length); } }
		public int DeletionLength { get { return this.DeletedText.Length; } }
		public bool HasDeletion { get { return this.DeletedText.Length > 0; } }
		public bool HasInsertion { get { return this.InsertedText.Length > 0; } }
		public int InsertionEndOffset { get { return this.Offset + this.InsertedText.Length; } }
		public int InsertionLength { get { return this.InsertedText.Length; } }
		public int StartOffset { get { return this.Offset; } }
		public string InsertedText { get; }
		public TextRange InsertedTextRange { get { return new TextRange(this.Offset, this.Offset + this.InsertedText.Length); } }
		public int LengthDelta { get { return this.InsertedText.Length - this.DeletedText.Length; } }
		public int Offset { get; }
		public int DeletionEndOffset { get { return this.Offset + this.DeletedText.Length; } }

		/// <summary>
		/// Moves an offset of the text before this operation into the text after it.
		/// </summary>
		public int TranslateOffset(int offset, bool towardsEnd) {
			int deletedEnd = this.Offset + this.DeletedText.Length;
			if ((offset > deletedEnd) || ((offset == deletedEnd) && ((this.DeletedText.Length > 0) || towardsEnd)))
				return offset + this.LengthDelta;
			if (offset > this.Offset)
				return towardsEnd ? this.Offset + this.InsertedText.Length : this.Offset;
			return offset;
		}
	}

	/// <summary>
	/// A change under construction on one snapshot; Apply makes the document's next snapshot.
	/// </summary>
	internal sealed class TextChange : ITextChange {

		private readonly List<ITextChangeOperation> operations = new List<ITextChangeOperation>();
		private readonly TextSnapshot snapshot;
		private string workingText;

		public object Source { get; set; }

		public TextChange(TextSnapshot snapshot, ITextChangeType type, ITextChangeOptions options) {
			this.snapshot = snapshot;
			this.Type = type;
			this.Options = options ?? new TextChangeOptions();
			this.workingText = snapshot.Text;
			this.LastTextReplacementOperationIndex = -1;
		}

		internal bool IsUndoRedo { get; set; }
		public ITextDocument Document { get { return this.snapshot.Document; } }
		public bool IsApplied { get { return this.NewSnapshot != null; } }
		public int LastTextReplacementOperationIndex { get; private set; }
		public IList<ITextChangeOperation> Operations { get { return this.operations; } }
		public ITextChangeOptions Options { get; }
		public ITextSnapshot Snapshot { get { return this.snapshot; } }
		public ITextSnapshot NewSnapshot { get; private set; }
		public ITextChangeType Type { get; }
		public string Description { get { return (this.Type == null) ? null : this.Type.Description; } }
		/// <summary>A change as it was applied is not a merge of others.</summary>
		public bool WasMerged { get { return false; } }

		public bool Apply() {
			if (this.IsApplied)
				throw new InvalidOperationException("The text change has already been applied.");
			return ((TextDocument)this.snapshot.Document).ApplyChange(this, !this.IsUndoRedo);
		}

		/// <summary>Inserts the text at the end of the text the change's operations so far produce.</summary>
		public bool AppendText(string text) {
			return this.InsertText((this.Options.OffsetDelta == TextChangeOffsetDelta.Next) ? this.workingText.Length : this.snapshot.Length, text);
		}

		/// <summary>Replaces the whole text the change's operations so far produce.</summary>
		public bool SetText(string text) {
			return this.ReplaceText(0, (this.Options.OffsetDelta == TextChangeOffsetDelta.Next) ? this.workingText.Length : this.snapshot.Length, text);
		}

		public bool DeleteText(int offset, int length) { return this.ReplaceText(offset, length, null); }
		public bool DeleteText(TextRange textRange) { return this.ReplaceText(textRange, null); }
		public bool InsertText(int offset, string text) { return this.ReplaceText(offset, 0, text); }
		public bool ReplaceText(TextRange textRange, string text) { return this.ReplaceText(textRange.FirstOffset, textRange.AbsoluteLength, text); }

		public bool ReplaceText(int offset, int length, string text) {
			if (this.IsApplied)
				throw new InvalidOperationException("The text change has already been applied.");
			text = text ?? string.Empty;
			if ((length == 0) && (text.Length == 0))
				return false;

			int start = offset, end = offset + length;
			if (this.Options.OffsetDelta != TextChangeOffsetDelta.Next) {
				// Offsets are in the change's snapshot: carry them through the operations queued before.
				foreach (TextChangeOperation operation in this.operations) {
					start = operation.TranslateOffset(start, true);
					end = Math.Max(start, operation.TranslateOffset(end, true));
				}
			}
			if ((start < 0) || (end > this.workingText.Length))
				throw new ArgumentOutOfRangeException("offset");

			var newOperation = new TextChangeOperation(start, this.workingText.Substring(start, end - start), text);
			this.workingText = this.workingText.Remove(start, end - start).Insert(start, text);
			this.operations.Add(newOperation);
			if (length > 0)
				this.LastTextReplacementOperationIndex = this.operations.Count - 1;
			return true;
		}

		internal void SetApplied(ITextSnapshot newSnapshot) {
			this.NewSnapshot = newSnapshot;
		}
	}
}

namespace QuaneniaSoftware.Text.Implementation {

	/// <summary>
	/// The base of a plain text document a caller derives its own document from (a private document to search in).
	/// </summary>
	public abstract class TextDocumentBase : TextDocument {
		protected TextDocumentBase() { }
	}

	/// <summary>
	/// A plain set of change options.
	/// </summary>
	public class TextChangeOptions : ITextChangeOptions {
		public bool CheckReadOnly { get; set; }
		public bool DoNotChangeUndoStack { get; set; }
		public TextChangeOffsetDelta OffsetDelta { get; set; }
		public bool RetainSelection { get; set; }
	}
}
