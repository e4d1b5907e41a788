using System;
using System.Linq;
using NationalInstruments.Core;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.Parsing;
using NationalInstruments.TextCode.Text;
using NationalInstruments.TextCode.SourceModel;
using NationalInstruments.Restricted.TextCode.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using TextPosition = NationalInstruments.Core.TextPosition;

namespace NationalInstruments.Restricted.TextCode.SourceModel.Internal
{
	/// <summary>
	/// Implementation for the text that is passed to the text editor. Provide the data that is to be decorated and highlighted
	/// on the text editor.
	/// </summary>
	internal class TextCodeEditorDocument : EditorDocument, ITextCodeContent
	{
		private TextCodeContentDocument _textCodeContentDocument;

		/// <summary>
		/// Construct TextCodeEditorDocument
		/// </summary>
		/// <param name="textCodeContentDocument">TextCodeContentDocument</param>
		internal TextCodeEditorDocument(TextCodeContentDocument textCodeContentDocument)
			: base()
		{
			_textCodeContentDocument = textCodeContentDocument;
		}

		/// <summary>
		/// The TextCodeContentDocument
		/// </summary>
		internal TextCodeContentDocument TextCodeContentDocument
		{
			get { return _textCodeContentDocument; }
		}

		/// <summary>
		/// Returns text in editor
		/// </summary>
		public string DocumentText
		{
			// Excludes header and footer text, unlike FullDocumentText.
			get { return CurrentSnapshot.GetText(LineTerminator.Newline); }
		}

		/// <summary>
		/// Returns the editor text including the header and footer.
		/// </summary>
		public string FullDocumentText
		{
			get
			{
				// Header and footer are concatenated directly, with nothing inserted between them
				// and the text.
				return CurrentSnapshot.HeaderText + CurrentSnapshot.GetText(LineTerminator.Newline) + CurrentSnapshot.FooterText;
			}
		}

		/// <summary>
		/// A number that is incremented when the document changes.
		/// </summary>
		public int VersionNumber
		{
			get { return CurrentSnapshot.Version.Number; }
		}

		/// <summary>
		/// Parse Result for the language
		/// </summary>
		public IParseResult ParseResult
		{
			get
			{
				var parseData = ParseData as TextCodeParseData;
				// Null until a parse has finished or when the parse data comes from another
				// parser.
				return parseData != null ? parseData.ParseResult : null;
			}
		}

		/// <summary>
		/// Last visible character in the editor
		/// </summary>
		public int LastVisibleOffset
		{
			// Returns -1 for an empty document.
			get { return CurrentSnapshot.Length - 1; }
		}

		/// <summary>
		/// Given current text in the editor, returns position in terms of zero based offset
		/// </summary>
		/// <param name="position">Position with respect to current text in text editor</param>
		/// <returns>Offset with respect to current text in text editor</returns>
		public int PositionToOffset(TextPosition position)
		{
			return CurrentSnapshot.PositionToOffset(position.ToQuaneniaPosition());
		}

		/// <summary>
		/// Given current text in the editor, returns offset in terms of zero baseed position
		/// </summary>
		/// <param name="offset">Offset with respect to current text in text editor</param>
		/// <returns>Position with respect to current text in text editor</returns>
		public TextPosition OffsetToPosition(int offset)
		{
			return CurrentSnapshot.OffsetToPosition(offset).ToTextPosition();
		}

		/// <summary>
		/// Length of the line in the terms of number of characters
		/// </summary>
		/// <param name="lineNumber">Line Number</param>
		/// <returns>Length of the line</returns>
		public int LengthOfLine(int lineNumber)
		{
			// Line numbers are zero based; an index outside the line count throws.
			return CurrentSnapshot.Lines[lineNumber].Length;
		}

		/// <summary>
		/// Text of specified line
		/// </summary>
		/// <param name="lineNumber">Line Number</param>
		/// <returns>Text of line in a string</returns>
		public string LineText(int lineNumber)
		{
			return CurrentSnapshot.Lines[lineNumber].Text;
		}

		/// <summary>
		/// Replace or insert the specified text, allowing the change to be undone or not.
		/// </summary>
		/// <param name="text">Text to insert in the editor with UndoRelevance</param>
		/// <returns>Returns whether the change was successful</returns>
		public bool SetTextUndoRelevant(string text)
		{
			// Custom change type so the whole replacement is recorded as a single change.
			return SetText(TextChangeTypes.Custom, text);
		}

