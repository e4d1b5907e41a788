using NationalInstruments.TextCode.SourceModel;
using NationalInstruments.Core;

namespace NationalInstruments.TextCode.SourceModel
{
	/// <summary>
	/// Describes the object model and behavior of the underlying text buffer.
	/// </summary>
	public interface ITextCodeContent
	{
		/// <summary>The text of the document.</summary>
		string DocumentText { get; }

		/// <summary>The full text of the document, including preamble and header. Used by <see cref="TextCodeCompiler"/>.</summary>
		string FullDocumentText { get; }
		
		/// <summary> version number </summary>
		int VersionNumber { get; }
		
		/// <summary> Last visible character in document.</summary>
		int LastVisibleOffset { get; }

		/// <summary> 
		/// Sets the entire text of the buffer to the given argument without changing the undo tree.
		/// </summary>
		/// <param name="text">The replacement text.</param>
		/// <returns>True if text are modified.</returns>
		bool SetText(string text);
		/// <summary> 
		/// Sets the entire text of the buffer to the given argument 
		/// without changing the undo tree unless the new text is different than the current text.
		/// </summary>
		/// <param name="text">The replacement text.</param>
		/// <returns>True if text are modified.</returns>
		bool SetTextUndoRelevant(string text);
		/// <summary>
		/// Inserts text at the specified offset.
		/// </summary>
		/// <param name="offset">Where the text should go.</param>
		/// <param name="text">The text to be inserted.</param>
		/// <returns>True if text is inserted.</returns>
		bool InsertText(int offset, string text);

		/// <summary>
		/// Deletes text in the buffer.
		/// </summary>
		/// <param name="offset">The offset to begin deleting.</param>
		/// <param name="length">The length of the text to be deleted.</param>
		/// <returns>True if text are deleted.</returns>
		bool DeleteText(int offset, int length);

		/// <summary>
		/// Converts the offset into a position in the buffer.
		/// </summary>
		/// <param name="offset">The offset to convert.</param>
		/// <returns>The position of the buffer.</returns>
		TextPosition OffsetToPosition(int offset);

		/// <summary>
		/// Returns the offset position of the specified position in the buffer.
		/// </summary>
		/// <param name="position">The position in the buffer to convert.</param>
		/// <returns>The offset in the buffer.</returns>
		int PositionToOffset(TextPosition position);

		/// <summary>
		/// Gets the length of the specified line in the buffer.
		/// </summary>
		/// <param name="lineNumber">The line number.</param>
		/// <returns>The length of the specified line.</returns>
		int LengthOfLine(int lineNumber);

		/// <summary>
		/// Returns the text of the specified line in the buffer.
		/// </summary>
		/// <param name="lineNumber">The line number.</param>
		/// <returns>The text of the line.</returns>
		string LineText(int lineNumber);

		/// <summary>
		/// Determines whether the buffer contains an offset.
		/// </summary>
		/// <param name="offset">The offset in question.</param>
		/// <returns>True if the buffer contains the given offset.</returns>
		bool Contains(int offset);

		/// <summary>
		/// Determines whether the buffer contains a range.
		/// </summary>
		/// <param name="range">The offset range in question.</param>
		/// <returns>True if the buffer contains the given range.</returns>
		bool Contains(ITextOffsetRange range);

		/// <summary>
		/// Determines whether the buffer contains a range.
		/// </summary>
		/// <param name="range">The position range in question.</param>
		/// <returns>True if the buffer contains the given range.</returns>
		bool Contains(ITextPositionRange range);

		/// <summary>
		/// Determines whether the buffer contains a position.
		/// </summary>
		/// <param name="position">The position in question.</param>
		/// <returns>True if the buffer contains the given position.</returns>
		bool Contains(ITextPosition position);

		/// <summary>
		/// Returns the range that to the beginning of the line containing this offset. Or the beginning of the line.
		/// </summary>
		/// <param name="offset">Offset to decide the NB range</param>
		/// <returns>The range of a user visible line.</returns>
		ITextOffsetRange GetLineRangeToOffset(int offset);
		
		/// <summary>
		/// Returns the NoneWhiteSpaceline range that to the beginning of the 
		/// line containing this offset. Or the beginning of the line.
		/// </summary>
		/// <param name="offset">Offset to decide the NB range</param>
		/// <returns>The range of a user visible line.</returns>
		ITextOffsetRange GetNonWhiteSpaceLineRangeToOffset(int offset);
	}
}
