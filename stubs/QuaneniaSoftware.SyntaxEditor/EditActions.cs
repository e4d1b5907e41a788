// Stand-in for the syntax editor's edit-action bases (a third party's library that no registry serves), compiled into
// the editor assembly with the tree's part 348, whose edit actions derive from them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor {

	/// <summary>
	/// The base of edit actions (in the editor's namespace: the actions of its EditActions namespace and the callers that
	/// import only the editor's namespace both find it there): a key (the class name), and execution in a view unless its document is read-only.
	/// </summary>
	public abstract class EditActionBase : IEditAction {

		protected EditActionBase() : this(null) { }

		protected EditActionBase(string key) {
			this.Key = key ?? this.GetType().Name;
		}

		public virtual bool CanRecordInMacro { get { return true; } }
		public string Key { get; }

		public virtual bool CanExecute(IEditorView view) {
			return (view != null) && (view.SyntaxEditor != null) && (view.SyntaxEditor.Document != null);
		}

		public abstract void Execute(IEditorView view);

		/// <summary>
		/// Binds a command to this action: on the editor that handles the command, the action runs in its active view, when it can run there.
		/// </summary>
		public System.Windows.Input.CommandBinding CreateCommandBinding(System.Windows.Input.ICommand command) {
			return new System.Windows.Input.CommandBinding(command,
				(sender, e) => {
					var view = (sender as SyntaxEditor)?.ActiveView;
					if ((view != null) && this.CanExecute(view)) {
						view.ExecuteEditAction(this);
						e.Handled = true;
					}
				},
				(sender, e) => {
					var view = (sender as SyntaxEditor)?.ActiveView;
					e.CanExecute = (view != null) && this.CanExecute(view);
					e.Handled = true;
				});
		}

		public virtual void ReadFromXml(XmlReader reader) { }
		public virtual void WriteToXml(XmlWriter writer) { }

		public override string ToString() { return this.Key; }
	}

	public enum MacroRecordingState {
		Stopped,
		Recording,
		Paused,
	}

	/// <summary>
	/// An editor's macro recorder: while it records, each edit action run in the editor's views that may be recorded is kept;
	/// stopping keeps them as the last macro, cancelling drops them.
	/// </summary>
	public class MacroRecording {

		private List<IEditAction> actions;

		public MacroRecordingState State { get; private set; }
		public MacroAction LastMacroAction { get; private set; }

		public void Record() {
			if (this.State != MacroRecordingState.Stopped)
				return;
			this.actions = new List<IEditAction>();
			this.State = MacroRecordingState.Recording;
		}

		public void Pause() {
			if (this.State == MacroRecordingState.Recording)
				this.State = MacroRecordingState.Paused;
		}

		public void Resume() {
			if (this.State == MacroRecordingState.Paused)
				this.State = MacroRecordingState.Recording;
		}

		public void Stop() {
			if (this.State == MacroRecordingState.Stopped)
				return;
			this.LastMacroAction = new MacroAction(this.actions);
			this.actions = null;
			this.State = MacroRecordingState.Stopped;
		}

		public void Cancel() {
			this.actions = null;
			this.State = MacroRecordingState.Stopped;
		}

		internal void Add(IEditAction action) {
			if ((this.State == MacroRecordingState.Recording) && action.CanRecordInMacro)
				this.actions.Add(action);
		}
	}

	/// <summary>A recorded macro: its actions run again in order, each where it can run.</summary>
	public class MacroAction : EditActionBase {

		private readonly List<IEditAction> actions;

		public MacroAction(IEnumerable<IEditAction> actions) {
			this.actions = actions.ToList();
		}

		public override bool CanRecordInMacro { get { return false; } }

		public override void Execute(IEditorView view) {
			if (view == null)
				throw new ArgumentNullException("view");
			foreach (var action in this.actions) {
				if (action.CanExecute(view))
					action.Execute(view);
			}
		}
	}
}

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions {

	/// <summary>
	/// Changes the casing of the selected text (or the character at the caret when nothing is selected).
	/// </summary>
	public abstract class ChangeCharacterCasingAction : EditActionBase {

		protected abstract CharacterCasing Casing { get; }

		public override bool CanExecute(IEditorView view) {
			return base.CanExecute(view) && !view.SyntaxEditor.Document.IsReadOnly;
		}

		public override void Execute(IEditorView view) {
			if (view == null)
				throw new ArgumentNullException("view");
			var selection = view.Selection;
			var state = selection.TextRange;
			var range = selection.IsZeroLength ? new TextRange(selection.EndOffset, Math.Min(selection.EndOffset + 1, view.CurrentSnapshot.Length)) : state.NormalizedTextRange;
			if (range.IsZeroLength)
				return;
			string text = view.CurrentSnapshot.GetSubstring(range);
			string changed = ChangeCasing(text, this.Casing);
			if (changed == text)
				return;
			var change = view.CurrentSnapshot.CreateTextChange(TextChangeTypes.ToggleCase, new EditorViewTextChangeOptions(view) { CheckReadOnly = true, RetainSelection = true });
			change.Source = view;
			change.ReplaceText(range, changed);
			change.Apply();
			view.Selection.SelectRange(selection.IsZeroLength ? new TextRange(range.EndOffset) : state);
		}

		internal static string ChangeCasing(string text, CharacterCasing casing) {
			var culture = CultureInfo.CurrentCulture;
			switch (casing) {
				case CharacterCasing.Lower:
					return text.ToLower(culture);
				case CharacterCasing.Upper:
					return text.ToUpper(culture);
				case CharacterCasing.Toggle:
					return new string(text.Select(c => char.IsUpper(c) ? char.ToLower(c, culture) : char.ToUpper(c, culture)).ToArray());
				default:
					var builder = new StringBuilder(text.Length);
					bool wordStart = true;
					foreach (char c in text) {
						builder.Append(wordStart ? char.ToUpper(c, culture) : char.ToLower(c, culture));
						wordStart = !char.IsLetterOrDigit(c);
					}
					return builder.ToString();
			}
		}
	}

	/// <summary>
	/// Trims the trailing whitespace of the selected lines.
	/// </summary>
	public class TrimTrailingWhitespaceAction : EditActionBase {

		public override bool CanExecute(IEditorView view) {
			return base.CanExecute(view) && !view.SyntaxEditor.Document.IsReadOnly;
		}

		public override void Execute(IEditorView view) {
			if (view == null)
				throw new ArgumentNullException("view");
			var first = view.CurrentSnapshot.Lines[view.Selection.FirstPosition.Line];
			var last = view.CurrentSnapshot.Lines[view.Selection.LastPosition.Line];
			TrimTrailingWhitespace(view.CurrentSnapshot, new[] { new TextRange(first.StartOffset, last.EndOffset) }, new EditorViewTextChangeOptions(view) { CheckReadOnly = true, RetainSelection = true });
		}

		/// <summary>
		/// Removes the spaces and tabs before each line end of the lines that the ranges touch, in one change.
		/// </summary>
		public static bool TrimTrailingWhitespace(ITextSnapshot snapshot, TextRange[] textRanges, ITextChangeOptions options) {
			if (snapshot == null)
				throw new ArgumentNullException("snapshot");
			options.OffsetDelta = TextChangeOffsetDelta.SequentialOnly;
			var change = snapshot.CreateTextChange(TextChangeTypes.Delete, options);
			var lines = textRanges.SelectMany(r => Enumerable.Range(snapshot.Lines.IndexOf(r.FirstOffset), snapshot.Lines.IndexOf(r.LastOffset) - snapshot.Lines.IndexOf(r.FirstOffset) + 1))
				.Distinct().OrderBy(i => i);
			foreach (int index in lines) {
				var line = snapshot.Lines[index];
				int end = line.EndOffset, start = end;
				while ((start > line.StartOffset) && ((snapshot.Text[start - 1] == ' ') || (snapshot.Text[start - 1] == '\t')))
					start--;
				if (start < end)
					change.DeleteText(start, end - start);
			}
			return change.Operations.Count > 0 && change.Apply();
		}
	}

	/// <summary>
	/// Extends the selection as the caret move of another action goes: the anchor stays, the caret moves (in a block
	/// selection where the mode is block and the editor allows it).
	/// </summary>
	public abstract class ExtendSelectionAction : EditActionBase {

		private readonly EditActionBase move;
		private readonly SelectionModes mode;

		protected ExtendSelectionAction(EditActionBase move) : this(move, SelectionModes.ContinuousStream) { }

		protected ExtendSelectionAction(EditActionBase move, SelectionModes mode) {
			this.move = move;
			this.mode = mode;
		}

		public override void Execute(IEditorView view) {
			if (view == null)
				throw new ArgumentNullException("view");
			if ((this.mode == SelectionModes.Block) && !view.SyntaxEditor.IsSelectionModeAllowed(SelectionModes.Block))
				return;
			var anchor = view.Selection.StartPosition;
			view.Selection.StartPosition = view.Selection.EndPosition;
			this.move.Execute(view);
			view.Selection.SelectRange(new TextPositionRange(anchor, view.Selection.EndPosition), this.mode, false);
		}
	}

	public class SelectLeftAction : ExtendSelectionAction { public SelectLeftAction() : base(new MoveLeftAction()) { } }
	public class SelectRightAction : ExtendSelectionAction { public SelectRightAction() : base(new MoveRightAction()) { } }
	public class SelectUpAction : ExtendSelectionAction { public SelectUpAction() : base(new MoveUpAction()) { } }
	public class SelectDownAction : ExtendSelectionAction { public SelectDownAction() : base(new MoveDownAction()) { } }
	public class SelectPageUpAction : ExtendSelectionAction { public SelectPageUpAction() : base(new MovePageUpAction()) { } }
	public class SelectPageDownAction : ExtendSelectionAction { public SelectPageDownAction() : base(new MovePageDownAction()) { } }
	public class SelectToDocumentStartAction : ExtendSelectionAction { public SelectToDocumentStartAction() : base(new MoveToDocumentStartAction()) { } }
	public class SelectToDocumentEndAction : ExtendSelectionAction { public SelectToDocumentEndAction() : base(new MoveToDocumentEndAction()) { } }
	public class SelectToLineStartAction : ExtendSelectionAction { public SelectToLineStartAction() : base(new MoveToLineStartAction()) { } }
	public class SelectToLineEndAction : ExtendSelectionAction { public SelectToLineEndAction() : base(new MoveToLineEndAction()) { } }
	public class SelectToLineStartAfterIndentationAction : ExtendSelectionAction { public SelectToLineStartAfterIndentationAction() : base(new MoveToLineStartAfterIndentationAction()) { } }
	public class SelectToMatchingBracketAction : ExtendSelectionAction { public SelectToMatchingBracketAction() : base(new MoveToMatchingBracketAction()) { } }
	public class SelectToNextWordAction : ExtendSelectionAction { public SelectToNextWordAction() : base(new MoveToNextWordAction()) { } }
	public class SelectToPreviousWordAction : ExtendSelectionAction { public SelectToPreviousWordAction() : base(new MoveToPreviousWordAction()) { } }
	public class SelectToVisibleTopAction : ExtendSelectionAction { public SelectToVisibleTopAction() : base(new MoveToVisibleTopAction()) { } }
	public class SelectToVisibleBottomAction : ExtendSelectionAction { public SelectToVisibleBottomAction() : base(new MoveToVisibleBottomAction()) { } }
	public class SelectBlockLeftAction : ExtendSelectionAction { public SelectBlockLeftAction() : base(new MoveLeftAction(), SelectionModes.Block) { } }
	public class SelectBlockRightAction : ExtendSelectionAction { public SelectBlockRightAction() : base(new MoveRightAction(), SelectionModes.Block) { } }
	public class SelectBlockUpAction : ExtendSelectionAction { public SelectBlockUpAction() : base(new MoveUpAction(), SelectionModes.Block) { } }
	public class SelectBlockToNextWordAction : ExtendSelectionAction { public SelectBlockToNextWordAction() : base(new MoveToNextWordAction(), SelectionModes.Block) { } }
	public class SelectBlockToPreviousWordAction : ExtendSelectionAction { public SelectBlockToPreviousWordAction() : base(new MoveToPreviousWordAction(), SelectionModes.Block) { } }

	/// <summary>Selects the whole document.</summary>
	public class SelectAllAction : EditActionBase {
		public override void Execute(IEditorView view) {
			if (view == null)
				throw new ArgumentNullException("view");
			view.Selection.SelectRange(new TextRange(0, view.CurrentSnapshot.Length));
		}
	}

	/// <summary>Selects the word at the caret.</summary>
	public class SelectWordAction : EditActionBase {
		public override void Execute(IEditorView view) {
			if (view == null)
				throw new ArgumentNullException("view");
			var finder = view.SyntaxEditor.Document.Language?.GetWordBreakFinder() ?? new QuaneniaSoftware.Text.Implementation.DefaultWordBreakFinder();
			var caret = view.Selection.EndSnapshotOffset;
			view.Selection.SelectRange(new TextRange(finder.FindCurrentWordStart(caret), finder.FindCurrentWordEnd(caret)));
		}
	}

	/// <summary>Switches the editor between inserting and overwriting typed text.</summary>
	public class ToggleOverwriteModeAction : EditActionBase {
		public override void Execute(IEditorView view) {
			if (view == null)
				throw new ArgumentNullException("view");
			view.SyntaxEditor.IsOverwriteModeActive = !view.SyntaxEditor.IsOverwriteModeActive;
		}
	}

	/// <summary>Deletes the selection, or the text from the previous word start to the caret.</summary>
	public class BackspaceToPreviousWordAction : EditActionBase {
		public override bool CanExecute(IEditorView view) {
			return base.CanExecute(view) && !view.SyntaxEditor.Document.IsReadOnly;
		}

		public override void Execute(IEditorView view) {
			if (view == null)
				throw new ArgumentNullException("view");
			var options = new EditorViewTextChangeOptions(view) { CheckReadOnly = true };
			if (!view.Selection.IsZeroLength) {
				view.DeleteSelectedText(TextChangeTypes.Backspace, options);
				return;
			}
			int caret = view.Selection.EndOffset, start = view.FindPreviousWordStart();
			if (start < caret)
				view.SyntaxEditor.Document.ReplaceText(TextChangeTypes.Backspace, start, caret - start, null, options);
		}
	}

	/// <summary>Swaps the two characters around the caret (the two before it at a line end).</summary>
	public class TransposeCharactersAction : EditActionBase {
		public override bool CanExecute(IEditorView view) {
			return base.CanExecute(view) && !view.SyntaxEditor.Document.IsReadOnly;
		}

		public override void Execute(IEditorView view) {
			if (view == null)
				throw new ArgumentNullException("view");
			var snapshot = view.CurrentSnapshot;
			var line = snapshot.Lines[snapshot.Lines.IndexOf(view.Selection.EndOffset)];
			int offset = Math.Min(view.Selection.EndOffset, line.EndOffset - 1);
			if (offset <= line.StartOffset)
				return;
			string text = snapshot.GetSubstring(new TextRange(offset - 1, offset + 1));
			view.SyntaxEditor.Document.ReplaceText(TextChangeTypes.Replace, offset - 1, 2, new string(new[] { text[1], text[0] }), new EditorViewTextChangeOptions(view) { CheckReadOnly = true });
			view.Selection.StartOffset = offset + 1;
		}
	}

	/// <summary>Swaps the caret's line with the next one; the caret goes down with its line.</summary>
	public class TransposeLinesAction : EditActionBase {
		public override bool CanExecute(IEditorView view) {
			return base.CanExecute(view) && !view.SyntaxEditor.Document.IsReadOnly;
		}

		public override void Execute(IEditorView view) {
			if (view == null)
				throw new ArgumentNullException("view");
			var snapshot = view.CurrentSnapshot;
			var line = snapshot.Lines[snapshot.Lines.IndexOf(view.Selection.EndOffset)];
			var next = line.NextLine;
			if ((next == null) || line.IsLastLine)
				return;
			int character = view.Selection.EndOffset - line.StartOffset;
			string terminator = snapshot.GetSubstring(new TextRange(line.EndOffset, line.EndOffsetIncludingLineTerminator));
			view.SyntaxEditor.Document.ReplaceText(TextChangeTypes.Replace, line.StartOffset, next.EndOffset - line.StartOffset, next.Text + terminator + line.Text, new EditorViewTextChangeOptions(view) { CheckReadOnly = true });
			view.Selection.StartOffset = line.StartOffset + next.Length + terminator.Length + character;
		}
	}

	/// <summary>Swaps the word at the caret with the next word; the caret goes after them.</summary>
	public class TransposeWordsAction : EditActionBase {
		public override bool CanExecute(IEditorView view) {
			return base.CanExecute(view) && !view.SyntaxEditor.Document.IsReadOnly;
		}

		public override void Execute(IEditorView view) {
			if (view == null)
				throw new ArgumentNullException("view");
			var snapshot = view.CurrentSnapshot;
			var finder = view.SyntaxEditor.Document.Language?.GetWordBreakFinder() ?? new QuaneniaSoftware.Text.Implementation.DefaultWordBreakFinder();
			var caret = view.Selection.EndSnapshotOffset;
			int firstStart = finder.FindCurrentWordStart(caret), firstEnd = finder.FindCurrentWordEnd(caret);
			int secondStart = finder.FindNextWordStart(new TextSnapshotOffset(snapshot, firstEnd));
			int secondEnd = finder.FindCurrentWordEnd(new TextSnapshotOffset(snapshot, secondStart));
			if ((firstStart >= firstEnd) || (secondStart >= secondEnd) || (secondStart < firstEnd))
				return;
			string first = snapshot.GetSubstring(new TextRange(firstStart, firstEnd)), second = snapshot.GetSubstring(new TextRange(secondStart, secondEnd));
			string between = snapshot.GetSubstring(new TextRange(firstEnd, secondStart));
			view.SyntaxEditor.Document.ReplaceText(TextChangeTypes.Replace, firstStart, secondEnd - firstStart, second + between + first, new EditorViewTextChangeOptions(view) { CheckReadOnly = true });
			view.Selection.StartOffset = secondEnd;
		}
	}

	/// <summary>
	/// Converts runs of spaces that fill a whole tab stop to tabs in the selected lines (in the whole text of the ranges'
	/// lines, or only in their indentation).
	/// </summary>
	public class ConvertSpacesToTabsAction : EditActionBase {
		public override bool CanExecute(IEditorView view) {
			return base.CanExecute(view) && !view.SyntaxEditor.Document.IsReadOnly;
		}

		public override void Execute(IEditorView view) {
			if (view == null)
				throw new ArgumentNullException("view");
			var state = view.Selection.CaptureState();
			if (ConvertSpacesToTabs(view.CurrentSnapshot, view.Selection.GetTextRanges(), new EditorViewTextChangeOptions(view) { CheckReadOnly = true }, view.SyntaxEditor.Document.TabSize, false))
				state.Restore();
		}

		public static bool ConvertSpacesToTabs(ITextSnapshot snapshot, TextRange[] textRanges, ITextChangeOptions options, int tabSize, bool leadingWhitespaceOnly) {
			return ConvertWhitespace(snapshot, textRanges, options, tabSize, leadingWhitespaceOnly, true);
		}

		/// <summary>Rewrites each whitespace run of the ranges' lines with tabs (as far as tab stops go) or with spaces only.</summary>
		internal static bool ConvertWhitespace(ITextSnapshot snapshot, TextRange[] textRanges, ITextChangeOptions options, int tabSize, bool leadingWhitespaceOnly, bool toTabs) {
			if (snapshot == null)
				throw new ArgumentNullException("snapshot");
			tabSize = Math.Max(1, tabSize);
			options.OffsetDelta = TextChangeOffsetDelta.SequentialOnly;
			var change = snapshot.CreateTextChange(TextChangeTypes.Replace, options);
			var lines = textRanges.SelectMany(r => Enumerable.Range(snapshot.Lines.IndexOf(r.FirstOffset), snapshot.Lines.IndexOf(r.LastOffset) - snapshot.Lines.IndexOf(r.FirstOffset) + 1))
				.Distinct().OrderBy(i => i);
			foreach (int index in lines) {
				var line = snapshot.Lines[index];
				string text = line.Text;
				int column = 0, i = 0;
				while (i < text.Length) {
					if ((text[i] != ' ') && (text[i] != '\t')) {
						if (leadingWhitespaceOnly)
							break;
						column++;
						i++;
						continue;
					}
					int runStart = i, startColumn = column;
					for (; (i < text.Length) && ((text[i] == ' ') || (text[i] == '\t')); i++)
						column = (text[i] == '\t') ? ((column / tabSize) + 1) * tabSize : column + 1;
					var builder = new StringBuilder();
					int at = startColumn;
					if (toTabs) {
						for (int stop = ((at / tabSize) + 1) * tabSize; stop <= column; stop += tabSize) {
							builder.Append('\t');
							at = stop;
						}
					}
					builder.Append(' ', column - at);
					string run = text.Substring(runStart, i - runStart);
					if (builder.ToString() != run)
						change.ReplaceText(new TextRange(line.StartOffset + runStart, line.StartOffset + i), builder.ToString());
				}
			}
			return change.Operations.Count > 0 && change.Apply();
		}
	}

	/// <summary>Converts the tabs of the selected lines to spaces, to the same tab stops.</summary>
	public class ConvertTabsToSpacesAction : EditActionBase {
		public override bool CanExecute(IEditorView view) {
			return base.CanExecute(view) && !view.SyntaxEditor.Document.IsReadOnly;
		}

		public override void Execute(IEditorView view) {
			if (view == null)
				throw new ArgumentNullException("view");
			var state = view.Selection.CaptureState();
			if (ConvertTabsToSpaces(view.CurrentSnapshot, view.Selection.GetTextRanges(), new EditorViewTextChangeOptions(view) { CheckReadOnly = true }, view.SyntaxEditor.Document.TabSize, false))
				state.Restore();
		}

		public static bool ConvertTabsToSpaces(ITextSnapshot snapshot, TextRange[] textRanges, ITextChangeOptions options, int tabSize, bool leadingWhitespaceOnly) {
			return ConvertSpacesToTabsAction.ConvertWhitespace(snapshot, textRanges, options, tabSize, leadingWhitespaceOnly, false);
		}
	}

	/// <summary>Converts the indentation of the selected lines (whole lines) to spaces.</summary>
	public class UntabifySelectedLinesAction : EditActionBase {
		public override bool CanExecute(IEditorView view) {
			return base.CanExecute(view) && !view.SyntaxEditor.Document.IsReadOnly;
		}

		public override void Execute(IEditorView view) {
			if (view == null)
				throw new ArgumentNullException("view");
			var snapshot = view.CurrentSnapshot;
			var lines = new TextRange(snapshot.Lines[snapshot.Lines.IndexOf(view.Selection.FirstOffset)].StartOffset, snapshot.Lines[snapshot.Lines.IndexOf(view.Selection.LastOffset)].EndOffset);
			var state = view.Selection.CaptureState();
			if (ConvertTabsToSpacesAction.ConvertTabsToSpaces(snapshot, new[] { lines }, new EditorViewTextChangeOptions(view) { CheckReadOnly = true }, view.SyntaxEditor.Document.TabSize, true))
				state.Restore();
		}
	}

	/// <summary>Comments the selected lines with the line commenter of the document's language.</summary>
	public class CommentLinesAction : EditActionBase {
		public override bool CanExecute(IEditorView view) {
			return base.CanExecute(view) && !view.SyntaxEditor.Document.IsReadOnly && (view.SyntaxEditor.Document.Language?.GetLineCommenter() != null);
		}

		public override void Execute(IEditorView view) {
			if (view == null)
				throw new ArgumentNullException("view");
			view.SyntaxEditor.Document.Language?.GetLineCommenter()?.Comment(view.CurrentSnapshot, view.Selection.GetTextRanges(), new EditorViewTextChangeOptions(view) { CheckReadOnly = true, RetainSelection = true });
		}
	}

	/// <summary>Uncomments the selected lines with the line commenter of the document's language.</summary>
	public class UncommentLinesAction : EditActionBase {
		public override bool CanExecute(IEditorView view) {
			return base.CanExecute(view) && !view.SyntaxEditor.Document.IsReadOnly && (view.SyntaxEditor.Document.Language?.GetLineCommenter() != null);
		}

		public override void Execute(IEditorView view) {
			if (view == null)
				throw new ArgumentNullException("view");
			view.SyntaxEditor.Document.Language?.GetLineCommenter()?.Uncomment(view.CurrentSnapshot, view.Selection.GetTextRanges(), new EditorViewTextChangeOptions(view) { CheckReadOnly = true, RetainSelection = true });
		}
	}
}
