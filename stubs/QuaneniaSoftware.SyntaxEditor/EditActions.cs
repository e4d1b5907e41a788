// Stand-in for the syntax editor's edit-action bases (a third party's library that no registry serves), compiled into
// the editor assembly with the tree's part 348, whose edit actions derive from them.
using System;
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

		public virtual void ReadFromXml(XmlReader reader) { }
		public virtual void WriteToXml(XmlWriter writer) { }

		public override string ToString() { return this.Key; }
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
}