		/// <summary>
		/// Insert the specified text into the document, allowing the change to be undone.
		/// </summary>
		/// <param name="offset">Offset of location to insert data</param>
		/// <param name="text">Text to insert in the editor with UndoRelevance</param>
		/// <returns>Returns whether the change was successful</returns>
		public bool InsertText(int offset, string text)
		{
			// Recorded as typing so it follows the editor's typing undo behaviour.
			return InsertText(TextChangeTypes.Typing, offset, text);
		}

		/// <summary>
		/// Delete the specified text from the document, allowing the change to be undone.
		/// </summary>
		/// <param name="offset">Offset of where to start deletion</param>
		/// <param name="length">Length of which to delete</param>
		/// <returns>Returns whether the change was successful</returns>
		public bool DeleteText(int offset, int length)
		{
			return DeleteText(TextChangeTypes.Delete, offset, length, null);
		}

		/// <summary>
		/// Returns whether the specified offset lies within the document
		/// </summary>
		/// <param name="offset">Offset to check</param>
		/// <returns>Indicate whether a specific offset lies within the document</returns>
		public bool Contains(int offset)
		{
			return CurrentSnapshot.SnapshotRange.Contains(offset);
		}

		/// <summary>
		/// Returns whether the specified <see cref="ITextOffsetRange"/> lies within the document
		/// </summary>
		/// <param name="range">TextOffsetRange to check</param>
		/// <returns>Indicate whether a specific range lies within the document</returns>
		public bool Contains(ITextOffsetRange range)
		{
			return CurrentSnapshot.TextRange.Contains(range.ToQuaneniaRange());
		}

		/// <summary>
		/// Returns whether the specified <see cref="ITextPositionRange"/> lies within the document.
		/// </summary>
		/// <param name="range">TextPositionRange to check</param>
		/// <returns>Indicate whether a specific range lies within the document</returns>
		public bool Contains(ITextPositionRange range)
		{
			// Both ends must lie inside the document; an invalid range is rejected before any line
			// lookup.
			return !range.IsInvalid && Contains((ITextPosition)new TextPosition(range.StartLine, range.StartColumn)) && Contains((ITextPosition)new TextPosition(range.EndLine, range.EndColumn));
		}

		/// <summary>
		/// Returns whether the specified <see cref="ITextPosition"/> lies within the document.
		/// </summary>
		/// <param name="position">Text Position to check</param>
		/// <returns>Indicate whether a specific position lies within the document</returns>
		public bool Contains(ITextPosition position)
		{
			// The count is compared with the display line but the lookup uses Line, so a position
			// one past the last line can throw when indexing.
			return (CurrentSnapshot.Lines.Count >= position.DisplayLine && CurrentSnapshot.Lines[position.Line].Length >= position.Column);
		}

		/// <summary>
		/// Gets the range of the text snapshot line containing the specified offset.
		/// </summary>
		/// <param name="offset">The offset in the current document</param>
		/// <returns>The offset line range</returns>
		public ITextOffsetRange GetLineRangeToOffset(int offset)
		{
			// Linear scan over lines; returns Invalid when no line contains the offset.
			var line = CurrentSnapshot.Lines.Cast<ITextSnapshotLine>().FirstOrDefault(l => l.Contains(offset));
			if (line != null)
			{
				return new TextOffsetRange(line.StartOffset, line.EndOffset);
			}

			return TextOffsetRange.Invalid;
		}

		/// <summary>
		/// Gets the range of the non-whitespace character text snapshot lines containing the specified offset.
		/// </summary>
		/// <param name="offset">The offset in the current document</param>
		/// <returns>The non-whitespace character offset line range</returns>
		public ITextOffsetRange GetNonWhiteSpaceLineRangeToOffset(int offset)
		{
			// Also accepts a line's end offset, so a caret at the end of a line still finds that
			// line.
			var line = CurrentSnapshot.Lines.Cast<ITextSnapshotLine>().FirstOrDefault(l => l.Contains(offset)
				|| l.EndOffset.Equals(offset));
			if (line != null)
			{
				return new TextOffsetRange(line.FirstNonWhitespaceOffset, line.EndOffset);
			}

			return TextOffsetRange.Invalid;
		}

		/// <summary>
		/// Overridden method to create ParseRequest
		/// </summary>
		/// <returns>Return null to indicate no direct request, TextCodeParserService is used for parsing</returns>
		protected override IParseRequest CreateParseRequest()
		{
			// Parsing is queued through the content document's service, so returning null stops
			// the editor from starting its own parse.
			TextCodeContentDocument.DelegatedQueueParseRequest();
			return null;
		}
	}
}
