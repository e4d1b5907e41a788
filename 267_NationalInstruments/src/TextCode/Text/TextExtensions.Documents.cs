using QuaneniaSoftware.Text;
using NationalInstruments.Core;
using NationalInstruments.Restricted.TextCode.SourceModel.Internal;
using NationalInstruments.TextCode.SourceModel;

namespace NationalInstruments.TextCode.Text
{
	// Moved as written out of TextExtensions.cs: the one member that reaches the text-code editor document
	// (GetTextCodeEditorDocument), so that the rest of the class builds while the documents wait.
	public static partial class TextExtensions
	{
		/// <summary>
		/// Translates this text range to a range within the specified code content.
		/// </summary>
		/// <param name="range">The text range.</param>
		/// <param name="codeContent">The object whose position to translate to if this range is in a different document.</param>
		/// <returns>
		/// A new TextRange that is equivalent to this TextRange but in a new snapshot if this range is from a different document; otherwise, this TextRange instance.
		/// </returns>
		public static DocumentRange ToRangeInDocument(this ITextOffsetRange range, ITextCodeContent codeContent)
		{
			if (range == null || range.IsInvalid)
				return DocumentRange.Invalid;

			// Range is not in the code content.
			if (!codeContent.Contains(range))
				return DocumentRange.Invalid;

			// Only a DocumentRange carries its own snapshot, so only it can be translated. Other
			// offset ranges are taken as already being in this content's offsets.
			if (range is DocumentRange documentRange)
			{
				// Range is in a different document.
				if (documentRange.Snapshot.Document != codeContent.GetTextCodeEditorDocument())
					return DocumentRange.Invalid;

				var document = codeContent as ITextDocument;
				// The range is translated to the current snapshot so that edits made since it was
				// captured move it to the right place.
				if (document != null)
					return documentRange.ToSnapshotRange().TranslateTo(document.CurrentSnapshot, TextRangeTrackingModes.Default).ToDocumentRange();
			}

			// This line is also reached by a DocumentRange when the content is not an
			// ITextDocument. In that case its offsets are used untranslated.
			return new DocumentRange(range.StartOffset, range.EndOffset, codeContent);
		}
	}
}
