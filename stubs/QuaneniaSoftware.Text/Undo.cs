// Stand-in for the syntax editor's text core (a third party's library that no registry serves): a document's undo/redo
// history of applied text changes.
using System;
using System.Collections.Generic;
using System.Linq;
using QuaneniaSoftware.Text.Implementation;

namespace QuaneniaSoftware.Text.Undo {

	/// <summary>
	/// The changes that can be undone and redone.
	/// </summary>
	public interface IUndoHistory {
		bool CanRedo { get; }
		bool CanUndo { get; }
		int RedoCount { get; }
		int UndoCount { get; }
		void Clear();
		bool Redo();
		bool Undo();
		event EventHandler<UndoRedoRequestEventArgs> UndoRedoRequested;
	}

	/// <summary>
	/// Raised before the history undoes or redoes a change; setting Cancel keeps the change as it is.
	/// </summary>
	public class UndoRedoRequestEventArgs : EventArgs {
		public UndoRedoRequestEventArgs(ITextChange textChange, bool isUndo) {
			this.TextChange = textChange;
			this.IsUndo = isUndo;
		}
		public bool Cancel { get; set; }
		public bool IsUndo { get; }
		public ITextChange TextChange { get; }
	}

	/// <summary>
	/// Undo replaces each operation's inserted text by its deleted text, last operation first; redo applies the
	/// operations again. Each step is a new change of the document, which is not recorded itself.
	/// </summary>
	internal sealed class UndoHistory : IUndoHistory {

		private readonly TextDocument document;
		private readonly Stack<ITextChange> undoStack = new Stack<ITextChange>();
		private readonly Stack<ITextChange> redoStack = new Stack<ITextChange>();

		public UndoHistory(TextDocument document) {
			this.document = document;
		}

		public bool CanRedo { get { return this.redoStack.Count > 0; } }
		public bool CanUndo { get { return this.undoStack.Count > 0; } }
		public int RedoCount { get { return this.redoStack.Count; } }
		public int UndoCount { get { return this.undoStack.Count; } }

		public void Clear() {
			this.undoStack.Clear();
			this.redoStack.Clear();
		}

		internal void Record(ITextChange change) {
			this.undoStack.Push(change);
			this.redoStack.Clear();
		}

		public event EventHandler<UndoRedoRequestEventArgs> UndoRedoRequested;

		private bool IsRequestCancelled(ITextChange change, bool isUndo) {
			var e = new UndoRedoRequestEventArgs(change, isUndo);
			this.UndoRedoRequested?.Invoke(this, e);
			return e.Cancel;
		}

		public bool Undo() {
			if (!this.CanUndo)
				return false;
			var change = this.undoStack.Peek();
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
			var change = this.redoStack.Peek();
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
