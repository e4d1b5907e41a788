// Stand-in for the syntax editor's text core (a third party's library that no registry serves): a document's undo/redo
// history of applied text changes: its undo and redo stacks with their change events, and typing merged into one step;
// the lines changed since the document was made or loaded, before or after its last save.
using System;
using System.Collections.Generic;
using System.Linq;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Text.Undo {

	/// <summary>
	/// A change as the undo history keeps it: its kind, its operations and whether it is the merge of several changes.
	/// </summary>
	public interface IUndoableTextChange {
		string Description { get; }
		IList<ITextChangeOperation> Operations { get; }
		ITextChangeType Type { get; }
		bool WasMerged { get; }
	}

	/// <summary>
	/// A stack of undoable changes; index 0 is the newest. Each push, pop or clear raises StackChanged.
	/// </summary>
	public interface IUndoableTextChangeStack {
		int Count { get; }
		void Clear();
		IUndoableTextChange GetTextChange(int index);
		void Push(IUndoableTextChange textChange);
		event EventHandler<UndoableTextChangeStackChangedEventArgs> StackChanged;
	}

	/// <summary>
	/// Raised after a stack changed; the stack's Count is its new size.
	/// </summary>
	public class UndoableTextChangeStackChangedEventArgs : EventArgs {
		public UndoableTextChangeStackChangedEventArgs(int previousStackCount) { this.PreviousStackCount = previousStackCount; }
		public int PreviousStackCount { get; }
	}

	/// <summary>
	/// Raised before a newly applied change is merged with the newest change of the undo stack; setting Cancel keeps
	/// it a step of its own. TextChange is the new change.
	/// </summary>
	public class AttemptingToMergeUndoStackTextChangesEventArgs : EventArgs {
		public AttemptingToMergeUndoStackTextChangesEventArgs(IUndoableTextChange textChange) { this.TextChange = textChange; }
		public bool Cancel { get; set; }
		public IUndoableTextChange TextChange { get; }
	}

	/// <summary>
	/// The changes that can be undone and redone.
	/// </summary>
	public interface IUndoHistory {
		bool CanRedo { get; }
		bool CanUndo { get; }
		int RedoCount { get; }
		int UndoCount { get; }
		IUndoableTextChangeStack UndoStack { get; }
		IUndoableTextChangeStack RedoStack { get; }
		/// <summary>The lines changed before the last save, as ranges of line indices (Max exclusive).</summary>
		IEnumerable<Range> SavedChangesLayer { get; }
		/// <summary>The lines changed since the last save, as ranges of line indices (Max exclusive).</summary>
		IEnumerable<Range> UnsavedChangesLayer { get; }
		void Clear();
		bool Redo();
		bool Undo();
		event EventHandler<AttemptingToMergeUndoStackTextChangesEventArgs> AttemptingToMergeUndoStackTextChanges;
		event EventHandler<UndoRedoRequestEventArgs> UndoRedoRequested;
	}

	/// <summary>
	/// Raised before the history undoes or redoes a change; setting Cancel keeps the change as it is.
	/// </summary>
	public class UndoRedoRequestEventArgs : EventArgs {
		public UndoRedoRequestEventArgs(IUndoableTextChange textChange, bool isUndo) {
			this.TextChange = textChange;
			this.IsUndo = isUndo;
		}
		public bool Cancel { get; set; }
		public bool IsUndo { get; }
		public IUndoableTextChange TextChange { get; }
	}

	internal sealed class UndoableTextChangeStack : IUndoableTextChangeStack {
		private readonly List<IUndoableTextChange> items = new List<IUndoableTextChange>();

		public int Count { get { return this.items.Count; } }

		public void Clear() {
			int previous = this.items.Count;
			this.items.Clear();
			if (previous > 0)
				this.OnStackChanged(previous);
		}

		public IUndoableTextChange GetTextChange(int index) { return this.items[this.items.Count - 1 - index]; }

		public IUndoableTextChange Pop() {
			if (this.items.Count == 0)
				throw new InvalidOperationException("The stack is empty.");
			var top = this.items[this.items.Count - 1];
			this.items.RemoveAt(this.items.Count - 1);
			this.OnStackChanged(this.items.Count + 1);
			return top;
		}

		public void Push(IUndoableTextChange textChange) {
			if (textChange == null)
				throw new ArgumentNullException("textChange");
			this.items.Add(textChange);
			this.OnStackChanged(this.items.Count - 1);
		}

		public event EventHandler<UndoableTextChangeStackChangedEventArgs> StackChanged;

		private void OnStackChanged(int previousCount) {
			this.StackChanged?.Invoke(this, new UndoableTextChangeStackChangedEventArgs(previousCount));
		}
	}

	/// <summary>
	/// Two changes of one kind made one undo step: the operations of both, in the order they were applied.
	/// </summary>
	internal sealed class MergedTextChange : IUndoableTextChange {
		public MergedTextChange(IUndoableTextChange older, IUndoableTextChange newer) {
			this.Type = older.Type;
			this.Operations = older.Operations.Concat(newer.Operations).ToList();
		}
		public string Description { get { return (this.Type == null) ? null : this.Type.Description; } }
		public IList<ITextChangeOperation> Operations { get; }
		public ITextChangeType Type { get; }
		public bool WasMerged { get { return true; } }
	}

	/// <summary>
	/// Undo replaces each operation's inserted text by its deleted text, last operation first; redo applies the
	/// operations again. Each step is a new change of the document, which is not recorded itself. A typing change that
	/// inserts right where the newest typing change's text ends is merged with it (the merge may be cancelled): the
	/// newest change is popped and the merge pushed.
	/// </summary>
	internal sealed class UndoHistory : IUndoHistory {

		private readonly TextDocument document;
		private readonly UndoableTextChangeStack undoStack = new UndoableTextChangeStack();
		private readonly UndoableTextChangeStack redoStack = new UndoableTextChangeStack();

		public UndoHistory(TextDocument document) {
			this.document = document;
		}

		public bool CanRedo { get { return this.redoStack.Count > 0; } }
		public bool CanUndo { get { return this.undoStack.Count > 0; } }
		public int RedoCount { get { return this.redoStack.Count; } }
		public int UndoCount { get { return this.undoStack.Count; } }
		public IUndoableTextChangeStack UndoStack { get { return this.undoStack; } }
		public IUndoableTextChangeStack RedoStack { get { return this.redoStack; } }
		public IEnumerable<Range> SavedChangesLayer { get { return ToRanges(this.savedLines); } }
		public IEnumerable<Range> UnsavedChangesLayer { get { return ToRanges(this.unsavedLines); } }

		private readonly SortedSet<int> savedLines = new SortedSet<int>();
		private readonly SortedSet<int> unsavedLines = new SortedSet<int>();

		/// <summary>Empties both stacks and forgets the changed lines (the document was loaded anew).</summary>
		public void Clear() {
			this.undoStack.Clear();
			this.redoStack.Clear();
			this.savedLines.Clear();
			this.unsavedLines.Clear();
		}

		/// <summary>
		/// Marks the lines an applied change wrote as changed since the last save. Each operation applies to the text as the
		/// ones before it left it: the lines after its start move by the lines it added less those it removed, and the
		/// lines it removed go with it.
		/// </summary>
		internal void MarkChangedLines(string oldText, ITextChange change) {
			var text = oldText;
			foreach (var operation in change.Operations) {
				int line = text.Take(operation.Offset).Count(c => c == '\n');
				int removed = operation.DeletedText.Count(c => c == '\n');
				int added = operation.InsertedText.Count(c => c == '\n');
				Shift(this.savedLines, line, removed, added);
				Shift(this.unsavedLines, line, removed, added);
				for (int i = line; i <= line + added; i++) {
					this.savedLines.Remove(i);
					this.unsavedLines.Add(i);
				}
				text = text.Remove(operation.Offset, operation.DeletedText.Length).Insert(operation.Offset, operation.InsertedText);
			}
		}

		/// <summary>The changed lines become saved ones (the document's modified flag was cleared).</summary>
		internal void MarkSaved() {
			this.savedLines.UnionWith(this.unsavedLines);
			this.unsavedLines.Clear();
		}

		private static void Shift(SortedSet<int> lines, int line, int removed, int added) {
			var after = lines.Where(l => l > line).ToList();
			lines.ExceptWith(after);
			lines.UnionWith(after.Where(l => l > line + removed).Select(l => l - removed + added));
		}

		private static IEnumerable<Range> ToRanges(SortedSet<int> lines) {
			var ranges = new List<Range>();
			foreach (int line in lines) {
				if ((ranges.Count > 0) && (ranges[ranges.Count - 1].Max == line))
					ranges[ranges.Count - 1] = new Range(ranges[ranges.Count - 1].Min, line + 1);
				else
					ranges.Add(new Range(line, line + 1));
			}
			return ranges;
		}

		internal void Record(ITextChange change) {
			this.redoStack.Clear();
			if (this.CanMerge(change)) {
				var e = new AttemptingToMergeUndoStackTextChangesEventArgs(change);
				this.AttemptingToMergeUndoStackTextChanges?.Invoke(this, e);
				if (!e.Cancel) {
					var older = this.undoStack.Pop();
					this.undoStack.Push(new MergedTextChange(older, change));
					return;
				}
			}
			this.undoStack.Push(change);
		}

		private bool CanMerge(ITextChange change) {
			if ((this.undoStack.Count == 0) || (change.Type != TextChangeTypes.Typing) || (change.Operations.Count != 1))
				return false;
			var newest = this.undoStack.GetTextChange(0);
			if ((newest.Type != TextChangeTypes.Typing) || (newest.Operations.Count == 0))
				return false;
			var last = newest.Operations[newest.Operations.Count - 1];
			var operation = change.Operations[0];
			return (!operation.HasDeletion) && (operation.Offset == last.Offset + last.InsertedText.Length);
		}

		public event EventHandler<AttemptingToMergeUndoStackTextChangesEventArgs> AttemptingToMergeUndoStackTextChanges;
		public event EventHandler<UndoRedoRequestEventArgs> UndoRedoRequested;

		private bool IsRequestCancelled(IUndoableTextChange change, bool isUndo) {
			var e = new UndoRedoRequestEventArgs(change, isUndo);
			this.UndoRedoRequested?.Invoke(this, e);
			return e.Cancel;
		}

		public bool Undo() {
			if (!this.CanUndo)
				return false;
			var change = this.undoStack.GetTextChange(0);
			if (this.IsRequestCancelled(change, true))
				return false;
			var inverse = (TextChange)this.document.CreateTextChange(TextChangeTypes.Undo, new TextChangeOptions());
			inverse.IsUndoRedo = true;
			foreach (var operation in change.Operations.Reverse())
				inverse.ReplaceText(operation.Offset, operation.InsertedText.Length, operation.DeletedText);
			if (!inverse.Apply())
				return false;
			this.redoStack.Push(this.undoStack.Pop());
			return true;
		}

		public bool Redo() {
			if (!this.CanRedo)
				return false;
			var change = this.redoStack.GetTextChange(0);
			if (this.IsRequestCancelled(change, false))
				return false;
			var again = (TextChange)this.document.CreateTextChange(TextChangeTypes.Redo, new TextChangeOptions());
			again.IsUndoRedo = true;
			foreach (var operation in change.Operations)
				again.ReplaceText(operation.Offset, operation.DeletedText.Length, operation.InsertedText);
			if (!again.Apply())
				return false;
			this.undoStack.Push(this.redoStack.Pop());
			return true;
		}
	}
}
