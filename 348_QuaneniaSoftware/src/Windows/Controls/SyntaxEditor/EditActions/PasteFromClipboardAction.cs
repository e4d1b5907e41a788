using System;
using System.Windows;
using System.Xml;

using QuaneniaSoftware.Properties;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Utility;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions {

	/// <summary>
	/// Pastes the data from the clipboard to the selection.
	/// </summary>
	public class PasteFromClipboardAction : EditActionBase {
		/// <summary>
		/// When this is set, it is pasted instead of the live clipboard. The constructor or
		/// ReadFromXml sets it, so a replayed action pastes the same text.
		/// </summary>
		private IDataStore forcedClipboardData = null;

		/// <summary>
		/// Initializes a new instance of the <see cref="PasteFromClipboardAction"/> class.
		/// </summary>
		public PasteFromClipboardAction()
			: base() {
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PasteFromClipboardAction"/> class.
		/// </summary>
		/// <param name="clipboardData">The clipboard data.</param>
		public PasteFromClipboardAction(IDataStore clipboardData)
			: this() {
			forcedClipboardData = clipboardData;
		}

		/// <summary>
		/// Returns whether the action can be executed.
		/// </summary>
		/// <param name="view">The <see cref="IEditorView"/> the action is being performed on.</param>
		/// <returns>
		/// <c>true</c> if the action can be executed; otherwise <c>false</c>.
		/// </returns>
		public override bool CanExecute(IEditorView view) {
			if (view == null)
				throw new ArgumentNullException(nameof(view));
			return !view.SyntaxEditor.Document.IsReadOnly;
		}

		/// <summary>
		/// Executes the action.
		/// </summary>
		/// <param name="view">The <see cref="IEditorView"/> the action is being performed on.</param>
		public override void Execute(IEditorView view) {
			if (view == null)
				throw new ArgumentNullException(nameof(view));

			// Forced data takes precedence. When no store is available, nothing is pasted.
			IDataStore clipboardData = forcedClipboardData ?? ClipboardAccessor.GetDataStore();
			if (clipboardData == null)
				return;

			string text = null;
			// Unicode text is preferred over plain text. If neither yields a string, the paste
			// stops here.
			if (clipboardData.GetDataPresent(DataFormats.UnicodeText))
				text = clipboardData.GetData(DataFormats.UnicodeText) as string;
			else if (clipboardData.GetDataPresent(DataFormats.Text))
				text = clipboardData.GetData(DataFormats.Text) as string;

			if (text == null)
				return;

			PasteDragDropEventArgs eventArgs;
			if (!string.IsNullOrEmpty(text)) {
				// A single-line editor keeps only the text before the first CR or LF. For example,
				// "ab\r\ncd" pastes as "ab".
				if (!view.SyntaxEditor.IsMultiLine) {
					int stopIndex = text.IndexOfAny(new char[] { '\r', '\n' });
					if (stopIndex != -1)
						text = text.Substring(0, stopIndex);
				}
			}
			// Handlers may replace eventArgs.Text. A null text cancels the paste, and
			// PasteComplete is not raised.
			eventArgs = new PasteDragDropEventArgs(PasteDragDropAction.Paste, clipboardData, text);
			view.SyntaxEditor.RaisePasteDragDropEvent(eventArgs);
			if (eventArgs.Text != null) {

				// Trim trailing whitespace
				if ((view.SyntaxEditor.Document != null) && ((view.SyntaxEditor.Document.WhitespaceTrimModes & WhitespaceTrimModes.TrailingOnPaste) == WhitespaceTrimModes.TrailingOnPaste)) {
					string trimmedString = eventArgs.Text;
					// The text is reassigned only when trimming actually removed something.
					if (StringHelper.TrimTrailingWhitespace(ref trimmedString))
						eventArgs.Text = trimmedString;
				}

				// Paste
				ClipboardDataObject cdo = null;
				// This private format marks text that was copied as a full line or as a block.
				if (clipboardData.GetDataPresent(typeof(ClipboardDataObject).FullName))
					cdo = ClipboardDataObject.Deserialize(clipboardData.GetData(typeof(ClipboardDataObject).FullName));

				// A full-line paste inserts at column 0 of the selection's first line rather than
				// at the caret. A selection that is read-only is skipped entirely.
				if ((cdo != null) && cdo.IsFullLine) {
					if (!view.Selection.IsReadOnly) {
						try {
							// Selection events stay suspended while the change is built. The
							// finally block resumes them even if applying throws.
							view.SyntaxEditor.SuspendEditorViewSelectionEvents();

							EditorViewTextChangeOptions changeOptions = new EditorViewTextChangeOptions(view) {
								CheckReadOnly = true,
								OffsetDelta = TextChangeOffsetDelta.Next
							};

							// The insert and the deletion below share one text change, so together
							// they form a single undo step.
							ITextChange textChange = view.SyntaxEditor.Document.CreateTextChange(TextChangeTypes.Paste, changeOptions);

							TextPosition pasteLinePosition = view.Selection.FirstPosition;
							textChange.InsertText(view.PositionToOffset(new TextPosition(pasteLinePosition.Line, 0)), eventArgs.Text);

							// Apply and restore selection
							TextSnapshotRange range = view.Selection.SnapshotRange;
							if (!range.IsZeroLength)
								textChange.DeleteText(range);
							else
								textChange.InsertText(range.StartOffset, string.Empty); // Ensure there is at least one text change.. since the list is empty before.. the change won't get processed
							// The original selection is translated to the new snapshot, so it
							// still covers the same text. This happens only when the change
							// applied.
							if (textChange.Apply())
								view.Selection.SelectRange(range.TranslateTo(view.CurrentSnapshot));
						}
						finally {
							view.SyntaxEditor.ResumeEditorViewSelectionEvents();
						}
					}
				}
				else if ((cdo != null) && cdo.IsBlock)
					view.ReplaceSelectedText(TextChangeTypes.Paste, eventArgs.Text, new EditorViewTextChangeOptions(view) { CheckReadOnly = true, IsBlock = true });
				else
					view.ReplaceSelectedText(TextChangeTypes.Paste, eventArgs.Text, new EditorViewTextChangeOptions(view) { CheckReadOnly = true });

				// Notify that paste is complete
				eventArgs = new PasteDragDropEventArgs(PasteDragDropAction.PasteComplete, clipboardData, eventArgs.Text);
				// PasteComplete carries the final text, after handlers and trimming have changed
				// it.
				view.SyntaxEditor.RaisePasteDragDropEvent(eventArgs);
			}
		}

		/// <summary>
		/// Reads the action from the specified XML reader.
		/// </summary>
		/// <param name="reader">The XML reader used for reading.</param>
		public override void ReadFromXml(XmlReader reader) {
			if (reader == null)
				throw new ArgumentNullException(nameof(reader));

			// Only the Text attribute is read. When it is absent, any forced data already set
			// stays as it was.
			string textValue = reader.GetAttribute("Text");

			if (textValue != null) {
				SimpleDataStore dataStore = new SimpleDataStore();
				dataStore.SetData(DataFormats.Text, textValue, true);
				forcedClipboardData = dataStore;
			}
		}

		/// <summary>
		/// Writes the action to the specified XML writer.
		/// </summary>
		/// <param name="writer">The XML writer used for writing.</param>
		public override void WriteToXml(XmlWriter writer) {
			if (writer == null)
				throw new ArgumentNullException(nameof(writer));

			// Only the plain Text format is written. Other formats in the forced data are not
			// persisted.
			if (forcedClipboardData != null) {
				string textValue = null;
				if (forcedClipboardData.GetDataPresent(DataFormats.Text))
					textValue = forcedClipboardData.GetData(DataFormats.Text) as string;

				if (textValue != null)
					writer.WriteAttributeString("Text", textValue);
			}
		}
	}
}
