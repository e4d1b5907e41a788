using System;
using System.Collections.Generic;

using QuaneniaSoftware.Properties;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Exporters;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions {
	/// <summary>
	/// Copies the selection to the clipboard.
	/// </summary>
	public class CopyToClipboardAction : EditActionBase {

		/// <summary>
		/// Copies/cuts selected text to the clipboard.
		/// </summary>
		/// <param name="view">The editor view.</param>
		/// <param name="append">Whether the new data should be appended to the existing clipboard data.</param>
		/// <param name="cut">Whether the action is a cut action instead of a copy action.</param>
		/// <param name="forceCutLine">
		/// if set to <c>true</c> the cut line is always added to the clipboard.
		/// </param>
		internal static void PerformCutCopy(IEditorView view, bool append, bool cut, bool forceCutLine) {
            IDataStore dataStore = null;
		    string existingClipboardText = null;
		    // Only text formats of the existing clipboard are carried over. The fresh store
		    // created below drops every other format.
		    if (append) {
                dataStore = ClipboardAccessor.GetDataStore();
		        if (dataStore != null) {
    		        if (dataStore.GetDataPresent(System.Windows.DataFormats.UnicodeText))
			            existingClipboardText = dataStore.GetData(System.Windows.DataFormats.UnicodeText) as string;
		            else if (dataStore.GetDataPresent(System.Windows.DataFormats.Text))
			            existingClipboardText = dataStore.GetData(System.Windows.DataFormats.Text) as string;
                }
            }
		    // Empty when not appending, so the concatenations below add nothing.
		    if (existingClipboardText == null)
		        existingClipboardText = string.Empty;

			dataStore = ClipboardAccessor.CreateDataStore();
			if (dataStore == null)
				return;

			// Determine highlighting style registry
			IHighlightingStyleRegistry styleRegistry = ((view.SyntaxEditor.PrintSettings != null) ? view.SyntaxEditor.PrintSettings.HighlightingStyleRegistry : null);
			// The print settings registry takes precedence. The editor's own registry is the
			// fallback.
			if (styleRegistry == null)
				styleRegistry = view.SyntaxEditor.HighlightingStyleRegistry;

			// Create serializers
			TextExporterFactory factory = new TextExporterFactory(styleRegistry);
			List<ITextExporter> serializerList = new List<ITextExporter>();
			// HTML and RTF exporters run only when they are enabled. Plain text is always written.
			if (view.SyntaxEditor.CanCutCopyDragWithHtml)
				serializerList.Add(factory.CreateHtmlClipboard());
			if (view.SyntaxEditor.CanCutCopyDragWithRtf)
				serializerList.Add(factory.CreateRtf());

			// Initialize
			ITextSnapshot snapshot = view.CurrentSnapshot;
			List<TextRange> textRanges = new List<TextRange>();
			IEditorViewLine viewLine = null;

			// With no selection, or when forced, the line at the selection end is used instead of
			// the selection.
			if (forceCutLine || view.Selection.IsZeroLength) {

				// Get the current line
				TextPosition position = view.Selection.EndPosition;
				// Virtual lines have no document text to copy.
				if (view.IsVirtualLine(position.Line))
					return;
				viewLine = view.GetViewLine(position);
				if (viewLine == null)
					return;
				string cutLineText = view.CurrentSnapshot.GetSubstring(viewLine.TextRange, LineTerminator.Other);
				// For a blank line with no selection and this option off, the clipboard is left
				// unchanged. A cut still deletes the line together with its terminator.
				if ((!forceCutLine) && (!view.SyntaxEditor.CanCutCopyBlankLineWhenNoSelection) && (cutLineText.Trim().Length == 0)) {

					// Delete the whole line if the line is blank
					if (cut)
						view.SyntaxEditor.Document.DeleteText(TextChangeTypes.Cut, new TextRange(viewLine.StartOffset, viewLine.EndOffsetIncludingLineTerminator), new EditorViewTextChangeOptions(view) { CheckReadOnly = true });
					return;
				}

				// Indicate full line
				if (!viewLine.IsLastLine)
					dataStore.SetData(typeof(ClipboardDataObject).FullName, new ClipboardDataObject(true, false).Serialize(), false);

				// Update clipboard
				dataStore.SetData(System.Windows.DataFormats.UnicodeText, existingClipboardText + cutLineText + (viewLine.IsLastLine ? string.Empty : "\r\n"), true);
				// CRLF is appended except on the last line. For example, line "x" followed by
				// another line yields "x\r\n". The last line is also not marked as full-line, so
				// it pastes inline.
				dataStore.SetData(System.Windows.DataFormats.Text, existingClipboardText + cutLineText + (viewLine.IsLastLine ? string.Empty : "\r\n"), true);

				// Update lists
				textRanges.Add(new TextRange(viewLine.StartOffset, viewLine.EndOffsetIncludingLineTerminator));
			}
			else {
				// An empty selection range copies nothing and leaves the clipboard untouched.
				if (view.Selection.TextRange.IsZeroLength)
					return;

				// Indicate block
				if (view.Selection.Mode == SelectionModes.Block)
					dataStore.SetData(typeof(ClipboardDataObject).FullName, new ClipboardDataObject(false, true).Serialize(), false);

				// Get information from the selection
				textRanges.AddRange(view.Selection.GetTextRanges());
				// The ranges feed the rich-format exporters, and the selected text feeds the plain
				// formats.
				string selectedText = view.SelectedText;

				// Update clipboard
				dataStore.SetData(System.Windows.DataFormats.UnicodeText, existingClipboardText + selectedText, true);
				dataStore.SetData(System.Windows.DataFormats.Text, existingClipboardText + selectedText, true);
			}

			if (serializerList.Count > 0) {
				if (textRanges.Count > 0) {
					foreach (ITextExporter textExporter in serializerList) {
						// Exporters without a data format are skipped. A null export leaves that
						// format out.
						if ((textExporter == null) || (String.IsNullOrEmpty(textExporter.DataFormat)))
							continue;

						// Export the content to the alternate format
						object exportedContent = textExporter.Export(snapshot, textRanges);

						// Update clipboard
						if (exportedContent != null)
							dataStore.SetData(textExporter.DataFormat, exportedContent, true);
					}
				}
			}

			// Handlers receive the store before it reaches the clipboard, so any changes they make
			// are included.
			CutCopyDragEventArgs eventArgs = new CutCopyDragEventArgs(cut ? CutCopyDragAction.Cut : CutCopyDragAction.Copy, dataStore);
			view.SyntaxEditor.RaiseCutCopyDragEvent(eventArgs);

			ClipboardAccessor.SetDataStore(dataStore);

			// The clipboard is set before deleting, so the text is already copied even if the
			// read-only check rejects the deletion.
			if (cut) {
				// An empty line range, such as an empty last line, is not deleted.
				if (forceCutLine || view.Selection.IsZeroLength) {
					// Cut the entire line
					if (viewLine.StartOffset < viewLine.EndOffsetIncludingLineTerminator)
						view.SyntaxEditor.Document.DeleteText(TextChangeTypes.Cut, new TextRange(viewLine.StartOffset, viewLine.EndOffsetIncludingLineTerminator), new EditorViewTextChangeOptions(view) { CheckReadOnly = true });
				}
				else {
					// Delete the text
					view.DeleteSelectedText(TextChangeTypes.Cut, new EditorViewTextChangeOptions(view) { CheckReadOnly = true, VirtualCharacterFill = false });
				}
			}
			else {
				// Collapse the selection?
				if ((view.SyntaxEditor.SelectionCollapsesOnCopy) && (!view.Selection.IsZeroLength))
					new CollapseSelectionAction().Execute(view);
			}
		}

		/// <summary>
		/// Returns whether the data should be appended to the existing data in the clipboard.
		/// </summary>
		protected virtual bool Append => false;

		/// <summary>
		/// Executes the action.
		/// </summary>
		/// <param name="view">The <see cref="IEditorView"/> the action is being performed on.</param>
		public override void Execute(IEditorView view) {
			PerformCutCopy(view, this.Append, false, false);
		}
	}
}
